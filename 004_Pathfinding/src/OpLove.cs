/*
 * Shows a festival exchange panel in which each row lists the materials needed from the player's
 * bag, with owned and needed counts, next to the item they exchange for. Entries come from the
 * love-day data in ActivityDescContainer and are wrapped once into AwardObj during Init. Each
 * AwardObj derives its state from the player's item counts and the festival manager's list of
 * redeemed ids. RefreshView sorts the wrappers, rechecks each one, and reuses or clones AwardGroup
 * rows by index. A RefreshFestivalAwardExchange event, registered in Init and removed in Destory,
 * triggers a re-sort and redraw.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 情人节兑换TIPS界面
/// </summary>
public class OpLove : OpActivityTemplate
{
    #region membeers
    private UIScrollView m_Scroll;
    private GameObject m_AwardTemp;
    private UIGrid m_GridItemAwards;
    private UILabel m_LblDesc;
    private List<AwardGroup> m_AwardGroupList = new List<AwardGroup>();
    /// <summary>
    /// One wrapper per love-day entry, created once in InitAward. Each sort reorders this list in
    /// place, and its order decides which row shows which entry.
    /// </summary>
    private List<AwardObj> m_ObjList = new List<AwardObj>();
    #endregion

    public OpLove(GameObject tempObj, OpActivityView view, int tempId)
        : base(tempObj, view, tempId)
    {
        // The description label is looked up from tempObj in the constructor, while every other
        // widget is looked up from m_Obj in Init.
        m_LblDesc = UIHelper.GetChild<UILabel>(tempObj, "lblDesc");
    }

    public override void Destory()
    {
        base.Destory();
        LogicEventDispatcher.Instance.RemoveListener(LogicEventType.RefreshFestivalAwardExchange, OnReceiveLogicEvent);
    }

    /// <summary>
    /// InitAward must run before RefreshView, because RefreshView builds one row per wrapper and
    /// would draw nothing from an empty list.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        m_AwardTemp = UIHelper.GetChild(m_Obj, "AwardView/AwardsGrid/Award");
        m_Scroll = UIHelper.GetChild<UIScrollView>(m_Obj, "AwardView");
        m_GridItemAwards = UIHelper.GetChild<UIGrid>(m_Obj, "AwardView/AwardsGrid");
        m_LblDesc.text = UIHelper.GetReplaceText("LoveDayDesc");
        InitAward();
        RefreshView();
        LogicEventDispatcher.Instance.AddListener(LogicEventType.RefreshFestivalAwardExchange, OnReceiveLogicEvent);
    }

    /// <summary>
    /// Re-sorts and redraws when the exchange data changes. RefreshView sorts the list again
    /// itself.
    /// </summary>
    private void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.RefreshFestivalAwardExchange)
        {
            m_ObjList.Sort(SortAward);
            RefreshView();
        }
    }

    public override void UpdateTicks()
    {
        base.UpdateTicks();
    }

    void InitAward()
    {
        // Each love-day description becomes one wrapper and later one row.
        List<ActivityDesc> list =DataManager.Instance.ActivityDescContainer.m_LoveData;
        for (int i = 0; i < list.Count; i++)
        {
            AwardObj obj=new AwardObj(list[i]);
            m_ObjList.Add(obj);
        }
    }

    public override void Show()
    {
        base.Show();
        RefreshView();
        m_Scroll.ResetPosition();
    }

    /// <summary>
    /// The sort orders entries by the state from their last check, made at construction or on an
    /// earlier refresh, and each entry is rechecked just before its row is drawn. Rows are only
    /// added here, never removed or hidden.
    /// </summary>
    public override void RefreshView()
    {
        m_ObjList.Sort(SortAward);
        for (int i = 0; i < m_ObjList.Count; i++)
        {
            m_ObjList[i].CheckState();
            // Existing rows are refreshed in place. New rows are built through the constructor
            // and then filled through RefreshData.
            if (i < m_AwardGroupList.Count)
            {
                m_AwardGroupList[i].RefreshData(m_ObjList[i]);
            }
            else
            {
                GameObject obj = UIHelper.CloneTemplate(m_AwardTemp);
                obj.SetActive(true);
                AwardGroup group = new AwardGroup(obj, this, m_ObjList[i]);
                group.RefreshData(m_ObjList[i]);
                m_AwardGroupList.Add(group);
            }
        }
        // The grid is repositioned once after all rows are updated or added.
        m_GridItemAwards.Reposition();
    }

    /// <summary>
    /// CanGet comes first, then UnFinish ordered by ascending id, then Over. Two CanGet or two Over
    /// entries compare as equal, so their order within those groups is not stable.
    /// </summary>
    int SortAward(AwardObj a, AwardObj b)
    {
        if (a.m_State == EFestivalAwardStateType.CanGet)
        {
            return b.m_State == EFestivalAwardStateType.CanGet ? 0 : -1;
        }
        else if (a.m_State == EFestivalAwardStateType.UnFinish)
        {
            if (b.m_State == EFestivalAwardStateType.CanGet)
            {
                return 1;
            }
            else if (b.m_State == EFestivalAwardStateType.Over)
            {
                return -1;
            }
            else
            {
                if (a.m_Data.m_id > b.m_Data.m_id)
                {
                    return 1;
                }
                else if (a.m_Data.m_id < b.m_Data.m_id)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }

        }
        else
        {
            return b.m_State == EFestivalAwardStateType.Over ? 0 : 1;
        }
    }

    #region members class
    /// <summary>
    /// One exchange row. It shows the needed materials with counts, the resulting item, and a claim
    /// button whose look follows the wrapper's state.
    /// </summary>
    class AwardGroup
    {
        private GameObject m_GroupObj;
        private AwardObj m_Data;
        /// <summary>
        /// Exchange item parsed from the description on each RefreshData, holding its template id,
        /// type and count.
        /// </summary>
        private netData.AwardData m_ExchangeItem;
        private UIGrid m_Grid;
        private GameObject m_PrizeTemplate;
        private ItemIcon m_ExItem;
        private GameObject m_ExObj;
        private UIButton m_BtnGet;
        private GameObject m_Effect;
        /// <summary>
        /// Pooled material icons. When an entry needs fewer materials than the pool holds, the
        /// extra icons are hidden.
        /// </summary>
        private List<ItemIcon> m_NeedList;
        private UILabel m_LblDesc;

        public AwardGroup(GameObject obj, OpLove view, AwardObj data)
        {
            m_Data = data;
            m_GroupObj = obj;
            m_NeedList = new List<ItemIcon>();
            m_Grid = UIHelper.GetChild<UIGrid>(obj, "ItemNeedGrid");
            m_PrizeTemplate = UIHelper.GetChild(obj, "ItemNeedGrid/iconPre");
            m_ExObj = UIHelper.GetChild(obj, "PrizeItem");
            m_BtnGet = UIHelper.GetChild<UIButton>(obj, "BtnGet");
            m_Effect = UIHelper.GetChild(obj, "BtnGet/openEffect");
            m_LblDesc = UIHelper.GetChild<UILabel>(obj, "lblDesc");
            // Assigns the click handler rather than adding one, so the button carries only this
            // handler.
            UIEventListener.Get(m_BtnGet.gameObject).onClick = OnClickBtnGet;
        }

        /// <summary>
        /// Parses the exchange item string into id, type and count using XmlHelper with the
        /// ActivityDesc index constants. It then sets the description and redraws through InitData.
        /// </summary>
        public void RefreshData(AwardObj data)
        {
            m_Data = data;
            m_ExchangeItem = new netData.AwardData();
            m_ExchangeItem.tempID = XmlHelper.GetIntValue(m_Data.m_Data.m_exchangeItem, ActivityDesc.INDEX_ID);
            m_ExchangeItem.type = XmlHelper.GetIntValue(m_Data.m_Data.m_exchangeItem, ActivityDesc.INDEX_type);
            m_ExchangeItem.num = XmlHelper.GetIntValue(m_Data.m_Data.m_exchangeItem, ActivityDesc.INDEX_num);
            m_LblDesc.text = m_Data.m_Data.m_awardDesc;
            InitData();
        }
        /// <summary>
        /// For each required material it shows owned and needed counts, for example owning 3 of 5
        /// needed gives "(3/5)" in red, and owning 5 or more turns it green. Icons past the current
        /// material count are hidden. The exchange icon is rebuilt over m_ExObj on every call, and
        /// the button then takes the wrapper's state.
        /// </summary>
        void InitData()
        {
            for (int i = 0; i < m_Data.m_Data.m_item.Length; i++)
            {
                int needNum = XmlHelper.GetIntValue(m_Data.m_Data.m_item[i], ActivityDesc.INDEX_num);
                int totalNum = GamePlayer.Instance.GetItemManager().GetItemCount(XmlHelper.GetIntValue(m_Data.m_Data.m_item[i], ActivityDesc.INDEX_ID));
                if (i < m_NeedList.Count)
                {
                    m_NeedList[i].RefreshIcon(m_Data.m_Data.m_item[i]);
                    m_NeedList[i].Show();
                    m_NeedList[i].lblName.gameObject.SetActive(false);
                    m_NeedList[i].lblNum.gameObject.SetActive(true);
                    m_NeedList[i].lblNum.text = "(" + totalNum + "/" + needNum + ")";
                    if (totalNum >= needNum)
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
                    ItemIcon icon = new ItemIcon(obj);
                    icon.RefreshIcon(m_Data.m_Data.m_item[i]);
                    icon.Show();
                    icon.lblName.gameObject.SetActive(false);
                    icon.lblNum.gameObject.SetActive(true);
                    icon.lblNum.text = "(" + totalNum + "/" + needNum + ")";
                    if (totalNum >= needNum)
                    {
                        icon.lblNum.color = Color.green;
                    }
                    else
                    {
                        icon.lblNum.color = Color.red;
                    }
                    m_NeedList.Add(icon);
                }
            }
            for (int i = m_Data.m_Data.m_item.Length; i < m_NeedList.Count; i++)
            {
                m_NeedList[i].Hide();
            }
            m_Grid.Reposition();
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
        /// CanGet enables the button and shows the effect. UnFinish stays clickable without the
        /// effect, so a click can report missing materials. Over disables the collider and shows
        /// the disabled look.
        /// </summary>
        public void CheckState()
        {
            if (m_Data.m_State==EFestivalAwardStateType.CanGet)
            {
                m_BtnGet.collider.enabled = true;                
                m_Effect.SetActive(true);
                m_BtnGet.SetState(UIButtonColor.State.Normal, true);
            }
            else if(m_Data.m_State==EFestivalAwardStateType.UnFinish)
            {
                m_BtnGet.collider.enabled = true;
                m_Effect.SetActive(false);
                m_BtnGet.SetState(UIButtonColor.State.Normal, true);
            }
            else if (m_Data.m_State == EFestivalAwardStateType.Over)
            {
                m_BtnGet.collider.enabled = false;
                m_Effect.SetActive(false);
                m_BtnGet.SetState(UIButtonColor.State.Disabled, true);                
            }
        }

        /// <summary>
        /// Over has no branch, and its collider is already disabled by CheckState.
        /// </summary>
        void OnClickBtnGet(GameObject go)
        {
            if (m_Data.m_State==EFestivalAwardStateType.UnFinish)
            {
                 GUIManager.Instance.ShowPopView("MaterialNotEnough");
            }
            else if (m_Data.m_State == EFestivalAwardStateType.CanGet)
            {
                // Claims by the description id. The row's state changes only through a later
                // refresh.
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqGetFestivalAward(m_Data.m_Data.m_id);
            }
        }
    }

    /// <summary>
    /// Wraps one love-day description with its parsed material needs and a state computed from the
    /// player's bag and the redeemed list.
    /// </summary>
    class AwardObj
    {
        public List<netData.AwardData> m_NeedItems;
        public ActivityDesc m_Data;
        public EFestivalAwardStateType m_State;
        public AwardObj(ActivityDesc data)
        {
            m_Data = data;
            m_NeedItems = new List<netData.AwardData>();
            string[] needItem = m_Data.m_item;
            for (int i = 0; i < needItem.Length; i++)
            {
                netData.AwardData item = new netData.AwardData();
                item.tempID = XmlHelper.GetIntValue(needItem[i], ActivityDesc.INDEX_ID);
                item.type = XmlHelper.GetIntValue(needItem[i], ActivityDesc.INDEX_type);
                item.num = XmlHelper.GetIntValue(needItem[i], ActivityDesc.INDEX_num);
                m_NeedItems.Add(item);
            }
            CheckState();
        }
        /// <summary>
        /// The state starts as CanGet and drops to UnFinish at the first material whose owned count
        /// is below the needed count. Then Over replaces either result if the id is in the festival
        /// manager's list, and a null list skips that step. For example, needing 2 of an item while
        /// owning 1 gives UnFinish, but a listed id gives Over regardless.
        /// </summary>
        public void CheckState()
        {
            m_State = EFestivalAwardStateType.CanGet;
            for (int i = 0; i < m_NeedItems.Count; i++)
            {
                if (GamePlayer.Instance.GetItemManager().GetItemCount(m_NeedItems[i].tempID) < m_NeedItems[i].num)
                {
                    m_State = EFestivalAwardStateType.UnFinish;
                    break;
                }
            }
            if (GamePlayer.Instance.GetFestivalManager().m_DataList != null)
            {
                if (GamePlayer.Instance.GetFestivalManager().m_DataList.Contains(m_Data.m_id))
                {
                    m_State = EFestivalAwardStateType.Over;
                }
            }
        }
    }
    #endregion
}
