/*
 * A pop-up that confirms one purchase of Tili. OnShow fills the labels with the buys left at the
 * player's VIP level and with the gold cost and amount of one buy. The sure button checks gold and
 * the buy limit before sending the request, and either button closes the pop-up.
 */
using UnityEngine;

public class TiliBuyView : IView
{
    private UILabel m_LblTiliBuy;
    private UIButton m_BtnSureBiyTili;
    private UIButton m_BtnCancelBuyTili;
    private UILabel m_LblBuyShow;
    protected override void Init()
    {
        base.Init();
        m_IsStack = false;
        m_Layer = UILayer.Pop;
        m_LblTiliBuy = GetChild<UILabel>("lblTimeLeft");
        m_BtnSureBiyTili = GetChild<UIButton>("btnSure");
        m_BtnCancelBuyTili = GetChild<UIButton>("btnCancel");
        m_LblBuyShow = GetChild<UILabel>("lblShow");
        EventDelegate.Add(m_BtnSureBiyTili.onClick, OnSureBuyTili);
        EventDelegate.Add(m_BtnCancelBuyTili.onClick, OnCancelBuyTili);
    }
    protected override void OnShow()
    {
        // Buys left equal the VIP maximum minus the buys already made.
        int VipBuyTimes = DataManager.Instance.VipDescContainer.GetMaxTiliBuy(GamePlayer.Instance.Vip) - GamePlayer.Instance.PlayerTimes.buyTiliCnt;
        m_LblTiliBuy.text = UIHelper.GetReplaceText("TiliBuyLeft", new object[]{VipBuyTimes});
        int leftTiliMax = DataManager.Instance.VipDescContainer.GetMaxTili(GamePlayer.Instance.Vip)-GamePlayer.Instance.Energy;
        int onceBuyTili = VersionDifferenceConstantManager.Instance.GetTiliOnceBuy();
        // The amount shown is capped by the room left below the VIP maximum; for example, with a
        // maximum of 120, Energy at 100 and 60 per buy, it shows 20.
        int showBuyTili = leftTiliMax >= onceBuyTili ? onceBuyTili : leftTiliMax;
        int curBuyNeedCost = VersionDifferenceConstantManager.Instance.GetTiliBuyCost();
        m_LblBuyShow.text = UIHelper.GetReplaceText("TiliBuySure", new object[]{curBuyNeedCost,showBuyTili});
    }
    protected override void OnHide()
    {
        base.OnHide();
        RemoveLogicEventListener(LogicEventType.GuideEvent);
    }
    private void OnSureBuyTili()
    {
        // Gold is checked before the buy limit, so a player short of gold is offered a recharge
        // even when no buys remain.
        if (GamePlayer.Instance.Gold < VersionDifferenceConstantManager.Instance.GetTiliBuyCost())
        {
            GUIManager.Instance.ShowDialogView("NoGoldRecharge", ConfirmGoToRecharge, null, null, null, "GoAtOnce", "Back");
        }
        else if (DataManager.Instance.VipDescContainer.GetMaxTiliBuy(GamePlayer.Instance.Vip) <= GamePlayer.Instance.PlayerTimes.buyTiliCnt)
        {
            GUIManager.Instance.ShowPopView("BuyNumOverLimit");
        }
        else
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqBuyTili();
        }
        // The pop-up hides on every path, including after the recharge dialog has been opened.
        Hide();
    }
    
    private void OnCancelBuyTili()
    {
        Hide();
    }
    
    private void ConfirmGoToRecharge(params object[] args)
    {
        GUIManager.Instance.ShowView<RechargeView>();
    }
    
    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }
}
