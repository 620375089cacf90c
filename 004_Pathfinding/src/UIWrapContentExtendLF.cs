using UnityEngine;

/// <summary>
/// Wrap content set up by its owner (Init) before its first frame. Setting mWrapInstant makes the
/// next WrapContent rebind every row, moved or not, so a refreshed list shows its new data at
/// once without waiting for a scroll.
/// </summary>
public class UIWrapContentExtendLF : UIWrapContent
{
    public bool mWrapInstant = false;

    private bool mInited = false;

    public void Init()
    {
        if (mInited)
        {
            return;
        }
        if (!CacheScrollView())
        {
            return;
        }
        mInited = true;
        if (mPanel != null)
        {
            mPanel.onClipMove += OnMove;
        }
    }

    protected override void Start()
    {
        Init();
        SortBasedOnScrollMovement();
        WrapContent();
        mFirstTime = false;
    }

    public override void WrapContent()
    {
        base.WrapContent();
        if (!mWrapInstant)
        {
            return;
        }
        mWrapInstant = false;
        for (int i = 0; i < mChildren.Count; i++)
        {
            if (mChildren[i].gameObject.activeSelf)
            {
                UpdateItem(mChildren[i], i);
            }
        }
    }
}
