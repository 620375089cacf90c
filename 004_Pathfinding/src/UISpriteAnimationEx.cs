/*
 * Drives the UISprite on the same object. RebuildSpriteList finds that sprite on first use and
 * collects the matching names. Update adds NGUI's real-time delta to mDelta and steps mIndex once
 * per 1/framesPerSecond seconds, then ShowFrame writes the current name to the sprite. Play resets
 * the index, timer and active flag and shows the first frame at once. A finished non-looping run
 * clears mActive, so only Play restarts it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flip-book animation of a sprite: cycles, framesPerSecond, through the atlas sprites whose
/// names start with namePrefix (in name order). Changing the prefix picks the new frames.
/// </summary>
public class UISpriteAnimationEx : MonoBehaviour
{
    public int framesPerSecond = 30;
    public string namePrefix = string.Empty;
    public bool loop = true;

    private UISprite mSprite;
    private List<string> mSpriteNames = new List<string>();
    /// <summary>
    /// Starts null, so the first Update that gets past the checks above builds the list.
    /// </summary>
    private string mFramesPrefix;
    private float mDelta;
    private int mIndex;
    private bool mActive = true;

    /// <summary>
    /// Starts again from the first frame.
    /// </summary>
    public void Play()
    {
        mActive = true;
        mIndex = 0;
        mDelta = 0f;
        enabled = true;
        RebuildSpriteList();
        ShowFrame();
    }

    void Update()
    {
        if (!mActive || framesPerSecond <= 0)
        {
            return;
        }
        if (mFramesPrefix != namePrefix)
        {
            RebuildSpriteList();
        }
        if (mSpriteNames.Count < 2)
        {
            return;
        }
        mDelta += RealTime.deltaTime;
        float rate = 1f / framesPerSecond;
        // E.g. at 30 fps a 0.08 s step advances two frames and keeps about 0.013 s in mDelta.
        while (mDelta >= rate)
        {
            mDelta -= rate;
            if (++mIndex >= mSpriteNames.Count)
            {
                mIndex = 0;
                if (!loop)
                {
                    mIndex = mSpriteNames.Count - 1;
                    mActive = false;
                    break;
                }
            }
        }
        ShowFrame();
    }

    private void RebuildSpriteList()
    {
        if (mSprite == null)
        {
            mSprite = GetComponent<UISprite>();
        }
        mFramesPrefix = namePrefix;
        mSpriteNames.Clear();
        if (mSprite == null || mSprite.atlas == null)
        {
            return;
        }
        List<UISpriteData> sprites = mSprite.atlas.spriteList;
        for (int i = 0; i < sprites.Count; i++)
        {
            if (string.IsNullOrEmpty(namePrefix) || sprites[i].name.StartsWith(namePrefix))
            {
                mSpriteNames.Add(sprites[i].name);
            }
        }
        // Ordinal order, so walk10 sorts before walk2.
        mSpriteNames.Sort(string.CompareOrdinal);
        // A rebuild keeps the current frame index unless the new list is shorter.
        if (mIndex >= mSpriteNames.Count)
        {
            mIndex = 0;
        }
    }

    private void ShowFrame()
    {
        if (mSprite != null && mIndex < mSpriteNames.Count)
        {
            mSprite.spriteName = mSpriteNames[mIndex];
        }
    }
}
