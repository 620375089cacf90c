using UnityEngine;

/// <summary>
/// Sizes a scroll view's clip area to its entries: SetBoundness(count) makes it count cells long
/// along the scroll axis, at most maxShowCount, so a short list shows no empty room and a long
/// one scrolls.
/// </summary>
public class UIScrollViewFitness : MonoBehaviour
{
    public int maxShowCount = 5;
    public float cellSize = 120f;

    public void SetBoundness(int count)
    {
        UIScrollView scrollView = GetComponent<UIScrollView>();
        UIPanel panel = GetComponent<UIPanel>();
        if (panel == null)
        {
            return;
        }
        int shown = Mathf.Clamp(count, 1, maxShowCount);
        bool vertical = scrollView != null && scrollView.movement == UIScrollView.Movement.Vertical;
        Vector4 clip = panel.baseClipRegion;
        float length = shown * cellSize;
        // The clip keeps its top (vertical) or left (horizontal) edge and grows or shrinks from it.
        if (vertical)
        {
            float top = clip.y + clip.w * 0.5f;
            clip.w = length;
            clip.y = top - length * 0.5f;
        }
        else
        {
            float left = clip.x - clip.z * 0.5f;
            clip.z = length;
            clip.x = left + length * 0.5f;
        }
        panel.baseClipRegion = clip;
        if (scrollView != null)
        {
            scrollView.enabled = count > maxShowCount;
        }
        panel.Refresh();
    }
}
