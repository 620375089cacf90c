using UnityEngine;

/// <summary>
/// One entry of a UIScrollViewYx selector. Its widget (mWidget) is what the owner tints; the
/// entry shrinks with its distance from the selector's centre.
/// </summary>
public class UIScrollViewItemYx : MonoBehaviour
{
    public UIWidget mWidget;
    public float minScale = 0.8f;

    private UIScrollViewYx mScrollView;

    void Awake()
    {
        if (mWidget == null)
        {
            mWidget = GetComponent<UIWidget>();
        }
    }

    void Update()
    {
        if (mScrollView == null)
        {
            mScrollView = GetComponentInParent<UIScrollViewYx>();
        }
        if (mScrollView == null)
        {
            return;
        }
        float scale = Mathf.Lerp(1f, minScale, mScrollView.GetCenterDistance(this));
        transform.localScale = new Vector3(scale, scale, 1f);
    }
}
