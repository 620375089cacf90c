using netData;
using System.Collections.Generic;
using UnityEngine;


public class SnatchMainView : IView
{
    #region param

    //界面退出按钮
    private UIButton m_btnExit;

    //浮动战报
    private GameObject m_objFloatintReport;
    private SnatchView_FloatingReport m_FloatingReport;
    //弹出战报
    private GameObject m_objPopReport;
    private SnatchView_Report m_PopReport;

    //伏击按钮
    private UIButton m_btnRevenge;

    private GameObject m_objRevenge;
    private SnatchView_Revenge m_Revenge;

    //免战文字
    private UILabel m_lblRefuseFight;

    //合成界面
    private GameObject m_objMaterial;

    private ItemIcon m_nFusionTarget;

    private List<SpecFusionItem> m_nFusionItemList = new List<SpecFusionItem>();

    private UIButton m_btnCompound;
    private UILabel m_lblFusionNum;

    //掠夺用的类型选择
    private UIScrollView m_svItem;

    private UIGrid m_gridToggle;

    private UIToggle m_togTemplate;

    private GameObject m_objTypeTemplate;

    private Dictionary<int, UIToggle> m_togList = new Dictionary<int, UIToggle>();

    private Dictionary<int, SnatchMainView_DuoBaoType> m_nTypeList = new Dictionary<int, SnatchMainView_DuoBaoType>();

    //免战相关
    private UIButton m_btnShowPopRefeseFight;

    private GameObject m_objPopRefuseFightWgt;
    private PopRefuseFight m_PopRefuseFight;

    //合成结果显示
    private GameObject m_objFusionResult;
    private SnatchMainView_ShowResult m_FusionResult;

    //帮助信息
    private UIButton m_BtnHelp;

    private SnatchManager m_SnatchManager;

    private int m_nTargetId;

    private bool m_bPlayTogSound;

    #endregion

    #region UI方法

    protected override void Init()
    {
        m_Layer = UILayer.Default;
        NeedUpdate = true;

        m_IsAudio = true;

        m_SnatchManager = GamePlayer.Instance.GetSnatchManager();
        // Forces the next data update to pick the initial tab through OnInit.
        m_SnatchManager.m_bNeedResetUI = true;

        WidgetInit();
        // Tells OnShow to request entry data. OnDestroy sets this again, so a rebuilt view
        // requests the data once more.
        m_SnatchManager.m_bReqvEnterSnatch = true;
    }

    /// <summary>
    /// Escape closes the open popups one at a time: protection, then revenge, then report. It waits
    /// during the fusion animation and hides the view only when nothing else is open.
    /// </summary>
    public override EscapeState OnEscape()
    {
        if (m_PopRefuseFight.m_IsShow)
        {
            m_PopRefuseFight.HideWgt();
            return EscapeState.Wait;
        }

        if (m_Revenge.m_IsShow)
        {
            m_Revenge.OnBtnHideClick();

            return EscapeState.Wait;
        }

        if (m_PopReport.m_IsShow)
        {
            m_PopReport.HideWgt();
            return EscapeState.Wait;
        }

        if (m_IsTween)
        {
            return EscapeState.Wait;
        }

        Hide();
        return EscapeState.Hide;
    }

    protected override void OnShow()
    {
        if (m_SnatchManager.m_bReqvEnterSnatch)
        {
            m_SnatchManager.EnterSnatch();
        }

        m_SnatchManager.m_bIfHaveTip = false;


        m_objMaterial.SetActive(true);
        AddLogicEventListener(LogicEventType.Snatch_ReportChange);
        AddLogicEventListener(LogicEventType.Snatch_DataUpdate);
        AddLogicEventListener(LogicEventType.Snach_BeAttack);
        AddLogicEventListener(LogicEventType.ItemList_Update);
        AddLogicEventListener(LogicEventType.Snatch_Fusion);
        AddLogicEventListener(LogicEventType.Snacth_EnemyList);
    }

