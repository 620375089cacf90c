using UnityEngine;

/// <summary>
/// A drag area that sits beside the scroll view it drives (not inside it): when no scroll view is
/// set, it takes the one among its parent's children.
/// </summary>
public class UIDragScrollViewExtend : UIDragScrollView
{
    protected override void Start()
    {
        FindSiblingScrollView();
        base.Start();
    }

    protected override void OnPress(bool pressed)
    {
        FindSiblingScrollView();
        base.OnPress(pressed);
    }

    private void FindSiblingScrollView()
    {
        if (scrollView != null || transform.parent == null)
        {
            return;
        }
        Transform parent = transform.parent;
        for (int i = 0; i < parent.childCount; i++)
        {
            UIScrollView sv = parent.GetChild(i).GetComponent<UIScrollView>();
            if (sv != null)
            {
                scrollView = sv;
                return;
            }
        }
    }
}
