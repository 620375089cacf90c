/*
 * Shows kill and tower-destroy banners during a fight as a one-at-a-time queue.
 * OnReceiveLogicEvent turns each kill event into one or more SpecFloatingInfo entries in
 * AddFloatingMessage, and ParseNextMsg takes the head of the list as m_CurFloatingMessage.
 * ShowInfo fills one of two banner layouts and starts its tweens. When that background fade
 * finishes, OnShowFinished removes the entry and calls ParseNextMsg again, so the fade's finish
 * callback is the only thing that moves the queue forward. Skill-cast and normal-fight events hide
 * and show the whole root, and a guide event reveals a button that reports back when clicked.
 */
using System;
using System.Collections.Generic;
using netData;
using UnityEngine;
using Object = UnityEngine.Object;

public class FightFloatingMessageView : IView
{
	/// <summary>
	/// One queued banner. Which fields are set depends on the kind: a tower banner sets only
	/// armyDead, a kill banner sets killer and dead, first blood sets the killer, a streak sets
	/// killNum and a multi-kill sets killContinue.
	/// </summary>
	public class SpecFloatingInfo
	{
		public FightFloatingMessage fightFloatingInfo;

		public MiliBase armyKiller;

		public MiliBase armyDead;

		public int killNum;

		public int killContinue;
	}

	/// <summary>
	/// Pending banners in arrival order. The entry being shown stays at index 0 until
	/// OnShowFinished removes it.
	/// </summary>
	private List<SpecFloatingInfo> m_FloatingMessageList = new List<SpecFloatingInfo>();

	private GameObject m_objFloatingMessageInfo = null;

	private GameObject m_objBg = null;

	private GameObject m_objTopBoundary = null;

	private GameObject m_objBottomBoundary = null;

	private GameObject m_objBg2 = null;

	private GameObject m_objTopBoundary2 = null;

	private GameObject m_objBottomBoundary2 = null;

	private GameObject m_wgtKillEnemy = null;

	private UISprite m_sprOnceKiller = null;

	private UISprite m_sprOnceDead = null;

	private UILabel m_lblOnceKillInfo = null;

	private UILabel m_lblKillGain = null;

	private GameObject m_wgtKillContinue = null;

	private UISprite m_sprContinueKiller = null;

	private UILabel m_lblContinueKillInfo = null;

	private TweenAlpha m_bgTweenAlpha = null;

	private TweenPosition m_topTweenPosition = null;

	private TweenPosition m_bottomTweenPosition = null;

	private TweenAlpha m_bgTweenAlpha2 = null;

	private TweenPosition m_topTweenPosition2 = null;

	private TweenPosition m_bottomTweenPosition2 = null;

	/// <summary>
	/// Counts kill-enemy banners queued since the last OnShow. Only the value 1 adds a first-blood
	/// banner.
	/// </summary>
	private int m_ShowTimes = 0;

	private int m_killWhenNeverDie = 0;

	private int m_killContinue = 0;

	/// <summary>
	/// The banner on screen. While it is non-null, ParseNextMsg re-shows it instead of taking a new
	/// entry.
	/// </summary>
	private SpecFloatingInfo m_CurFloatingMessage = null;

	private UIButton m_btnHide;

	protected override void Init()
	{
		m_Layer = UILayer.Layer1;
		NeedUpdate = false;
		m_IsStack = false;
		m_IsAudio = false;
		// The view's root object, used as the base for child lookups and toggled by HideView and
		// ShowView.
		m_objFloatingMessageInfo = m_UIGameObj;
		WidegetInit();
	}

