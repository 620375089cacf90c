/*
 * Shows festival exchange offers that come from configuration. Each row lists the required items
 * with their owned/needed counts, the item given in exchange, and a button that either reports
 * missing materials or requests the exchange. AwardObj keeps one parsed offer and its state, which
 * it computes from the player's item counts and the festival manager's list of finished ids.
 * AwardGroup is a pooled row that renders one AwardObj. Init builds the offers, renders them and
 * subscribes to RefreshFestivalAwardExchange, and Destory removes that listener. Every refresh
 * sorts the offers, rechecks each one and redraws the rows in the new order.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpFestival : OpActivityTemplate 
{
	private UIScrollView m_Scroll;
	private GameObject m_AwardTemp;
	private UIGrid m_GridItemAwards;
	private UILabel m_LblDesc;

	/// <summary>
	/// One AwardObj per config entry, built once in InitAward; rows in m_AwardGroupList pair with
	/// them by index after each sort.
	/// </summary>
	private List<AwardObj> m_ObjList = new List<AwardObj>();
	private List<AwardGroup> m_AwardGroupList = new List<AwardGroup>();

	public OpFestival(GameObject tempObj, OpActivityView view,int tempId):base(tempObj,view,tempId)
	{
		// The label is looked up from tempObj here, and Init later sets its text.
		m_LblDesc = UIHelper.GetChild<UILabel>(tempObj, "lblDesc");
	}
	
	public override void Destory ()
	{
		base.Destory ();
		
		//注销监听
		LogicEventDispatcher.Instance.RemoveListener(LogicEventType.RefreshFestivalAwardExchange, OnReceiveLogicEvent);
	}

	protected override void Init()
	{
		base.Init();
		m_AwardTemp = UIHelper.GetChild(m_Obj, "AwardView/AwardsGrid/Award");
		m_Scroll = UIHelper.GetChild<UIScrollView>(m_Obj,"AwardView");
		m_GridItemAwards = UIHelper.GetChild<UIGrid>(m_Obj,"AwardView/AwardsGrid");

		m_LblDesc.text = UIHelper.GetReplaceText("JiaoChangDesc");

		InitAward();
		RefreshView ();

		//增加监听
		LogicEventDispatcher.Instance.AddListener(LogicEventType.RefreshFestivalAwardExchange, OnReceiveLogicEvent);
	}

	void OnReceiveLogicEvent(EventPackage package)
	{
		switch (package.EventType)
		{
		case LogicEventType.RefreshFestivalAwardExchange:
			m_ObjList.Sort(SortAward);
			RefreshView ();
			break;
		}
	}

	public override void UpdateTicks ()
	{
		base.UpdateTicks ();
		
	}

	private void InitAward()
	{
		// AwardObj entries are created in config order, and each computes its initial state in its
		// constructor.
		List<ActivityDesc> descList = DataManager.Instance.ActivityDescContainer.m_FestivalData;
		for (int i = 0; i < descList.Count; i++) 
		{
			AwardObj obj = new AwardObj (descList[i]);
			m_ObjList.Add(obj);
		}
	}

	public override void Show ()
	{
		base.Show ();
		RefreshView ();
		m_Scroll.ResetPosition();
	}

	public override void RefreshView ()
	{
		// Sorting uses each AwardObj's stored m_State, and the loop then rechecks the state per
		// row, so a state change found here affects order only at the next sort.
		m_ObjList.Sort(SortAward);
		for (int i = 0; i < m_ObjList.Count; i++) 
		{
			m_ObjList[i].CheckState();
			// A row is reused by index or else cloned; m_ObjList keeps its length after InitAward,
			// so rows are never hidden here.
			if(i < m_AwardGroupList.Count)
			{
				m_AwardGroupList[i].RefreshData(m_ObjList[i]);
			}
			else
			{
				GameObject obj = UIHelper.CloneTemplate(m_AwardTemp);
				obj.SetActive(true);
				AwardGroup group = new AwardGroup(obj,this,m_ObjList[i]);
				group.RefreshData(m_ObjList[i]);
				m_AwardGroupList.Add(group);
			}
		}
		
		m_GridItemAwards.Reposition();
	}
	
	/// <summary>
	/// Orders CanGet first, then UnFinish by ascending id, then Over. Awards sharing the CanGet or
	/// Over state compare equal, and List.Sort is not stable, so their relative order may vary.
	/// </summary>
	private int SortAward(AwardObj a,AwardObj b)
	{
		if (EFestivalAwardStateType.CanGet == a.m_State)
		{
			return EFestivalAwardStateType.CanGet == b.m_State ? 0 : -1;
		}
		if(EFestivalAwardStateType.UnFinish == a.m_State)
		{
			if(EFestivalAwardStateType.CanGet == b.m_State)
			{
				return 1;
			}
			else if(EFestivalAwardStateType.Over == b.m_State)
			{
				return -1;
			}
			else if(a.m_Data.m_id > b.m_Data.m_id)
			{
				return 1;
			}
			else if(a.m_Data.m_id < b.m_Data.m_id)
			{
				return -1;
			}
			return 0;
		}
		return EFestivalAwardStateType.Over == b.m_State ? 0 : 1;
	}
	
	internal class AwardObj
	{
		public List<netData.AwardData> m_NeedItems;
		public ActivityDesc m_Data;
		public EFestivalAwardStateType m_State;

		/// <summary>
		/// Each m_item string is read by XmlHelper.GetIntValue at positions 0, 1 and 2 into tempID,
		/// type and num.
		/// </summary>
		public AwardObj(ActivityDesc data)
		{
			m_Data = data;
			m_NeedItems = new List<netData.AwardData>();
			string[] item = m_Data.m_item;
			for (int i = 0; i < item.Length; i++) 
			{
				netData.AwardData need = new netData.AwardData();
				need.tempID = XmlHelper.GetIntValue (item [i], 0);
				need.type = XmlHelper.GetIntValue (item [i], 1);
				need.num = XmlHelper.GetIntValue (item [i], 2);
				m_NeedItems.Add (need);
			}
			CheckState ();
		}

		/// <summary>
		/// The state starts as CanGet and drops to UnFinish at the first item whose owned count is
		/// below num; for example, owning 3 of 5 gives UnFinish. If the festival manager lists this
		/// id, the state becomes Over regardless of items, and with no items an offer is CanGet
		/// unless it is Over.
		/// </summary>
		public void CheckState()
		{
			m_State = EFestivalAwardStateType.CanGet;
			for (int i = 0; i < m_NeedItems.Count; i++) 
			{
				if(GamePlayer.Instance.GetItemManager().GetItemCount(m_NeedItems[i].tempID) <  m_NeedItems[i].num)
				{
					m_State = EFestivalAwardStateType.UnFinish;
					break;
				}
			}
			if(GamePlayer.Instance.GetFestivalManager().m_DataList != null &&
			   GamePlayer.Instance.GetFestivalManager().m_DataList.Contains(m_Data.m_id))
			{
				m_State = EFestivalAwardStateType.Over;
			}
		}
	}

	private sealed class AwardGroup
	{
		private GameObject m_GroupObj;
		private AwardObj m_Data;

		private UIGrid m_Grid;
		private GameObject m_PrizeTemplate;
		
		//兑换的物品
		private ItemIcon m_ExItem;
		private GameObject m_ExObj;
		private UIButton m_BtnGet;
		private netData.AwardData m_ExchangeItem;
		private GameObject m_Effect;

		/// <summary>
		/// Pooled need icons; the pool grows on demand, and icons past the current item count are
		/// hidden.
		/// </summary>
		private List<ItemIcon> m_NeedList;

		public AwardGroup(GameObject obj,OpFestival view,AwardObj data)
		{
			m_Data = data;
			m_GroupObj = obj;
			m_NeedList = new List<ItemIcon> ();
			m_Grid = UIHelper.GetChild<UIGrid>(obj,"ItemNeedGrid");
			m_PrizeTemplate = UIHelper.GetChild(obj, "ItemNeedGrid/iconPre");
			m_ExObj = UIHelper.GetChild(obj, "PrizeItem");
			m_BtnGet = UIHelper.GetChild<UIButton>(obj, "BtnGet");
			m_Effect = UIHelper.GetChild(obj, "BtnGet/openEffect");
			UIEventListener.Get(m_BtnGet.gameObject).onClick = OnClickBtnGet;
		}

		public void RefreshData(AwardObj data)
		{
			m_Data = data;
			// Parsed with the same three positions as the needed items; InitData renders the
			// exchange icon from the raw string instead.
			m_ExchangeItem = new netData.AwardData ();
			m_ExchangeItem.tempID = XmlHelper.GetIntValue (m_Data.m_Data.m_exchangeItem, 0);
			m_ExchangeItem.type = XmlHelper.GetIntValue (m_Data.m_Data.m_exchangeItem, 1);
			m_ExchangeItem.num = XmlHelper.GetIntValue (m_Data.m_Data.m_exchangeItem, 2);
			InitData ();
		}

		void InitData()
		{
			for (int i = 0; i < m_Data.m_Data.m_item.Length; i++) 
			{
				// The count label reads (owned/needed) and is green when owned reaches needed, so
				// (3/5) is red and (5/5) is green.
				int count = XmlHelper.GetIntValue(m_Data.m_Data.m_item[i], 2);
				int needItemCount = GamePlayer.Instance.GetItemManager().GetItemCount(
					XmlHelper.GetIntValue(m_Data.m_Data.m_item[i], 0));
				if(i < m_NeedList.Count)
				{
					m_NeedList[i].RefreshIcon(m_Data.m_Data.m_item[i]);
					m_NeedList[i].Show();
					m_NeedList[i].lblName.gameObject.SetActive(false);
					m_NeedList[i].lblNum.gameObject.SetActive(true);
                    m_NeedList[i].lblNum.text ="(" + needItemCount + "/" + count +")";
                    if (needItemCount >= count)
                    {
                        m_NeedList[i].lblNum.color = Color.green;
                    }
                    else
                    {
                        m_NeedList[i].lblNum.color = Color.red;
                    }
				}
				else
				{
					GameObject obj = UIHelper.CloneTemplate(m_PrizeTemplate);
					ItemIcon item = new ItemIcon(obj);
					item.RefreshIcon(m_Data.m_Data.m_item[i]);
					item.Show();
					item.lblName.gameObject.SetActive(false);
					item.lblNum.gameObject.SetActive(true);
                    item.lblNum.text = "(" + needItemCount + "/" + count + ")";
                    if (needItemCount >= count)
                    {
                        item.lblNum.color = Color.green;
                    }
                    else
                    {
                        item.lblNum.color = Color.red;
                    }
					m_NeedList.Add(item);
				}
			}
			for (int i = m_Data.m_Data.m_item.Length; i < m_NeedList.Count; i++) 
			{
				m_NeedList[i].Hide();
			}
			m_Grid.Reposition();
			
			// A new ItemIcon wrapper is built on the fixed PrizeItem object on every refresh.
			m_ExItem = new ItemIcon(m_ExObj);
			m_ExItem.RefreshIcon(m_Data.m_Data.m_exchangeItem);
			m_ExItem.lblName.gameObject.SetActive(false);
			m_ExItem.lblNum.gameObject.SetActive(true);
			m_ExItem.Show();

			CheckState();
		}

		public void Show()
		{
			m_GroupObj.SetActive(true);
		}
		
		public void Hide()
		{
			m_GroupObj.SetActive(false);
		}

		/// <summary>
		/// Applies the state AwardObj already computed. CanGet and UnFinish both stay clickable, so
		/// UnFinish can show the material popup, but only CanGet shows the effect. Over disables
		/// the collider and shows the disabled look.
		/// </summary>
		public void CheckState()
		{
			if(m_Data.m_State == EFestivalAwardStateType.CanGet)
			{
				m_BtnGet.collider.enabled = true;
				m_Effect.SetActive(true);
				m_BtnGet.SetState(UIButtonColor.State.Normal, true);
			}
			else if(m_Data.m_State == EFestivalAwardStateType.UnFinish)
			{
				m_BtnGet.collider.enabled = true;
				m_Effect.SetActive(false);
				m_BtnGet.SetState(UIButtonColor.State.Normal, true);
			}
			else if(m_Data.m_State == EFestivalAwardStateType.Over)
			{
				m_BtnGet.collider.enabled = false;
				m_Effect.SetActive(false);
				m_BtnGet.SetState(UIButtonColor.State.Disabled, true);
			}
		}

		/// <summary>
		/// An Over offer does nothing on click; its collider is disabled anyway.
		/// </summary>
		void OnClickBtnGet (GameObject go)
		{
			if(m_Data.m_State == EFestivalAwardStateType.UnFinish)
			{
				GUIManager.Instance.ShowPopView("MaterialNotEnough");
			}
			else if(m_Data.m_State == EFestivalAwardStateType.CanGet)
			{
				NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqGetFestivalAward(m_Data.m_Data.m_id);
			}
		}
	}
}
