/*
 * Drives the hero raffle screen by refreshing its button and label states once on show and then
 * every second through a repeating real-time timer. It also re-runs that refresh whenever player
 * events about soul, free time or remaining time arrive. A click on the free, single or ten-draw
 * button records m_bUseItem and m_bIsFree and sends a buy or free request through PlayerNetLogic.
 * The Hero_Buy event that follows stores the returned list and passes it, with those flags and
 * m_operateIndex, to either the quick or the animated result view, depending on the player's skip
 * setting. Two feature flags read once in WidgetInit decide whether the free single-draw and free
 * ten-draw parts take part at all.
 */
using System.Collections.Generic;
using UnityEngine;

public class RaffleView : IView
{
    /// <summary>
    /// Replaced by the list carried in each Hero_Buy event and then handed to whichever result view
    /// ShowResult picks.
    /// </summary>
    private List<HeroBuy> m_HeroBuyList = new List<HeroBuy>();
    private GameObject m_pnlRaffle;

    private UIButton m_btnExit;
    private UIButton m_btnRaffleFree;
    private UIButton m_btnRaffleOnce;
    private UILabel m_lblRaffleOnceTxt_2;
    private UILabel m_lblRaffleItemCost;
    private UIButton m_btnRaffleTenTimes;
    private UILabel m_lblRaffleTenTimesTxt;
    private UILabel m_lblRaffleTenTimesItemCost;
	private GameObject m_objRaffleTenTimesDesc;
    private UILabel	m_lblRaffleTenTimesGoldCost;

    private UILabel m_lblRemainOrangeTime;
    private UIButton m_btnRuleShow;
    private UILabel m_lblFreeRemainTime;
    private GameObject m_lblFreeMask;
    private UILabel m_lblFreeTenTimesRemainTime;
    private GameObject m_lblFreeTenTimesMask;
    private UIButton m_btnExchange;
    private GameObject m_objEffectExchange;

    private GameObject m_pnlRaffleResult;
    private RaffleResultView m_RaffleResultView;

    private GameObject m_pnlRaffleQuickResult; // 快速完成抽将
    private RaffleQuickResultView m_RaffleQuickResultView;
    
    private float m_nOriginCount = 0f;
    private float m_nCurCount = 0f;

    private int m_nRecruitItemNum;
    private int m_nGoldRecruitItemNum;

    /// <summary>
    /// Starts at -1 and only changes when a HeroFreeTime or HeroRemainTime event arrives, so a
    /// result shown before either event passes -1 to the result view.
    /// </summary>
    private int m_operateIndex = -1;       //0; 免费   1:点击按钮

    /// <summary>
    /// Item IDs counted in the player's inventory; a positive count lets the single or ten-draw be
    /// paid with that item instead of gold.
    /// </summary>
    private int m_nRecruitItemID = 70001;
    private int m_nGoldRecruitItemId = 70053;

    internal List<Hero> m_addHeroList = new List<Hero>();     //当前英雄英雄列表

    /// <summary>
    /// m_bUseItem and m_bIsFree are set by the click handlers just before a request is sent and
    /// read later in ShowResult, so they always describe the most recent request.
    /// </summary>
    private bool m_bUseItem = false;
    private bool m_bIsFree = false;

    /// <summary>
    /// Read once in WidgetInit; later changes to the version flags are not picked up while this
    /// view instance lives.
    /// </summary>
    bool m_IsOpenFreeRaffle;
    bool m_IsOpenFreeTen;

    public RaffleView()
    {
        
    }
    protected override void Init()
    {
        NeedUpdate = false;
        // Runs once per view instance, so widget lookups and click bindings are already in place
        // before the first OnShow.
        WidgetInit();
    }

