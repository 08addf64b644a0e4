using UnityEngine;

/// <summary>
/// While the left button or a touch is held, the tool follows the pointer in world space.
/// </summary>
public class HangerDrag : MonoBehaviour
{
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            pos.z = 0;
            transform.position = pos;
        }
    }
}
