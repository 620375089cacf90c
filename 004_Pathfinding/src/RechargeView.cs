/*
 * Shows the recharge panel: a VIP progress header and a scrolling list of recharge offers. On show
 * it builds rows from the local recharge table, then requests server data. The Recharge_Info reply
 * overwrites those rows by index with server records, and Update ticks each row's countdown every
 * frame. Rows are pooled in m_nRechargeList and reused across both passes; surplus rows are
 * hidden, not destroyed. A real-time timer named ReqRechargeInfo and the m_bSendReq flag limit how
 * often expired countdowns re-request data, and re-login or a successful purchase repeats the
 * whole build and request.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RechargeView : IView {

    private UISlider m_sldExp;
    private UISprite m_sprCurVip;
    private GameObject m_objMaxVip;     //当前max级vip的根节点
    private GameObject m_objNextVip;    //下一级vip根节点
    private UILabel m_LblNextVip;

    private UIScrollView m_scrollView;
    private UIGrid m_gridRecharge;
    private GameObject m_objSpecRechargeItem;
    private GameObject m_objSpecRechargeItemFont;
    /// <summary>
    /// Pool of row wrappers shared by InitView and UpdateView. Entry i is the i-th row in the grid.
    /// Rows past the current data count are hidden rather than removed, so the list only ever
    /// grows.
    /// </summary>
    private List<SpecRechargeItem> m_nRechargeList = new List<SpecRechargeItem>();
    
    private UIButton m_btnExit;
    private UIButton m_btnPrivilege;

    /// <summary>
    /// Set when an expired row asks for fresh data, and cleared by EnableReq, which ReqRechargeInfo
    /// schedules on a one-second real-time timer. Rows that expire together, and call every frame,
    /// therefore produce one request instead of many.
    /// </summary>
    private bool m_bSendReq = false;

    private GameObject m_MaskObj;

    protected override void Init()
    {
        NeedUpdate = true;
        WidgetInit();
    }

    #region

    private void WidgetInit()
    {
        m_sldExp = GetChild<UISlider>("Info/top/Slider");
        m_sprCurVip = GetChild<UISprite>("Info/top/upObj/Spr_Vip");
        m_objMaxVip = GetChild("Info/top/upObj/Max");
        m_objNextVip = GetChild("Info/top/upObj/Next");

        m_scrollView = GetChild<UIScrollView>("Info/Recharge/Scroll View");
        m_gridRecharge = GetChild<UIGrid>("Info/Recharge/Scroll View/Grid");
        // Two row templates. The Font variant is cloned for table entries of type 2. The plain one
        // is cloned for other table entries and for every row UpdateView has to add.
        m_objSpecRechargeItem = GetChild("Info/Recharge/Scroll View/Grid/SpecRechargeItem");
        m_objSpecRechargeItemFont = GetChild("Info/Recharge/Scroll View/Grid/SpecRechargeItemFont");

        m_btnExit = GetChild<UIButton>("btnClose");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);
        m_btnPrivilege = GetChild<UIButton>("Info/top/btnPrivilege");
        EventDelegate.Add(m_btnPrivilege.onClick, OnBtnPrivilegeClick);
        m_LblNextVip = GetChild<UILabel>("Info/top/upObj/Next/Lbl_Title");

        // Shown by InitView whenever billing is not initialised.
        m_MaskObj = GetChild("Mask");
    }

    public override EscapeState OnEscape()
    {
        // Escape closes the panel through the same path as the close button.
        OnBtnExitClick();
        return EscapeState.Hide;
    }

    #endregion

    #region 面板事件

    protected override void OnShow()
    {
        // Rows are filled from the local table before the request goes out, so the list already
        // has content while the server reply is pending.
        InitView();

        // Listeners are added here and removed in OnHide, so events that arrive while the panel is
        // hidden are not handled by this view.
        AddLogicEventListener(LogicEventType.Recharge_Info);
        AddLogicEventListener(LogicEventType.Game_ReLogin);//断线重连消息监听
        AddLogicEventListener(LogicEventType.Rech_Success);

        ReqRechargeInfo();
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.Recharge_Info);
        RemoveLogicEventListener(LogicEventType.Game_ReLogin);
        RemoveLogicEventListener(LogicEventType.Rech_Success);

        // Cancels the timer by name so that EnableReq does not run after the panel is hidden or
        // destroyed.
        TimerManager.Instance.Destroy("ReqRechargeInfo");
    }

    protected override void OnDestroy()
    {
        TimerManager.Instance.Destroy("ReqRechargeInfo");
    }

    public override void Update()
    {
        // Runs every frame over all pooled rows. Hidden rows and rows without server data return
        // early inside UpdateTime.
        for (int i = 0; i < m_nRechargeList.Count; i++)
        {
            m_nRechargeList[i].UpdateTime();
        }
    }

    #endregion

    #region

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        // The server list travels as the first event object. The null check covers only the object
        // array.
        if (package.EventType == LogicEventType.Recharge_Info && package.EventObject != null)
        {
            netData.RechListData data = (netData.RechListData)package.EventObject[0];
            UpdateView(data);
        }
        else if (package.EventType == LogicEventType.Game_ReLogin)
        {
            // Re-login and a successful purchase both reset the header and rows from the table,
            // then re-request. The reply overwrites the rows again.
            InitView();

            ReqRechargeInfo();
        }
        else if (package.EventType == LogicEventType.Rech_Success)
        {
            InitView();

            ReqRechargeInfo();
        }
    }

    #endregion

    #region 内部逻辑

    //进入游戏充值数据
    private void InitView()
    {
        // Same billing condition that OnBtnItemClick checks before allowing a purchase.
        m_MaskObj.SetActive(!QTGameSdk.IsBillingInit());

        int nCurVip = GamePlayer.Instance.Vip;
        int nNextVip = nCurVip + 1;
        m_sprCurVip.spriteName = string.Format("V{0}", nCurVip);
        m_sprCurVip.color = (nCurVip == 0) ? Color.black : Color.white;
        // The effective max is the smaller of the table maximum and the version limit. For
        // example, a table max of 15 with a limit of 12 gives 12.
        int nMaxVip = DataManager.Instance.VipDescContainer.m_MaxVip;
        nMaxVip = nMaxVip > VersionDifferenceConstantManager.Instance.GetVipLvLimit()
                ? VersionDifferenceConstantManager.Instance.GetVipLvLimit() : nMaxVip;
        // Uses < so a player at or above the capped maximum shows the max state instead of
        // looking up data for the next level.
        if (nCurVip < nMaxVip)
        {
            m_objNextVip.SetActive(true);
            m_objMaxVip.SetActive(false);
            VipDesc data = DataManager.Instance.VipDescContainer.GetData(nNextVip);
            int nNeedGold = DataManager.Instance.VipDescContainer.GetNeedGold(nNextVip);
            long nDiffValue = nNeedGold - GamePlayer.Instance.GoldRech;
            // Progress is recharged gold divided by the gold needed for the next level. For
            // example, 300 of 500 gives 0.6; the 1f forces float division.
            m_sldExp.value = GamePlayer.Instance.GoldRech * 1f / nNeedGold;
            m_LblNextVip.text = UIHelper.GetReplaceText("VipUpNeed", data.m_needGold - GamePlayer.Instance.GoldRech, nNextVip);
        }
        else
        {
            m_objNextVip.SetActive(false);
            m_objMaxVip.SetActive(true);
        }

        // First pass: one row per table entry, in dictionary enumeration order. A row is cloned
        // only when the pool is short, and existing rows are reused whatever template they came
        // from. The m_type template choice therefore applies only when a row is first created.
        int index = 0;
        foreach (KeyValuePair<int, RechargeDesc> pairs in DataManager.Instance.RechargeDescContainer.RechargeDic)
        {
            if (m_nRechargeList.Count <= index)
            {
                if (pairs.Value.m_type == 2)
                {
                    GameObject obj = CloneTemplate(m_objSpecRechargeItemFont);
                    SpecRechargeItem item = new SpecRechargeItem(obj, this);
                    m_nRechargeList.Add(item);
                }
                else
                {
                    GameObject obj = CloneTemplate(m_objSpecRechargeItem);
                    SpecRechargeItem item = new SpecRechargeItem(obj, this);
                    m_nRechargeList.Add(item);
                }
            }

            // Init clears m_curRechData, so table-built rows run no countdown until UpdateView
            // gives them server data.
            m_nRechargeList[index].Init(pairs.Value);
            index++;
        }
        // Rows past the table count are hidden. HideWgt also drops their server data.
        for (int i = index; i < m_nRechargeList.Count; i++)
        {
            m_nRechargeList[i].HideWgt();
        }
        // Grid layout and scroll position are refreshed after rows change visibility.
        m_gridRecharge.Reposition();
        m_scrollView.ResetPosition();
    }

    private void ReqRechargeInfo()
    {
        // Starts the named timer that clears m_bSendReq after one real-time second, then sends the
        // request. The reply arrives as Recharge_Info.
        TimerManager.Instance.AddRealTimer("ReqRechargeInfo", 1f, EnableReq);
        //请求充值信息，和活动信息
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqRechargeInfo();
    }

    private void ReqDataAfterTime()
    {
        // Called by rows whose countdown has run out. While m_bSendReq is set, further calls do
        // nothing.
        if (!m_bSendReq)
        {
            m_bSendReq = true;
            ReqRechargeInfo();        
        }
    }

    private void EnableReq()
    {
        m_bSendReq = false;
    }

    //初始化服务器发来的限时充值数据
    private void UpdateView(netData.RechListData data)
    {
        // Second pass: server entries replace rows index by index, so row i shows data.list[i]
        // whatever table entry it held before. New rows are always cloned from the plain template.
        // For example, with 8 table rows and 3 server entries, rows 0–2 are updated and rows 3–7
        // are hidden.
        int index = data.list.Count;
        for (int i = 0; i < index; i++)
        {
            if (m_nRechargeList.Count <= i)
            {
                GameObject obj = CloneTemplate(m_objSpecRechargeItem);
                SpecRechargeItem item = new SpecRechargeItem(obj, this);
                m_nRechargeList.Add(item);
            }

            m_nRechargeList[i].UpdateData(data.list[i]);
        }
        for (int i = index; i < m_nRechargeList.Count; i++)
        {
            m_nRechargeList[i].HideWgt();
        }
        m_gridRecharge.Reposition();
        m_scrollView.ResetPosition();
    }

    #endregion

    #region 按钮事件

    /// <summary>
    /// If VipView is already cached on the view stack, this panel just hides instead of opening
    /// VipView again.
    /// </summary>
    private void OnBtnPrivilegeClick()
    {
        if(GUIManager.Instance.IsCachedStackView<VipView>())
        {
            Hide();
        }
        else
        {
            GUIManager.Instance.ShowView<VipView>();
        }
    }

    private void OnBtnExitClick()
    {
        Hide();
    }

    #endregion

    #region class


    /// <summary>
    /// Wraps one cloned row. It finds the child widgets once and fills them either from table data
    /// (Init) or from server data (UpdateData). It ticks its countdown in UpdateTime and requests a
    /// purchase of m_nCurId when clicked.
    /// </summary>
    private class SpecRechargeItem
    {
        private GameObject m_objWgt;
        private RechargeView m_parent;

        private UILabel m_lblName;
        private UILabel m_lblGold;
        private UISprite m_sprIcon;
        private UILabel m_lblExtraGold;
        private UILabel m_lblTime;
        private UILabel m_lblGetGold;       //直接获取的金币数

        private GameObject m_objNotOpenTip; // 未开启的提示
        private GameObject m_objTip_FirstRecharge;  //首冲的提示
        private GameObject m_objTip_Sale;   //特价的提示

        private int m_nCurId;
        /// <summary>
        /// Non-null only after UpdateData. UpdateTime does nothing while it is null.
        /// </summary>
        public netData.RechData m_curRechData;

        public SpecRechargeItem(GameObject obj, RechargeView parent)
        {
            m_objWgt = obj;
            m_parent = parent;

            m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Name");
            m_lblGold = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Money");
            m_sprIcon = UIHelper.GetChild<UISprite>(m_objWgt, "Spr_Gold");
            m_lblExtraGold = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Gift");
            m_lblTime = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Time");
            m_objNotOpenTip = UIHelper.GetChild(m_objWgt, "Lbl_NotOpen");
            m_objTip_FirstRecharge = UIHelper.GetChild(m_objWgt, "Tip_FirstRecharge");
            m_objTip_Sale = UIHelper.GetChild(m_objWgt, "Tip_Discount");
            m_lblGetGold = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_GetGold");

            // The click handler sits on the whole row object, so a click anywhere on the row
            // requests m_nCurId.
            UIEventListener.Get(m_objWgt).onClick = OnBtnItemClick;
        }
        
        //desc的数据是原表数据
        public void Init(RechargeDesc desc)
        {
            m_curRechData = null;
            m_nCurId = desc.m_id;
            // Row visibility follows m_isOpen == 1. The not-open tip and the price label are
            // toggled on the same flag.
            m_objWgt.SetActive(desc.m_isOpen == 1);
            m_objWgt.name = desc.m_id.ToString();
            m_lblName.text = desc.m_name;
            m_lblName.gameObject.SetActive(true);
            m_lblTime.gameObject.SetActive(false);
            // Price text is the unit string followed by the price. For example, unit "$" and price
            // 6 give "$6".
            m_lblGold.text = desc.m_unit + desc.m_price;
            m_sprIcon.spriteName = desc.m_icon;
            m_objTip_FirstRecharge.SetActive(false);
            m_objTip_Sale.gameObject.SetActive(false);
            m_lblExtraGold.gameObject.SetActive(false);
            m_objNotOpenTip.SetActive(desc.m_isOpen == 0);
            m_lblGold.gameObject.SetActive(desc.m_isOpen == 1);

            // Type 1 hides the immediate-gold label and type 2 shows it. Any other type leaves the
            // label as it was.
            if (desc.m_type == 1)
            {
                m_lblGetGold.gameObject.SetActive(false);
            }
            else if (desc.m_type == 2)
            {
                m_lblGetGold.gameObject.SetActive(true);
                m_lblGetGold.text = UIHelper.GetReplaceText("GetGoldImediately", desc.m_gold);
            }
        }

        //活动列表的数据类型都是RechData
        public void UpdateData(netData.RechData data)
        {
            // The server id must exist in the local table. If it does not, the row is hidden and
            // keeps its previous m_curRechData and m_nCurId.
            RechargeDesc desc = DataManager.Instance.RechargeDescContainer.GetData(data.id);
            if (desc == null)
            {
                m_objWgt.SetActive(false);
                return;
            }

            m_curRechData = data;
            m_nCurId = data.id;
            // Visibility follows the server isOpen flag. The not-open tip is never shown for
            // server rows.
            m_objWgt.SetActive(data.isOpen);
            m_objNotOpenTip.gameObject.SetActive(false);
            m_objWgt.name = data.id.ToString();
            m_lblName.text = desc.m_name;
            m_lblGold.text = desc.m_unit + desc.m_price;
            m_sprIcon.spriteName = desc.m_icon;
            
            // Type 1 table entries switch on the server data.type. A value of 2 shows the sale tip
            // with the server's extra gold. A value of 1 shows the first-recharge tip with the
            // table's extra gold. Any other value hides both tips.
            if (desc.m_type == 1)
            {
                m_lblName.gameObject.SetActive(true);
                m_lblTime.gameObject.SetActive(false);
                m_lblGetGold.gameObject.SetActive(false);
                if (data.type == 2)
                {
                    m_objTip_Sale.SetActive(true);
                    m_objTip_FirstRecharge.SetActive(false);
                    m_lblExtraGold.gameObject.SetActive(true);
                    m_lblExtraGold.text = UIHelper.GetReplaceText("GiveExtraGold", data.expGold);
                }
                else if (data.type == 1)
                {
                    m_objTip_FirstRecharge.SetActive(true);
                    m_objTip_Sale.SetActive(false);
                    m_lblExtraGold.gameObject.SetActive(true);
                    m_lblExtraGold.text = UIHelper.GetReplaceText("GiveExtraGold", desc.m_expGold);
                }
                else
                {
                    m_objTip_FirstRecharge.SetActive(false);
                    m_objTip_Sale.gameObject.SetActive(false);
                    m_lblExtraGold.gameObject.SetActive(false);
                }
            }
            else if (desc.m_type == 2)
            {
                m_objTip_FirstRecharge.SetActive(false);
                m_objTip_Sale.gameObject.SetActive(false);
                m_lblGetGold.gameObject.SetActive(true);
                m_lblGetGold.text = UIHelper.GetReplaceText("GetGoldImediately", desc.m_gold);
                // Daily extra gold is shown only when the table value is positive and the server
                // sets showReal.
                if(desc.m_expGold > 0 && data.showReal)
                {
                    m_lblExtraGold.gameObject.SetActive(true);
                    m_lblExtraGold.text = UIHelper.GetReplaceText("GiveExtraGoldPerDay", desc.m_expGold);
                }
                else
                {
                    m_lblExtraGold.gameObject.SetActive(false);
                    m_lblExtraGold.text = string.Empty;
                }
                // When end is after start, showReal decides between price and countdown, and the
                // countdown text is set either way. For example, end 1000 and now 400 pass 600, in
                // ServerTimestamp units, to GetTimeDayAndHours.
                if (data.endTime > data.startTime)
                {
                    if (data.showReal)
                    {
                        m_lblGold.gameObject.SetActive(false);
                        m_lblTime.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_lblGold.gameObject.SetActive(true);
                        m_lblTime.gameObject.SetActive(false);
                    }
                    long curTime = CommonHelper.ServerTimestamp;
                    long dif = data.endTime - curTime;
                    m_lblTime.text = CommonHelper.GetTimeDayAndHours(dif);
                }
                else
                {
                    m_lblGold.gameObject.SetActive(true);
                    m_lblTime.gameObject.SetActive(false);
                }
            }
        }

        //刷新倒计时
        public void UpdateTime()
        {
            // Only rows with server data whose own object is active are ticked.
            if (m_curRechData != null && m_objWgt.activeSelf)
            {
                RechargeDesc desc = DataManager.Instance.RechargeDescContainer.GetData(m_curRechData.id);
                if (desc == null)
                {
                    m_objWgt.SetActive(false);
                    return;
                }
                // A zero start or end means there is no timed window, so the row is left
                // unchanged.
                if (m_curRechData.endTime == 0 || m_curRechData.startTime == 0)
                {
                    return;
                }

                if (desc.m_type == 2)
                {
                    if (m_curRechData.endTime > m_curRechData.startTime)
                    {
                        long curTime = CommonHelper.ServerTimestamp;
                        long dif = m_curRechData.endTime - curTime;
                        // While time remains, showReal picks countdown or price. Once dif reaches
                        // zero or below, the price is restored and the parent is asked to
                        // re-request. This call repeats every frame until new data arrives, and
                        // the parent's flag limits the requests.
                        if (dif > 0L)
                        {
                            if (m_curRechData.showReal)
                            {
                                m_lblGold.gameObject.SetActive(false);
                                m_lblTime.gameObject.SetActive(true);
                            }
                            else
                            {
                                m_lblGold.gameObject.SetActive(true);
                                m_lblTime.gameObject.SetActive(false);
                            }
                            m_lblTime.text = CommonHelper.GetTimeDayAndHours(dif);
                        }
                        else
                        {
                            m_lblGold.gameObject.SetActive(true);
                            m_lblTime.gameObject.SetActive(false);
                            m_parent.ReqDataAfterTime();
                        }
                    }
                    else
                    {
                        m_lblGold.gameObject.SetActive(true);
                        m_lblTime.gameObject.SetActive(false);
                    }
                }
                else if (desc.m_type == 1)  //特价推送
                {
                    // Type 1 rows keep the sale tip and the server's extra gold while the window
                    // is open. At expiry they hide both and also ask the parent for fresh data.
                    if (m_curRechData.endTime > m_curRechData.startTime)
                    {
                        long curTime = CommonHelper.ServerTimestamp;
                        long dif = m_curRechData.endTime - curTime;
                        if (dif > 0L)
                        {
                            m_objTip_Sale.SetActive(true);
                            m_lblExtraGold.gameObject.SetActive(true);
                            m_lblExtraGold.text = UIHelper.GetReplaceText("GiveExtraGold", m_curRechData.expGold);
                        }
                        else
                        {
                            m_objTip_Sale.SetActive(false);
                            m_lblExtraGold.gameObject.SetActive(false);
                            m_parent.ReqDataAfterTime();
                        }
                    }
                    else
                    {
                        m_objTip_Sale.SetActive(false);
                        m_lblExtraGold.gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Clearing m_curRechData stops UpdateTime for this row until UpdateData runs again.
        /// </summary>
        public void HideWgt()
        {
            m_curRechData = null;
            m_objWgt.SetActive(false);
        }

        private void OnBtnItemClick(GameObject obj)
        {
            // A purchase needs a non-default SDK environment and initialised billing. Otherwise
            // the NotSupportRecharge popup is shown.
            if (CommonDefine.SDKEnvironment != default(SDK_ENVIRONMENT))
            {
                if (QTGameSdk.IsBillingInit())
                {
                    NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCreateRecharge(m_nCurId);
                }
                else
                {
                    GUIManager.Instance.ShowPopView("NotSupportRecharge");
                }
            }
            else
            {
                GUIManager.Instance.ShowPopView("NotSupportRecharge");
            }
        }
    }

    #endregion
}
