using UnityEngine;

/// <summary>
/// Scrolls the flight's background to the left for as long as it exists.
/// </summary>
public class bgScroll : MonoBehaviour
{
    public float speed = 1f;

    void Update()
    {
        transform.position = new Vector3(transform.position.x - speed * Time.deltaTime, transform.position.y, transform.position.z);
    }
}
