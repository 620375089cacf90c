/*
 * Hosts eleven effect widgets on a pop layer, each built in Init from a named child object. These
 * include hero get, rank up, player and hero level up, awaken, attribute changes, title get, and
 * equipment compound, save and inherit. RichPopShow logic events carry a RichPopShowData.
 * StartShowEffect switches on its ShowType and unpacks that type's arguments by position from
 * ObjectDatas into the matching effect. OnEscape asks each effect in turn and keeps the view open
 * while any one answers Wait. Hiding or destroying the view cancels a fixed set of named timers.
 */
using System.Collections.Generic;
using UnityEngine;

public class RichPopView : IView
{
	private GameObject m_objHeroActive;

	private UIEffect_HeroGet m_HeroGet;

	private GameObject m_objHeroRankUp;

	private UIEffect_HeroRankUp m_HeroRankUp;

	private GameObject m_objPlayerLvUp;

	private UIEffect_PlayerLevelUp m_PlayerLevelUp;

	private GameObject m_objHeroLevelUp;

	private UIEffect_HeroLevelUp m_HeroLevelUp;

	private GameObject m_objHeroAwaken;

	private UIEffect_HeroAwaken m_HeroAwaken;

	private GameObject m_objHeroAttrChange;

	private UIEffect_HeroAttrChange m_HeroAttrChange;

	private GameObject m_objEquipAttrChange;

	private UIEffect_EquipAttrChange m_EquipAttrChange;

	private GameObject m_objTitleGet;

	private UIEffect_TitleGet m_TitleGet;

	private GameObject m_objEquipCompound;

	private UIEffect_EquipCompound m_EquipCompound;

	private GameObject m_objEquipSave;

	private UIEffect_EquipSave m_EquipSave;

	private GameObject m_objHeroInherit;

	private UIEffect_HeroInherit m_HeroInherit;

	protected override void Init()
	{
		// The view sits on the Pop2 layer, gets no per-frame update and is not stacked with other
		// views.
		m_Layer = UILayer.Pop2;
		NeedUpdate = false;
		m_IsStack = false;
		// Each lookup name must match a child object exactly, since each effect wraps the object
		// found here.
		m_objHeroActive = GetChild("Wgt_HeroActive");
		m_HeroGet = new UIEffect_HeroGet(m_objHeroActive);
		m_objHeroRankUp = GetChild("Wgt_HeroRankUp");
		m_HeroRankUp = new UIEffect_HeroRankUp(m_objHeroRankUp);
		m_objPlayerLvUp = GetChild("Wgt_PlayerLevelUp");
		m_PlayerLevelUp = new UIEffect_PlayerLevelUp(m_objPlayerLvUp);
		m_objHeroLevelUp = GetChild("Wgt_HeroLevelUp");
		m_HeroLevelUp = new UIEffect_HeroLevelUp(m_objHeroLevelUp);
		m_objHeroAwaken = GetChild("Wgt_HeroAwaken");
		m_HeroAwaken = new UIEffect_HeroAwaken(m_objHeroAwaken);
		m_objHeroAttrChange = GetChild("Wgt_HeroAttrChange");
		m_HeroAttrChange = new UIEffect_HeroAttrChange(m_objHeroAttrChange);
		m_objEquipAttrChange = GetChild("Wgt_EquipAttrChange");
		m_EquipAttrChange = new UIEffect_EquipAttrChange(m_objEquipAttrChange);
		m_objTitleGet = GetChild("Wgt_TitleGet");
		m_TitleGet = new UIEffect_TitleGet(m_objTitleGet);
		m_objEquipCompound = GetChild("Wgt_EquipCoumpoud");
		m_EquipCompound = new UIEffect_EquipCompound(m_objEquipCompound);
		m_objEquipSave = GetChild("Wgt_EquipSave");
		m_EquipSave = new UIEffect_EquipSave(m_objEquipSave);
		m_objHeroInherit = GetChild("Wgt_HeroInherit");
		m_HeroInherit = new UIEffect_HeroInherit(m_objHeroInherit);
	}

	protected override void OnShow()
	{
		// Showing the view always moves it back to the origin. This clears the depth offset that
		// HeroActiveView_Req applies.
		m_UIGameObj.transform.localPosition = Vector3.zero;
	}

	public override void OnReceiveLogicEvent(EventPackage package)
	{
		if (package.EventType == LogicEventType.RichPopShow)
		{
			// Only the first event object is read. Anything that is not a RichPopShowData becomes
			// null through the as cast and is ignored.
			RichPopShowData richPopShowData = package.EventObject[0] as RichPopShowData;
			if (richPopShowData != null)
			{
				StartShowEffect(richPopShowData);
			}
		}
	}

	protected override void OnHide()
	{
		RemoveTimer();
	}

	protected override void OnDestroy()
	{
		RemoveTimer();
	}

	/// <summary>
	/// These timers are cancelled by name through the shared timer manager, both on hide and on
	/// destroy.
	/// </summary>
	private void RemoveTimer()
	{
		TimerManager.Instance.Destroy("EnableHideWgt");
		TimerManager.Instance.Destroy("DelayShow");
		TimerManager.Instance.Destroy("RankUpHeroSound");
		TimerManager.Instance.Destroy("ChangeHeroFillAmount");
	}

