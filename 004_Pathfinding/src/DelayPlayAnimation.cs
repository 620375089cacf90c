/*
 * Plays the clip AnimName on this object's legacy Animation component DelayTime seconds after each
 * enable, looped or once according to IsLoop. A DelayTime of zero or less plays nothing, and
 * disabling cancels the wait.
 */
using UnityEngine;

public class DelayPlayAnimation : MonoBehaviour 
{
    public float DelayTime;     //delay time before play animation
    public string AnimName;
    public bool IsLoop;

    private bool m_IsDelay = false;
    private float m_StartPlayTime;

	// Use this for initialization
	void OnEnable () 
    {
        if (animation == null)
        {
            GameObject.Destroy(this);
        }
        if (DelayTime > 0)
        {
            m_IsDelay = true;
            m_StartPlayTime = Time.time;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (!m_IsDelay)
        {
            return;
        }
        if (Time.time - m_StartPlayTime >= DelayTime)
        {
            m_IsDelay = false;
            // A missing clip still clears the pending flag, so nothing retries until the component
            // is enabled again.
            AnimationClip clip = animation.GetClip(AnimName);
            if (clip != null)
            {
                animation.clip = clip;
                animation.wrapMode = IsLoop ? WrapMode.Loop : WrapMode.Once;
                animation.Play(AnimName);
            }
        }
	}

    void OnDisable()
    {
        m_IsDelay = false;
    }
}
