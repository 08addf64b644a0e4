using DG.Tweening;
using UnityEngine;

/// <summary>
/// A pressed bag stops its own tweens, then follows the pointer while it is dragged.
/// </summary>
public class bagSortingDrag : MonoBehaviour
{
    void OnMouseDown()
    {
        transform.DOKill();
    }

    void OnMouseDrag()
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        pos.z = 0;
        transform.position = pos;
    }
}
