using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A horizontal selector: its entries (UIScrollViewItemYx children, in name order) lie in a row,
/// and one of them is brought to the centre of the view by a spring. Left/right step to the
/// neighbour; the finished callback runs when the chosen entry has arrived, and centerItem is
/// that entry.
/// </summary>
public class UIScrollViewYx : UIScrollView
{
    public float springStrength = 8f;

    private List<UIScrollViewItemYx> mItems;
    private UIScrollViewItemYx mCenterItem;
    private EventDelegate.Callback mOnFinished;

    public List<UIScrollViewItemYx> scrollViewItems
    {
        get
        {
            if (mItems == null)
            {
                CollectItems();
            }
            return mItems;
        }
    }

    public UIScrollViewItemYx centerItem
    {
        get
        {
            if (mCenterItem == null)
            {
                mCenterItem = FindNearestItem();
            }
            return mCenterItem;
        }
    }

    public void SetOnFinished(EventDelegate.Callback callback)
    {
        mOnFinished = callback;
    }

    public void OnBtnLeftClick()
    {
        int index = scrollViewItems.IndexOf(centerItem);
        if (index > 0)
        {
            SetHorizontalTargetItemIndex(index - 1);
        }
    }

    public void OnBtnRightClick()
    {
        int index = scrollViewItems.IndexOf(centerItem);
        if (index >= 0 && index < scrollViewItems.Count - 1)
        {
            SetHorizontalTargetItemIndex(index + 1);
        }
    }

    /// <summary>
    /// Springs the entry at index to the centre; the finished callback runs on arrival.
    /// </summary>
    public void SetHorizontalTargetItemIndex(int index)
    {
        if (index < 0 || index >= scrollViewItems.Count || panel == null)
        {
            return;
        }
        UIScrollViewItemYx item = scrollViewItems[index];
        mCenterItem = item;
        currentMomentum = Vector3.zero;

        Vector4 clip = panel.finalClipRegion;
        Vector3 itemPos = transform.InverseTransformPoint(item.transform.position);
        Vector3 target = transform.localPosition + new Vector3(clip.x - itemPos.x, 0f, 0f);
        SpringPanel.Begin(gameObject, target, springStrength).onFinished = OnCenterFinished;
    }

    /// <summary>
    /// 0 at the centre of the view, 1 at one entry spacing away or more.
    /// </summary>
    public float GetCenterDistance(UIScrollViewItemYx item)
    {
        if (panel == null || scrollViewItems.Count < 2)
        {
            return 0f;
        }
        float spacing = Mathf.Abs(scrollViewItems[1].transform.localPosition.x - scrollViewItems[0].transform.localPosition.x);
        if (spacing <= 0f)
        {
            return 0f;
        }
        Vector3 itemPos = transform.InverseTransformPoint(item.transform.position);
        return Mathf.Clamp01(Mathf.Abs(itemPos.x - panel.finalClipRegion.x) / spacing);
    }

    private void OnCenterFinished()
    {
        if (mOnFinished != null)
        {
            mOnFinished();
        }
    }

    private void CollectItems()
    {
        mItems = new List<UIScrollViewItemYx>(GetComponentsInChildren<UIScrollViewItemYx>(true));
        mItems.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
    }

    private UIScrollViewItemYx FindNearestItem()
    {
        UIScrollViewItemYx best = null;
        float bestDistance = float.MaxValue;
        for (int i = 0; i < scrollViewItems.Count; i++)
        {
            float d = GetCenterDistanceRaw(scrollViewItems[i]);
            if (d < bestDistance)
            {
                bestDistance = d;
                best = scrollViewItems[i];
            }
        }
        return best;
    }

    private float GetCenterDistanceRaw(UIScrollViewItemYx item)
    {
        float centre = panel != null ? panel.finalClipRegion.x : 0f;
        return Mathf.Abs(transform.InverseTransformPoint(item.transform.position).x - centre);
    }
}
