using UnityEngine;

/// <summary>
/// Fits a background widget around content: Reposition sizes the widget to the bounds of the
/// target's active widgets plus border on every side. Without a target it fits the sibling named
/// "Content".
/// </summary>
public class UIBoundFitness : MonoBehaviour
{
    public Transform target;
    public Vector2 border = new Vector2(20f, 20f);

    public void Reposition()
    {
        UIWidget widget = GetComponent<UIWidget>();
        Transform content = target;
        if (content == null && transform.parent != null)
        {
            content = transform.parent.Find("Content");
        }
        if (widget == null || content == null)
        {
            return;
        }

        Transform space = transform.parent != null ? transform.parent : transform;
        bool any = false;
        Vector3 min = Vector3.zero, max = Vector3.zero;
        UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>();
        for (int i = 0; i < widgets.Length; i++)
        {
            if (widgets[i] == widget || !widgets[i].enabled)
            {
                continue;
            }
            Vector3[] corners = widgets[i].worldCorners;
            for (int c = 0; c < corners.Length; c++)
            {
                Vector3 p = space.InverseTransformPoint(corners[c]);
                if (!any)
                {
                    min = max = p;
                    any = true;
                }
                else
                {
                    min = Vector3.Min(min, p);
                    max = Vector3.Max(max, p);
                }
            }
        }
        if (!any)
        {
            return;
        }

        int w = Mathf.CeilToInt(max.x - min.x + border.x * 2f);
        int h = Mathf.CeilToInt(max.y - min.y + border.y * 2f);
        widget.SetDimensions(w, h);
        // The widget's pivot point lands where it belongs on the fitted rectangle.
        Vector2 po = widget.pivotOffset;
        Vector3 pos = transform.localPosition;
        pos.x = min.x - border.x + po.x * w;
        pos.y = min.y - border.y + po.y * h;
        transform.localPosition = pos;
    }
}
