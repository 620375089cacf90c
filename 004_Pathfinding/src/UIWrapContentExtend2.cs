using UnityEngine;

/// <summary>
/// Endless wrap content (hero cards): each row is renamed to the real index it shows, so the
/// owner can tell which card is in the middle from the row names.
/// </summary>
public class UIWrapContentExtend2 : UIWrapContent
{
    protected override void UpdateItem(Transform item, int index)
    {
        Vector3 pos = item.localPosition;
        int realIndex = mHorizontal ? Mathf.RoundToInt(pos.x / itemSize) : Mathf.RoundToInt(-pos.y / itemSize);
        item.name = realIndex.ToString();
        base.UpdateItem(item, index);
    }
}
