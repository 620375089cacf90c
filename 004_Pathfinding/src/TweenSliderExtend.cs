using UnityEngine;

/// <summary>
/// Slider tween that can wrap: Begin(go, duration, value, loops) fills the bar to the end loops
/// times (each time starting again from empty) and then runs to value; an exp bar crossing two
/// levels passes with loops 2. The passes share the duration. onFinished runs at the end of every
/// pass, and the update callback every frame.
/// </summary>
public class TweenSliderExtend : TweenSlider
{
    private int mLoopsLeft;
    private float mFinalValue;
    private EventDelegate.Callback mOnUpdate;

    public void SetOnUpdate(EventDelegate.Callback callback)
    {
        mOnUpdate = callback;
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        base.OnUpdate(factor, isFinished);
        if (mOnUpdate != null)
        {
            mOnUpdate();
        }
    }

    protected override void Update()
    {
        base.Update();
        // The pass just ended (its onFinished has run): start the next one from empty.
        if (!enabled && mLoopsLeft > 0)
        {
            mLoopsLeft--;
            from = 0f;
            to = mLoopsLeft > 0 ? 1f : mFinalValue;
            mFactor = 0f;
            mStarted = false;
            enabled = true;
        }
    }

    public static TweenSliderExtend Begin(GameObject go, float duration, float value, int loops)
    {
        loops = Mathf.Max(0, loops);
        // The finish handlers set before Begin (SetOnFinished) stay: callers set them first.
        TweenSliderExtend old = go.GetComponent<TweenSliderExtend>();
        System.Collections.Generic.List<EventDelegate> handlers = old != null ? new System.Collections.Generic.List<EventDelegate>(old.onFinished) : null;
        TweenSliderExtend comp = Begin<TweenSliderExtend>(go, duration / (loops + 1));
        if (handlers != null && comp == old)
        {
            comp.onFinished.AddRange(handlers);
        }
        comp.mLoopsLeft = loops;
        comp.mFinalValue = value;
        comp.from = comp.value;
        comp.to = loops > 0 ? 1f : value;
        if (duration <= 0f)
        {
            comp.mLoopsLeft = 0;
            comp.to = value;
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