	private void StartShowEffect(RichPopShowData richPopShowData)
	{
		// Each show type expects a fixed layout of arguments. For example, Player_LevelUp_Show
		// needs two boxed ints, and Hero_Inherit_Show needs a Hero followed by four ints. A cast
		// like (int) on a box of another type throws InvalidCastException, while the as casts give
		// null instead.
		object[] objectDatas = richPopShowData.ObjectDatas;
		switch (richPopShowData.ShowType)
		{
		case RichPopShowType.HeroList_Add:
			// The same effect accepts either a List of Hero or a List of int.
			m_HeroGet.ShowResult(objectDatas[0] as List<Hero>);
			break;
		case RichPopShowType.HeroActiveView_Req:
			// The view is pushed to z -500 for this case. The offset lasts until OnShow resets the
			// position to zero.
			m_UIGameObj.transform.localPosition = new Vector3(0f, 0f, -500f);
			m_HeroGet.ShowResult(objectDatas[0] as List<int>);
			break;
		case RichPopShowType.Hero_RankUp_Show:
			m_HeroRankUp.ShowHeroRankUp(objectDatas[0] as Hero);
			break;
		case RichPopShowType.Player_LevelUp_Show:
			m_PlayerLevelUp.ShowPlayerLevelUp((int)objectDatas[0], (int)objectDatas[1]);
			break;
		case RichPopShowType.Hero_LevelUp_Show:
			m_HeroLevelUp.ShowHeroLevelUp(objectDatas[0] as Hero, (int)objectDatas[1], (int)objectDatas[2]);
			break;
		case RichPopShowType.Hero_Awaken_Show:
			m_HeroAwaken.ShowHeroAwaken(objectDatas[0] as Hero, (int)objectDatas[1], (int)objectDatas[2]);
			break;
		case RichPopShowType.Hero_AttrChange_Show:
			m_HeroAttrChange.ShowHeroAttrChange(objectDatas[0] as Hero, objectDatas[1] as float[], objectDatas[2] as float[]);
			break;
		case RichPopShowType.Equip_AttrChange_Show:
			// Index 3 is a float that is passed along to DelayShow, which is called here instead
			// of an immediate show method.
			m_EquipAttrChange.DelayShow(objectDatas[0] as Equip, objectDatas[1] as float[], objectDatas[2] as float[], (float)objectDatas[3]);
			break;
		case RichPopShowType.Title_Get_Show:
			m_TitleGet.ShowTitleGet((int)objectDatas[0]);
			break;
		case RichPopShowType.Equip_Compound_Show:
			m_EquipCompound.ShowEquipCompound((long)objectDatas[0], (int)objectDatas[1], (bool)objectDatas[2]);
			break;
		case RichPopShowType.Equip_Save_Show:
			m_EquipSave.ShowEquipSave((long)objectDatas[0], (int)objectDatas[1], (bool)objectDatas[2]);
			break;
		case RichPopShowType.Hero_Inherit_Show:
			m_HeroInherit.ShowHeroInherit((Hero)objectDatas[0], (int)objectDatas[1], (int)objectDatas[2], (int)objectDatas[3], (int)objectDatas[4]);
			break;
		default:
			// An unknown show type only logs a warning, and no effect is shown.
			Debuger.LogWarning("The RichPopShowType is error :" + richPopShowData.ShowType);
			break;
		}
	}

	public override EscapeState OnEscape()
	{
		EscapeState escapeState = EscapeState.Wait;
		// The effects are asked in a fixed order, with equipment compound checked before awaken,
		// unlike the order in Init. The first effect that answers Wait stops the chain, and the
		// view returns Wait.
		escapeState = m_HeroGet.OnEscape();
		if (escapeState == EscapeState.Wait)
		{
			return EscapeState.Wait;
		}
		escapeState = m_HeroRankUp.OnEscape();
		if (escapeState == EscapeState.Wait)
		{
			return EscapeState.Wait;
		}
		escapeState = m_PlayerLevelUp.OnEscape();
		if (escapeState == EscapeState.Wait)
		{
			return EscapeState.Wait;
		}
		escapeState = m_HeroLevelUp.OnEscape();
		if (escapeState == EscapeState.Wait)
		{
			return EscapeState.Wait;
		}
		escapeState = m_EquipCompound.OnEscape();
		if (escapeState == EscapeState.Wait)
		{
			return EscapeState.Wait;
		}
		escapeState = m_HeroAwaken.OnEscape();
		if (escapeState == EscapeState.Wait)
		{
			return EscapeState.Wait;
		}
		escapeState = m_HeroAttrChange.OnEscape();
		if (escapeState == EscapeState.Wait)
		{
			return EscapeState.Wait;
		}
		escapeState = m_EquipAttrChange.OnEscape();
		if (escapeState == EscapeState.Wait)
		{
			return EscapeState.Wait;
		}
		escapeState = m_TitleGet.OnEscape();
		if (escapeState == EscapeState.Wait)
		{
			return EscapeState.Wait;
		}
		escapeState = m_EquipSave.OnEscape();
		if (escapeState == EscapeState.Wait)
		{
			return EscapeState.Wait;
		}
		escapeState = m_HeroInherit.OnEscape();
		if (escapeState == EscapeState.Wait)
		{
			return EscapeState.Wait;
		}
		// Hide is returned only when none of the eleven effects answered Wait.
		return EscapeState.Hide;
	}
}
