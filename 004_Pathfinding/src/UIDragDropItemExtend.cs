using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An item that can be dragged from its slot to another slot (a UIDragDropContainer beside its
/// own). Dropped near a slot it moves there, and the item that slot held moves to the slot this
/// one came from; dropped elsewhere it goes back. current is the item being handled while the
/// started and finished callbacks run.
/// </summary>
public class UIDragDropItemExtend : MonoBehaviour
{
    public static UIDragDropItemExtend current;

    // A slot takes the item when the item is let go within this distance of it.
    public float dropDistance = 100f;

    private List<EventDelegate> mOnStarted = new List<EventDelegate>();
    private List<EventDelegate> mOnFinished = new List<EventDelegate>();
    private Transform mStartParent;
    private Vector3 mStartPos;
    private bool mDragging;

    public void SetOnStarted(EventDelegate.Callback callback)
    {
        EventDelegate.Set(mOnStarted, callback);
    }

    public void SetOnFinished(EventDelegate.Callback callback)
    {
        EventDelegate.Set(mOnFinished, callback);
    }

    void OnDragStart()
    {
        if (!enabled)
        {
            return;
        }
        mDragging = true;
        mStartParent = transform.parent;
        mStartPos = transform.localPosition;
        Notify(mOnStarted);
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
        mDragging = false;

        Transform slot = FindDropSlot();
        if (slot != null && slot != mStartParent)
        {
            if (slot.childCount > 0)
            {
                Transform other = slot.GetChild(0);
                other.parent = mStartParent;
                other.localPosition = mStartPos;
            }
            transform.parent = slot;
        }
        transform.localPosition = mStartPos;
        Notify(mOnFinished);
    }

    /// <summary>
    /// The nearest slot beside the one the item came from, if close enough.
    /// </summary>
    private Transform FindDropSlot()
    {
        if (mStartParent == null || mStartParent.parent == null)
        {
            return null;
        }
        Transform slots = mStartParent.parent;
        Transform best = null;
        float bestDistance = dropDistance;
        for (int i = 0; i < slots.childCount; i++)
        {
            Transform slot = slots.GetChild(i);
            UIDragDropContainer container = slot.GetComponent<UIDragDropContainer>();
            if (container == null || !slot.gameObject.activeInHierarchy)
            {
                continue;
            }
            Vector3 itemPos = slots.InverseTransformPoint(transform.position);
            float distance = Vector3.Distance(itemPos, slot.localPosition);
            if (distance <= bestDistance)
            {
                bestDistance = distance;
                best = container.reparentTarget != null ? container.reparentTarget : slot;
            }
        }
        return best;
    }

    private void Notify(List<EventDelegate> list)
    {
        UIDragDropItemExtend before = current;
        current = this;
        try
        {
            EventDelegate.Execute(list);
        }
        finally
        {
            current = before;
        }
    }
}