    /// <summary>
    /// Listeners are removed here because OnShow adds them again. Both delayed timers are cancelled
    /// so they do not fire on a hidden view.
    /// </summary>
    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.Snatch_ReportChange);
        RemoveLogicEventListener(LogicEventType.Snatch_DataUpdate);
        RemoveLogicEventListener(LogicEventType.Snach_BeAttack);
        RemoveLogicEventListener(LogicEventType.ItemList_Update);
        RemoveLogicEventListener(LogicEventType.Snatch_Fusion);
        RemoveLogicEventListener(LogicEventType.Snacth_EnemyList);
        m_PopReport.HideWgt();
        m_PopRefuseFight.HideWgt();

        TimerManager.Instance.Destroy("DelayHideResult");
        TimerManager.Instance.Destroy("DelayPlaySound");
    }

    protected override void OnDestroy()
    {
        m_SnatchManager.m_bReqvEnterSnatch = true;

        TimerManager.Instance.Destroy("DelayHideResult");
        TimerManager.Instance.Destroy("DelayPlaySound");

        base.OnDestroy();
    }

    public override void Update()
    {
        // Remaining protection time in seconds: granted duration minus real time elapsed since the
        // start stamp. Example: duration 3600, started at 100, now 400, so 3300 remain. Zero or
        // less hides the label.
        var _restTime = m_SnatchManager.GetRefuseFightTime() - (long)(UnityEngine.Time.realtimeSinceStartup - m_SnatchManager.GetRefuseStartTime());
        if (_restTime <= 0)
        {
            m_lblRefuseFight.gameObject.SetActive(false);
        }
        else
        {
            m_lblRefuseFight.text = CommonHelper.GetTimeSpan(_restTime);
            m_lblRefuseFight.gameObject.SetActive(true);
        }

        if (m_PopRefuseFight != null
            && m_PopRefuseFight.m_bNeedUpdate)
        {
            m_PopRefuseFight.UpdateRefuseTime();
        }
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.Snatch_ReportChange)
        {
            m_FloatingReport.Update();
            m_PopReport.UpdateInfo();
        }
		else if (package.EventType == LogicEventType.Snatch_DataUpdate)
        {

            // The first data after entering, or after leaving through the exit button, rebuilds
            // the tab selection. Later updates keep the player's current tab.
            if (m_SnatchManager.m_bNeedResetUI)
            {
                OnInit();
            }
            else
            {
                OnUpdateData();
            }

            // Runs after the type lists are refreshed, for both the rebuild path and the update
            // path.
            m_FloatingReport.Init();
            m_PopReport.UpdateInfo();
        }
        else if (package.EventType == LogicEventType.Snach_BeAttack)
        {
            OnUpdateData();
        }
        else if (package.EventType == LogicEventType.ItemList_Update)
        {
            if (m_PopRefuseFight != null
                && m_PopRefuseFight.m_bNeedUpdate)
            {
                m_PopRefuseFight.UpdateInfo();
            }
        }
        else if (package.EventType == LogicEventType.Snatch_Fusion)
        {
            // Stores the server-reported combine count so that OnShowFusionBack can size the prize
            // popup after the result animation.
            m_nFusionNum = (int)package.EventObject[1];

            m_FusionResult.ShowResult(m_nTargetId);

            // Blocks Escape from closing the view while the result plays. OnShowFusionBack clears
            // the flag.
            m_IsTween = true;

            m_objMaterial.SetActive(false);
        }
        else if (package.EventType == LogicEventType.Snacth_EnemyList)
        {

            List<CharInfoData> _showList = package.EventObject[0] as List<CharInfoData>;

            // An empty enemy list shows a notice and leaves the revenge list unchanged.
            if (_showList.Count <= 0)
            {
                GUIManager.Instance.ShowPopView("SnatchNotEnableSnactEnemy");
                return;
            }

            m_Revenge.UpdateEnemyList(_showList);
        }
    }

    private void OnInit()
    {
        UpdateData();

        InitFirstTog();

        m_SnatchManager.m_bNeedResetUI = false;
    }

    private void OnUpdateData()
    {
        UpdateData();

        UpdateSelectData(m_nTargetId);

        InitTogBackToView();
    }

    #endregion

    #region 组件相关
    private void WidgetInit()
    {
        m_btnExit = this.GetChild<UIButton>("BtnClose");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);

        m_objFloatintReport = GetChild("Report");
        m_FloatingReport = new SnatchView_FloatingReport(m_objFloatintReport, OnBtnShowPopReportClick);

        m_objPopReport = GetChild("PopReport");
        m_PopReport = new SnatchView_Report(m_objPopReport);

        m_objRevenge = GetChild("PopEnemy");
        m_Revenge = new SnatchView_Revenge(m_objRevenge);

        m_btnRevenge = this.GetChild<UIButton>("Btn_Revenge");
        EventDelegate.Add(m_btnRevenge.onClick, OnBtnShowRevengeClick);

        m_lblRefuseFight = this.GetChild<UILabel>("Lbl_RefuseFight");

        //合成相关
        m_objMaterial = GetChild("Result");

        var _FusionTarget = GetChild("Result/Target");
        m_nFusionTarget = new ItemIcon(_FusionTarget);

        for (int i = 0; i < 6; i++)
        {
            var _item = GetChild("Result/Material/" + i);
            var _fusionItem = new SpecFusionItem(_item, this);
            m_nFusionItemList.Add(_fusionItem);
        }

        m_btnCompound = this.GetChild<UIButton>("Result/Btn_Compound");
        EventDelegate.Add(m_btnCompound.onClick, OnBtnCompoundClick);
        m_lblFusionNum = UIHelper.GetChild<UILabel>(m_btnCompound.gameObject, "Lbl_Num");

        //掠夺相关
        m_svItem = this.GetChild<UIScrollView>("Item/Scroll View");
        m_gridToggle = this.GetChild<UIGrid>("GridTog");

        m_togTemplate = this.GetChild<UIToggle>("GridTog/SpecTogTemp");
        m_objTypeTemplate = GetChild("Item/Scroll View/SpecDuoBaoType");

        //免战查看
        m_btnShowPopRefeseFight = this.GetChild<UIButton>("Btn_RefuseFight");
        EventDelegate.Add(m_btnShowPopRefeseFight.onClick, OnBtnShowPopRefuseFightClick);

        m_objPopRefuseFightWgt = GetChild("PopRefuseFight");
        m_PopRefuseFight = new PopRefuseFight(m_objPopRefuseFightWgt);

        //合成结果展示
        m_objFusionResult = GetChild("ShowResult");
        m_FusionResult = new SnatchMainView_ShowResult(m_objFusionResult, this);

        //帮助
        m_BtnHelp = this.GetChild<UIButton>("Btn_RuleShow");
        EventDelegate.Add(m_BtnHelp.onClick, OnOpenHelpPanel);
    }

    private void UpdateData()
    {
        UpdateItem();
    }

    private void UpdateItem()
    {
        // Creates a list and a tab once per type key and reuses them on later updates. A tab is
        // visible only when its type says it should be shown.
        foreach (var type in DataManager.Instance.DuoBaoDescContainer.DuoBaoTypeDic)
        {
            if (!m_nTypeList.ContainsKey(type.Key))
            {
                var _type = CloneTemplate(m_objTypeTemplate);
                var _item = new SnatchMainView_DuoBaoType(_type, this);
                m_nTypeList[type.Key] = _item;


                var _tog = CloneTemplate(m_togTemplate.gameObject);
                _tog.SetActive(true);
                var _toggle = _tog.GetComponent<UIToggle>();
                EventDelegate.Add(_toggle.onChange, OnTog);

                m_togList[type.Key] = _toggle;

                var lbl1 = UIHelper.GetChild<UILabel>(_tog, "Label");
                var lbl2 = UIHelper.GetChild<UILabel>(_tog, "Label2");

                int _typeId = type.Key;
                // The tab's object name is its type id, and OnTog parses it back. Renaming the tab
                // breaks selection.
                _tog.name = _typeId.ToString();
                lbl1.text = DataManager.Instance.DuoBaoDescContainer.GetTypeName(_typeId);
                lbl2.text = DataManager.Instance.DuoBaoDescContainer.GetTypeName(_typeId);
            }
            //更新数据
            m_nTypeList[type.Key].UpdateData(type.Key, type.Value);

            m_togList[type.Key].gameObject.SetActive(m_nTypeList[type.Key].m_bIsShow);

            var _tip = UIHelper.GetChild(m_togList[type.Key].gameObject, "Tip");
            _tip.SetActive(m_nTypeList[type.Key].m_bIsShowTip);
        }

        m_gridToggle.Reposition();
    }

    private void OnTog()
    {
        // NGUI also fires onChange when a toggle turns off. Only the one that turned on is
        // handled.
        if (!UIToggle.current.value)
        {
            return;
        }

        int _index = int.Parse(UIToggle.current.name);

        // Silenced while InitFirstTog sets the initial tab, so opening the screen plays no click
        // sound.
        if (m_bPlayTogSound)
        {
            AudioManager.Instance.Play2DSound("Sound_130026");
        }

        foreach (var type in m_nTypeList)
        {
            type.Value.ShowItem(type.Key == _index);
            m_SnatchManager.SetCurSnatchTargetType(_index);
        }

        m_svItem.ResetPosition();
    }

    public void UpdateSelectData(int id)
    {
        if (!DataManager.Instance.DuoBaoDescContainer.IsExist(id))
        {
            return;
        }

        DuobaoDesc _dbDesc = DataManager.Instance.DuoBaoDescContainer.GetDuoBaoData(id);

        var _num = _dbDesc.m_material.Length;

        m_nFusionTarget.RefreshIcon(_dbDesc.m_targetType, _dbDesc.m_itemId);

        m_nTargetId = _dbDesc.m_id;
        m_nFusionNum = 0;

        bool _enableFusion = true;
        // Assumes the material count is at most the six slots built in WidgetInit. More materials
        // would index past the list.
        for (int i = 0; i < _num; i++)
        {
            var _itemId = XmlHelper.GetIntValue(_dbDesc.m_material[i], 0);
            var _type = XmlHelper.GetIntValue(_dbDesc.m_material[i], 1);
            var _itemNum = XmlHelper.GetIntValue(_dbDesc.m_material[i], 2);

            m_nFusionItemList[i].UpdateData(_dbDesc.m_id, _itemId, _type, _itemNum);

            // The button shows only when every listed material is enough. With zero materials it
            // stays true, and the count stays 0.
            _enableFusion &= m_nFusionItemList[i].m_bEnableFusion;

            // A zero running minimum is treated as "not yet set", so a material that allows zero
            // combines is overwritten by the next one. Example: counts 0 then 3 give 3, while 3
            // then 0 give 3 as well. The shown count therefore only reaches zero when every
            // material allows zero.
            if (m_nFusionNum == 0)
            {
                m_nFusionNum = m_nFusionItemList[i].m_nFusionNum;
            }
            else
            {
                m_nFusionNum = m_nFusionItemList[i].m_nFusionNum < m_nFusionNum ? m_nFusionItemList[i].m_nFusionNum : m_nFusionNum;
            }
        }

        // Slots beyond this target's material count are hidden so that a previous target's extras
        // do not remain on screen.
        for (int i = _num; i < m_nFusionItemList.Count; i++)
        {
            m_nFusionItemList[i].HideItem();
        }

        SetItemPos(_num);

        m_btnCompound.gameObject.SetActive(_enableFusion);

        m_lblFusionNum.text = UIHelper.GetReplaceText("EnableFusionNum", m_nFusionNum);
    }
    #endregion

    #region 点击事件相关
    private void OnBtnExitClick()
    {
        // Marks the next entry to rebuild the initial tab selection.
        m_SnatchManager.m_bNeedResetUI = true;
        Hide();
    }

    /// <summary>
    /// Only 2, 4 and 6 materials have layouts. Any other count keeps the positions from the
    /// previous layout.
    /// </summary>
    private void SetItemPos(int materialNum)
    {
        if (materialNum == 2)
        {
            m_nFusionItemList[0].m_objItem.transform.localPosition = new UnityEngine.Vector3(-195, -50, 0);
            m_nFusionItemList[1].m_objItem.transform.localPosition = new UnityEngine.Vector3(192, -50, 0);
        }
        else if (materialNum == 4)
        {
            m_nFusionItemList[0].m_objItem.transform.localPosition = new UnityEngine.Vector3(-195, 40, 0);
            m_nFusionItemList[1].m_objItem.transform.localPosition = new UnityEngine.Vector3(192, 40, 0);
            m_nFusionItemList[2].m_objItem.transform.localPosition = new UnityEngine.Vector3(-195, -140, 0);
            m_nFusionItemList[3].m_objItem.transform.localPosition = new UnityEngine.Vector3(192, -140, 0);
        }
        else if (materialNum == 6)
        {
            m_nFusionItemList[0].m_objItem.transform.localPosition = new UnityEngine.Vector3(-195, 40, 0);
            m_nFusionItemList[1].m_objItem.transform.localPosition = new UnityEngine.Vector3(192, 40, 0);
            m_nFusionItemList[2].m_objItem.transform.localPosition = new UnityEngine.Vector3(-195, -140, 0);
            m_nFusionItemList[3].m_objItem.transform.localPosition = new UnityEngine.Vector3(192, -140, 0);
            m_nFusionItemList[4].m_objItem.transform.localPosition = new UnityEngine.Vector3(-350, -50, 0);
            m_nFusionItemList[5].m_objItem.transform.localPosition = new UnityEngine.Vector3(350, -50, 0);
        }
    }

    /// <summary>
    /// Selects the manager's remembered type if its tab is visible. Otherwise it selects the first
    /// visible tab. All other types have their items hidden.
    /// </summary>
    private void InitFirstTog()
    {
        bool _getFirstTog = false;
        m_bPlayTogSound = false;

        if (DataManager.Instance.DuoBaoDescContainer.DuoBaoTypeDic.ContainsKey(m_SnatchManager.CurSnatchTargetType))
        {
            foreach (var tog in m_togList)
            {
                if (tog.Key == m_SnatchManager.CurSnatchTargetType)
                {
                    if (tog.Value.gameObject.activeSelf)
                    {
                        tog.Value.value = true;
                        m_nTypeList[tog.Key].ShowItem(true);
                        _getFirstTog = true;
                    }
                }
                else
                {
                    m_nTypeList[tog.Key].ShowItem(false);
                }
            }
        }

        if (!_getFirstTog)
        {
            foreach (var tog in m_togList)
            {
                if (!_getFirstTog)
                {
                    if (tog.Value.gameObject.activeSelf)
                    {
                        tog.Value.value = true;
                        m_nTypeList[tog.Key].ShowItem(true);
                        _getFirstTog = true;
                    }
                }
                else
                {
                    m_nTypeList[tog.Key].ShowItem(false);
                }
            }
        }

        m_bPlayTogSound = true;
    }

    /// <summary>
    /// 合成结果展示完毕回调
    /// </summary>
    public void OnShowFusionBack()
    {
        DuobaoDesc _dbDesc = DataManager.Instance.DuoBaoDescContainer.GetDuoBaoData(m_nTargetId);

        if (_dbDesc != null)
        {
            AwardData _awardData = new AwardData();
            _awardData.tempID = _dbDesc.m_itemId;
            _awardData.type = _dbDesc.m_targetType;
            // Reward shown equals the per-combine yield times the combine count taken from the
            // fusion event. Example: yield 2 and 5 combines show 10.
            _awardData.num = _dbDesc.m_num * m_nFusionNum;

            RichPopManager.Instance.PopPrizeByAwardData(_awardData);
        }

        m_objMaterial.SetActive(true);

        m_SnatchManager.EnterSnatch();

        m_IsTween = false;
    }

    /// <summary>
    /// Shows items only for the first tab whose value is on and hides every other type.
    /// </summary>
    private void InitTogBackToView()
    {
        bool _getFirstTog = false;
        foreach (var tog in m_togList)
        {
            if (!_getFirstTog)
            {
                if (tog.Value.value)
                {
                    m_nTypeList[tog.Key].ShowItem(true);
                    _getFirstTog = true;
                }
                else
                {
                    m_nTypeList[tog.Key].ShowItem(false);
                }
            }
            else
            {
                m_nTypeList[tog.Key].ShowItem(false);
            }
        }
    }

    private void OnBtnCompoundClick()
    {
        m_SnatchManager.SendFuionItem(m_nTargetId, m_nFusionNum);
    }

    #region 战报逻辑
    private void OnBtnShowPopReportClick()
    {
        if (m_PopReport != null)
        {
            m_PopReport.ShowWgt();
        }
    }
    #endregion

    #region 免战
    private void OnBtnShowPopRefuseFightClick()
    {
        if (m_PopRefuseFight != null)
        {
            AudioManager.Instance.Play2DSound("Sound_130026");
            m_PopRefuseFight.UpdateInfo();
        }
    }
    #endregion

    #region 伏击
    private void OnBtnShowRevengeClick()
    {
        if (m_Revenge != null)
        {
            AudioManager.Instance.Play2DSound("Sound_130026");
            m_Revenge.UpdateInfo();
        }
    }
    #endregion

    #region 帮助
    private void OnOpenHelpPanel()
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, UIHelper.GetReplaceText("SnatchHelp"));
    }
    #endregion

    #endregion

    #region 特殊的合成item界面

    /// <summary>
    /// One material slot: its icon, the held/required count, and the combine count derived from
    /// them. Clicking the icon requests a raid for that material.
    /// </summary>
    private class SpecFusionItem
    {
        public GameObject m_objItem;
        private GameObject m_objIcon;
        private ItemIcon m_ItemIcon;

        private UILabel m_lblEnableFusionNum;

        private UIButton m_btnSnatch;

        private int m_nId;
        private int m_nTargetId;

        public bool m_bEnableFusion;
        public int m_nFusionNum;

        public SpecFusionItem(GameObject obj, SnatchMainView parnet)
        {
            m_objItem = obj;

            m_objIcon = UIHelper.GetChild(m_objItem, "ItemIcon");

            m_ItemIcon = new ItemIcon(m_objIcon, OnBtnItemClick);

            m_lblEnableFusionNum = UIHelper.GetChild<UILabel>(m_objItem, "ItemIcon/lblNum");

            m_btnSnatch = UIHelper.GetChild<UIButton>(m_objItem, "Btn_Snatch");

        }

        public void UpdateData(int targetId, int itemId, int type, int num)
        {
            m_objItem.SetActive(true);


            m_nTargetId = targetId;
            m_nId = itemId;

            m_ItemIcon.RefreshIcon(type, itemId, num, OnBtnItemClick);

            m_lblEnableFusionNum.text = string.Empty;
            // Count, colour, m_bEnableFusion and m_nFusionNum are set only for item-type
            // materials. For any other type they keep whatever the previous target left in this
            // slot.
            if (type == (int)enAwardType.Item)
            {
                var _itemNum = GamePlayer.Instance.GetSnatchManager().GetItemNum(itemId);

                m_lblEnableFusionNum.gameObject.SetActive(true);
                m_lblEnableFusionNum.text = string.Format("{0}/{1}", _itemNum, num);
                if (_itemNum >= num)
                {
                    m_lblEnableFusionNum.color = UnityEngine.Color.green;
                    m_bEnableFusion = true;
                }
                else
                {
                    m_lblEnableFusionNum.color = UnityEngine.Color.red;
                    m_bEnableFusion = false;
                }

                // Whole combines this material allows. Example: holding 7 of a required 3 gives 2.
                // Division by zero occurs if the table lists a required count of 0.
                m_nFusionNum = _itemNum / num;


                m_btnSnatch.gameObject.SetActive(false);
            }
        }

        public void HideItem()
        {
            m_objItem.SetActive(false);
        }

        private void OnBtnItemClick(UnityEngine.GameObject obj)
        {
            GamePlayer.Instance.GetSnatchManager().SendSnatchItem(m_nTargetId, m_nId);
        }
    }

    #endregion
    #region 免战

    /// <summary>
    /// Protection popup: shows the stock of the two potions and the remaining protection time.
    /// Clicking a potion uses it when any are held.
    /// </summary>
    private class PopRefuseFight
    {
        private GameObject m_objWgt;

        private ItemIcon m_kBigRefusePill;
        private ItemIcon m_kSmallRefusePill;

        private GameObject m_objBigMask;
        private GameObject m_objSmallMask;

        private UILabel m_lblBigNum;
        private UILabel m_lblSmallNum;

        private int m_nSmallPillNum;
        private int m_nBigPillNum;

        private UILabel m_lblRefuseTime;
        private UIButton m_btnHide;

        private SnatchManager m_SnatchManager;

        /// <summary>
        /// While true, the main view refreshes the countdown every frame and refreshes the stock on
        /// item-list changes.
        /// </summary>
        public bool m_bNeedUpdate;
        public bool m_IsShow;

        //免战药水的id
        private int m_nSmallRefusePillId = 70063;
        private int m_nBigRefusePillId = 70064;

        public PopRefuseFight(GameObject obj)
        {
            m_objWgt = obj;

            m_SnatchManager = GamePlayer.Instance.GetSnatchManager();

            var _smallPill = UIHelper.GetChild(m_objWgt, "Bg/SmallRefusePill");
            m_kSmallRefusePill = new ItemIcon(_smallPill, UseSmallRefusePill);
            m_objSmallMask = UIHelper.GetChild(_smallPill, "Mask");
            m_lblSmallNum = UIHelper.GetChild<UILabel>(_smallPill, "lblNum");


            var _bigPill = UIHelper.GetChild(m_objWgt, "Bg/BigRefusePill");
            m_kBigRefusePill = new ItemIcon(_bigPill, UseBigRefusePill);
            m_objBigMask = UIHelper.GetChild(_bigPill, "Mask");
            m_lblBigNum = UIHelper.GetChild<UILabel>(_bigPill, "lblNum");

            m_lblRefuseTime = UIHelper.GetChild<UILabel>(m_objWgt, "Bg/Lbl_RefuseFight");
            m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Bg/Btn_Exit");
            EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
        }

        public void UpdateInfo()
        {
            m_objWgt.SetActive(true);

            m_bNeedUpdate = true;

            m_nSmallPillNum = GamePlayer.Instance.GetItemManager().GetItemCount(m_nSmallRefusePillId);
            m_nBigPillNum = GamePlayer.Instance.GetItemManager().GetItemCount(m_nBigRefusePillId);


            m_kSmallRefusePill.RefreshIcon((int)enAwardType.Item, m_nSmallRefusePillId, m_nSmallPillNum, UseSmallRefusePill);
            m_kBigRefusePill.RefreshIcon((int)enAwardType.Item, m_nBigRefusePillId, m_nBigPillNum, UseBigRefusePill);

            m_lblSmallNum.gameObject.SetActive(true);
            m_lblSmallNum.text = m_nSmallPillNum.ToString();

            m_lblBigNum.gameObject.SetActive(true);
            m_lblBigNum.text = m_nBigPillNum.ToString();

            m_objSmallMask.SetActive(false);
            m_objBigMask.SetActive(false);

            UpdateRefuseTime();

            m_IsShow = true;
        }

        private void OnBtnHideClick()
        {
            AudioManager.Instance.Play2DSound("Sound_130026");
            HideWgt();
        }

        public void HideWgt()
        {
            m_objWgt.SetActive(false);
            m_bNeedUpdate = false;
            m_IsShow = false;
        }

        public void UpdateRefuseTime()
        {
            // Same countdown formula as the main view's Update. Keep the two in step, or the popup
            // and the main label will show different times.
            var _restTime = m_SnatchManager.GetRefuseFightTime() - (long)(UnityEngine.Time.realtimeSinceStartup - m_SnatchManager.GetRefuseStartTime());
            if (_restTime <= 0)
            {
                m_lblRefuseTime.gameObject.SetActive(false);
            }
            else
            {
                m_lblRefuseTime.text = CommonHelper.GetTimeSpan(_restTime);
                m_lblRefuseTime.gameObject.SetActive(true);
            }
        }

        private void UseSmallRefusePill(GameObject obj)
        {
            // The check uses the count read in UpdateInfo. It is refreshed only on ItemList_Update
            // while the popup is open.
            if (m_nSmallPillNum > 0)
            {
                AudioManager.Instance.Play2DSound("Sound_130026");
                GamePlayer.Instance.GetSnatchManager().SendUseRefuceItem(m_nSmallRefusePillId);
            }
            else
            {
                GUIManager.Instance.ShowPopView("MaterialNotEnough");
            }
           
        }

        private void UseBigRefusePill(GameObject obj)
        {
            if (m_nBigPillNum > 0)
            {
                AudioManager.Instance.Play2DSound("Sound_130026");
                GamePlayer.Instance.GetSnatchManager().SendUseRefuceItem(m_nBigRefusePillId);
            }
            else
            {
                GUIManager.Instance.ShowPopView("MaterialNotEnough");
            }
        }
    }


    #endregion

    private int m_nFusionNum;

    public bool m_IsTween;
}
