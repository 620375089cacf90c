/*
 * Pop-up that plays a scale animation and shows the sprite "V{n}" for the player's current VIP
 * level. Background and Continue only close it. Get also closes RechargeView and opens VipView.
 * Every way of hiding it tells RichPopManager that this pop show has ended.
 */
using UnityEngine;

public class VipGiftView : IView 
{
    private UIButton m_btnGet;
    private UIButton m_btnHide;
    private UIButton m_btnContinue;
    private UISprite m_sprVip;
    private Animation m_aniScale;

    protected override void Init()
    {
        m_Layer = UILayer.Pop;
        m_IsStack = false;
        m_IsAudio = false;

        WidgetInit();
    }

    private void WidgetInit()
    {
        m_btnGet = this.GetChild<UIButton>("showArea/Btn_Get");
        EventDelegate.Add(m_btnGet.onClick, OnBtnGetClick);

        m_btnHide = this.GetChild<UIButton>("Background");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);

        m_btnContinue = this.GetChild<UIButton>("showArea/Btn_Continue");
        EventDelegate.Add(m_btnContinue.onClick, OnBtnHideClick);

        m_sprVip = this.GetChild<UISprite>("showArea/Next/Spr_Vip");

        m_aniScale = GetChild("showArea").GetComponent<Animation>();
    }

    protected override void OnShow()
    {
        m_aniScale.Play();

        int vip = GamePlayer.Instance.Vip;
        // For example, VIP 4 selects the sprite named "V4".
        m_sprVip.spriteName = string.Format("V{0}", vip);
    }

    protected override void OnHide()
    {
        // Runs on every hide path, including the Get button, so the pop manager is always told the
        // show is over.
        RichPopManager.Instance.EndPopShow();
    }

    private void OnBtnHideClick()
    {
        Hide();
    }

    private void OnBtnGetClick()
    {
        Hide();
        GUIManager.Instance.HideView<RechargeView>();
        GUIManager.Instance.ShowView<VipView>();
    }
}
