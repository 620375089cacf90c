/*
 * Scrolls marquee messages from SocialMsgManager across a Tip-layer label, one at a time.
 * ParseNextMsg replays the current MarqueeInfo while its times field is above zero. Otherwise it
 * fetches the next one and hides the view when none is left. ShowMarqueesInfo starts the position
 * and scale tweens only when no scroll is running. When the position tween ends, OnScrollFinished
 * passes the message to FinishMarquee, clears the scroll flag and asks for the next message, so
 * messages chain until GetMarquees returns null.
 */
using UnityEngine;

public class MarqueesView : IView
{
    private UILabel m_LabelText;
    private TweenPosition m_TweenPosition;
    private TweenScale m_TweenScale;

    /// <summary>
    /// Stops an update event from restarting the tweens mid-scroll; only OnScrollFinished clears
    /// it.
    /// </summary>
    private bool m_IsOnScroll = false;
    private string m_ShowMsg;
    private int m_Speed = 1;
    private MarqueeInfo m_MarqueeInfo;
    protected override void Init()
    {
        m_Layer = UILayer.Tip;
        m_IsStack = false;
        m_LabelText = GetChild<UILabel>("Scroll/Label");
        m_TweenPosition = GetChild<TweenPosition>("Scroll/Label");
        m_TweenPosition.duration = CommonDefine.ChatDefine.m_MarquessTime;
        EventDelegate.Add(m_TweenPosition.onFinished, OnScrollFinished);
        m_TweenScale = GetChild<TweenScale>("Sprite");
    }

    protected override void OnShow()
    {
        ParseNextMsg();
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        switch (package.EventType)
        {
            case LogicEventType.Marquees_Update:
                ParseNextMsg();
                break;
        }
    }

    private void ShowMarqueesInfo()
    {
        if (!m_IsOnScroll)
        {
            if (!string.IsNullOrEmpty(m_ShowMsg))
            {
                m_IsOnScroll = true;
                m_LabelText.gameObject.SetActive(true);
                m_LabelText.text = m_ShowMsg;
                // The duration is the configured marquee time divided by the message's speed, so
                // speed 2 halves the scroll time.
                m_TweenPosition.duration = CommonDefine.ChatDefine.m_MarquessTime / m_Speed;
                m_TweenPosition.ResetToBeginning();
                m_TweenPosition.Play(true);

                m_TweenScale.ResetToBeginning();
                m_TweenScale.Play(true);
            }
        }
    }

    private void ParseNextMsg()
    {
        if (m_MarqueeInfo != null && m_MarqueeInfo.times > 0)
        {
            ShowMarqueesInfo();
            return;
        }

        m_MarqueeInfo = SocialMsgManager.Instance.GetMarquees();
        if (m_MarqueeInfo == null)
        {
            m_LabelText.gameObject.SetActive(false);
            Hide();
            return;
        }

        m_ShowMsg = m_MarqueeInfo.message;
        m_Speed = m_MarqueeInfo.speed;
        ShowMarqueesInfo();
    }

    private void OnScrollFinished()
    {
        SocialMsgManager.Instance.FinishMarquee(m_MarqueeInfo);
        m_IsOnScroll = false;
        ParseNextMsg();
    }

    public override EscapeState OnEscape()
    {
        return EscapeState.Ignore;
    }
}
