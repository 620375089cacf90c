using UnityEngine;

/// <summary>
/// Counts the number on its label from from to to (whole numbers) while its tween plays.
/// currentTL marks the count the result screen follows; it is cleared when that count ends.
/// </summary>
public class TweenLabel : UITweener
{
    public static TweenLabel currentTL;

    public float from = 0f;
    public float to = 0f;

    private UILabel mLabel;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (mLabel == null)
        {
            mLabel = GetComponent<UILabel>();
        }
        if (mLabel != null)
        {
            mLabel.text = Mathf.RoundToInt(Mathf.Lerp(from, to, factor)).ToString();
        }
        if (isFinished && currentTL == this)
        {
            currentTL = null;
        }
    }
}
