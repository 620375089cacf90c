/*
 * Moves the value of the UIProgressBar on the same object from `from` to `to` as the tween runs,
 * and Begin starts such a tween from the bar's current value.
 */
using UnityEngine;

/// <summary>
/// Tweens the value of the slider or progress bar on its object.
/// </summary>
public class TweenSlider : UITweener
{
    public float from = 0f;
    public float to = 1f;

    private UIProgressBar mBar;

    /// <summary>
    /// Fetched on first use and cached; while no bar is found, reads give 0 and writes do nothing.
    /// </summary>
    protected UIProgressBar cachedBar
    {
        get
        {
            if (mBar == null)
            {
                mBar = GetComponent<UIProgressBar>();
            }
            return mBar;
        }
    }

    public float value
    {
        get { return cachedBar != null ? cachedBar.value : 0f; }
        set
        {
            if (cachedBar != null)
            {
                cachedBar.value = value;
            }
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.Lerp(from, to, factor);
    }

    public static TweenSlider Begin(GameObject go, float duration, float value)
    {
        TweenSlider comp = Begin<TweenSlider>(go, duration);
        comp.from = comp.value;
        comp.to = value;
        // A zero or negative duration sets the end value at once and stops the tween.
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
