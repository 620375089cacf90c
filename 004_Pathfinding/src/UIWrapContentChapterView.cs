using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chapter pages: a few pages in a row, itemSize apart, with the shown chapter at 0.
/// ResetToLeftPositions puts one page before it (there is an earlier chapter), ResetToRightPositions
/// puts all pages after it (the first chapter); both bring the shown page back to the centre of
/// the view and bind every page again.
/// </summary>
public class UIWrapContentChapterView : UIWrapContent
{
    public void ResetToLeftPositions()
    {
        ResetPositions(-1);
    }

    public void ResetToRightPositions()
    {
        ResetPositions(0);
    }

    private void ResetPositions(int firstIndex)
    {
        if (!CacheScrollView())
        {
            return;
        }
        CenterView();

        List<Transform> pages = new List<Transform>();
        for (int i = 0; i < mTrans.childCount; i++)
        {
            pages.Add(mTrans.GetChild(i));
        }
        pages.Sort(mHorizontal ? (System.Comparison<Transform>)UIGrid.SortHorizontal : UIGrid.SortVertical);
        mChildren.Clear();
        for (int i = 0; i < pages.Count; i++)
        {
            int index = firstIndex + i;
            pages[i].localPosition = mHorizontal ? new Vector3(index * itemSize, 0f, 0f) : new Vector3(0f, -index * itemSize, 0f);
            mChildren.Add(pages[i]);
            UpdateItem(pages[i], i);
        }
        WrapContent();
    }

    /// <summary>
    /// Moves the content so that the row's origin is in the middle of the clip area again.
    /// </summary>
    private void CenterView()
    {
        if (mScroll == null || mPanel == null)
        {
            return;
        }
        SpringPanel spring = mPanel.GetComponent<SpringPanel>();
        if (spring != null)
        {
            spring.enabled = false;
        }
        mScroll.currentMomentum = Vector3.zero;

        Vector4 clip = mPanel.finalClipRegion;
        Transform panelTrans = mPanel.transform;
        Vector3 origin = panelTrans.InverseTransformPoint(mTrans.position);
        Vector3 offset = new Vector3(clip.x - origin.x, clip.y - origin.y, 0f);
        if (mHorizontal)
        {
            offset.y = 0f;
        }
        else
        {
            offset.x = 0f;
        }
        mScroll.MoveRelative(offset);
    }
}