    protected override void OnShow()
    {
        // Refreshes the panels and starts the one-second timer before the listeners are added.
        InitData();
        
        AddLogicEventListener(LogicEventType.GamePlayer_HeroSoulChange);
        AddLogicEventListener(LogicEventType.GamePlayer_HeroFreeTimeChange);
        AddLogicEventListener(LogicEventType.GamePlayer_HeroRemainTimeChange);
        AddLogicEventListener(LogicEventType.Hero_Buy);
        AddLogicEventListener(LogicEventType.HeroGet_ShowFinish);
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.GamePlayer_HeroSoulChange);
        RemoveLogicEventListener(LogicEventType.GamePlayer_HeroFreeTimeChange);
        RemoveLogicEventListener(LogicEventType.GamePlayer_HeroRemainTimeChange);
        RemoveLogicEventListener(LogicEventType.Hero_Buy);
        RemoveLogicEventListener(LogicEventType.HeroGet_ShowFinish);

        // Stopping the timers here keeps the one-second UpdateBuyData callback from touching the
        // widgets while the view is hidden.
        DestroyTimer();
    }

    protected override void OnDestroy()
    {
        DestroyTimer();
    }

    /// <summary>
    /// Destroys timers by name, including the FreeBuyHero refresh started in InitData, so OnHide
    /// and OnDestroy can both call it.
    /// </summary>
    private void DestroyTimer()
    {
        TimerManager.Instance.Destroy("FreeBuyHero");
        TimerManager.Instance.Destroy("RaffleAwardDisplay");
        TimerManager.Instance.Destroy("PlaySound");
        TimerManager.Instance.Destroy("DelayShowBoom");
        TimerManager.Instance.Destroy("DelayShowBall");
        TimerManager.Instance.Destroy("DelayShowHero");
        TimerManager.Instance.Destroy("DelayHideResult");
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
    	if (package.EventType == LogicEventType.GamePlayer_HeroSoulChange)
        {
            InitData();
        }
        else if (package.EventType == LogicEventType.Hero_Buy && package.EventObject.Length > 0)
        {
            // The as-cast yields null if the payload is not a List<HeroBuy>, and that null is then
            // passed on to the result view.
            m_HeroBuyList = package.EventObject[0] as List<HeroBuy>;
            ShowResult();
        }
        else if (package.EventType == LogicEventType.GamePlayer_HeroFreeTimeChange)
        {
            InitData();          
            // The event must carry a boxed bool first; true maps to operate index 0, false to 1.
            bool isFree = (bool)package.EventObject[0];
            
            if (isFree)
            {
                m_operateIndex = 0;
            }
            else
            {
                m_operateIndex = 1;
            }
        }
		else if (package.EventType == LogicEventType.GamePlayer_HeroRemainTimeChange)
		{
			InitData();
            // A remaining-time change always switches the operate index to 1 after the refresh.
            m_operateIndex = 1;
		}
        else if (package.EventType == LogicEventType.HeroGet_ShowFinish)
        {
            if (m_RaffleResultView != null)
            {
                // Advances the animated result only once InitData has created the result view.
                m_RaffleResultView.ShowNextEffect();
            }
        }
    }

    private void InitData()
    {
        UpdateBuyData();
        // Every 1.0 real-time seconds UpdateBuyData re-reads the countdowns and item counts, so
        // the labels tick without needing player events.
        TimerManager.Instance.AddRealTimerRepeat("FreeBuyHero", 1.0f, UpdateBuyData);

        // The animated result view is created lazily on the first InitData and reused afterwards.
        if (m_RaffleResultView == null)
        {
			m_RaffleResultView = new RaffleResultView(m_pnlRaffleResult,this);
        }

		//抽将免费倒计时文字颜色
		if (GamePlayer.Instance.BuyHeroFreeTime > 0)
		{
            // The free button text is black while the free countdown is still running and white
            // once it reaches zero or below.
            UIHelper.SetButtonColor(m_btnRaffleFree, Color.black);
		}
		else
		{
			UIHelper.SetButtonColor(m_btnRaffleFree,  Color.white);
		}

        // Every InitData call forces this layout, so any event that triggers it also closes an
        // open result panel.
        m_pnlRaffle.SetActive(true);
        m_pnlRaffleResult.SetActive(false);
        m_pnlRaffleQuickResult.SetActive(false);
        // The exchange effect shows at level 50 or lower; for example, level 50 shows it and level
        // 51 hides it.
        m_objEffectExchange.SetActive(GamePlayer.Instance.Lv <= 50);
    }
    

    private void WidgetInit()
    {
        m_pnlRaffle = GetChild("Pnl_Raffle");
        m_pnlRaffleResult = GetChild("Pnl_RaffleResult");
        m_btnExit = this.GetChild<UIButton>("Pnl_Raffle/btnCloseEx");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);

        m_btnRaffleFree = this.GetChild<UIButton>("Pnl_Raffle/Btn_RaffleFree");
        EventDelegate.Add(m_btnRaffleFree.onClick, OnBtnRaffleFreeClick);

        m_btnRaffleOnce = this.GetChild<UIButton>("Pnl_Raffle/Btn_RaffleOnce");
        EventDelegate.Add(m_btnRaffleOnce.onClick, OnBtnRaffleOnceClick);

        m_lblRaffleOnceTxt_2 = this.GetChild<UILabel>("Pnl_Raffle/Lbl_RaffleOnceCost");
        m_lblRaffleItemCost = this.GetChild<UILabel>("Pnl_Raffle/Lbl_RaffleItemCost");
        m_lblRaffleTenTimesItemCost = this.GetChild<UILabel>("Pnl_Raffle/Lbl_RaffleTenTimesItemCost");
		m_lblRaffleTenTimesGoldCost = this.GetChild<UILabel>("Pnl_Raffle/Lbl_RaffleTenTimeCost");
        m_btnRaffleTenTimes = this.GetChild<UIButton>("Pnl_Raffle/Btn_RaffleTenTimes");
        EventDelegate.Add(m_btnRaffleTenTimes.onClick, OnBtnRaffleTenTimesClick);

        m_btnRuleShow = this.GetChild<UIButton>("Pnl_Raffle/Btn_RuleShow");
        EventDelegate.Add(m_btnRuleShow.onClick, OnBtnRuleShowClick);

        m_btnExchange = this.GetChild<UIButton>("Pnl_Raffle/Btn_Exchange");
        EventDelegate.Add(m_btnExchange.onClick, OnBtnExchangeClick);
        m_objEffectExchange = UIHelper.GetChild (m_btnExchange.gameObject, "Effect");
        m_lblRemainOrangeTime = this.GetChild<UILabel>("Pnl_Raffle/Lbl_RemainAwardTime");
        m_lblFreeRemainTime = this.GetChild<UILabel>("Pnl_Raffle/Lbl_TimeCount");
        m_lblFreeMask = GetChild("Pnl_Raffle/Lbl_FreeMask");
        m_lblFreeTenTimesRemainTime = this.GetChild<UILabel>("Pnl_Raffle/Lbl_FreeTenTimes");
        m_lblFreeTenTimesMask = GetChild("Pnl_Raffle/Lbl_FreeTenTimesMask");
		m_objRaffleTenTimesDesc = GetChild("Pnl_Raffle/Lbl_RaffleTenTimesDesc");

        m_pnlRaffleQuickResult = GetChild("Pnl_RaffleQuickResult");
        // The quick result view is built eagerly here, unlike the animated one, so it is non-null
        // for ShowResult after Init.
        m_RaffleQuickResultView = new RaffleQuickResultView(m_pnlRaffleQuickResult, this);

        // Each flag both shows or hides its widgets here and selects the branch in
        // UpdateBuyFreeTime or UpdateBuyTenTimes on every tick.
        m_IsOpenFreeRaffle = VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.FreeRaffleAdd);
        m_IsOpenFreeTen = VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.FreeRaffleTenTimes);
        m_btnRaffleFree.gameObject.SetActive(m_IsOpenFreeRaffle);
        m_lblFreeMask.gameObject.SetActive(m_IsOpenFreeRaffle);
        m_lblFreeRemainTime.gameObject.SetActive(m_IsOpenFreeRaffle);
        m_lblFreeTenTimesMask.gameObject.SetActive(m_IsOpenFreeTen);
        m_lblFreeTenTimesRemainTime.gameObject.SetActive(m_IsOpenFreeTen);
    }

   
    private void OnBtnExitClick()
    {
        Hide();
    }

    //获取剩余免费抽Button
    private void UpdateBuyData()
    {
        // Called once from InitData and then by the one-second timer; it also caches the item
        // counts that the click handlers and EnsureGoldCost read.
        UpdateBuyFreeTime();
        UpdateBuyTenTimes();
        m_lblRemainOrangeTime.text = UIHelper.GetReplaceText("RaffleRemainTime", GamePlayer.Instance.BuyHeroRemainTime);
    }

    //更新免费倒计时
    private void UpdateBuyFreeTime()
    {
        // With free single-draw off, only the paid button appears, and its label shows either the
        // item count or the gold cost.
        if (!m_IsOpenFreeRaffle)
        {
            m_nRecruitItemNum = GamePlayer.Instance.GetItemManager().GetItemCount(m_nRecruitItemID);
            m_lblFreeRemainTime.gameObject.SetActive(false);
            m_lblFreeMask.SetActive(false);
            m_btnRaffleFree.gameObject.SetActive(false);
            m_btnRaffleOnce.gameObject.SetActive(true);//not open free raffle also can many click.
            // With 3 items, the label reads "<item name>：3"; with none, the gold cost label is
            // shown instead.
            if (GamePlayer.Instance.GetItemManager().GetItemCount(m_nRecruitItemID) > 0)
            {
                m_lblRaffleOnceTxt_2.gameObject.SetActive(false);
                m_lblRaffleItemCost.gameObject.SetActive(true);
                ItemDesc itemDesc = DataManager.Instance.ItemDescContainer.GetItemData(m_nRecruitItemID);
                m_lblRaffleItemCost.text = string.Format("{0}：{1}", itemDesc.m_name, m_nRecruitItemNum);
            }
            else
            {
                m_lblRaffleOnceTxt_2.gameObject.SetActive(true);
                m_lblRaffleOnceTxt_2.text = VersionDifferenceConstantManager.Instance.GetRaffleOnceCost().ToString();
                m_lblRaffleItemCost.gameObject.SetActive(false);
            }
            return;
        }
        // A positive BuyHeroFreeTime means the countdown is still running, so the paid button and
        // the countdown text replace the free button.
        if (GamePlayer.Instance.BuyHeroFreeTime > 0f)
        {
            m_nRecruitItemNum = GamePlayer.Instance.GetItemManager().GetItemCount(m_nRecruitItemID);
            if (GamePlayer.Instance.GetItemManager().GetItemCount(m_nRecruitItemID) > 0)
            {
                m_lblRaffleOnceTxt_2.gameObject.SetActive(false);
                m_lblRaffleItemCost.gameObject.SetActive(true);
                ItemDesc itemDesc = DataManager.Instance.ItemDescContainer.GetItemData(m_nRecruitItemID);
                m_lblRaffleItemCost.text = string.Format("{0}：{1}", itemDesc.m_name, m_nRecruitItemNum);
            }
            else
            {
                m_lblRaffleOnceTxt_2.gameObject.SetActive(true);
                m_lblRaffleOnceTxt_2.text = VersionDifferenceConstantManager.Instance.GetRaffleOnceCost().ToString();
                m_lblRaffleItemCost.gameObject.SetActive(false);
            }

            m_btnRaffleFree.gameObject.SetActive(false);
            m_btnRaffleOnce.gameObject.SetActive(true);
            m_lblFreeRemainTime.gameObject.SetActive(true);
            m_lblFreeMask.SetActive(false);

            // The cast to long drops fractional seconds; for example, 59.7 is formatted as 59.
            m_lblFreeRemainTime.text = UIHelper.GetReplaceText("FreeRaffleLater", CommonHelper.GetFreeTime((long)GamePlayer.Instance.BuyHeroFreeTime));

            // The guide event points at whichever single-draw button is visible and is resent on
            // every timer tick.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClickRaffleBtn", m_btnRaffleOnce.gameObject);
        }
        else
		{
			// At zero or below, a free draw is available, so the free button replaces the paid one
			// and both cost labels are hidden.
			m_lblFreeRemainTime.gameObject.SetActive(false);
            m_lblFreeMask.SetActive(true);
			m_btnRaffleFree.gameObject.SetActive(true);
			m_btnRaffleOnce.gameObject.SetActive(false);

			m_lblRaffleOnceTxt_2.gameObject.SetActive(false);
			m_lblRaffleItemCost.gameObject.SetActive(false);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClickRaffleBtn", m_btnRaffleFree.gameObject);
        }
    }

    //更新10连抽状态
    private void UpdateBuyTenTimes()
    {
        if (!m_IsOpenFreeTen)
        {
            m_lblFreeTenTimesMask.SetActive(false);
            m_lblFreeTenTimesRemainTime.gameObject.SetActive(false);

			// The description sits at y -280 whenever no ten-draw countdown label is shown, and at
			// y -315 while one is.
			m_objRaffleTenTimesDesc.transform.localPosition = new Vector3(160f,-280f,0f);

			// The item count cached here decides in OnBtnRaffleTenTimesClick and EnsureGoldCost
			// whether the ten-draw uses the item.
			m_nGoldRecruitItemNum = GamePlayer.Instance.GetItemManager().GetItemCount(m_nGoldRecruitItemId);
            if (m_nGoldRecruitItemNum > 0)
            {
                m_lblRaffleTenTimesItemCost.gameObject.SetActive(true);
                m_lblRaffleTenTimesGoldCost.gameObject.SetActive(false);
                ItemDesc itemDesc = DataManager.Instance.ItemDescContainer.GetItemData(m_nGoldRecruitItemId);
                m_lblRaffleTenTimesItemCost.text = string.Format("{0}：{1}", itemDesc.m_name, m_nGoldRecruitItemNum);
            }
            else
            {
                m_lblRaffleTenTimesItemCost.gameObject.SetActive(false);
                m_lblRaffleTenTimesGoldCost.gameObject.SetActive(true);
				m_lblRaffleTenTimesGoldCost.text = VersionDifferenceConstantManager.Instance.GetRaffleTenTimesCost().ToString();	
            }
            return;
        }

        // A positive BuyHeroTenTimesFreeTime means the free ten-draw is still counting down, so
        // the cost and the countdown are both shown.
        if (GamePlayer.Instance.BuyHeroTenTimesFreeTime > 0f)
        {
            m_nGoldRecruitItemNum = GamePlayer.Instance.GetItemManager().GetItemCount(m_nGoldRecruitItemId);
            if (m_nGoldRecruitItemNum > 0)
            {
                m_lblRaffleTenTimesItemCost.gameObject.SetActive(true);
                m_lblRaffleTenTimesGoldCost.gameObject.SetActive(false);
                ItemDesc itemDesc = DataManager.Instance.ItemDescContainer.GetItemData(m_nGoldRecruitItemId);
                m_lblRaffleTenTimesItemCost.text = string.Format("{0}：{1}", itemDesc.m_name, m_nGoldRecruitItemNum);
            }
            else
            {
                m_lblRaffleTenTimesItemCost.gameObject.SetActive(false);
                m_lblRaffleTenTimesGoldCost.gameObject.SetActive(true);
                m_lblRaffleTenTimesGoldCost.text = VersionDifferenceConstantManager.Instance.GetRaffleTenTimesCost().ToString();
            }

            m_lblFreeTenTimesMask.SetActive(false);
            m_lblFreeTenTimesRemainTime.gameObject.SetActive(true);

            m_lblFreeTenTimesRemainTime.text = UIHelper.GetReplaceText("FreeRaffleLater", CommonHelper.GetFreeTime((long)GamePlayer.Instance.BuyHeroTenTimesFreeTime));
			m_objRaffleTenTimesDesc.transform.localPosition = new Vector3(160f,-315f,0f);

        }
        else
        {
            // The free ten-draw is available here, so both cost labels are hidden and only the
            // free mask remains.
            m_lblRaffleTenTimesItemCost.gameObject.SetActive(false);
            m_lblRaffleTenTimesGoldCost.gameObject.SetActive(false);
            m_lblFreeTenTimesMask.SetActive(true);
            m_lblFreeTenTimesRemainTime.gameObject.SetActive(false);

			m_objRaffleTenTimesDesc.transform.localPosition = new Vector3(160f,-280f,0f);

        }
    }

    /// <summary>
    /// Hides the main panel and hands the stored list and flags to one result view; if that view is
    /// still null, nothing happens and the main panel stays visible.
    /// </summary>
    private void ShowResult()
    {
        //根据是否跳过阐述确定召唤那个显示界面
        if (GamePlayer.Instance.m_bPassRaffleShow)
        {
            if (m_RaffleQuickResultView != null)
            {
                m_pnlRaffle.SetActive(false);
                m_RaffleQuickResultView.InitResult(m_HeroBuyList, m_operateIndex, m_bUseItem, m_bIsFree);
            }
        }
        else
        {
            if (m_RaffleResultView != null)
            {
                m_pnlRaffle.SetActive(false);
                m_RaffleResultView.InitResult(m_HeroBuyList, m_operateIndex, m_bUseItem, m_bIsFree);
            }
        }
    }

    /// <summary>
    /// Public so the result views, which receive this instance, can bring the main panel back.
    /// </summary>
    public void ShowRaffleView()
    {
        m_pnlRaffle.SetActive(true);
    }

    /// <summary>
    /// args[0] must be a boxed int, either 1 or 10; a count of 1 checks the single-draw item, and
    /// any other count checks the ten-draw item. The counts come from the last UpdateBuyData tick,
    /// so they can be up to a second old. It also serves as the confirm callback of the gold popup.
    /// </summary>
    private void EnsureGoldCost(params object[] args)
    {
        int count = (int)args[0];
		if (count == 1)
			m_bUseItem = m_nRecruitItemNum > 0;
		else
            m_bUseItem = m_nGoldRecruitItemNum > 0;
        m_bIsFree = false;
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendBuyHero(count);
    }

    public void OnBtnRaffleFreeClick()
    {
        // The free draw never uses an item, and both flags are set before the request so the
        // result view sees them.
        m_bUseItem = false;
        m_bIsFree = true;
        int count = 1;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FinishRaffle");
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendFreeHero(count);
    }

    /// <summary>
    /// 花费道具或金币，召唤一次武将
    /// </summary>
    public void OnBtnRaffleOnceClick()
    {
        UnityEngine.Debug.Log("OnBtnRaffleOnceClick");
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FinishRaffle");


        // A recharge dialog appears only when gold is short and no item is held; for example, with
        // cost 200, gold 150 and 0 items the dialog appears, but with gold 150 and 1 item the draw
        // goes ahead using the item.
        if (GamePlayer.Instance.Gold < VersionDifferenceConstantManager.Instance.GetRaffleOnceCost()
			&& m_nRecruitItemNum <= 0)
        {
			GUIManager.Instance.ShowDialogView("NoGoldRecharge",ConfirmGoToRecharge,null,null,null,"GoAtOnce","Back");
            return;
        }

		// Holding the item skips the gold confirmation entirely.
		if (m_nRecruitItemNum > 0)//有此道具不消耗金币
		{
        	EnsureGoldCost(new object[] { 1 });
			return;
		}
		
		int goldCost = VersionDifferenceConstantManager.Instance.GetRaffleOnceCost();
		// The confirmation popup appears only when TipShowCostGold is open; it displays goldCost
		// and passes the count 1 back to EnsureGoldCost on confirm.
		if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostGold))
		{
			GUIManager.Instance.ShowPopView(POP_TYPE.ConsumeGold, "BuySomething", EnsureGoldCost, new object[] { 1 },
				new object[] { goldCost });
		}
		else
		{
			EnsureGoldCost(new object[] { 1 });
		}
    }

    public void OnBtnRaffleTenTimesClick()
    {
        // A zero or negative ten-draw countdown means the free ten-draw is available; it is sent
        // directly with m_bIsFree true, without the gold or item checks below.
        if (GamePlayer.Instance.BuyHeroTenTimesFreeTime <= 0f)
        {
            int count = 10;
            m_bIsFree = true;
            m_bUseItem = false;
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendBuyHero(count);
        }
        else if (GamePlayer.Instance.Gold < VersionDifferenceConstantManager.Instance.GetRaffleTenTimesCost()
			&& m_nGoldRecruitItemNum <= 0)
        {
			GUIManager.Instance.ShowDialogView("NoGoldRecharge",ConfirmGoToRecharge,null,null,null,"GoAtOnce","Back");
        }
        else if (m_nGoldRecruitItemNum > 0)//有此道具不消耗金币
        {
            EnsureGoldCost(new object[] { 10 });
		}
		else
		{
			int goldCost = VersionDifferenceConstantManager.Instance.GetRaffleTenTimesCost();
			if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostGold))
			{
				GUIManager.Instance.ShowPopView(POP_TYPE.ConsumeGold, "BuySomething", EnsureGoldCost, new object[] { 10 },
					new object[] { goldCost });
			}
			else
			{
				EnsureGoldCost(new object[] { 10 });
			}
		}
    }

    /// <summary>
    /// GO TO  RECHARGE
    /// </summary>
    /// <param name="args"></param>
    private void ConfirmGoToRecharge(params object[] args)
    {
        // The popup arguments are ignored; it only opens the recharge view.
        GUIManager.Instance.ShowView<RechargeView>();
    }

    #region 规则说明

    private void OnBtnRuleShowClick()
    {
        // The rule text comes from the localized "RaffleHelp" entry and is sent straight to
        // RuleView.
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, UIHelper.GetReplaceText("RaffleHelp"));
    }

    #endregion


    private void OnBtnExchangeClick()
    {
        GUIManager.Instance.ShowView<ExchangeView>();
    }

    /// <summary>
    /// While either result panel is active, escape always returns Wait, so the raffle view stays
    /// open; the panel is hidden only once the finished flag is set. Only on the main panel does
    /// escape close the view and return Hide.
    /// </summary>
    public override EscapeState OnEscape()
    {
        if (m_pnlRaffleResult.activeInHierarchy)
        {
            if (m_RaffleResultView.m_IsFinished)
            {
                m_RaffleResultView.HideView();
                return EscapeState.Wait;
            }
            else
            {
                return EscapeState.Wait;
            }
        }
        else if (m_pnlRaffleQuickResult.activeInHierarchy)
        {
            if (m_RaffleResultView.m_IsFinished)
            {
                m_RaffleQuickResultView.HideView();
                return EscapeState.Wait;
            }
            else
            {
                return EscapeState.Wait;
            }
        }
        else
        {
            OnBtnExitClick();
            return EscapeState.Hide;
        }
    }
}
