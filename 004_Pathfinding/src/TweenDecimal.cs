using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Counts a number on its label from from to to, after delay, over duration: with digits
/// decimals, an optional "%" after it, an optional "+" before non-negative values and an optional
/// text before (textFront) or after it, e.g. "攻击+1.50%".
/// </summary>
public class TweenDecimal : UITweener
{
    public float from = 0f;
    public float to = 0f;
    public int digits = 0;
    public bool isPercent = false;
    public bool showPlus = false;
    public string text = string.Empty;
    public bool textFront = false;

    private UILabel mLabel;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (mLabel == null)
        {
            mLabel = GetComponent<UILabel>();
        }
        if (mLabel == null)
        {
            return;
        }
        float v = Mathf.Lerp(from, to, factor);
        string number = v.ToString("F" + Mathf.Max(0, digits));
        if (showPlus && v >= 0f)
        {
            number = "+" + number;
        }
        if (isPercent)
        {
            number += "%";
        }
        if (!string.IsNullOrEmpty(text))
        {
            number = textFront ? text + number : number + text;
        }
        mLabel.text = number;
    }

    public static TweenDecimal Begin(GameObject go, float duration, float delay, float from, float to, int digits, bool isPercent, bool showPlus)
    {
        return Begin(go, duration, delay, from, to, digits, isPercent, showPlus, string.Empty, false);
    }

    public static TweenDecimal Begin(GameObject go, float duration, float delay, float from, float to, int digits, bool isPercent, bool showPlus, string text, bool textFront)
    {
        // The finish handlers set before Begin (SetOnFinished) stay: callers set them first.
        TweenDecimal old = go.GetComponent<TweenDecimal>();
        List<EventDelegate> handlers = old != null ? new List<EventDelegate>(old.onFinished) : null;
        TweenDecimal comp = Begin<TweenDecimal>(go, duration);
        if (handlers != null && comp == old)
        {
            comp.onFinished.AddRange(handlers);
        }
        comp.delay = delay;
        comp.from = from;
        comp.to = to;
        comp.digits = digits;
        comp.isPercent = isPercent;
        comp.showPlus = showPlus;
        comp.text = text;
        comp.textFront = textFront;
        comp.Sample(0f, false);
        return comp;
    }
}
