using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Types out the text of its label, charsPerSecond characters a second. Rest starts again with
/// the label's current text; Finish shows it all at once. onFinished runs when the whole text
/// shows.
/// </summary>
public class TypewriterEffectEx : MonoBehaviour
{
    public int charsPerSecond = 20;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private UILabel mLabel;
    private string mFullText = string.Empty;
    private int mCurrentOffset;
    private float mNextChar;
    private bool mActive;

    /// <summary>
    /// Takes the label's text as the line to type and starts from its first character.
    /// </summary>
    public void Rest()
    {
        if (mLabel == null)
        {
            mLabel = GetComponent<UILabel>();
        }
        mFullText = mLabel != null ? mLabel.text ?? string.Empty : string.Empty;
        mCurrentOffset = 0;
        mNextChar = 0f;
        mActive = true;
        enabled = true;
        ShowText();
    }

    public void Finish()
    {
        if (!mActive)
        {
            return;
        }
        mCurrentOffset = mFullText.Length;
        ShowText();
        Complete();
    }

    void Update()
    {
        if (!mActive)
        {
            return;
        }
        mNextChar += RealTime.deltaTime;
        float delay = charsPerSecond > 0 ? 1f / charsPerSecond : 0f;
        while (mCurrentOffset < mFullText.Length && mNextChar >= delay)
        {
            mNextChar -= delay;
            mCurrentOffset++;
            if (delay <= 0f)
            {
                mCurrentOffset = mFullText.Length;
            }
        }
        ShowText();
        if (mCurrentOffset >= mFullText.Length)
        {
            Complete();
        }
    }

    private void ShowText()
    {
        if (mLabel != null)
        {
            mLabel.text = mFullText.Substring(0, Mathf.Min(mCurrentOffset, mFullText.Length));
        }
    }

    private void Complete()
    {
        mActive = false;
        EventDelegate.Execute(onFinished);
    }
}