	private void WidegetInit()
	{
		m_objBg = GetChild("Spr_Bg");
		m_objTopBoundary = GetChild("Spr_Bg/Spr_TopBoundary");
		m_objBottomBoundary = GetChild("Spr_Bg/Spr_BottomBoundary");
		m_wgtKillContinue = UIHelper.GetChild(m_objFloatingMessageInfo, "Spr_Bg/Wgt_KillContinue");
		m_sprContinueKiller = UIHelper.GetChild<UISprite>(m_objFloatingMessageInfo, "Spr_Bg/Wgt_KillContinue/Spr_Killer");
		m_lblContinueKillInfo = UIHelper.GetChild<UILabel>(m_objFloatingMessageInfo, "Spr_Bg/Wgt_KillContinue/Lbl_KillInfo");
		m_objBg2 = GetChild("Spr_Bg2");
		m_objTopBoundary2 = GetChild("Spr_Bg2/Spr_TopBoundary");
		m_objBottomBoundary2 = GetChild("Spr_Bg2/Spr_BottomBoundary");
		m_wgtKillEnemy = UIHelper.GetChild(m_objFloatingMessageInfo, "Spr_Bg2/Wgt_KillEnemy");
		m_sprOnceKiller = UIHelper.GetChild<UISprite>(m_objFloatingMessageInfo, "Spr_Bg2/Wgt_KillEnemy/Spr_Killer");
		m_sprOnceDead = UIHelper.GetChild<UISprite>(m_objFloatingMessageInfo, "Spr_Bg2/Wgt_KillEnemy/Spr_Dead");
		m_lblOnceKillInfo = UIHelper.GetChild<UILabel>(m_objFloatingMessageInfo, "Spr_Bg2/Wgt_KillEnemy/Lbl_KillInfo");
		m_lblKillGain = UIHelper.GetChild<UILabel>(m_objFloatingMessageInfo, "Spr_Bg2/Wgt_KillEnemy/Lbl_KillGain");
		m_bgTweenAlpha = m_objBg.GetComponent<TweenAlpha>();
		// Both background fades report here, and OnShowFinished is the only place that clears
		// m_CurFloatingMessage, so a layout without a working TweenAlpha would stop the queue.
		m_bgTweenAlpha.SetOnFinished(OnShowFinished);
		m_topTweenPosition = m_objTopBoundary.GetComponent<TweenPosition>();
		m_bottomTweenPosition = m_objBottomBoundary.GetComponent<TweenPosition>();
		m_bgTweenAlpha2 = m_objBg2.GetComponent<TweenAlpha>();
		m_bgTweenAlpha2.SetOnFinished(OnShowFinished);
		m_topTweenPosition2 = m_objTopBoundary2.GetComponent<TweenPosition>();
		m_bottomTweenPosition2 = m_objBottomBoundary2.GetComponent<TweenPosition>();
		m_btnHide = GetChild<UIButton>("Spr_Bg2/Btn_Hide_ForGuide");
		EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
	}

	protected override void OnShow()
	{
		AddLogicEventListener(LogicEventType.FightData_KillEnemy);
		AddLogicEventListener(LogicEventType.UI_Skill_Cast_Start);
		AddLogicEventListener(LogicEventType.UI_Fight_Normal);
		AddLogicEventListener(LogicEventType.FifthBattleGuide_ShowKillEnemyBenefit);
		// Resetting here makes the first qualifying kill after each show count as first blood.
		m_ShowTimes = 0;
		HideBtnHide();
		// If a banner was on screen when the view was hidden, m_CurFloatingMessage still holds it,
		// so it is replayed. Otherwise both layouts are hidden when the list is empty.
		ParseNextMsg();
	}

	protected override void OnHide()
	{
		RemoveLogicEventListener(LogicEventType.FightData_KillEnemy);
		RemoveLogicEventListener(LogicEventType.UI_Skill_Cast_Start);
		RemoveLogicEventListener(LogicEventType.UI_Fight_Normal);
		RemoveLogicEventListener(LogicEventType.FifthBattleGuide_ShowKillEnemyBenefit);
		// Only the pending list is cleared; m_CurFloatingMessage is left as it was.
		m_FloatingMessageList.Clear();
	}

