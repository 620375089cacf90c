/*
 * Runs a window with four army tabs. Each selected tab loads that army's model from the player's
 * manager and pushes it to the army card (BingFaArmy) and the attribute panel (BingZhongAttrs).
 * While shown, the window listens for book-use and phase-up events and refreshes both parts from
 * the held model. A phase-up also resets the card's effects and notifies m_TuPo. m_ArmyModelData
 * is the shared state every refresh reads, and only tab selection or OnShow sets it.
 */
using System.Collections.Generic;
using UnityEngine;

public class BingFaView : IView
{
	public BingFaView()
	{
	}

	protected override void Init()
	{
		base.Init();
		m_Layer = UILayer.Layer2;
		m_ShowContent = GetChild("showContent");
		m_ShowContent.SetActive(true);
		m_TgQiBing = GetChild<UIToggle>("showContent/ArmyGrid/qi");
		m_TgQiangBing = GetChild<UIToggle>("showContent/ArmyGrid/qiang");
		m_TgGongBing = GetChild<UIToggle>("showContent/ArmyGrid/gong");
		m_TgCeShi = GetChild<UIToggle>("showContent/ArmyGrid/ce");
		m_BtnClose = GetChild<UIButton>("btnClose");
		m_BtnHelp = GetChild<UIButton>("btnHelp");
		EventDelegate.Add(m_BtnHelp.onClick, OnOpenHelpPanel);
		m_EffectObj = GetChild("effect");
		EventDelegate.Add(m_TgQiBing.onChange, OnClickTab);
		EventDelegate.Add(m_TgQiangBing.onChange, OnClickTab);
		EventDelegate.Add(m_TgGongBing.onChange, OnClickTab);
		EventDelegate.Add(m_TgCeShi.onChange, OnClickTab);
		EventDelegate.Add(m_BtnClose.onClick, OnClickBtnClose);
		m_BZAttr = new BingZhongAttrs(GetChild("showContent/right"), this);
		m_LeftArmy = new BingFaArmy(GetChild("showContent/left"));
		// Effect keys run 2 to 5. OnUpEffect with any other rank leaves every effect hidden.
		for (int i = 2; i < 6; i++)
		{
			m_Effects.Add(i, GetChild("effect/effect_bingfa_jinjie_" + i));
		}
	}

	public override EscapeState OnEscape()
	{
		EscapeState result;
		// Escape first closes an open m_TuPo panel, waiting while it tweens. The whole window is
		// hidden only when that panel is already closed.
		if (m_BZAttr.m_TuPo.m_IsShow)
		{
			if (!m_BZAttr.m_TuPo.m_IsTween)
			{
				m_BZAttr.m_TuPo.Hide();
			}
			result = EscapeState.Wait;
		}
		else
		{
			Hide();
			result = EscapeState.Hide;
		}
		return result;
	}

	public override void OnReceiveLogicEvent(EventPackage package)
	{
		base.OnReceiveLogicEvent(package);
		if (package.EventType == LogicEventType.BingFa_UseBook)
		{
			Debug.Log("LogicEventType.BingFa_UseBook");
			// Uses RefreshData rather than SetData so each attribute row animates the change
			// against its stored baseline.
			m_BZAttr.RefreshData(m_ArmyModelData);
		}
		else if (package.EventType == LogicEventType.BingFa_ArmyUpPhase)
		{
			m_BZAttr.RefreshData(m_ArmyModelData);
			m_LeftArmy.SetData(m_ArmyModelData.m_CurrentType, m_ArmyModelData.GetCurrentRank());
			m_LeftArmy.SetNextRankDesc(m_ArmyModelData.m_CurrentType, m_ArmyModelData.GetCurrentRank() + 1);
			m_LeftArmy.HideEffects();
			m_BZAttr.m_TuPo.OnUpArmyPhase();
		}
	}

