using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A grid for children of different sizes (chat lines, rich condition rows): each active child
/// takes the room its own widgets need, plus padding, one after another along the arrangement.
/// Hidden children take no room. The block is then aligned on the grid's pivot.
/// </summary>
public class UIRichGrid : UIGrid
{
    public float padding = 0f;

    public override void Reposition()
    {
        if (!mInitDone)
        {
            Init();
        }
        mReposition = false;

        List<Transform> list = GetChildList();
        bool vertical = arrangement == Arrangement.Vertical;
        float offset = 0f;
        float across = 0f;
        for (int i = 0; i < list.Count; i++)
        {
            Transform t = list[i];
            if (!t.gameObject.activeSelf)
            {
                continue;
            }
            Rect r = GetChildRect(t);
            Vector3 pos = t.localPosition;
            if (vertical)
            {
                // Top edge of this child at -offset.
                pos.y = -offset - r.yMax;
                offset += r.height + padding;
                across = Mathf.Max(across, r.width);
            }
            else
            {
                // Left edge of this child at offset.
                pos.x = offset - r.xMin;
                offset += r.width + padding;
                across = Mathf.Max(across, r.height);
            }
            t.localPosition = pos;
        }
        if (offset > 0f)
        {
            offset -= padding;
        }
        AlignOnPivot(list, vertical, offset);

        if (onReposition != null)
        {
            onReposition();
        }
    }

    /// <summary>
    /// The laid-out block starts at the origin (top-left); a centred or right/bottom pivot moves
    /// it so that the pivot point of the block sits on the origin.
    /// </summary>
    private void AlignOnPivot(List<Transform> list, bool vertical, float length)
    {
        Vector2 po = UIWidget.GetPivotOffset(pivot);
        float shift = vertical ? (1f - po.y) * length : po.x * length;
        if (shift == 0f)
        {
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            Vector3 pos = list[i].localPosition;
            if (vertical)
            {
                pos.y += shift;
            }
            else
            {
                pos.x -= shift;
            }
            list[i].localPosition = pos;
        }
    }

    /// <summary>
    /// The rectangle the child's active widgets cover, in its parent's units, relative to the
    /// child's own position.
    /// </summary>
    private static Rect GetChildRect(Transform child)
    {
        bool any = false;
        float xMin = 0f, xMax = 0f, yMin = 0f, yMax = 0f;
        UIWidget[] widgets = child.GetComponentsInChildren<UIWidget>();
        Vector3 scale = child.localScale;
        for (int i = 0; i < widgets.Length; i++)
        {
            if (!widgets[i].enabled)
            {
                continue;
            }
            Vector3[] corners = widgets[i].worldCorners;
            for (int c = 0; c < corners.Length; c++)
            {
                Vector3 p = child.InverseTransformPoint(corners[c]);
                float px = p.x * scale.x;
                float py = p.y * scale.y;
                if (!any)
                {
                    xMin = xMax = px;
                    yMin = yMax = py;
                    any = true;
                }
                else
                {
                    xMin = Mathf.Min(xMin, px);
                    xMax = Mathf.Max(xMax, px);
                    yMin = Mathf.Min(yMin, py);
                    yMax = Mathf.Max(yMax, py);
                }
            }
        }
        return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
    }
}
