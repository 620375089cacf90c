using UnityEngine;

/// <summary>
/// A draggable entry of a UIExchangeDragItemContainer: it follows the drag, goes back to its
/// place when let go, and tells the container where it was dropped.
/// </summary>
public class UIExchangeDragItem : MonoBehaviour
{
    private Vector3 mStartPos;
    private bool mDragging;

    /// <summary>
    /// World position of the item's resting place (while dragged, where it came from).
    /// </summary>
    public Vector3 HomePosition
    {
        get
        {
            return mDragging && transform.parent != null ? transform.parent.TransformPoint(mStartPos) : transform.position;
        }
    }

    void OnDragStart()
    {
        mDragging = true;
        mStartPos = transform.localPosition;
    }

    void OnDrag(Vector2 delta)
    {
        if (mDragging)
        {
            transform.localPosition += new Vector3(delta.x, delta.y, 0f);
        }
    }

    void OnDragEnd()
    {
        if (!mDragging)
        {
            return;
        }
        UIExchangeDragItemContainer container = GetComponentInParent<UIExchangeDragItemContainer>();
        if (container != null)
        {
            container.OnItemDrop(this);
        }
        transform.localPosition = mStartPos;
        mDragging = false;
    }
}