	protected override void OnShow()
	{
		base.OnShow();
		AudioManager.Instance.PlayMusicIfDifferent("Music_JunYing");
		AddLogicEventListener(LogicEventType.BingFa_UseBook);
		AddLogicEventListener(LogicEventType.BingFa_ArmyUpPhase);
		// If the Qiang tab is already on, assigning true would not change it and raise onChange,
		// so the data is loaded here. Otherwise setting the toggle routes through OnClickTab.
		if (m_TgQiangBing.value)
		{
			m_ArmyModelData = GamePlayer.Instance.GetBingFaManager().GetBingFaData(EBingFaArmyType.Qiang);
			SetUIData();
		}
		else
		{
			m_TgQiangBing.value = true;
		}
		m_EffectObj.SetActive(false);
	}

	protected override void OnHide()
	{
		base.OnHide();
		RemoveLogicEventListener(LogicEventType.BingFa_UseBook);
		RemoveLogicEventListener(LogicEventType.BingFa_ArmyUpPhase);
		HideEffect();
		TimerManager.Instance.Destroy("BingFaUpBack");
		// Reset so the tab selection made during the next OnShow plays no click sound.
		isAlreadyShow = false;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		m_BZAttr.Destory();
		TimerManager.Instance.Destroy("BingFaUpBack");
	}

	public void OnUpEffect(int rank)
	{
		// Shows the effect container and only the child effect whose key equals rank.
		m_EffectObj.SetActive(true);
		using (Dictionary<int, GameObject>.KeyCollection.Enumerator enumerator = m_Effects.Keys.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				int num = enumerator.Current;
				if (rank == num)
				{
					m_Effects[num].SetActive(true);
				}
				else
				{
					m_Effects[num].SetActive(false);
				}
			}
		}
	}

	public void HideEffect()
	{
		using (Dictionary<int, GameObject>.KeyCollection.Enumerator enumerator = m_Effects.Keys.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				int key = enumerator.Current;
				m_Effects[key].SetActive(false);
			}
		}
	}

	private void OnClickTab()
	{
		// onChange also fires for the toggle being switched off. Only the newly selected toggle
		// goes on to load data.
		if (!UIToggle.current.value)
		{
			return;
		}
		if (isAlreadyShow)
		{
			AudioManager.Instance.Play2DSound("Sound_130026");
		}
		UIToggle current = UIToggle.current;
		isAlreadyShow = true;
		if (current == m_TgQiangBing)
		{
			m_ArmyModelData = GamePlayer.Instance.GetBingFaManager().GetBingFaData(EBingFaArmyType.Qiang);
		}
		else if (current == m_TgQiBing)
		{
			m_ArmyModelData = GamePlayer.Instance.GetBingFaManager().GetBingFaData(EBingFaArmyType.Qi);
		}
		else if (current == m_TgGongBing)
		{
			m_ArmyModelData = GamePlayer.Instance.GetBingFaManager().GetBingFaData(EBingFaArmyType.Gong);
		}
		else if (current == m_TgCeShi)
		{
			m_ArmyModelData = GamePlayer.Instance.GetBingFaManager().GetBingFaData(EBingFaArmyType.Ce);
		}
		SetUIData();
	}

	private void SetUIData()
	{
		// Order matters: the card first, then the hint for rank+1, then the attribute panel.
		// BingFaArmy.SetData clears the hint, so setting the hint after it keeps the text.
		m_LeftArmy.SetData(m_ArmyModelData.m_CurrentType, m_ArmyModelData.GetCurrentRank());
		m_LeftArmy.SetNextRankDesc(m_ArmyModelData.m_CurrentType, m_ArmyModelData.GetCurrentRank() + 1);
		m_BZAttr.SetData(m_ArmyModelData);
	}

	private void OnOpenHelpPanel()
	{
		LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, new object[]
		{
			UIHelper.GetReplaceText("BingFaHelp", new object[0])
		});
	}

	private void OnClickBtnClose()
	{
		Hide();
	}

	private GameObject m_ShowContent;

	private UIToggle m_TgQiBing;

	private UIToggle m_TgQiangBing;

	private UIToggle m_TgGongBing;

	private UIToggle m_TgCeShi;

	private UIButton m_BtnClose;

	private BingZhongAttrs m_BZAttr;

	public BingFaArmy m_LeftArmy;

	private GameObject m_EffectObj;

	private UIButton m_BtnHelp;

	public BingFaArmyModel m_ArmyModelData;

	private Dictionary<int, GameObject> m_Effects = new Dictionary<int, GameObject>();

	private bool isAlreadyShow;
}
