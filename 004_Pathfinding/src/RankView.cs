/*
 * Drives a leaderboard screen with eight ranking types, each shown in its own NGUI wrap-content
 * list, plus a row for the local player and an optional detail panel with a 3D avatar. Choosing a
 * tab or a dropdown group asks the rank manager for a list. The matching logic event then calls
 * SetTotalData, which shows that type's panel, sets the wrap range from the list size and fills
 * the first six rows. Rows are addressed by indices of zero or below, so a row's list position is
 * minus its index, and each row's GameObject name carries that index for click handling. The
 * nested RankRefreshObj draws one row and RankDetailObj draws the selected entry, both reading the
 * rank manager's data directly.
 */
using System.Collections.Generic;
using netData;
using UnityEngine;

public class RankView : IView
{
    #region ----定义一-----
    /// <summary>
    /// Maps every row GameObject of all eight lists to the RankRefreshObj that draws it.
    /// GetRefreshObj adds entries, RemoveChild removes them, and the wrap callbacks look rows up
    /// here. Every child of a list must therefore have been created by GetRefreshObj, or the
    /// dictionary indexer throws KeyNotFoundException.
    /// </summary>
    Dictionary<GameObject, RankRefreshObj> objDic = new Dictionary<GameObject, RankRefreshObj>();
    /// <summary>
    /// Seven tab toggles whose onChange all go to OnClickTab, which tells them apart by GameObject
    /// name. The fuben money ranking has no toggle; UIDataRefresh shows fuBenTab in place of the
    /// tab grid for it.
    /// </summary>
    private UIToggle fightToggle;
    private UIToggle moneyToggle;
    private UIToggle levelStarToggle;
    private UIToggle equiptToggle;
    private UIToggle heroToggle;
    private UIToggle pvpToggle;
    private UIToggle lvToggle;

    /// <summary>
    /// One wrap content per ranking type. Each gets maxIndex 0 in InitNGUI and a minIndex at or
    /// below 0 in RefreshUIWrapContent, so the realIndex values its callbacks receive run from 0
    /// downward.
    /// </summary>
    private UIWrapContent fightUWC;
    private UIWrapContent moneyUWC;
    private UIWrapContent levelUWC;
    private UIWrapContent equiptUWC;
    private UIWrapContent herosUWC;
    private UIWrapContent fuBenMoneyUWC;
    private UIWrapContent pvpUWC;
    private UIWrapContent lvUWC;

    /// <summary>
    /// Row prefab that GetRefreshObj clones when a list has fewer children than the row index it
    /// needs.
    /// </summary>
    private GameObject template;
    /// <summary>
    /// It is reparented and moved onto the selected row by OnClickPlayer, or onto row 0 by
    /// SetRankData after a refresh.
    /// </summary>
    private GameObject m_ChooseBack;//这个是选中的物体

    /// <summary>
    /// Row for the local player, redrawn in RefreshUIWrapContent after every data update. It wraps
    /// a fixed child rather than a template clone, so it is never added to objDic.
    /// </summary>
    private RankRefreshObj selfObj;
    private RankDetailObj detailObj;
    private GameObject fuBenTab;

    private UIButton btnLook;
    private GameObject m_DetailBack;
    /// <summary>
    /// Group dropdown. Its OnSelect leads to SelectDropItem, and ProcessTabShow swaps its
    /// OnSelfGroup delegate between the level group and the PvP group.
    /// </summary>
    private RankDropdown m_DropContainer;

    /// <summary>
    /// Type whose data was last applied. Only SetTotalData writes it; the dropdown, the look button
    /// and row clicks all read it.
    /// </summary>
    private ERankType currentIndex;
    #endregion

    #region ----系统回调-----
    public RankView()
    {

    }