	public override void OnReceiveLogicEvent(EventPackage package)
	{
		if (package.EventType == LogicEventType.FightData_KillEnemy)
		{
			// The payload is read by position: killer, dead unit, kill count, then
			// consecutive-kill count. The casts throw if the order or types differ.
			MiliBase killer = (MiliBase)package.EventObject[0];
			MiliBase dead = (MiliBase)package.EventObject[1];
			int killNum = (int)package.EventObject[2];
			int killContinue = (int)package.EventObject[3];
			AddFloatingMessage(killer, dead, killNum, killContinue);
		}
		else if (package.EventType == LogicEventType.UI_Skill_Cast_Start)
		{
			// The whole banner root is hidden while a skill cast is on screen.
			HideView();
		}
		else if (package.EventType == LogicEventType.UI_Fight_Normal)
		{
			ShowView();
		}
		else if (package.EventType == LogicEventType.FifthBattleGuide_ShowKillEnemyBenefit)
		{
			ShowBtnHide();
		}
	}

	public void HideView()
	{
		m_objFloatingMessageInfo.SetActive(false);
	}

	public void ShowView()
	{
		m_objFloatingMessageInfo.SetActive(true);
	}

	public void AddFloatingMessage(MiliBase killer, MiliBase dead, int killNum, int killContinue)
	{
		// A tower death is queued whatever the killer was, and it comes before any kill banners
		// from the same event.
		if (dead.GetEMili() == EMili.MT_Tower)
		{
			SpecFloatingInfo specFloatingInfo = new SpecFloatingInfo();
			specFloatingInfo.fightFloatingInfo = FightFloatingMessage.FM_TowerDestory;
			specFloatingInfo.armyDead = dead;
			m_FloatingMessageList.Add(specFloatingInfo);
		}
		// Kill banners need a non-tower killer and a dead unit that is neither tower, gate nor
		// summon. A unit killing a tower therefore queues only the tower banner, and killing a
		// summon queues nothing.
		if (killer.GetEMili() != EMili.MT_Tower && dead.GetEMili() != EMili.MT_Tower && dead.GetEMili() != EMili.MT_Gate && !dead.m_bIsSummon)
		{
			SpecFloatingInfo specFloatingInfo2 = new SpecFloatingInfo();
			specFloatingInfo2.fightFloatingInfo = FightFloatingMessage.FM_KillEnemy;
			specFloatingInfo2.armyKiller = killer;
			specFloatingInfo2.armyDead = dead;
			m_FloatingMessageList.Add(specFloatingInfo2);
			m_ShowTimes++;
			if (m_ShowTimes == 1)
			{
				SpecFloatingInfo specFloatingInfo3 = new SpecFloatingInfo();
				specFloatingInfo3.fightFloatingInfo = FightFloatingMessage.FM_FirstBlood;
				specFloatingInfo3.armyKiller = killer;
				m_FloatingMessageList.Add(specFloatingInfo3);
			}
			// Thresholds follow the banner texts: a killNum of 3 or more adds a streak banner, and
			// a killContinue of 2 or more adds a multi-kill banner. Both are queued after the kill
			// banner.
			if (killNum > 2)
			{
				SpecFloatingInfo specFloatingInfo4 = new SpecFloatingInfo();
				specFloatingInfo4.fightFloatingInfo = FightFloatingMessage.FM_KillWhenNeverDie;
				specFloatingInfo4.armyKiller = killer;
				specFloatingInfo4.killNum = killNum;
				m_FloatingMessageList.Add(specFloatingInfo4);
			}
			if (killContinue > 1)
			{
				SpecFloatingInfo specFloatingInfo5 = new SpecFloatingInfo();
				specFloatingInfo5.fightFloatingInfo = FightFloatingMessage.FM_KillContinue;
				specFloatingInfo5.armyKiller = killer;
				specFloatingInfo5.killContinue = killContinue;
				m_FloatingMessageList.Add(specFloatingInfo5);
			}
		}
		// Called even when nothing was added. If a banner is already playing, this restarts that
		// banner's tweens rather than waiting for them to end.
		ParseNextMsg();
	}

