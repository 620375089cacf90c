/*
 * Runs the money tree screen, where the player spends free or paid uses to get coins. UpdateInfo
 * reads the player's free and paid use counts from GamePlayer and sets the labels and the tint of
 * the earn button. Clicks either send a buy request or open a purchase popup. The server's reply
 * arrives as a MoneyTree_Receive event that stores the gain and crit kind, shakes the trees, plays
 * an effect and starts the named "ShowGain" and later "HideGain" real-time timers. HideMoneyGain
 * then clears the result and re-enables the buttons, and OnHide and OnDestroy cancel both timers
 * by name.
 */
using UnityEngine;

public class MoneyTreeView : IView
{
	protected override void Init()
	{
		// Set to false: this view has no per-frame work and is driven by logic events, button
		// clicks and timers.
		this.NeedUpdate = false;
		this.WidgetInit();
	}

	protected override void OnShow()
	{
		// These four listeners are removed in OnHide, so events reach the view only while it is
		// shown.
		base.AddLogicEventListener(LogicEventType.MoneyTree_Receive);
		base.AddLogicEventListener(LogicEventType.MoneyTree_BuyCntReceive);
		base.AddLogicEventListener(LogicEventType.UI_AnimationCommonEvent);
		base.AddLogicEventListener(LogicEventType.Game_ReLogin);
		// Refreshes from GamePlayer's current counts each time the view opens.
		this.UpdateInfo();
	}

	public override EscapeState OnEscape()
	{
		// Escape uses the same path as the exit button.
		this.OnBtnExitClick();
		return EscapeState.Hide;
	}

	protected override void OnHide()
	{
		base.RemoveLogicEventListener(LogicEventType.MoneyTree_Receive);
		base.RemoveLogicEventListener(LogicEventType.MoneyTree_BuyCntReceive);
		base.RemoveLogicEventListener(LogicEventType.UI_AnimationCommonEvent);
		base.RemoveLogicEventListener(LogicEventType.Game_ReLogin);
		// Resets the result panel and effects and re-enables both buttons, so hiding during an
		// animation does not leave the view disabled the next time it opens.
		this.HideMoneyGain();
		AudioManager.Instance.Stop2DSound();
		// Cancels pending timers so ShowMoneyGain or HideMoneyGain cannot fire after the view is
		// hidden.
		TimerManager.Instance.Destroy("ShowGain");
		TimerManager.Instance.Destroy("HideGain");
	}

	protected override void OnDestroy()
	{
		TimerManager.Instance.Destroy("ShowGain");
		TimerManager.Instance.Destroy("HideGain");
	}

	public override void OnReceiveLogicEvent(EventPackage package)
	{
		if (package.EventType == LogicEventType.MoneyTree_Receive)
		{
			// The payload is read as the gain amount and then the crit kind. Both are cast to int,
			// so any other boxed type throws InvalidCastException.
			this.m_nGainMoney = (int)package.EventObject[0];
			this.m_nCrit = (int)package.EventObject[1];
			AudioManager.Instance.Play2DSound("Sound_130021");
			// Counts are refreshed before the animation starts, so the labels already show the use
			// that was just spent.
			this.UpdateInfo();
			this.PlayMoneyTreeAnimtion();
		}
		else if (package.EventType == LogicEventType.MoneyTree_BuyCntReceive)
		{
			this.UpdateInfo();
		}
		else if (package.EventType == LogicEventType.Game_ReLogin)
		{
			this.UpdateInfo();
		}
	}

