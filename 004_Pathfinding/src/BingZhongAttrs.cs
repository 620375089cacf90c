/*
 * Drives the attribute side of the window: four AttrObj rows, a fatigue slider with cooldown text,
 * four book slots, an m_TuPo button and a fatigue-clear button. SetData draws an army model with
 * no animation. RefreshData redraws it while animating the fatigue slider and the attribute rows.
 * Both then choose between showing the books or the m_TuPo button. Fatigue values come from the
 * player's manager and the VIP maximum, and the panel listens on the global dispatcher for fatigue
 * and book-use events until Destory removes its listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BingZhongAttrs
{
	public BingZhongAttrs(GameObject go, BingFaView view)
	{
		m_GameObject = go;
		m_AttrList = new List<AttrObj>();
		// Rows are bound to Attr1..Attr4 by child path. GetAttrByAttrType later finds a row by
		// this type.
		m_AttrList.Add(new AttrObj(UIHelper.GetChild(go, "attrGrid/attrShengMing"), EBingFaAttrType.Attr1));
		m_AttrList.Add(new AttrObj(UIHelper.GetChild(go, "attrGrid/attrGongJi"), EBingFaAttrType.Attr2));
		m_AttrList.Add(new AttrObj(UIHelper.GetChild(go, "attrGrid/attrWuFang"), EBingFaAttrType.Attr3));
		m_AttrList.Add(new AttrObj(UIHelper.GetChild(go, "attrGrid/attrFaFang"), EBingFaAttrType.Attr4));
		m_BtnTuPo = UIHelper.GetChild<UIButton>(go, "btnTuPo");
		EventDelegate.Add(m_BtnTuPo.onClick, new EventDelegate.Callback(OnClickTuPo));
		m_SliderTired = UIHelper.GetChild<UISlider>(go, "tiredSlider");
		m_SliderFront = UIHelper.GetChild<UISprite>(go, "tiredSlider/front");
		m_LblRecovery = UIHelper.GetChild<UILabel>(go, "lblRecovery");
		m_Tired = UIHelper.GetChild<UILabel>(go, "tiredSlider/Label");
		m_booksList = new List<BingFaBook>();
		m_BookObj = UIHelper.GetChild(go, "books");
		// The m_TuPo panel is found under the grandparent of go, not under go itself.
		m_TuPo = new BingFaTuPoObj(UIHelper.GetChild(go.transform.parent.parent.gameObject, "TuPoPanel"), view);
		for (int i = 0; i < 4; i++)
		{
			m_booksList.Add(new BingFaBook(UIHelper.GetChild(go, "books/book" + (i + 1))));
		}
		m_BtnClear = UIHelper.GetChild<UIButton>(go, "btnRecovery");
		EventDelegate.Add(m_BtnClear.onClick, new EventDelegate.Callback(OnClickClearFatigue));
		// These listeners stay registered while the window is hidden. Only Destory removes them.
		LogicEventDispatcher.Instance.AddListener(LogicEventType.BingFa_FatigueChange, OnReceiveLogicEvent);
		LogicEventDispatcher.Instance.AddListener(LogicEventType.BingFa_CanUseBook, OnReceiveLogicEvent);
	}

	private void OnReceiveLogicEvent(EventPackage package)
	{
		if (package.EventType == LogicEventType.BingFa_FatigueChange)
		{
			currentTired = GamePlayer.Instance.GetBingFaManager().Fatigue;
			// The fill is fatigue over the VIP maximum, e.g. 30 of 120 gives 0.25.
			m_SliderTired.value = (float)currentTired / (float)DataManager.Instance.VipDescContainer.GetMaxBingFaFatigue(GamePlayer.Instance.Vip);
			m_Tired.text = UIHelper.GetReplaceText("BingFaTired", new object[]
			{
				currentTired,
				DataManager.Instance.VipDescContainer.GetMaxBingFaFatigue(GamePlayer.Instance.Vip)
			});
			SetFatigueCdTime();
			// The clear button shows only while fatigue is non-zero. The slider front is white
			// while reading is allowed and red while it is blocked.
			m_BtnClear.gameObject.SetActive(GamePlayer.Instance.GetBingFaManager().Fatigue != 0);
			if (GamePlayer.Instance.GetBingFaManager().IsCanRead)
			{
				m_SliderFront.color = Color.white;
			}
			else
			{
				m_SliderFront.color = Color.red;
			}
		}
		else if (package.EventType == LogicEventType.BingFa_CanUseBook)
		{
			m_SliderFront.color = Color.white;
		}
	}

	private void OnClickClearFatigue()
	{
		int itemCount = GamePlayer.Instance.GetItemManager().GetItemCount(80104);
		string text = string.Empty;
		// Wraps the owned count of item 80104 in NGUI colour tags, red when none are owned and
		// green otherwise, for the confirm text.
		if (itemCount == 0)
		{
			text = "[ff0000]" + itemCount + "[-]";
		}
		else
		{
			text = "[00ff00]" + itemCount + "[-]";
		}
		GUIManager.Instance.ShowConfirmView("ClearBingFaFatigue", new CommonObjectDelegate(OKClearFatigue), null, null, new object[]
		{
			text
		});
	}

	private void OKClearFatigue(params object[] args)
	{
		// Sends a request through the net layer to use one item 80104. Nothing is redrawn here.
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendItemUseByTempID(80104, 1, 0L);
	}

	public void SetData(BingFaArmyModel data)
	{
		m_ViewModelData = data;
		// currentTired is the baseline RefreshData compares against to decide whether to animate
		// the fatigue slider.
		currentTired = GamePlayer.Instance.GetBingFaManager().Fatigue;
		m_Tired.text = UIHelper.GetReplaceText("BingFaTired", new object[]
		{
			GamePlayer.Instance.GetBingFaManager().Fatigue,
			DataManager.Instance.VipDescContainer.GetMaxBingFaFatigue(GamePlayer.Instance.Vip)
		});
		m_SliderTired.value = (float)GamePlayer.Instance.GetBingFaManager().Fatigue / (float)DataManager.Instance.VipDescContainer.GetMaxBingFaFatigue(GamePlayer.Instance.Vip);
		if (GamePlayer.Instance.GetBingFaManager().IsCanRead)
		{
			m_SliderFront.color = Color.white;
		}
		else
		{
			m_SliderFront.color = Color.red;
		}
		SetAttrsData(m_ViewModelData);
		SetBooksData();
		SetFatigueCdTime();
		m_BtnClear.gameObject.SetActive(GamePlayer.Instance.GetBingFaManager().Fatigue != 0);
	}

	public void RefreshData(BingFaArmyModel data)
	{
		m_ViewModelData = data;
		m_Tired.text = UIHelper.GetReplaceText("BingFaTired", new object[]
		{
			GamePlayer.Instance.GetBingFaManager().Fatigue,
			DataManager.Instance.VipDescContainer.GetMaxBingFaFatigue(GamePlayer.Instance.Vip)
		});
		// currentTired is not updated here, so later refreshes compare against the same baseline
		// until SetData or a fatigue event resets it.
		if (currentTired != GamePlayer.Instance.GetBingFaManager().Fatigue)
		{
			TweenSliderExtend.Begin(m_SliderTired.gameObject, 0.5f, (float)GamePlayer.Instance.GetBingFaManager().Fatigue / (float)DataManager.Instance.VipDescContainer.GetMaxBingFaFatigue(GamePlayer.Instance.Vip), 0);
		}
		if (GamePlayer.Instance.GetBingFaManager().IsCanRead)
		{
			m_SliderFront.color = Color.white;
		}
		else
		{
			m_SliderFront.color = Color.red;
		}
		RefreshAttrsData(m_ViewModelData);
		SetBooksData();
		SetFatigueCdTime();
	}

	private void SetFatigueCdTime()
	{
		int cdTime = GamePlayer.Instance.GetBingFaManager().cdTime;
		// A cooldown of zero blanks the recovery text.
		if (cdTime == 0)
		{
			m_LblRecovery.text = string.Empty;
		}
		else
		{
			m_LblRecovery.text = UIHelper.GetReplaceText("BingFaRecoveryTotal", new object[]
			{
				CommonHelper.GetFreeTime(cdTime)
			});
		}
	}

	private void SetBooksData()
	{
		int num = 0;
		// Counts rows already at the level required for the next rank, but only when a next rank
		// exists. At the maximum rank the count stays 0.
		int num2 = m_ViewModelData.GetCurrentRank() + 1;
		int currentRankUpLevel = DataManager.Instance.StrategicsAdvancedContainer.GetCurrentRankUpLevel(m_ViewModelData.m_CurrentType, num2);
		if (num2 <= DataManager.Instance.StrategicsAdvancedContainer.GetArmyMaxRank(m_ViewModelData.m_CurrentType))
		{
			for (int i = 0; i < m_AttrList.Count; i++)
			{
				if (m_AttrList[i].m_ModelData.m_DescData.m_lvl == currentRankUpLevel)
				{
					num++;
				}
			}
		}
		// When every attribute meets that level, the m_TuPo button replaces the books. For
		// example, four rows at level 10 with a required level of 10 show the button.
		if (num == m_ViewModelData.m_StrategicsAttrList.Count)
		{
			m_BtnTuPo.gameObject.SetActive(true);
			m_BookObj.SetActive(false);
		}
		else
		{
			m_BtnTuPo.gameObject.SetActive(false);
			m_BookObj.SetActive(true);
			List<StrategicBasicDesc> strategicBookList = m_ViewModelData.StrategicBookList;
			// Slots are filled by index, so the model's book list must not exceed the four slots.
			// Slots past its count keep their old data.
			for (int j = 0; j < strategicBookList.Count; j++)
			{
				m_booksList[j].SetBook(strategicBookList[j].m_strategicsid, m_ViewModelData.m_CurrentType);
			}
		}
	}

	private void RefreshAttrsData(BingFaArmyModel data)
	{
		List<BingFaArmyAttrModel> strategicsAttrList = data.m_StrategicsAttrList;
		for (int i = 0; i < strategicsAttrList.Count; i++)
		{
			AttrObj attrByAttrType = GetAttrByAttrType(strategicsAttrList[i].m_AttrType);
			attrByAttrType.RefreshData(strategicsAttrList[i], data);
		}
	}

	private void SetAttrsData(BingFaArmyModel data)
	{
		List<BingFaArmyAttrModel> strategicsAttrList = data.m_StrategicsAttrList;
		for (int i = 0; i < strategicsAttrList.Count; i++)
		{
			AttrObj attrByAttrType = GetAttrByAttrType(strategicsAttrList[i].m_AttrType);
			attrByAttrType.SetData(strategicsAttrList[i], data);
		}
	}

	/// <summary>
	/// Returns null when no row has the type. Callers use the result directly, so every attribute
	/// type in the model must be one of the four bound rows.
	/// </summary>
	public AttrObj GetAttrByAttrType(EBingFaAttrType type)
	{
		for (int i = 0; i < m_AttrList.Count; i++)
		{
			if (m_AttrList[i].Type == type)
			{
				return m_AttrList[i];
			}
		}
		return null;
	}

	private void OnClickTuPo()
	{
		// Opens m_TuPo for the current army type and rank.
		m_TuPo.Show(m_ViewModelData.m_CurrentType, m_ViewModelData.GetCurrentRank());
	}

	public void Destory()
	{
		// Removes every dispatcher listener registered by this object.
		LogicEventDispatcher.Instance.RemoveListener(this);
	}

	public GameObject m_GameObject;

	private List<AttrObj> m_AttrList;

	private UIButton m_BtnTuPo;

	private UISlider m_SliderTired;

	private UISprite m_SliderFront;

	private UILabel m_LblRecovery;

	private UILabel m_Tired;

	private int currentTired;

	private List<BingFaBook> m_booksList;

	private GameObject m_BookObj;

	public BingFaTuPoObj m_TuPo;

	public UIButton m_BtnClear;

	private BingFaArmyModel m_ViewModelData;
}