	private void ParseNextMsg()
	{
		if (m_CurFloatingMessage != null)
		{
			ShowInfo();
			return;
		}
		if (m_FloatingMessageList.Count > 0)
		{
			m_CurFloatingMessage = m_FloatingMessageList[0];
		}
		else
		{
			m_CurFloatingMessage = null;
		}
		// An empty queue hides both layouts and both content widgets.
		if (m_CurFloatingMessage == null)
		{
			m_objBg.SetActive(false);
			m_objBg2.SetActive(false);
			m_wgtKillEnemy.SetActive(false);
			m_wgtKillContinue.SetActive(false);
		}
		else
		{
			ShowInfo();
		}
	}

	private void ShowInfo()
	{
		// Chooses the layout and text from the banner kind. Every branch that reads a unit casts
		// it to Army, so killer and dead units must be Army instances.
		if (m_CurFloatingMessage.fightFloatingInfo == FightFloatingMessage.FM_FirstBlood)
		{
			ShowKillContinueAni();
			m_sprContinueKiller.gameObject.SetActive(true);
			Army armyBase = (Army)m_CurFloatingMessage.armyKiller;
			// A heroType of 1 takes the head sprite from the hero table; any other value uses the
			// monster table, both keyed by the unit's template id.
			if (armyBase.m_heroType == 1)
			{
				UIHelper.SetHeroHeadSprite(m_sprContinueKiller, DataManager.Instance.HeroDesContainer.GetData(armyBase.GetTempId()).m_resCode);
				m_lblContinueKillInfo.text = $"[FF0000]{armyBase.GetName()}[-]{DataManager.Instance.LanguageContainer.GetText("FirstBlood")}";
			}
			else
			{
				UIHelper.SetHeroHeadSprite(m_sprContinueKiller, DataManager.Instance.MonsterDescContainer.GetData(armyBase.GetTempId()).m_resCode);
				m_lblContinueKillInfo.text = $"[00FFFF]{armyBase.GetName()}[-]{DataManager.Instance.LanguageContainer.GetText("FirstBlood")}";
			}
		}
		else if (m_CurFloatingMessage.fightFloatingInfo == FightFloatingMessage.FM_KillEnemy)
		{
			// Kill banners use the second layout (Spr_Bg2), which has separate killer and dead
			// portraits.
			ShowKillEnemyAni();
			Army armyBase = (Army)m_CurFloatingMessage.armyKiller;
			Army armyBase2 = (Army)m_CurFloatingMessage.armyDead;
			if (armyBase.m_heroType == 1)
			{
				UIHelper.SetHeroHeadSprite(m_sprOnceKiller, DataManager.Instance.HeroDesContainer.GetData(armyBase.GetTempId()).m_resCode);
			}
			else
			{
				UIHelper.SetHeroHeadSprite(m_sprOnceKiller, DataManager.Instance.MonsterDescContainer.GetData(armyBase.GetTempId()).m_resCode);
			}
			if (armyBase2.m_heroType == 1)
			{
				UIHelper.SetHeroHeadSprite(m_sprOnceDead, DataManager.Instance.HeroDesContainer.GetData(armyBase2.GetTempId()).m_resCode);
			}
			else
			{
				UIHelper.SetHeroHeadSprite(m_sprOnceDead, DataManager.Instance.MonsterDescContainer.GetData(armyBase2.GetTempId()).m_resCode);
			}
			// Labels are written only for these two side pairings. Any other pairing keeps
			// whatever text the labels held before. The guide event is sent every time this banner
			// is shown, including replays.
			if (armyBase.GetSide() == ESide.SIDE_Self && armyBase2.GetSide() == ESide.SIDE_Enemy)
			{
				LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FifthBattleGuide_KillEnemy);
				m_lblOnceKillInfo.text = UIHelper.GetReplaceText("KillEnemy", armyBase.GetName(), armyBase2.GetName());
				m_lblKillGain.text = UIHelper.GetReplaceText("SelfHeroAttrAdd", armyBase.GetName(), 50);
			}
			else if (armyBase.GetSide() == ESide.SIDE_Enemy && armyBase2.GetSide() == ESide.SIDE_Self)
			{
				m_lblOnceKillInfo.text = UIHelper.GetReplaceText("EnemyKill", armyBase.GetName(), armyBase2.GetName());
				m_lblKillGain.text = UIHelper.GetReplaceText("EnemyHeroAttrAdd", armyBase.GetName(), 50);
			}
		}
		else if (m_CurFloatingMessage.fightFloatingInfo == FightFloatingMessage.FM_KillWhenNeverDie)
		{
			// A streak banner below 3 kills returns before starting any tween.
			if (m_CurFloatingMessage.killNum <= 2)
			{
				return;
			}
			ShowKillContinueAni();
			m_sprContinueKiller.gameObject.SetActive(true);
			Army armyBase = (Army)m_CurFloatingMessage.armyKiller;
			string text = null;
			// killNum picks the title: for example 4 gives "Dominating", 9 gives "Godlike", and 10
			// or more falls to the default "HolyShit".
			switch (m_CurFloatingMessage.killNum)
			{
			case 3:
				text = DataManager.Instance.LanguageContainer.GetText("KillingSpree");
				break;
			case 4:
				text = DataManager.Instance.LanguageContainer.GetText("Dominating");
				break;
			case 5:
				text = DataManager.Instance.LanguageContainer.GetText("MegaKill");
				break;
			case 6:
				text = DataManager.Instance.LanguageContainer.GetText("Unstoppedable");
				break;
			case 7:
				text = DataManager.Instance.LanguageContainer.GetText("WickedSick");
				break;
			case 8:
				text = DataManager.Instance.LanguageContainer.GetText("MonsterKill");
				break;
			case 9:
				text = DataManager.Instance.LanguageContainer.GetText("Godlike");
				break;
			default:
				text = DataManager.Instance.LanguageContainer.GetText("HolyShit");
				break;
			}
			if (armyBase.m_heroType == 1)
			{
				UIHelper.SetHeroHeadSprite(m_sprContinueKiller, DataManager.Instance.HeroDesContainer.GetData(armyBase.GetTempId()).m_resCode);
			}
			else
			{
				UIHelper.SetHeroHeadSprite(m_sprContinueKiller, DataManager.Instance.MonsterDescContainer.GetData(armyBase.GetTempId()).m_resCode);
			}
			// NGUI color tags tint the killer's name: red for the self side and cyan otherwise,
			// with [-] ending the tint before the title.
			if (armyBase.GetSide() == ESide.SIDE_Self)
			{
				m_lblContinueKillInfo.text = $"[FF0000]{armyBase.GetName()}[-]{text}";
			}
			else
			{
				m_lblContinueKillInfo.text = $"[00FFFF]{armyBase.GetName()}[-]{text}";
			}
		}
		else if (m_CurFloatingMessage.fightFloatingInfo == FightFloatingMessage.FM_KillContinue)
		{
			ShowKillContinueAni();
			m_sprContinueKiller.gameObject.SetActive(true);
			Army armyBase = (Army)m_CurFloatingMessage.armyKiller;
			string text = null;
			// killContinue 2 gives "DoubleKill", 3 gives "TripleKill", 4 gives "UltraKill", and 5
			// or more gives "Rampage".
			switch (m_CurFloatingMessage.killContinue)
			{
			case 2:
				text = DataManager.Instance.LanguageContainer.GetText("DoubleKill");
				break;
			case 3:
				text = DataManager.Instance.LanguageContainer.GetText("TripleKill");
				break;
			case 4:
				text = DataManager.Instance.LanguageContainer.GetText("UltraKill");
				break;
			default:
				text = DataManager.Instance.LanguageContainer.GetText("Rampage");
				break;
			}
			if (armyBase.m_heroType == 1)
			{
				UIHelper.SetHeroHeadSprite(m_sprContinueKiller, DataManager.Instance.HeroDesContainer.GetData(armyBase.GetTempId()).m_resCode);
			}
			else
			{
				UIHelper.SetHeroHeadSprite(m_sprContinueKiller, DataManager.Instance.MonsterDescContainer.GetData(armyBase.GetTempId()).m_resCode);
			}
			if (armyBase.GetSide() == ESide.SIDE_Self)
			{
				m_lblContinueKillInfo.text = $"[FF0000]{armyBase.GetName()}[-]{text}";
				return;
			}
			m_lblContinueKillInfo.text = $"[00FFFF]{armyBase.GetName()}[-]{text}";
		}
		else
		{
			// Any kind not handled above returns here without a tween.
			if (m_CurFloatingMessage.fightFloatingInfo != FightFloatingMessage.FM_TowerDestory)
			{
				return;
			}
			ShowKillContinueAni();
			// Tower banners reuse the first layout but hide its portrait, since only armyDead is
			// set.
			m_sprContinueKiller.gameObject.SetActive(false);
			string text2 = null;
			// The text depends on the side of the destroyed tower. A side that is neither self nor
			// enemy leaves the label null.
			text2 = ((m_CurFloatingMessage.armyDead.GetSide() != ESide.SIDE_Self) ? ((m_CurFloatingMessage.armyDead.GetSide() != ESide.SIDE_Enemy) ? null : DataManager.Instance.LanguageContainer.GetText("EnemyTowerWereDestroyed")) : DataManager.Instance.LanguageContainer.GetText("SelfTowerWereDestroyed"));
			m_lblContinueKillInfo.text = text2;
		}
	}

	/// <summary>
	/// The two layouts are mutually exclusive. The tweens are reset before playing so a replayed
	/// banner starts from its first frame.
	/// </summary>
	private void ShowKillEnemyAni()
	{
		m_objBg.SetActive(false);
		m_wgtKillContinue.SetActive(false);
		m_objBg2.SetActive(true);
		m_wgtKillEnemy.SetActive(true);
		m_bgTweenAlpha2.ResetToBeginning();
		m_topTweenPosition2.ResetToBeginning();
		m_bottomTweenPosition2.ResetToBeginning();
		m_bgTweenAlpha2.PlayForward();
		m_topTweenPosition2.PlayForward();
		m_bottomTweenPosition2.PlayForward();
	}

	/// <summary>
	/// Layout used by first blood, streak, multi-kill and tower banners.
	/// </summary>
	private void ShowKillContinueAni()
	{
		m_objBg.SetActive(true);
		m_wgtKillContinue.SetActive(true);
		m_objBg2.SetActive(false);
		m_wgtKillEnemy.SetActive(false);
		m_bgTweenAlpha.ResetToBeginning();
		m_topTweenPosition.ResetToBeginning();
		m_bottomTweenPosition.ResetToBeginning();
		m_bgTweenAlpha.PlayForward();
		m_topTweenPosition.PlayForward();
		m_bottomTweenPosition.PlayForward();
	}

	/// <summary>
	/// The finished banner is dropped even when OnHide has already cleared the list, so a banner
	/// replayed after a show ends once its fade finishes.
	/// </summary>
	private void OnShowFinished()
	{
		if (m_CurFloatingMessage == null)
		{
			return;
		}
		if (m_FloatingMessageList.Count > 0)
		{
			m_FloatingMessageList.Remove(m_CurFloatingMessage);
		}
		m_CurFloatingMessage = null;
		ParseNextMsg();
	}

	private void ShowBtnHide()
	{
		m_btnHide.gameObject.SetActive(true);
	}

	private void HideBtnHide()
	{
		m_btnHide.gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides the button and tells the guide that the benefit display was dismissed.
	/// </summary>
	private void OnBtnHideClick()
	{
		HideBtnHide();
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FifthBattleGuide_HideKillEnemyBenefit);
	}
}
