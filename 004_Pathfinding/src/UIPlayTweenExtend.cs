using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UIPlayTween that can also rewind its tweens without playing (ResetOp) and skip them to their
/// end (ShowFinal, which reports onFinished like a finished play).
/// </summary>
public class UIPlayTweenExtend : UIPlayTween
{
    /// <summary>
    /// Every tween of the group goes back to its start and stops.
    /// </summary>
    public void ResetOp()
    {
        List<UITweener> tweens = GetGroupTweens();
        for (int i = 0; i < tweens.Count; i++)
        {
            tweens[i].SetDirection(true);
            tweens[i].ResetToBeginning();
            tweens[i].enabled = false;
        }
        mActive = 0;
    }

    /// <summary>
    /// Every tween of the group jumps to its end state and stops; then onFinished runs once.
    /// </summary>
    public void ShowFinal()
    {
        List<UITweener> tweens = GetGroupTweens();
        for (int i = 0; i < tweens.Count; i++)
        {
            tweens[i].enabled = false;
            tweens[i].tweenFactor = 1f;
            tweens[i].Sample(1f, true);
        }
        mActive = 0;
        if (current == null)
        {
            current = this;
            try
            {
                EventDelegate.Execute(onFinished);
            }
            finally
            {
                current = null;
            }
        }
    }

    protected List<UITweener> GetGroupTweens()
    {
        GameObject go = tweenTarget == null ? gameObject : tweenTarget;
        UITweener[] all = includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
        List<UITweener> list = new List<UITweener>();
        for (int i = 0; i < all.Length; i++)
        {
            if (all[i].tweenGroup == tweenGroup)
            {
                list.Add(all[i]);
            }
        }
        return list;
    }
}