    /// <summary>
    /// Finds widgets and wires callbacks once through InitNGUI. OnShow and the event handlers
    /// depend on the fields it sets, such as detailObj and m_DetailBack.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        InitNGUI();
    }

    /// <summary>
    /// Escape closes the view and reports the Hide state to the caller.
    /// </summary>
    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }

    protected override void OnShow()
    {
        base.OnShow();

        // Submits the player's last fight value and level to the platform leaderboards each time
        // the view opens, passing the iOS and Google leaderboard ids from settings.
        QTGameSdk.SubmitLeaderboaderById(GamePlayer.Instance.LastFightValue, CommonDefine.SettingDefine.m_IOSRankFightValueCode, CommonDefine.SettingDefine.m_GoogleRankFightValueCode);
        QTGameSdk.SubmitLeaderboaderById(GamePlayer.Instance.Lv, CommonDefine.SettingDefine.m_IOSRankLVCode, CommonDefine.SettingDefine.m_GoogleRankLVCode);

        // The detail panel and its placeholder back are mutually exclusive. With role info enabled
        // the panel shows and its avatar is rebuilt; otherwise only m_DetailBack shows.
        detailObj._cacheObj.SetActive(IOSFunctionManager.Instance.IsOpenRankRoleInfo);
        if (IOSFunctionManager.Instance.IsOpenRankRoleInfo)
        {
            detailObj._cacheObj.SetActive(true);
            // OnHide closes the avatar render target, so the model is recreated here from the last
            // stored player id. Before any detail has been shown that id is 0 and nothing is
            // created.
            detailObj.OnRefreshMode();
        }
        else {
			detailObj._cacheObj.SetActive(false);
		}
        m_DetailBack.SetActive(!IOSFunctionManager.Instance.IsOpenRankRoleInfo);

        // Each rank event below leads to SetTotalData for its type, and Equip_Detail shows an
        // equipment tip. OnHide removes exactly the same nine listeners, so adding an event here
        // needs a matching removal there.
        AddLogicEventListener(LogicEventType.Rank_FightValue);
        AddLogicEventListener(LogicEventType.Rank_Money);
        AddLogicEventListener(LogicEventType.Rank_Hero);
        AddLogicEventListener(LogicEventType.Rank_LevelStar);
        AddLogicEventListener(LogicEventType.Rank_Equipt);
        AddLogicEventListener(LogicEventType.Rank_FuBenMoney);
        AddLogicEventListener(LogicEventType.Equip_Detail);
        AddLogicEventListener(LogicEventType.Rank_Pvp);
        AddLogicEventListener(LogicEventType.Rank_Lv);
        // Only a Pvp value in specificalIndex selects a tab here, through UIDataRefresh. OnHide
        // resets that value to None, and SetTotalData overwrites it with the shown type.
        if (GamePlayer.Instance.GetRankManager().specificalIndex == ERankType.Pvp)
        {
            UIDataRefresh(GamePlayer.Instance.GetRankManager().specificalIndex);
        }
    }

    protected override void OnHide()
    {
        base.OnHide();
        RemoveLogicEventListener(LogicEventType.Rank_FightValue);
        RemoveLogicEventListener(LogicEventType.Rank_Money);
        RemoveLogicEventListener(LogicEventType.Rank_Hero);
        RemoveLogicEventListener(LogicEventType.Rank_LevelStar);
        RemoveLogicEventListener(LogicEventType.Rank_Equipt);
        RemoveLogicEventListener(LogicEventType.Rank_FuBenMoney);
        RemoveLogicEventListener(LogicEventType.Equip_Detail);
        RemoveLogicEventListener(LogicEventType.Rank_Pvp);
        RemoveLogicEventListener(LogicEventType.Rank_Lv);

        // Clearing specificalIndex means a reopened view has no preselected tab unless the value
        // is set to Pvp again before OnShow.
        GamePlayer.Instance.GetRankManager().specificalIndex = ERankType.None;
        // The same named timer is destroyed in OnHide and in OnDestroy.
        TimerManager.Instance.Destroy("RankViewRefreshContent");
        // Releases the render target that OnRefreshMode opened for the detail avatar.
        AvatarCreator.CloseTargetRender();
    }

    protected override void OnDestroy()
    {
        TimerManager.Instance.Destroy("RankViewRefreshContent");
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        // Each rank event except Rank_Equipt checks that the manager's data object exists before
        // calling SetTotalData. GetCurrentUWC and FirstDefaultRefresh read list.Count on that
        // object without a check.
        if (package.EventType == LogicEventType.Rank_FightValue)
        {
            if (GamePlayer.Instance.GetRankManager().FightValueRankData != null)
            {
                SetTotalData(ERankType.FightValue);
            }
        }
        else if (package.EventType == LogicEventType.Rank_Money)
        {
            if (GamePlayer.Instance.GetRankManager().MoneyRankData != null)
            {
                SetTotalData(ERankType.Money);
            }
        }
        else if (package.EventType == LogicEventType.Rank_LevelStar)
        {
            if (GamePlayer.Instance.GetRankManager().LevelStarRankData != null)
            {
                SetTotalData(ERankType.LevelStar);
            }
        }
        else if (package.EventType == LogicEventType.Rank_Equipt)
        {
            SetTotalData(ERankType.Equipt);
        }
        else if (package.EventType == LogicEventType.Rank_Hero)
        {
            if (GamePlayer.Instance.GetRankManager().HeroRankData != null)
            {
                SetTotalData(ERankType.Hero);
            }
        }
        else if (package.EventType == LogicEventType.Rank_FuBenMoney)
        {
            if (GamePlayer.Instance.GetRankManager().FubenMoneyData != null)
            {
                SetTotalData(ERankType.FuBenMoney);
            }
        }
        else if (package.EventType == LogicEventType.Rank_Pvp)
        {
            if (GamePlayer.Instance.GetRankManager().PvpRankData != null)
            {
                SetTotalData(ERankType.Pvp);
            }
        }
        else if (package.EventType == LogicEventType.Equip_Detail)
        {
            // The first event object is cast with as, so a non-EquipData object becomes null. The
            // result is wrapped in an Equip and shown as an equipment detail tip.
            Equip equip = new Equip(package.EventObject[0] as EquipData);
            UIHelper.ShowTipByTipType(equip, TipType.EquiptDetail);
        }
        else if (package.EventType == LogicEventType.Rank_Lv)
        {
            if (GamePlayer.Instance.GetRankManager().LvRankData != null)
            {
                SetTotalData(ERankType.Lv);
            }
        }
    }
    #endregion
    #region ----方法-----

    private void InitNGUI()
    {
        // Runs once from Init. All tab toggles share OnClickTab, and the close and look buttons
        // share OnClickBtn, so the GameObject names found here must match the string checks in
        // those handlers.
        fightToggle = this.GetChild<UIToggle>("TabGrid/RankFightValue");
        EventDelegate.Add(fightToggle.onChange, OnClickTab);
        moneyToggle = this.GetChild<UIToggle>("TabGrid/RankMoney");
        EventDelegate.Add(moneyToggle.onChange, OnClickTab);
        levelStarToggle = this.GetChild<UIToggle>("TabGrid/RankLevelStar");
        EventDelegate.Add(levelStarToggle.onChange, OnClickTab);
        equiptToggle = this.GetChild<UIToggle>("TabGrid/RankEquipt");
        EventDelegate.Add(equiptToggle.onChange, OnClickTab);
        heroToggle = this.GetChild<UIToggle>("TabGrid/RankHero");
        EventDelegate.Add(heroToggle.onChange, OnClickTab);
        pvpToggle = this.GetChild<UIToggle>("TabGrid/RankPvp");
        EventDelegate.Add(pvpToggle.onChange, OnClickTab);
        lvToggle = this.GetChild<UIToggle>("TabGrid/RankLv");
        EventDelegate.Add(lvToggle.onChange, OnClickTab);
        btnLook = this.GetChild<UIButton>("container/detailPanel/detailPanel/btnLook");
        EventDelegate.Add(btnLook.onClick, OnClickBtn);
        fuBenTab = GetChild("tabHanShiBaoKu");

        fightUWC = GetChild<UIWrapContent>("container/rankPanel/FightValuePanel/fightValue");
        // maxIndex 0 combined with the later minIndex of 1 minus the count gives one realIndex per
        // entry. For example, with 30 entries minIndex becomes -29, realIndex covers 0 to -29, and
        // list[-realIndex] covers list[0] to list[29].
        fightUWC.maxIndex = 0;
        fightUWC.onInitializeItem = RefreshFightValueRank;
        moneyUWC = GetChild<UIWrapContent>("container/rankPanel/MoneyPanel/money");
        moneyUWC.maxIndex = 0;
        moneyUWC.onInitializeItem = RefreshMoneyRank;
        levelUWC = GetChild<UIWrapContent>("container/rankPanel/LevelPanel/level");
        levelUWC.maxIndex = 0;
        levelUWC .onInitializeItem = RefreshLevelStarRank;
        equiptUWC = GetChild<UIWrapContent>("container/rankPanel/EquiptPanel/equipt");
        equiptUWC.maxIndex = 0;
        equiptUWC.onInitializeItem = RefreshEquiptRank;
        herosUWC = GetChild<UIWrapContent>("container/rankPanel/HeroPanel/heros");
        herosUWC.maxIndex = 0;
        herosUWC.onInitializeItem = RefreshHeroRank;
        fuBenMoneyUWC = GetChild<UIWrapContent>("container/rankPanel/FuBenMoneyPanel/fuBenMoney");
        fuBenMoneyUWC.maxIndex = 0;
        fuBenMoneyUWC.onInitializeItem = RefreshFuBenMoneyRank;
        pvpUWC = GetChild<UIWrapContent>("container/rankPanel/PvpPanel/pvps");
        pvpUWC.maxIndex = 0;
        pvpUWC.onInitializeItem = RefreshPvpRank;
        lvUWC = GetChild<UIWrapContent>("container/rankPanel/LvPanel/lv");
        lvUWC.maxIndex = 0;
        lvUWC.onInitializeItem = RefreshLvRank;
        template = GetChild("container/template");
        UIButton btnClose = GetChild<UIButton>("btnClose");
        EventDelegate.Add(btnClose.onClick, OnClickBtn);
        // The self row and detail panel are fixed children wrapped once. selfObj gets this view so
        // that its icon clicks can call OnClickPlayer.
        selfObj = new RankRefreshObj(GetChild("container/rankPanel/self"), this);
        detailObj = new RankDetailObj(GetChild("container/detailPanel/detailPanel"));
        m_DetailBack = GetChild("container/detailPanel/back");
        m_ChooseBack = GetChild("container/rankPanel/chooseBack");
        m_DropContainer = new RankDropdown(GetChild("container/ChangeGroup"));
        // OnSelfGroup starts as the level group lookup. ProcessTabShow switches it to the PvP
        // group for the PvP tab and back for every other tab.
        m_DropContainer.OnSelect = SelectDropItem;
        m_DropContainer.OnSelfGroup = GamePlayer.Instance.GetLevelGroup;

        //平台排行榜按钮
        UIButton btnPlatformRank = GetChild<UIButton>("container/btnPlatformRank");
        EventDelegate.Add(btnPlatformRank.onClick, OnClickPlatformRank);
        // The platform leaderboard button is visible only when the SDK reports that it should be
        // shown.
        btnPlatformRank.gameObject.SetActive(QTGameSdk.NeedShowLeaderboader());
    }

    private void SelectDropItem(ERankGroup group)
    {
        // Re-requests the current type for the picked group; the reply arrives as a logic event
        // and redraws through SetTotalData. currentIndex is set only once data has arrived, so
        // before then it still holds the field's default value.
        GamePlayer.Instance.GetRankManager().RequestRankList(currentIndex,group);
    }

    //监听按钮
    private void OnClickTab()
    {
        // onChange also fires when a toggle turns off. Returning for off values leaves only the
        // newly selected tab to act, so one click sends one request.
        if (!UIToggle.current.value) return;
        AudioManager.Instance.Play2DSound("Sound_130026");
        // The tab is identified by its GameObject name, so a toggle whose name matches no branch
        // here never loads a list.
        string tab = UIToggle.current.name;
        if (tab == "RankFightValue")
        {
            ProcessTabShow(ERankType.FightValue);
        }
        else if (tab == "RankMoney" )
        {
            ProcessTabShow(ERankType.Money);
        }
        else if (tab == "RankLevelStar")
        {
            ProcessTabShow(ERankType.LevelStar);
        }
        else if (tab == "RankEquipt")
        {
            ProcessTabShow(ERankType.Equipt);
        }
        else if (tab == "RankHero")
        {
            ProcessTabShow(ERankType.Hero);
        }
        else if (tab == "RankPvp"){
            ProcessTabShow(ERankType.Pvp);
        }
        else if (tab == "RankLv") {
            ProcessTabShow(ERankType.Lv);
        }
    }

    private void UIDataRefresh(ERankType index)
    {
        //========之前有多个ToggleTab改成单个之后处理下面逻辑
        if (index == ERankType.FuBenMoney) {
            fuBenTab.SetActive(true);
            fightToggle.transform.parent.gameObject.SetActive(false);
        }
        else {
            fuBenTab.SetActive(false);
            fightToggle.transform.parent.gameObject.SetActive(true);
        }

        // Each branch ticks the matching toggle and calls ProcessTabShow. FuBenMoney has no
        // toggle, so its branch only requests data.
        if (index == ERankType.FightValue)
        {
            fightToggle.value = true;
            ProcessTabShow(ERankType.FightValue);
        }
        else if (index == ERankType.Money)
        {
            moneyToggle.value = true;
            ProcessTabShow(ERankType.Money);
        }
        else if (index == ERankType.LevelStar)
        {
            levelStarToggle.value = true;
            ProcessTabShow(ERankType.LevelStar);
        }
        else if (index == ERankType.Equipt)
        {
            ProcessTabShow(ERankType.Equipt);
            equiptToggle.value = true;
        }
        else if (index == ERankType.Hero)
        {
            ProcessTabShow(ERankType.Hero);
            heroToggle.value = true;
        }
        else if (index == ERankType.FuBenMoney)
        {
            ProcessTabShow(ERankType.FuBenMoney);
        }
        else if (index == ERankType.Pvp)
        {
            ProcessTabShow(ERankType.Pvp);
            pvpToggle.value = true;
        }
        else if (index == ERankType.Lv) {
            ProcessTabShow(ERankType.Lv);
            lvToggle.value = true;
        }

    }

    private void ProcessTabShow(ERankType index) 
    {
        // Requests are only sent here; nothing is drawn until the rank event for this type
        // arrives. The PvP list hides the All group, reports the player's PvP group as its own,
        // requests that group, and shows group names instead of level ranges.
        if (index == ERankType.Pvp)//Pvp下拉框特殊处理
        {
            m_DropContainer.HideType(new List<ERankGroup>() { ERankGroup.All });
            m_DropContainer.OnSelfGroup = GamePlayer.Instance.GetPvpManager().GetPvpGroup;
            m_DropContainer.m_SetItem.SetGroup(GamePlayer.Instance.PvpGroup);
            GamePlayer.Instance.GetRankManager().RequestRankList(index, (ERankGroup)GamePlayer.Instance.PvpGroup);
            
            m_DropContainer.m_SetItem.m_LblName.gameObject.SetActive(true);
            m_DropContainer.m_SetItem.m_LblRange.gameObject.SetActive(false);
            m_DropContainer.SetNameEnable(true);
            m_DropContainer.SetRangeEnable(false);
        }
        else {
            // Every other type shows all groups, uses the player's level group both for the
            // dropdown and for the request, and shows level ranges instead of names.
            m_DropContainer.ShowAllTypes();
            m_DropContainer.OnSelfGroup = GamePlayer.Instance.GetLevelGroup;
            m_DropContainer.m_SetItem.SetGroup(GamePlayer.Instance.GetLevelGroup());
            GamePlayer.Instance.GetRankManager().RequestRankList(index, (ERankGroup)GamePlayer.Instance.GetLevelGroup());

            m_DropContainer.m_SetItem.m_LblName.gameObject.SetActive(false);
            m_DropContainer.m_SetItem.m_LblRange.gameObject.SetActive(true);
            m_DropContainer.SetNameEnable(false);
            m_DropContainer.SetRangeEnable(true);
        }
    }

    private UIWrapContent GetCurrentUWC(ERankType index,out int dataCount)
    {
        UIWrapContent uwc;
        // Picks the wrap content for a type and returns minus its list size through dataCount; for
        // example, 12 entries give -12. A type outside the eight falls back to the fuben money
        // list.
        if (index == ERankType.FightValue)
        {
            uwc = fightUWC;
            // The data object must be non-null here, because list.Count is read without a check.
            dataCount = -GamePlayer.Instance.GetRankManager().FightValueRankData.list.Count;
        }
        else if (index == ERankType.Money)
        {
            uwc = moneyUWC;
            dataCount = -GamePlayer.Instance.GetRankManager().MoneyRankData.list.Count;
        }
        else if (index == ERankType.LevelStar)
        {
            uwc = levelUWC;
            dataCount = -GamePlayer.Instance.GetRankManager().LevelStarRankData.list.Count;
        }
        else if (index == ERankType.Equipt)
        {
            uwc = equiptUWC;
            dataCount = -GamePlayer.Instance.GetRankManager().EquiptRankData.list.Count;
        }
        else if (index == ERankType.Hero)
        {
            uwc = herosUWC;
            dataCount = -GamePlayer.Instance.GetRankManager().HeroRankData.list.Count;
        }
        else if (index == ERankType.FuBenMoney)
        {
            uwc = fuBenMoneyUWC;
            dataCount = -GamePlayer.Instance.GetRankManager().FubenMoneyData.list.Count;
        }
        else if (index == ERankType.Pvp)
        {
            uwc = pvpUWC;
            dataCount = -GamePlayer.Instance.GetRankManager().PvpRankData.list.Count;
        }
        else if (index == ERankType.Lv)
        {
            uwc = lvUWC;
            dataCount = -GamePlayer.Instance.GetRankManager().LvRankData.list.Count;
        }
        else
        {
            uwc = fuBenMoneyUWC;
            dataCount = -GamePlayer.Instance.GetRankManager().FubenMoneyData.list.Count;
        }

        // Shows the chosen type's panel, which is the wrap content's parent, and hides the other
        // seven, so every call also switches the visible list.
        fightUWC.transform.parent.gameObject.SetActive(index == ERankType.FightValue);
        moneyUWC.transform.parent.gameObject.SetActive(index == ERankType.Money);
        levelUWC.transform.parent.gameObject.SetActive(index == ERankType.LevelStar);
        equiptUWC.transform.parent.gameObject.SetActive(index == ERankType.Equipt);
        herosUWC.transform.parent.gameObject.SetActive(index == ERankType.Hero);
        fuBenMoneyUWC.transform.parent.gameObject.SetActive(index == ERankType.FuBenMoney);
        pvpUWC.transform.parent.gameObject.SetActive(index == ERankType.Pvp);
        lvUWC.transform.parent.gameObject.SetActive(index == ERankType.Lv);
        return uwc;
    }

    #region -----对接数据-----
    private void SetTotalData(ERankType index)
    {
        // Entry point for arriving data. It records the type as the manager's specificalIndex and
        // as currentIndex, switches the visible panel, then rebuilds the list with the negative
        // count.
        GamePlayer.Instance.GetRankManager().specificalIndex = index;
        currentIndex = index;
        int dataCount;
        UIWrapContent uwp = GetCurrentUWC(index,out dataCount);
        RefreshUIWrapContent(index, uwp,dataCount);
    }

    private void RefreshUIWrapContent(params object[] args)
    {
        // Inputs come in an object array in the order type, wrap content, negative count. The
        // casts throw InvalidCastException if that order or those types differ.
        ERankType index = (ERankType)args[0];
        UIWrapContent uwc = (UIWrapContent)args[1];
        int dataCount = (int)args[2];
        // Stacks the existing rows one unit apart going down (y = -i) before sorting. This is the
        // same position GetRefreshObj gives new rows.
        for (int i = 0, imax = uwc.transform.childCount; i < imax; i++)
        {
            uwc.transform.GetChild(i).transform.localPosition = Vector3.up * -i;
        }

        // With 8 entries dataCount is -8, so minIndex is -7 and realIndex runs from 0 to -7, one
        // per entry. With no entries minIndex becomes 1, above maxIndex 0.
        uwc.minIndex = dataCount + 1;
        // FirstDefaultRefresh fills or removes the first six rows from the list.
        // SortBasedOnScrollMovement then lets the wrap content lay out and initialize the rows by
        // realIndex.
        FirstDefaultRefresh(index);
        uwc.SortBasedOnScrollMovement();
        // The self row shows a real rank only when the dropdown group is the player's own group or
        // group 0. For the PvP list that is the PvP group, and for the others it is the level
        // group. For example, level group 3 with the dropdown on 2 gives false and the NoRank
        // label.
        bool isSameGroup = false;
        if (index == ERankType.Pvp)
        {
            isSameGroup = GamePlayer.Instance.PvpGroup == (int)m_DropContainer.m_SetItem.m_RankGroup || (int)m_DropContainer.m_SetItem.m_RankGroup == 0 ? true : false;
        }
        else {
            isSameGroup = GamePlayer.Instance.GetLevelGroup() == (int)m_DropContainer.m_SetItem.m_RankGroup || (int)m_DropContainer.m_SetItem.m_RankGroup == 0 ? true : false;
        }
        selfObj.RefreshSelfBaseData(index,isSameGroup);
        // With role info enabled, the detail panel shows the first entry, at realIndex 0.
        if (IOSFunctionManager.Instance.IsOpenRankRoleInfo)
        {
            detailObj.RefreshUIData(index, 0);
        }
        // The scroll view is the wrap content's parent. Resetting it returns the list to its
        // start, and the second sort lays out the rows for that position.
        uwc.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        uwc.SortBasedOnScrollMovement();
    }

    private void RemoveChild(int i, ERankType index)
    {
        RankRefreshObj rankObj = null;
        if (index == ERankType.FightValue)
        {
            rankObj = GetRefreshObj(fightUWC, i);
            objDic.Remove(rankObj.controlObj);
            NGUITools.Destroy(rankObj.controlObj);
            rankObj = null;
            fightUWC.SortAlphabetically();
        }
        else if (index == ERankType.Money)
        {
            rankObj = GetRefreshObj(moneyUWC, i);
            objDic.Remove(rankObj.controlObj);
            NGUITools.Destroy(rankObj.controlObj);
            rankObj = null;
            moneyUWC.SortAlphabetically();
        }
        else if (index == ERankType.LevelStar)
        {
            rankObj = GetRefreshObj(levelUWC, i);
            objDic.Remove(rankObj.controlObj);
            NGUITools.Destroy(rankObj.controlObj);
            rankObj = null;
            levelUWC.SortAlphabetically();
        }
        else if (index == ERankType.Equipt)
        {
            rankObj = GetRefreshObj(equiptUWC, i);
            objDic.Remove(rankObj.controlObj);
            NGUITools.Destroy(rankObj.controlObj);
            rankObj = null;
            equiptUWC.SortAlphabetically();
        }
        else if (index == ERankType.Hero)
        {
            rankObj = GetRefreshObj(herosUWC, i);
            objDic.Remove(rankObj.controlObj);
            NGUITools.Destroy(rankObj.controlObj);
            rankObj = null;
            herosUWC.SortAlphabetically();
        }
        else if (index == ERankType.FuBenMoney)
        {
            rankObj = GetRefreshObj(fuBenMoneyUWC, i);
            objDic.Remove(rankObj.controlObj);
            NGUITools.Destroy(rankObj.controlObj);
            rankObj = null;
            fuBenMoneyUWC.SortAlphabetically();
        }
        else if (index == ERankType.Pvp)
        {
            rankObj = GetRefreshObj(pvpUWC, i);
            objDic.Remove(rankObj.controlObj);
            NGUITools.Destroy(rankObj.controlObj);
            rankObj = null;
            pvpUWC.SortAlphabetically();
        }
        else if (index == ERankType.Lv)
        {
            rankObj = GetRefreshObj(lvUWC, i);
            objDic.Remove(rankObj.controlObj);
            NGUITools.Destroy(rankObj.controlObj);
            rankObj = null;
            lvUWC.SortAlphabetically();
        }
    }

    private void SetRankData(int i, ERankType index)
    {
        // Fills row i from list entry i for the first-screen pass. Character-based types go
        // through RefreshBaseRankData, which sets the row's type, name and rank, before
        // RefreshRankInfoData draws the rest; equipment and hero rows use their own setters first.
        RankRefreshObj rankObj = null;
        if (index == ERankType.FightValue)
        {
            rankObj = GetRefreshObj(fightUWC, i);
            rankObj.RefreshBaseRankData(GamePlayer.Instance.GetRankManager().FightValueRankData.list[i], index);
        }
        else if (index == ERankType.Money)
        {
            rankObj = GetRefreshObj(moneyUWC, i);
            rankObj.RefreshBaseRankData(GamePlayer.Instance.GetRankManager().MoneyRankData.list[i], index);
        }
        else if (index == ERankType.LevelStar)
        {
            rankObj = GetRefreshObj(levelUWC, i);
            rankObj.RefreshBaseRankData(GamePlayer.Instance.GetRankManager().LevelStarRankData.list[i], index);
        }
        else if (index == ERankType.Equipt)
        {
            rankObj = GetRefreshObj(equiptUWC, i);
            rankObj.SetEquiptData(GamePlayer.Instance.GetRankManager().EquiptRankData.list[i]);
        }
        else if (index == ERankType.Hero)
        {
            rankObj = GetRefreshObj(herosUWC, i);
            rankObj.SetHeroData(GamePlayer.Instance.GetRankManager().HeroRankData.list[i]);
        }
        else if (index == ERankType.FuBenMoney)
        {
            rankObj = GetRefreshObj(fuBenMoneyUWC, i);
            rankObj.RefreshBaseRankData(GamePlayer.Instance.GetRankManager().FubenMoneyData.list[i], index);
        }
        else if (index == ERankType.Pvp)
        {
            rankObj = GetRefreshObj(pvpUWC, i);
            rankObj.RefreshBaseRankData(GamePlayer.Instance.GetRankManager().PvpRankData.list[i], index);
        }
        else if (index == ERankType.Lv)
        {
            rankObj = GetRefreshObj(lvUWC, i);
            rankObj.RefreshBaseRankData(GamePlayer.Instance.GetRankManager().LvRankData.list[i], index);
        }
        if (rankObj != null)
            rankObj.RefreshRankInfoData(index);
        // After each refresh, row 0 carries the selection highlight while role info is enabled.
        // m_ChooseBack goes under the row's grandparent and is placed at the row's wid child, the
        // same placement OnClickPlayer uses.
        if (i == 0 && IOSFunctionManager.Instance.IsOpenRankRoleInfo&&rankObj!=null&&rankObj.controlObj!=null)
        {
            m_ChooseBack.transform.parent = rankObj.controlObj.transform.parent.parent;
            m_ChooseBack.transform.position = rankObj.controlObj.transform.Find("wid").position;
        }
    }
    #endregion
    /// <summary>
    /// 获取在合符条件的状况下的UI刷新类
    /// </summary>
    /// <param name="uiwp"></param>
    /// <param name="i">当前显示的次序</param>
    /// <returns></returns>
    private RankRefreshObj GetRefreshObj(UIWrapContent uiwp, int i)
    {
        RankRefreshObj rankObj;
        // Reuses child i when the list already has it and otherwise clones the template. Either
        // way the row is renamed to -i, for example "-3" for i = 3, which is the realIndex
        // OnClickPlayer parses back.
        if (uiwp.transform.childCount > i)
        {

            GameObject go = uiwp.transform.GetChild(i).gameObject;
            go.name = (-i).ToString();
            // A reused child must already be in objDic; the else branch below is the only place
            // rows are added.
            rankObj = objDic[go];
        }
        else
        {
            GameObject go = NGUITools.AddChild(uiwp.gameObject, template);
            // New rows get the click handler, drag forwarding to the parent scroll view, a (0, -i)
            // position and an objDic entry.
            UIEventListener.Get(go).onClick = OnClickPlayer;
            go.GetComponent<UIDragScrollView>().scrollView = uiwp.transform.parent.GetComponent<UIScrollView>();
            go.name = (-i).ToString();
            go.transform.localPosition = new Vector3(0, -i);
            rankObj = new RankRefreshObj(go, this);
            objDic.Add(go, rankObj);
        }
        return rankObj;
    }

    private void FirstDefaultRefresh(ERankType index)
    {
        // dataCount stays 0 for a type outside the eight, so all six slots are then removed.
        int dataCount = 0;
        if (index == ERankType.FightValue)
        {
            dataCount = GamePlayer.Instance.GetRankManager().FightValueRankData.list.Count;
        }
        else if (index == ERankType.Money)
        {
            dataCount = GamePlayer.Instance.GetRankManager().MoneyRankData.list.Count;
        }
        else if (index == ERankType.LevelStar)
        {
            dataCount = GamePlayer.Instance.GetRankManager().LevelStarRankData.list.Count;
        }
        else if (index == ERankType.Equipt)
        {
            dataCount = GamePlayer.Instance.GetRankManager().EquiptRankData.list.Count;
        }
        else if (index == ERankType.Hero)
        {
            dataCount = GamePlayer.Instance.GetRankManager().HeroRankData.list.Count;
        }
        else if (index == ERankType.FuBenMoney)
        {
            dataCount = GamePlayer.Instance.GetRankManager().FubenMoneyData.list.Count;
        }
        else if (index == ERankType.Pvp)
        {
            dataCount = GamePlayer.Instance.GetRankManager().PvpRankData.list.Count;
        }
        else if (index == ERankType.Lv)
        {
            dataCount = GamePlayer.Instance.GetRankManager().LvRankData.list.Count;
        }

        List<int> toRemoveListIdx = new List<int>();
        // Fills at most six rows directly from list entries 0 to 5 and queues the rest of those
        // six slots for removal. For example, 4 entries fill rows 0 to 3 and then remove row 5,
        // then row 4.
        for (int i = 0; i < 6; ++i)
        {
            if (i < dataCount)
            {
                SetRankData(i, index);
            }
            else
            {
                toRemoveListIdx.Add(i);
            }
        }

        if (toRemoveListIdx.Count > 0)
        {
            // Removal runs from the highest index down, so removing a row cannot shift the child
            // indices of the rows still to be removed.
            for (int i = toRemoveListIdx.Count - 1; i >= 0; --i)
            {
                RemoveChild(toRemoveListIdx[i], index);
            }
            toRemoveListIdx.Clear();
        }
        // The highlight is visible only when there is at least one entry and role info is enabled.
        m_ChooseBack.gameObject.SetActive(dataCount > 0 && IOSFunctionManager.Instance.IsOpenRankRoleInfo ? true : false);
    }

    private void OnClickBtn()
    {
        // Shared by the close and look buttons, which are told apart by the clicked button's name.
        string btn = UIButton.current.name;
        if (btn == "btnClose")
        {
            GUIManager.Instance.HideView<RankView>();
        }
        else if (btn == "btnLook") 
        {
            // The look button acts on the entry last loaded into the detail panel (detailObj.cid).
            // For the PvP list it requests that player's PvP team; for any other list it requests
            // the character info.
            if (currentIndex == ERankType.Pvp)
            {
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqPlayerPvpTeam(detailObj.cid);
            }
            else {
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqCharInfo(detailObj.cid);
            }
        }
    }

    public void OnClickPlayer(GameObject go)
    {
        // Selects a row. Clicks on a row and the head icon in RankRefreshObj both lead here, and
        // both pass the row root. Nothing happens while role info is disabled.
        if (!IOSFunctionManager.Instance.IsOpenRankRoleInfo) return;
        // The row's name holds the realIndex set by GetRefreshObj or a wrap callback. For example,
        // "-4" parses to -4, and the detail panel then shows list entry 4.
        int realIndex = int.Parse(go.name);
        detailObj.RefreshUIData(currentIndex, realIndex);
        // The highlight is placed under the row's grandparent and onto its wid child, as in
        // SetRankData.
        m_ChooseBack.transform.parent = go.transform.parent.parent.transform;
        m_ChooseBack.transform.position = go.transform.transform.Find("wid").position;
    }

    private void RefreshFightValueRank(GameObject go, int index, int realIndex)
    {
        // This is the onInitializeItem callback: the wrap content passes the row and its
        // realIndex, which is 0 or below. The row is renamed to realIndex for click handling and
        // shows entry -realIndex.
        RankRefreshObj rankObj = objDic[go];
        go.name = realIndex.ToString();
        // An index past the list end hides the row; for example, with 5 entries, realIndex -5
        // gives 5, which is at least Count.
        if (-realIndex >= GamePlayer.Instance.GetRankManager().FightValueRankData.list.Count)
        {
            // A null entry makes RefreshBaseRankData hide the row, and RefreshRankInfoData is
            // skipped because the row has no data to draw.
            rankObj.RefreshBaseRankData(null, ERankType.FightValue);
            return;
        }
        rankObj.RefreshBaseRankData(GamePlayer.Instance.GetRankManager().FightValueRankData.list[-realIndex], ERankType.FightValue);
        rankObj.RefreshRankInfoData(ERankType.FightValue);
    }

    private void RefreshLvRank(GameObject go, int index, int realIndex)
    {
        // Same rename, bounds check and fill as RefreshFightValueRank, for the level list.
        RankRefreshObj rankObj = objDic[go];
        go.name = realIndex.ToString();
        if (-realIndex >= GamePlayer.Instance.GetRankManager().LvRankData.list.Count)
        {
            rankObj.RefreshBaseRankData(null, ERankType.Lv);
            return;
        }
        rankObj.RefreshBaseRankData(GamePlayer.Instance.GetRankManager().LvRankData.list[-realIndex], ERankType.Lv);
        rankObj.RefreshRankInfoData(ERankType.Lv);
    }

    //服务器排行刷新
    public void RefreshMoneyRank(GameObject go, int index, int realIndex)
    {
        // Same pattern as RefreshFightValueRank, for the money list.
        RankRefreshObj rankObj = objDic[go];
        go.name = realIndex.ToString();
        if (-realIndex >= GamePlayer.Instance.GetRankManager().MoneyRankData.list.Count)
        {
            rankObj.RefreshBaseRankData(null, ERankType.Money);
            return;
        }
        rankObj.RefreshBaseRankData(GamePlayer.Instance.GetRankManager().MoneyRankData.list[-realIndex], ERankType.Money);
        rankObj.RefreshRankInfoData(ERankType.Money);
    }

    public void RefreshLevelStarRank(GameObject go, int index, int realIndex)
    {
        // Same pattern as RefreshFightValueRank, for the level star list.
        RankRefreshObj rankObj = objDic[go];
        go.name = realIndex.ToString();
        if (-realIndex >= GamePlayer.Instance.GetRankManager().LevelStarRankData.list.Count)
        {
            rankObj.RefreshBaseRankData(null, ERankType.LevelStar);
            return;
        }
        rankObj.RefreshBaseRankData(GamePlayer.Instance.GetRankManager().LevelStarRankData.list[-realIndex], ERankType.LevelStar);
        rankObj.RefreshRankInfoData(ERankType.LevelStar);
    }

    public void RefreshEquiptRank(GameObject go, int index, int realIndex)
    {
        // Equipment rows use SetEquiptData, which only stores the entry and sets the type. Name,
        // icon, rank and value are drawn afterwards by RefreshRankInfoData.
        RankRefreshObj rankObj = objDic[go];
        go.name = realIndex.ToString();
        if (-realIndex >= GamePlayer.Instance.GetRankManager().EquiptRankData.list.Count)
        {
            rankObj.SetEquiptData(null);
            return;
        }
        rankObj.SetEquiptData(GamePlayer.Instance.GetRankManager().EquiptRankData.list[-realIndex]);
        rankObj.RefreshRankInfoData(ERankType.Equipt);
    }

    public void RefreshHeroRank(GameObject go, int index, int realIndex)
    {
        // Hero rows follow the equipment pattern: SetHeroData stores the entry, and
        // RefreshRankInfoData draws it.
        RankRefreshObj rankObj = objDic[go];
        go.name = realIndex.ToString();
        if (-realIndex >= GamePlayer.Instance.GetRankManager().HeroRankData.list.Count)
        {
            rankObj.SetHeroData(null);
            return;
        }
        rankObj.SetHeroData(GamePlayer.Instance.GetRankManager().HeroRankData.list[-realIndex]);
        rankObj.RefreshRankInfoData(ERankType.Hero);
    }

    public void RefreshFuBenMoneyRank(GameObject go, int index, int realIndex)
    {
        // Same pattern as RefreshFightValueRank, for the fuben money list.
        RankRefreshObj rankObj = objDic[go];
        go.name = realIndex.ToString();
        if (-realIndex >= GamePlayer.Instance.GetRankManager().FubenMoneyData.list.Count)
        {
            rankObj.RefreshBaseRankData(null, ERankType.FuBenMoney);
            return;
        }
        rankObj.RefreshBaseRankData(GamePlayer.Instance.GetRankManager().FubenMoneyData.list[-realIndex], ERankType.FuBenMoney);
        rankObj.RefreshRankInfoData(ERankType.FuBenMoney);
    }

    private void RefreshPvpRank(GameObject go, int index, int realIndex)
    {
        // Same pattern as RefreshFightValueRank, for the PvP list.
        RankRefreshObj rankObj = objDic[go];
        go.name = realIndex.ToString();
        if (-realIndex >= GamePlayer.Instance.GetRankManager().PvpRankData.list.Count)
        {
            rankObj.RefreshBaseRankData(null, ERankType.Pvp);
            return;
        }
        rankObj.RefreshBaseRankData(GamePlayer.Instance.GetRankManager().PvpRankData.list[-realIndex], ERankType.Pvp);
        rankObj.RefreshRankInfoData(ERankType.Pvp);
    }
    #endregion

    private void OnClickPlatformRank()
    {
        // Opens the platform's own leaderboard UI through the SDK.
        QTGameSdk.ShowLeaderboader();
    }
    #region 子类
    /// <summary>
    /// Widgets and data of one row, used for every list row and for the self row. Which of
    /// dataInfo, equiptInfo and heroInfo applies depends on currentIndex, which each setter updates
    /// before drawing.
    /// </summary>
    public class RankRefreshObj
    {
        /// <summary>
        /// Root of the row. It is the key in the view's objDic and is hidden when the row has no
        /// entry.
        /// </summary>
        public GameObject controlObj;
        RankView m_ViewObj;
        public netData.RankCharData dataInfo;
        public netData.EquipRankData equiptInfo;
        public netData.HeroRankData heroInfo;

        //公有的
        private UISprite headBack;
        private UISprite headIco;
        private UIGrid starsGrid;
        UISprite sprVip;

        UISprite rankSp;
        private GameObject back1;
        private GameObject back2;
        private GameObject back3;
        UILabel rankLbl;//次序
        private UILabel lblName;

        //战斗力
        private GameObject fightValue;
        private UILabel lblLv;
        private UILabel lblFightValue;

        //currency类型
        private GameObject moneyObj;
        private UILabel lblMoney;

        //pve类型
        private GameObject levelObj;
        private UILabel lblPassStarNum;

        private GameObject m_RankSignObj;

        private UISprite titleSp;
        private UILabel titleLabel;

        /// <summary>
        /// Type last given to this row. SetRankNum picks title sprites by it and OnClickHeadSpr
        /// picks the request by it, so it must be set before either runs.
        /// </summary>
        private ERankType currentIndex;

        #region ----方法----
        public RankRefreshObj(GameObject go, RankView view)
        {
            // Widgets are found by path below go, so each path used here must exist in the
            // template. The army and lblLv children under roleHead, toggled in
            // RefreshRankInfoData, must exist as well.
            controlObj = go;
            m_ViewObj = view;
            lblName = UIHelper.GetChild<UILabel>(go, "lblName");
            rankLbl = UIHelper.GetChild<UILabel>(go, "RankSign/Label");
            rankSp = UIHelper.GetChild<UISprite>(go, "RankSign/Sprite");
            m_RankSignObj = UIHelper.GetChild(go, "RankSign");
            headBack = UIHelper.GetChild<UISprite>(go, "roleBack");
            headIco = UIHelper.GetChild<UISprite>(go, "roleBack/roleHead");
            starsGrid = UIHelper.GetChild<UIGrid>(headBack.gameObject, "Grid");
            sprVip = UIHelper.GetChild<UISprite>(go, "Vip");

            back1 = UIHelper.GetChild(go, "1back");
            back2 = UIHelper.GetChild(go, "2back");
            back3 = UIHelper.GetChild(go, "3back");

            titleSp = UIHelper.GetChild<UISprite>(go, "title");
            titleLabel = UIHelper.GetChild<UILabel>(go, "titleLabel");

            fightValue = UIHelper.GetChild(go, "rankContent/fightValue");
            lblFightValue = UIHelper.GetChild<UILabel>(fightValue, "Label");

            moneyObj = UIHelper.GetChild(go, "rankContent/money");
            lblMoney = UIHelper.GetChild<UILabel>(moneyObj, "Label");

            levelObj = UIHelper.GetChild(go, "rankContent/levelStar");
            lblPassStarNum = UIHelper.GetChild<UILabel>(levelObj, "Label");
            lblLv = UIHelper.GetChild<UILabel>(go, "rankContent/lv");
            // A click on the head icon requests details for this row's entry.
            UIEventListener.Get(headIco.gameObject).onClick = OnClickHeadSpr;
        }

        private void OnClickHeadSpr(GameObject go)
        {
            // Sends a request that matches the row's type, then selects the row in the view.
            // headBack's parent is the row root, which is the object OnClickPlayer expects.
            if (!IOSFunctionManager.Instance.IsOpenRankRoleInfo) return;
            if (currentIndex == ERankType.Equipt)
            {
                long equipId = equiptInfo.equipId;
                int cid = equiptInfo.charInfo.cid;
                NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().ReqEquipDetailInfo(cid, equipId);
                m_ViewObj.OnClickPlayer(headBack.transform.parent.gameObject);
            }
            else if (currentIndex == ERankType.Hero)
            {
                HeroInfo.m_bInit = true;
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqHeroInfo(heroInfo.charInfo.cid, heroInfo.heroInfo.id);
                m_ViewObj.OnClickPlayer(headBack.transform.parent.gameObject);
            }
            else if (currentIndex == ERankType.Pvp || currentIndex ==ERankType.FightValue || currentIndex == ERankType.Money || currentIndex == ERankType.LevelStar || currentIndex == ERankType.Lv)
            {
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqCharInfo(dataInfo.charInfo.cid);
                m_ViewObj.OnClickPlayer(headBack.transform.parent.gameObject);
            }
        }

        public void Clear()
        {
            // Drops the row's data references; the widgets keep their last text and sprites.
            dataInfo = null;
            equiptInfo = null;
            heroInfo = null;
        }

        /// <summary>
        /// 刷新符合类型排行榜信息
        /// </summary>
        /// <param name="index"></param>
        public void RefreshRankInfoData(ERankType index)
        {
            // Draws the type-specific part of a row after a setter has stored its data. The
            // character types read dataInfo, so RefreshBaseRankData must run first. Equipment and
            // hero rows also set their name and rank here, because their setters draw nothing.
            SetShowObj(index);

            if (index == ERankType.Lv)
            {
                lblLv.text = "Lv." + dataInfo.charInfo.lv;
                headBack.spriteName = UIHelper.GetQualityIcon(1);
                UIHelper.SetPlayerHeadSprite(headIco, DataManager.Instance.PlayerDescContainer.GetData(dataInfo.charInfo.playerId).m_miniHead);
                sprVip.spriteName = string.Format("V{0}", dataInfo.charInfo.vip);
            }
            else if (index == ERankType.FightValue || index == ERankType.Pvp)
            {
                lblFightValue.text = dataInfo.charInfo.fightValue.ToString();
                headBack.spriteName = UIHelper.GetQualityIcon(1);
                UIHelper.SetPlayerHeadSprite(headIco, DataManager.Instance.PlayerDescContainer.GetData(dataInfo.charInfo.playerId).m_miniHead);
                sprVip.spriteName = string.Format("V{0}", dataInfo.charInfo.vip);
            }
            else if (index == ERankType.Money||index == ERankType.FuBenMoney)
            {
                // Money and fuben money rows both show charInfo.money formatted by GetChineseNum.
                lblMoney.text = CommonHelper.GetChineseNum(dataInfo.charInfo.money.ToString());
                headBack.spriteName = UIHelper.GetQualityIcon(1);
                UIHelper.SetPlayerHeadSprite(headIco, DataManager.Instance.PlayerDescContainer.GetData(dataInfo.charInfo.playerId).m_miniHead);
                sprVip.spriteName = string.Format("V{0}", dataInfo.charInfo.vip);
            }
            else if (index == ERankType.LevelStar)
            {
                lblPassStarNum.text = dataInfo.charInfo.pveStar.ToString();
                headBack.spriteName = UIHelper.GetQualityIcon(1);
                UIHelper.SetPlayerHeadSprite(headIco, DataManager.Instance.PlayerDescContainer.GetData(dataInfo.charInfo.playerId).m_miniHead);
                sprVip.spriteName = string.Format("V{0}", dataInfo.charInfo.vip);
            }
            else if (index == ERankType.Equipt)
            {
                SetRankNum(equiptInfo.rank);
                // Name, colour and icon come from the equipment template id, and the equipment's
                // colour sets both the name colour and the frame.
                EquipmentsDesc data = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(equiptInfo.tempId);
                lblName.text = data.m_name;
                lblName.color = UIHelper.GetQualityColor(data.m_color);
                headBack.spriteName = UIHelper.GetQualityIcon(data.m_color);
                string resCode = data.m_resCode;
                UIHelper.SetEquipIcon(headIco, resCode);
                lblFightValue.text = equiptInfo.fightValue.ToString();
            }
            else if (index == ERankType.Hero)
            {
                SetRankNum(heroInfo.rank);
                HeroDesc data = DataManager.Instance.HeroDesContainer.GetData(heroInfo.heroInfo.tempId);
                // Hero quality is derived from the base quality and the awoke value by
                // GetColorByAwoke. That result then sets the name colour and the frame.
                int qulity = UIHelper.GetColorByAwoke(data.m_quality, heroInfo.heroInfo.awoke);
                lblName.text = data.m_name;
                lblName.color = UIHelper.GetQualityColor(qulity);
                headBack.spriteName = UIHelper.GetQualityIcon(qulity);
                UIHelper.SetHeroHeadSprite(headIco, data.m_resCode);
                lblFightValue.text = heroInfo.heroInfo.fightValue.ToString();
                UIHelper.GetChild<UISprite>(headIco.gameObject, "army").spriteName = UIHelper.GetUIMiliIcon(data.m_armyType, ESide.SIDE_Self);
            }

            // The army badge shows only on hero rows, and the icon's level label is always hidden.
            UIHelper.GetChild(headIco.gameObject, "army").SetActive(index == ERankType.Hero);
            UIHelper.GetChild(headIco.gameObject, "lblLv").SetActive(false);
        }

        public void RefreshBaseRankData(RankCharData data, ERankType index)
        {
            // Stores a character entry and draws the parts that all character-based types share. A
            // null entry hides the row and leaves the previous data in place.
            if (data == null)
            {
                controlObj.SetActive(false);
                return;
            }
            controlObj.SetActive(true);
            // currentIndex is set before SetRankNum, which chooses the title by it.
            currentIndex = index;
            dataInfo = data;
            lblName.text = dataInfo.charInfo.name;
            lblName.color = Color.white;
            SetRankNum(dataInfo.rank);
        }

        public void SetEquiptData(EquipRankData data)
        {
            // Stores an equipment entry without drawing anything; null hides the row.
            if (data == null)
            {
                controlObj.SetActive(false);
                return;
            }
            controlObj.SetActive(true);
            currentIndex = ERankType.Equipt;
            equiptInfo = data;
        }

        public void SetHeroData(HeroRankData data)
        {
            // Stores a hero entry without drawing anything; null hides the row.
            if (data == null)
            {
                controlObj.SetActive(false);
                return;
            }
            controlObj.SetActive(true);
            currentIndex = ERankType.Hero;
            heroInfo = data;
        }

        public void RefreshSelfBaseData(ERankType index,bool isSameGroup)
        {
            // Draws the local player's row from GamePlayer values rather than from a list entry;
            // the rank comes from the type's myRank.
            m_RankSignObj.SetActive(true);
            currentIndex = index;
            lblName.text = GamePlayer.Instance.Name;
            int myRank = 0;
            // The self row is visible only for the six character-based types and is hidden for the
            // equipment and hero lists.
            controlObj.SetActive(index == ERankType.FightValue || index == ERankType.Money || index == ERankType.LevelStar || index == ERankType.FuBenMoney || index == ERankType.Pvp || index == ERankType.Lv);
            if (index == ERankType.FightValue||index==ERankType.Pvp)
            {
                if (index == ERankType.FightValue)
                {
                    myRank = GamePlayer.Instance.GetRankManager().FightValueRankData.myRank;
                    // The fight list shows the PvE fight value and the PvP list shows the PvP
                    // fight value.
                    lblFightValue.text = GamePlayer.Instance.FightPveValue.ToString();
                }
                else {
                    myRank = GamePlayer.Instance.GetRankManager().PvpRankData.myRank;
                    lblFightValue.text = GamePlayer.Instance.FightPvpValue.ToString();
                }

                sprVip.spriteName = string.Format("V{0}", GamePlayer.Instance.Vip);
                UIHelper.SetPlayerHeadSprite(headIco, DataManager.Instance.PlayerDescContainer.GetData(GamePlayer.Instance.PlayerId).m_miniHead);

            }
            else if (index == ERankType.Money || index == ERankType.FuBenMoney)
            {
                if (index == ERankType.Money)
                {
                    myRank = GamePlayer.Instance.GetRankManager().MoneyRankData.myRank;
                }
                else {
                    myRank = GamePlayer.Instance.GetRankManager().FubenMoneyData.myRank;
                }
                // Both money types show the player's coin count, not a per-list value.
                lblMoney.text = CommonHelper.GetChineseNum(GamePlayer.Instance.Coin.ToString());
                sprVip.spriteName = string.Format("V{0}", GamePlayer.Instance.Vip);
                UIHelper.SetPlayerHeadSprite(headIco, DataManager.Instance.PlayerDescContainer.GetData(GamePlayer.Instance.PlayerId).m_miniHead);
            }
            else if (index == ERankType.LevelStar)
            {
                myRank = GamePlayer.Instance.GetRankManager().LevelStarRankData.myRank;
                lblPassStarNum.text = GamePlayer.Instance.GetPveLevelManager().GetTotalStarsNum().ToString();
                sprVip.spriteName = string.Format("V{0}", GamePlayer.Instance.Vip);
                UIHelper.SetPlayerHeadSprite(headIco, DataManager.Instance.PlayerDescContainer.GetData(GamePlayer.Instance.PlayerId).m_miniHead);
            }
            else if (index == ERankType.Lv)
            {
                myRank = GamePlayer.Instance.GetRankManager().LvRankData.myRank;
                lblLv.text = "Lv."+GamePlayer.Instance.Lv.ToString();
                sprVip.spriteName = string.Format("V{0}", GamePlayer.Instance.Vip);
                UIHelper.SetPlayerHeadSprite(headIco, DataManager.Instance.PlayerDescContainer.GetData(GamePlayer.Instance.PlayerId).m_miniHead);
            }

            // Equipment and hero lists return here, before SetShowObj and the rank are drawn; the
            // row is already hidden for them.
            if (index == ERankType.Equipt || index == ERankType.Hero)
                return;
            SetShowObj(index);
            // Inside the shown group the real rank is drawn, and anything above 100 becomes "100+"
            // with no title; for example, myRank 150 first draws "150", then gets relabelled.
            // Outside the group the row is drawn as rank 999, then relabelled with the localized
            // NoRank text and stripped of titles.
            if (isSameGroup)
            {
                SetRankNum(myRank);
                if (myRank > 100)
                {
                    titleSp.gameObject.SetActive(false);
                    titleLabel.gameObject.SetActive(false);
                    rankLbl.text = "100+";
                }
            }
            else {
                SetRankNum(999);
                rankLbl.text = UIHelper.GetReplaceText("NoRank");
                titleSp.gameObject.SetActive(false);
                titleLabel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 显示不同类型的控件
        /// </summary>
        /// <param name="index"></param>
        public void SetShowObj(ERankType index)
        {
            // The value block depends on type: fight value for fight, equipment, hero and PvP
            // rows; money for both money types; stars for level stars; level for Lv. The stars
            // grid is always hidden, and the VIP badge shows only for the six character types.
            lblLv.gameObject.SetActive(index == ERankType.Lv);
            fightValue.SetActive(index == ERankType.FightValue || index == ERankType.Equipt || index == ERankType.Hero || index == ERankType.Pvp);
            moneyObj.SetActive(index == ERankType.Money||index == ERankType.FuBenMoney);
            levelObj.SetActive(index == ERankType.LevelStar);
            starsGrid.gameObject.SetActive(false);
            sprVip.gameObject.SetActive(index == ERankType.FightValue || index == ERankType.Money || index == ERankType.LevelStar || index == ERankType.FuBenMoney||index== ERankType.Pvp||index==ERankType.Lv);
        }

        private void SetRankNum(int rank)
        {
            // All three medal backgrounds are cleared first so that a reused row keeps none from
            // its last rank.
            back1.SetActive(false);
            back2.SetActive(false);
            back3.SetActive(false);
            // Ranks 1 to 3 show a medal sprite and the matching background. Any other value, such
            // as 4, 0 or 999, shows the number as text.
            if (rank > 0 && rank < 4)
            {
                rankSp.gameObject.SetActive(true);
                rankLbl.gameObject.SetActive(false);
                if (rank == 1)
                {
                    rankSp.spriteName = "1st";
                    back1.SetActive(true);
                }
                else if (rank == 2)
                {
                    rankSp.spriteName = "2nd";
                    back2.SetActive(true);
                }
                else if (rank == 3)
                {
                    rankSp.spriteName = "3rd";
                    back3.SetActive(true);
                }
            }
            else
            {
                rankSp.gameObject.SetActive(false);
                rankLbl.gameObject.SetActive(true);
                rankLbl.text = rank.ToString();
            }

            // Titles depend on currentIndex. Fight, money, level star, equipment and hero rows use
            // one sprite for rank 1 and another for ranks up to 10. PvP uses three tiers up to
            // rank 50; for example, rank 7 gives 1014 and rank 30 gives 1015. Lv and fuben money
            // rows never get a title.
            if (currentIndex == ERankType.FightValue && rank <= 10)
            {
                titleSp.gameObject.SetActive(true);
                titleLabel.gameObject.SetActive(false);
                if (rank == 1)
                {
                    titleSp.spriteName = "1001";
                }
                else
                {
                    titleSp.spriteName = "1002";
                }
            }
            else if (currentIndex == ERankType.Pvp && rank <= 50)
            {
                titleSp.gameObject.SetActive(true);
                titleLabel.gameObject.SetActive(false);
                if (rank == 1){
                    titleSp.spriteName = "1013";
                }
                else if (rank <= 10){
                    titleSp.spriteName = "1014";
                }
                else{
                    titleSp.spriteName = "1015";
                }
            }
            else if (currentIndex == ERankType.Money && rank <= 10)
            {
                titleSp.gameObject.SetActive(true);
                titleLabel.gameObject.SetActive(false);
                if (rank == 1)
                {
                    titleSp.spriteName = "1005";
                }
                else
                {
                    titleSp.spriteName = "1006";
                }
            }
            else if (currentIndex == ERankType.LevelStar && rank <= 10)
            {
                titleSp.gameObject.SetActive(true);
                titleLabel.gameObject.SetActive(false);
                if (rank == 1)
                {
                    titleSp.spriteName = "1003";
                }
                else
                {
                    titleSp.spriteName = "1004";
                }
            }
            else if (currentIndex == ERankType.Equipt && rank <= 10)
            {
                titleSp.gameObject.SetActive(true);
                titleLabel.gameObject.SetActive(false);
                if (rank == 1)
                {
                    titleSp.spriteName = "1009";
                }
                else
                {
                    titleSp.spriteName = "1010";
                }
            }
            else if (currentIndex == ERankType.Hero && rank <= 10)
            {
                titleSp.gameObject.SetActive(true);
                titleLabel.gameObject.SetActive(false);
                if (rank == 1)
                {
                    titleSp.spriteName = "1011";
                }
                else
                {
                    titleSp.spriteName = "1012";
                }
            }
            else
            {
                titleSp.gameObject.SetActive(false);
                titleLabel.gameObject.SetActive(false);
            }
        }
        #endregion
    }
    /// <summary>
    /// Detail panel for one list entry: name, VIP, position icon, union, title, 3D avatar and an
    /// add-friend button. It keeps the entry's cid, which the view's look button reads, and its
    /// rank, which picks the title.
    /// </summary>
    public class RankDetailObj
    {
        #region ----定义-----
        public GameObject _cacheObj;
        UILabel lblFightValue;
        UILabel lblVip;
        UILabel lblLv;
        UISprite sprVip;
        UILabel lblName;
        UISprite spPosition;

        /// <summary>
        /// m_Model is the avatar rendered into m_ModelRenderTex. RefreshUIData destroys it before
        /// building the next one.
        /// </summary>
        UITexture m_ModelRenderTex;
        GameObject m_Model;

        UISprite titleSp;
        UILabel titleLabel;

        UILabel lblForce;//所属军团

        /// <summary>
        /// Character info of the entry last shown; the add-friend handler reads it.
        /// </summary>
        netData.CharInfoData charData;

        UIButton m_BtnAddFriend;
        UISprite m_SpAddFriend;

        //用于得到玩家模型
        private int m_PlayerId;
        /// <summary>
        /// Player id and fashion list of the last entry shown. OnRefreshMode rebuilds the avatar
        /// from them, and a player id of 0 means nothing is built.
        /// </summary>
        private List<CharFashionData> m_FashionList;


        /// <summary>
        /// Character id of the entry shown, used by the look button and the friend check. It keeps
        /// its old value when an empty list hides the panel.
        /// </summary>
        public int cid;

        public int rank;

        #endregion

        #region ---方法---
        public RankDetailObj(GameObject go)
        {
            // Looks up the panel widgets by path and wires the add-friend button.
            _cacheObj = go;
            lblFightValue = UIHelper.GetChild<UILabel>(go, "rankContent/fightValue/Label");
            lblLv = UIHelper.GetChild<UILabel>(go, "rankContent/lv");
            sprVip = UIHelper.GetChild<UISprite>(go, "Vip");
            lblName = UIHelper.GetChild<UILabel>(go, "lblName");
            spPosition = UIHelper.GetChild<UISprite>(go, "position");
            m_ModelRenderTex = UIHelper.GetChild<UITexture>(go, "Texture");

            titleSp = UIHelper.GetChild<UISprite>(go, "title");
            titleLabel = UIHelper.GetChild<UILabel>(go, "titleLabel");

            lblForce = UIHelper.GetChild<UILabel>(go, "lblForce");

            m_BtnAddFriend = UIHelper.GetChild<UIButton>(go, "btnAddFriend");
            EventDelegate.Add(m_BtnAddFriend.onClick, OnClickBtnAdd);

            m_SpAddFriend = m_BtnAddFriend.GetComponent<UISprite>();
        }

        public void RefreshUIData(ERankType rankType, int realIndex)
        {
            // Shows entry -realIndex of the given type's list; for example, realIndex -2 shows
            // list[2]. A null or empty list hides the panel. realIndex must be 0 or negative with
            // -realIndex below Count, or the list indexer throws.
            if (rankType == ERankType.FightValue)
            {
                if (GamePlayer.Instance.GetRankManager().FightValueRankData.list == null
                    || GamePlayer.Instance.GetRankManager().FightValueRankData.list.Count == 0)
                    charData = null;
                else
                {
                    charData = GamePlayer.Instance.GetRankManager().FightValueRankData.list[-realIndex].charInfo;
                    rank = GamePlayer.Instance.GetRankManager().FightValueRankData.list[-realIndex].rank;
                }
            }
            else if (rankType == ERankType.Lv)
            {
                if (GamePlayer.Instance.GetRankManager().LvRankData.list == null
                    || GamePlayer.Instance.GetRankManager().LvRankData.list.Count == 0)
                    charData = null;
                else
                {
                    charData = GamePlayer.Instance.GetRankManager().LvRankData.list[-realIndex].charInfo;
                    rank = GamePlayer.Instance.GetRankManager().LvRankData.list[-realIndex].rank;
                }
            }
            else if (rankType == ERankType.Money)
            {
                if (GamePlayer.Instance.GetRankManager().MoneyRankData.list == null
                    || GamePlayer.Instance.GetRankManager().MoneyRankData.list.Count == 0)
                    charData = null;
                else
                {
                    charData = GamePlayer.Instance.GetRankManager().MoneyRankData.list[-realIndex].charInfo;
                    rank = GamePlayer.Instance.GetRankManager().MoneyRankData.list[-realIndex].rank;
                }
            }
            else if (rankType == ERankType.LevelStar)
            {
                if (GamePlayer.Instance.GetRankManager().LevelStarRankData.list == null
                    || GamePlayer.Instance.GetRankManager().LevelStarRankData.list.Count == 0)
                    charData = null;
                else
                {
                    charData = GamePlayer.Instance.GetRankManager().LevelStarRankData.list[-realIndex].charInfo;
                    rank = GamePlayer.Instance.GetRankManager().LevelStarRankData.list[-realIndex].rank;
                }
            }
            else if (rankType == ERankType.Equipt)
            {
                if (GamePlayer.Instance.GetRankManager().EquiptRankData.list == null
                    || GamePlayer.Instance.GetRankManager().EquiptRankData.list.Count == 0)
                    charData = null;
                else
                {
                    charData = GamePlayer.Instance.GetRankManager().EquiptRankData.list[-realIndex].charInfo;
                    rank = GamePlayer.Instance.GetRankManager().EquiptRankData.list[-realIndex].rank;
                }
            }
            else if (rankType == ERankType.FuBenMoney)
            {
                if (GamePlayer.Instance.GetRankManager().FubenMoneyData.list == null
                    || GamePlayer.Instance.GetRankManager().FubenMoneyData.list.Count == 0)
                    charData = null;
                else
                {
                    charData = GamePlayer.Instance.GetRankManager().FubenMoneyData.list[-realIndex].charInfo;
                    rank = GamePlayer.Instance.GetRankManager().FubenMoneyData.list[-realIndex].rank;
                }
            }
            else if (rankType == ERankType.Pvp)
            {
                if (GamePlayer.Instance.GetRankManager().PvpRankData.list == null
                    || GamePlayer.Instance.GetRankManager().PvpRankData.list.Count == 0)
                    charData = null;
                else
                {
                    charData = GamePlayer.Instance.GetRankManager().PvpRankData.list[-realIndex].charInfo;
                    rank = GamePlayer.Instance.GetRankManager().PvpRankData.list[-realIndex].rank;
                }
            }
            else if (rankType == ERankType.Hero)
            {
                if (GamePlayer.Instance.GetRankManager().HeroRankData.list == null
                    || GamePlayer.Instance.GetRankManager().HeroRankData.list.Count == 0)
                    charData = null;
                else
                {
                    charData = GamePlayer.Instance.GetRankManager().HeroRankData.list[-realIndex].charInfo;
                    rank = GamePlayer.Instance.GetRankManager().HeroRankData.list[-realIndex].rank;
                }
            }

            if (charData == null)
            {
                _cacheObj.SetActive(false);
                return;
            }
            _cacheObj.SetActive(true);
            // Level text is cleared, and the panel shows the fight value whatever the list type.
            lblLv.text = string.Empty;
            // An empty union name is replaced with the localized ForceEmptyNow text.
            if (charData.unionName != string.Empty)
                lblForce.text = charData.unionName;
            else
            {
                lblForce.text = UIHelper.GetReplaceText("ForceEmptyNow");
            }
            cid = charData.cid;
            lblFightValue.text = charData.fightValue.ToString();
            lblName.text = charData.name;
            sprVip.gameObject.SetActive(true);
            sprVip.spriteName = string.Format("V{0}", charData.vip);
            // A ranking of 0 hides the position icon; any other value selects its icon through
            // SetPosIcon.
            if (charData.ranking == 0)
                spPosition.gameObject.SetActive(false);
            else
            {
                UIHelper.SetPosIcon(spPosition, charData.ranking);
                spPosition.gameObject.SetActive(true);
            }
            //==========模型特殊处理
            if (m_Model != null)
            {
                // The previous avatar is destroyed before a new one is built from this entry's
                // player id and fashions.
                GameObject.Destroy(m_Model);
            }
            m_PlayerId = charData.playerId;
            m_FashionList = charData.fashionList;
            OnRefreshMode();

            // Titles follow the row titles, with three differences: PvP uses the fight value
            // sprites and stops at rank 10, and neither fuben money nor Lv gets a title.
            if (rankType == ERankType.FightValue && rank <= 10 || rankType == ERankType.Pvp && rank <= 10)
            {
                titleSp.gameObject.SetActive(true);
                titleLabel.gameObject.SetActive(false);
                if (rank == 1)
                {
                    titleSp.spriteName = "1001";
                }
                else
                {
                    titleSp.spriteName = "1002";
                }
            }
            else if (rankType == ERankType.Money && rank <= 10)
            {
                titleSp.gameObject.SetActive(true);
                titleLabel.gameObject.SetActive(false);
                if (rank == 1)
                {
                    titleSp.spriteName = "1005";
                }
                else
                {
                    titleSp.spriteName = "1006";
                }
            }
            else if (rankType == ERankType.LevelStar && rank <= 10)
            {
                titleSp.gameObject.SetActive(true);
                titleLabel.gameObject.SetActive(false);
                if (rank == 1)
                {
                    titleSp.spriteName = "1003";
                }
                else
                {
                    titleSp.spriteName = "1004";
                }
            }
            else if (rankType == ERankType.Equipt && rank <= 10)
            {
                titleSp.gameObject.SetActive(true);
                titleLabel.gameObject.SetActive(false);
                if (rank == 1)
                {
                    titleSp.spriteName = "1009";
                }
                else
                {
                    titleSp.spriteName = "1010";
                }
            }
            else if (rankType == ERankType.Hero && rank <= 10)
            {
                titleSp.gameObject.SetActive(true);
                titleLabel.gameObject.SetActive(false);
                if (rank == 1)
                {
                    titleSp.spriteName = "1011";
                }
                else
                {
                    titleSp.spriteName = "1012";
                }
            }
            else
            {
                titleSp.gameObject.SetActive(false);
                titleLabel.gameObject.SetActive(false);
            }


            // The add-friend button is tinted black when the entry is already a server friend and
            // white otherwise. The early returns skip colours that are already in place, and since
            // this is the last step they only end the method. disabledColor is black in both
            // cases.
            if (GamePlayer.Instance.GetFriendManager().ServerFriendList.ContainsKey(charData.cid))
            {
                if (m_SpAddFriend.GetComponent<UISprite>().color == Color.black)
                    return;
                m_SpAddFriend.GetComponent<UISprite>().color = Color.black;
                m_BtnAddFriend.defaultColor = Color.black;
                m_BtnAddFriend.hover = Color.black;
                m_BtnAddFriend.pressed = Color.black;
                m_BtnAddFriend.disabledColor = Color.black;
            }
            else
            {
                if (m_SpAddFriend.GetComponent<UISprite>().color == Color.white)
                {
                    return;
                }
                m_SpAddFriend.GetComponent<UISprite>().color = Color.white;
                m_BtnAddFriend.defaultColor = Color.white;
                m_BtnAddFriend.hover = Color.white;
                m_BtnAddFriend.pressed = Color.white;
                m_BtnAddFriend.disabledColor = Color.black;
            }
        }

        private void OnClickBtnAdd()
        {
            // Adding oneself shows the AddSelfFriend popup. Otherwise the entry's cid is sent to
            // the friend manager as a one-element list; charData is the entry last set by
            // RefreshUIData.
            if (charData.cid == GamePlayer.Instance.Cid)
            {
                GUIManager.Instance.ShowPopView("AddSelfFriend");
                return;
            }
            FriendManager manager = GamePlayer.Instance.GetFriendManager();
            List<int> _arr = new List<int>();
            _arr.Add(charData.cid);
            manager.ReqAddFriends(_arr);
        }
        #endregion

        public void OnRefreshMode()
        {
            // Builds the avatar for the stored player id and fashion list and shows its
            // render-target texture. RefreshUIData and the view's OnShow both call it. With no
            // player id stored, it leaves the texture unchanged.
            if (m_PlayerId != 0)
            {
                m_Model = AvatarCreator.CreateAvatarByFashionDatas(m_PlayerId, m_FashionList);
                m_ModelRenderTex.mainTexture = AvatarCreator.OpenTargetRender(m_Model);
            }
        }
    }

    #endregion
}