	private void WidgetInit()
	{
		// Child paths are relative to the view root. Each button's onClick is wired once here, in
		// Init.
		this.m_btnExit = base.GetChild<UIButton>("Wgt_MoneyTree/Btn_Exit");
		EventDelegate.Add(this.m_btnExit.onClick, new EventDelegate.Callback(this.OnBtnExitClick));
		this.m_btnEarnMoney = base.GetChild<UIButton>("Wgt_MoneyTree/Btn_EarnMoney");
		EventDelegate.Add(this.m_btnEarnMoney.onClick, new EventDelegate.Callback(this.OnBtnEarnMoneyClick));
		this.m_lblFree = base.GetChild<UILabel>("Wgt_MoneyTree/Lbl_FreeText");
		this.m_lblPay = base.GetChild<UILabel>("Wgt_MoneyTree/Lbl_GoldText");
		this.m_objVip = base.GetChild("Wgt_MoneyTree/Vip");
		this.m_btnVip = base.GetChild<UIButton>("Wgt_MoneyTree/Vip/Btn_VipUp");
		EventDelegate.Add(this.m_btnVip.onClick, new EventDelegate.Callback(this.OnBtnVipLevelUp));
		this.m_wgtResult = base.GetChild("Wgt_Result");
		this.m_sprCoin = base.GetChild<UISprite>("Wgt_Result/Spr_Result/SpecAward/Spr_Icon");
		this.m_lblEarnMoneyCount = base.GetChild<UILabel>("Wgt_Result/Spr_Result/SpecAward/Lbl_Count");
		this.m_btnResultHide = base.GetChild<UIButton>("Wgt_Result/Bg");
		EventDelegate.Add(this.m_btnResultHide.onClick, new EventDelegate.Callback(this.HideMoneyGain));
		this.m_lblResult = base.GetChild<UILabel>("Wgt_Result/Lbl_Gain");
		this.m_tweenAlphaResult = this.m_lblResult.GetComponent<TweenAlpha>();
		this.m_tweenPositionResult = this.m_lblResult.GetComponent<TweenPosition>();
		// Looks up the four trees Tree_0 to Tree_3 to match the four-slot m_shakeTree array.
		for (int i = 0; i < 4; i++)
		{
			this.m_shakeTree[i] = base.GetChild("Background/Tree_" + i).GetComponent<MoneyTreeShake>();
		}
		this.m_objAnimationMoney = base.GetChild("effect_yaoqianshu");
		this.m_objBigCrit = base.GetChild("effect_yaoqianshu_dabaoji");
		// Prepares the crit effects so PlayMoneyTreeAnimtion can start them with RunReplayEffect.
		NsEffectManager.SetReplayEffect(this.m_objBigCrit);
		this.m_objSmallCrit = base.GetChild("effect_yaoqianshu_xiaobaoji");
		NsEffectManager.SetReplayEffect(this.m_objSmallCrit);
		this.m_LabFreeTimes = base.GetChild<UILabel>("Wgt_MoneyTree/LblFreeTimes");
		this.m_LabPayTimes = base.GetChild<UILabel>("Wgt_MoneyTree/LblPayTimes");
		this.m_lblRemainBuyTime = base.GetChild<UILabel>("Wgt_MoneyTree/Lbl_Remain");
		this.m_btnBuyCnt = base.GetChild<UIButton>("Wgt_MoneyTree/Btn_BuyCnt");
		EventDelegate.Add(this.m_btnBuyCnt.onClick, new EventDelegate.Callback(this.OnBtnBuyCntClick));
		this.m_btnRule = base.GetChild<UIButton>("Wgt_MoneyTree/Btn_Rule");
		EventDelegate.Add(this.m_btnRule.onClick, new EventDelegate.Callback(this.OnBtnRuleClick));
	}

