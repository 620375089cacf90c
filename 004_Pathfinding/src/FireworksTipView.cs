/*
 * Pops a short fireworks message naming the player: a fireworks request event picks the text by
 * comparing its first argument with the small and big fireworks ids and plays a sound twice in a
 * row, and the view hides itself 9.5 seconds after being shown.
 */
using UnityEngine;

public class FireworksTipView : IView
{
    private UILabel m_lblText;
    private int m_nBigFireworksID = 102036;
    private int m_nSmallFireworksId = 102035;
    public FireworksTipView()
    { }
    #region 初始化
    protected override void Init()
    {
        m_Layer = UILayer.Pop2;
        m_IsStack = false;
        m_lblText = GetChild<UILabel>("Pnl_Text/Text");
    }
    #endregion

    /// <summary>
    /// 界面展示前调用
    /// </summary>
    protected override void OnShow()
    {
        // Auto-hide timer; OnDestroy removes it by the same name.
        TimerManager.Instance.AddRealTimer("FireworksTip", 9.5f, Hide);
    }

    /// <summary>
    /// 界面隐藏后调用
    /// </summary>
    protected override void OnHide()
    {
        // Clears the message and stops the 2D sound.
        m_lblText.text = string.Empty;
        AudioManager.Instance.Stop2DSound();
    }

    protected override void OnDestroy()
    {
        TimerManager.Instance.Destroy("FireworksTip");
        TimerManager.Instance.Destroy("FireworksTipView_PlaySound");
    }

    private void PlaySoundSecondTime()
    {
        AudioManager.Instance.Play2DSound("Sound_130039");
    }
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.FireworksTipView_Req && package.EventObject != null)
        {
            int types = (int)package.EventObject[0];
            string text = string.Empty;
            // Ids other than the two fireworks ids leave the text at its initial value.
            if (types == m_nSmallFireworksId)
            {
                text = UIHelper.GetReplaceText("Marquees36", GamePlayer.Instance.Name);
            }
            else if (types == m_nBigFireworksID)
            {
                text = UIHelper.GetReplaceText("Marquees37", GamePlayer.Instance.Name);
            }
            m_lblText.text = text;
            // The second play is timed to the sound's length, so it starts as the first one ends.
            float lengthTime = AudioManager.Instance.GetSoundLength("Sound_130039");
            AudioManager.Instance.Play2DSound("Sound_130039");
            TimerManager.Instance.AddRealTimer("FireworksTipView_PlaySound", lengthTime, PlaySoundSecondTime);
        }
    }
}
