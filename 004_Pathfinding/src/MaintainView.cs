/*
 * Displays a text notice on the Mode2 layer and hides itself when its alpha tween finishes.
 * Non-empty text from a MaintainUpdate event is shown while the tween plays. Empty or null text
 * clears the label and hides the view at once.
 */
using UnityEngine;

public class MaintainView : IView
{
    private UILabel m_Label;
    private TweenAlpha m_TweenAlpha;

    protected override void Init()
    {
        m_Layer = UILayer.Mode2;
        m_IsStack = false;
        m_IsAudio = false;

        m_Label = GetChild<UILabel>("Label");
        m_TweenAlpha = m_UIGameObj.GetComponent<TweenAlpha>();
        EventDelegate.Add(m_TweenAlpha.onFinished, OnTweenFinished);
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.MaintainUpdate)
        {
            string content = (string)package.EventObject[0];
            if (!string.IsNullOrEmpty(content))
            {
                m_Label.text = content;
                m_TweenAlpha.Play(true);
            }
            else
            {
                m_Label.text = string.Empty;
                OnTweenFinished();
            }
        }
    }

    private void OnTweenFinished()
    {
        // Rewinding before hiding makes the next Play(true) start from the tween's beginning.
        m_TweenAlpha.ResetToBeginning();
        Hide();
    }
}