	private void OnBtnRuleClick()
	{
		// Sends the rule text to RuleView through the CommonRuleShow event.
		LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, new object[]
		{
			UIHelper.GetReplaceText("MoneyTreeHelp", new object[0])
		});
	}

	private void OnBtnExitClick()
	{
		GUIManager.Instance.HideView<MoneyTreeView>();
	}

	private void UpdateInfo()
	{
		// Three states: free uses left; no free uses but paid uses below the maximum; or
		// everything used up.
		int buyMoneyFreeTime = GamePlayer.Instance.BuyMoneyFreeTime;
		this.m_lblRemainBuyTime.text = buyMoneyFreeTime.ToString();
		if (buyMoneyFreeTime > 0)
		{
			this.m_lblFree.gameObject.SetActive(false);
			this.m_LabFreeTimes.gameObject.SetActive(false);
			this.m_LabFreeTimes.text = UIHelper.GetReplaceText("FreeTimes", new object[]
			{
				buyMoneyFreeTime,
				GamePlayer.Instance.MaxBuyMoneyFreeTime
			});
			this.m_LabPayTimes.gameObject.SetActive(false);
			// The coin range is fixed at 10000 to 21000 and is passed only as text arguments.
			int minCoin = 10000;
			int maxCoin = 21000;
			this.m_lblFree.text = UIHelper.GetReplaceText("FreeToUseMoneyTree", new object[]
			{
				minCoin,
				maxCoin
			});
			this.m_lblPay.gameObject.SetActive(false);
			this.m_objVip.SetActive(false);
			UIHelper.SetButtonColor(this.m_btnEarnMoney, Color.white);
		}
		else if (buyMoneyFreeTime <= 0 && GamePlayer.Instance.BuyMoneyTime < GamePlayer.Instance.GetBuyMoneyMaxTime())
		{
			this.m_lblFree.gameObject.SetActive(false);
			this.m_LabFreeTimes.gameObject.SetActive(false);
			this.m_LabPayTimes.gameObject.SetActive(false);
			// Remaining paid uses are the maximum minus those used. For example, a max of 5 with 2
			// used shows 3.
			this.m_LabPayTimes.text = string.Format("{0}{1}", DataManager.Instance.LanguageContainer.GetText("FubenTimeLeft"), GamePlayer.Instance.GetBuyMoneyMaxTime() - GamePlayer.Instance.BuyMoneyTime);
			this.m_lblPay.gameObject.SetActive(false);
			// The gold cost rises by 10 with each paid use: 0 used costs 10, 2 used costs 30.
			int goldCost = 10 * (GamePlayer.Instance.BuyMoneyTime + 1);
			int minCoin = 10000;
			int maxCoin = 21000;
			this.m_lblPay.text = UIHelper.GetReplaceText("SpendGoldToUseMoneyTree", new object[]
			{
				goldCost,
				minCoin,
				maxCoin
			});
			this.m_objVip.SetActive(false);
			UIHelper.SetButtonColor(this.m_btnEarnMoney, Color.white);
		}
		else
		{
			this.m_lblFree.gameObject.SetActive(false);
			this.m_LabFreeTimes.gameObject.SetActive(false);
			this.m_LabPayTimes.gameObject.SetActive(false);
			this.m_lblPay.gameObject.SetActive(false);
			// In the used-up state the remaining count is written as 0 and the earn button is
			// tinted black. It stays clickable and then shows BuyMoneyTimeRunOut.
			this.m_LabPayTimes.text = string.Format("{0}{1}", DataManager.Instance.LanguageContainer.GetText("FubenTimeLeft"), 0);
			this.m_objVip.SetActive(false);
			UIHelper.SetButtonColor(this.m_btnEarnMoney, Color.black);
		}
	}

	private void OnBtnBuyCntClick()
	{
		// The buy-count button opens the purchase popup only while paid uses are below the
		// maximum.
		if (GamePlayer.Instance.BuyMoneyTime < GamePlayer.Instance.GetBuyMoneyMaxTime())
		{
			this.ShowBuyView();
		}
		else
		{
			GUIManager.Instance.ShowPopView("BuyNumOverLimit", new object[0]);
		}
	}

	private void OnBtnEarnMoneyClick()
	{
		if (GamePlayer.Instance.BuyMoneyFreeTime > 0)
		{
			// A free use sends the request at once. The earn button stays disabled until
			// EnableHide runs after the result is dismissed.
			NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendBuyMoney();
			this.m_btnEarnMoney.enabled = false;
			Debug.Log("m_btnEarnMoney + " + this.m_btnEarnMoney.enabled);
		}
		else if (GamePlayer.Instance.BuyMoneyTime < GamePlayer.Instance.GetBuyMoneyMaxTime())
		{
			this.ShowBuyView();
		}
		else
		{
			GUIManager.Instance.ShowPopView("BuyMoneyTimeRunOut", new object[0]);
		}
	}

	private void ShowBuyView()
	{
		// The static fields configure BuyNumsPopView and are set before ShowView so the popup sees
		// these values.
		BuyNumsPopView.eBuyType = BuyNumsPopView.BuyNumsType.YaoQianshu;
		BuyNumsPopView.BuyTimesMax = GamePlayer.Instance.GetBuyMoneyMaxTime();
		BuyNumsPopView.AlreadyBuyTimes = GamePlayer.Instance.BuyMoneyTime;
		BuyNumsPopView.SetBuyType(BuyNumsPopView.BuyMoneyType.Gold);
		GUIManager.Instance.ShowView<BuyNumsPopView>();
	}

	private void ConfirmCostGoldBuy(params object[] args)
	{
		// Sends the same request as the free path and disables the earn button first. args is
		// ignored.
		this.m_btnEarnMoney.enabled = false;
		NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendBuyMoney();
		Debug.Log("m_btnEarnMoney + " + this.m_btnEarnMoney.enabled);
	}

	private void OnBtnVipLevelUp()
	{
		// Only logs.
		Debuger.Log("OnBtnVipLevelUp...");
	}

	private void PlayMoneyTreeAnimtion()
	{
		// All trees shake whatever the crit value.
		for (int i = 0; i < 4; i++)
		{
			this.m_shakeTree[i].Shake();
		}
		// Crit 1 is normal, 2 is small and 10 is big. The delay before the result grows with the
		// effect: 0.8, 1.5 and 3.5 seconds of real time. Any other value plays no effect and
		// schedules no ShowGain.
		if (this.m_nCrit == 1)
		{
			this.m_objAnimationMoney.SetActive(true);
			TimerManager.Instance.AddRealTimer("ShowGain", 0.8f, new TimerManager.TimerManagerHandler(this.ShowMoneyGain));
		}
		else if (this.m_nCrit == 2)
		{
			this.m_objSmallCrit.SetActive(true);
			NsEffectManager.RunReplayEffect(this.m_objSmallCrit, true);
			TimerManager.Instance.AddRealTimer("ShowGain", 1.5f, new TimerManager.TimerManagerHandler(this.ShowMoneyGain));
		}
		else if (this.m_nCrit == 10)
		{
			this.m_objBigCrit.SetActive(true);
			NsEffectManager.RunReplayEffect(this.m_objBigCrit, true);
			TimerManager.Instance.AddRealTimer("ShowGain", 3.5f, new TimerManager.TimerManagerHandler(this.ShowMoneyGain));
		}
		// The result background cannot be clicked to dismiss until EnableHide runs.
		this.m_btnResultHide.enabled = false;
	}

	private void ShowMoneyGain()
	{
		this.m_wgtResult.SetActive(true);
		UIHelper.SetItemIcon(this.m_sprCoin, "coin");
		this.m_lblEarnMoneyCount.text = UIHelper.GetReplaceText("RewardCoin", new object[]
		{
			this.m_nGainMoney
		});
		// Hide delays are 2 seconds for crit 2 and 4.5 for crit 10. The else branch handles crit 1
		// and any other value, with 1 second.
		if (this.m_nCrit == 2)
		{
			this.m_lblResult.text = UIHelper.GetReplaceText("MoneyTreeSmallCritGain", new object[]
			{
				this.m_nGainMoney
			});
			TimerManager.Instance.AddRealTimer("HideGain", 2f, new TimerManager.TimerManagerHandler(this.HideMoneyGain));
		}
		else if (this.m_nCrit == 10)
		{
			this.m_lblResult.text = UIHelper.GetReplaceText("MoneyTreeBigCritGain", new object[]
			{
				this.m_nGainMoney
			});
			TimerManager.Instance.AddRealTimer("HideGain", 4.5f, new TimerManager.TimerManagerHandler(this.HideMoneyGain));
		}
		else
		{
			this.m_lblResult.text = UIHelper.GetReplaceText("MoneyTreeGain", new object[]
			{
				this.m_nGainMoney
			});
			TimerManager.Instance.AddRealTimer("HideGain", 1f, new TimerManager.TimerManagerHandler(this.HideMoneyGain));
		}
		// Both tweens are rewound to their start, so they replay on every result.
		this.m_tweenAlphaResult.ResetToBeginning();
		this.m_tweenPositionResult.ResetToBeginning();
		this.m_tweenAlphaResult.PlayForward();
		this.m_tweenPositionResult.PlayForward();
	}

	private void EnableHide()
	{
		this.m_btnResultHide.enabled = true;
		this.m_btnEarnMoney.enabled = true;
	}

	private void HideMoneyGain()
	{
		// Also bound to the result background click, so dismissing early or by timer clears the
		// same state.
		this.EnableHide();
		this.m_wgtResult.SetActive(false);
		this.m_objAnimationMoney.SetActive(false);
		this.m_objBigCrit.SetActive(false);
		this.m_objSmallCrit.SetActive(false);
	}

	private UIButton m_btnEarnMoney;

	private UIButton m_btnExit;

	private UILabel m_lblFree;

	private UILabel m_lblPay;

	private GameObject m_objVip;

	private UIButton m_btnVip;

	private UILabel m_LabFreeTimes;

	private UILabel m_LabPayTimes;

	private UILabel m_lblRemainBuyTime;

	private UIButton m_btnBuyCnt;

	private GameObject m_wgtResult;

	private UISprite m_sprCoin;

	private UILabel m_lblEarnMoneyCount;

	private UIButton m_btnResultHide;

	/// <summary>
	/// Coin amount from the last MoneyTree_Receive event, shown by ShowMoneyGain.
	/// </summary>
	private int m_nGainMoney;

	/// <summary>
	/// Crit kind from the last receive event: 1, 2 or 10 choose the effect, the delays and the
	/// text.
	/// </summary>
	private int m_nCrit;

	private UILabel m_lblResult;

	private TweenAlpha m_tweenAlphaResult;

	private TweenPosition m_tweenPositionResult;

	private GameObject m_objAnimationMoney;

	private GameObject m_objBigCrit;

	private GameObject m_objSmallCrit;

	private UIButton m_btnRule;

	/// <summary>
	/// Sized for the four Tree_ children looked up in WidgetInit.
	/// </summary>
	private MoneyTreeShake[] m_shakeTree = new MoneyTreeShake[4];
}
