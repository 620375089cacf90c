/*
 * Shows a two-tab ranking (this week / last week) drawn from the KuaFu manager's rank lists.
 * Opening or switching a tab, or picking a group in the dropdown, sends a RequestRankList call.
 * The answer comes back as a KuaFuRank_ThisWeek or KuaFuRank_LastWeek logic event, which fills an
 * NGUI UIWrapContent list, the player's own row and a detail panel with a rendered avatar. Rows
 * map to list entries through negative wrap indices: realIndex 0, -1, -2 read list[0], list[1],
 * list[2]. Row objects are named after that index, and objDic maps each row GameObject to its
 * RankRefreshObj.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Init wires widgets once, OnShow asks for data, OnReceiveLogicEvent renders the reply, and OnHide
/// drops listeners and the avatar render.
/// </summary>
public class PvpKuaFuRankView : IView {
    private UIToggle weekToggle;
    private UIToggle lastToggle;
    private UIWrapContent weekUWC;
    private UIWrapContent lastUWC;
    private RankRefreshObj selfObj;
    private RankDetailObj detailObj;
    /// <summary>
    /// The tab whose data was rendered last; SelectDropItem and OnClickPlayer read it, so it must
    /// match the list currently on screen.
    /// </summary>
    private EKuaFuRankType currentIndex;
    /// <summary>
    /// Every child of either wrap list must be registered here through GetRefreshObj, because
    /// RefreshWeekValueRank and RefreshLastValueRank look rows up with objDic[go] and would throw
    /// for an unknown row.
    /// </summary>
    private Dictionary<GameObject, RankRefreshObj> objDic = new Dictionary<GameObject, RankRefreshObj>();
    /// <summary>
    /// Selection highlight, reparented and moved onto whichever row was set or clicked last.
    /// </summary>
    private GameObject m_ChooseBack;
    /// <summary>
    /// Prefab cloned by GetRefreshObj when a wrap list has fewer children than the row index needs.
    /// </summary>
    private GameObject template;
    private UIButton m_BtnClose;
    private GameObject m_LblNoData;
    private GameObject m_RankContainer;
    private GameObject m_DetailContainer;
    private RankDropdown m_DropContainer;

    protected override void Init()
    {
        base.Init();
        m_Layer = UILayer.Layer3;
        // Tab Toggle
        weekToggle = GetChild<UIToggle>("TabGrid/RankWeek");
        EventDelegate.Add(weekToggle.onChange, OnClickTab);
        lastToggle = GetChild<UIToggle>("TabGrid/RankLast");
        EventDelegate.Add(lastToggle.onChange, OnClickTab);

        template = GetChild("container/template");

        weekUWC = GetChild<UIWrapContent>("container/rankPanel/WeekPanel/weekValue");
        // maxIndex 0 with a negative minIndex (set in RefreshUIWrapContent) makes the list grow
        // downward, so realIndex is always zero or negative.
        weekUWC.maxIndex = 0;
        weekUWC.onInitializeItem = RefreshWeekValueRank;

        lastUWC = GetChild<UIWrapContent>("container/rankPanel/LastPanel/lastValue");
        lastUWC.maxIndex = 0;
        lastUWC.onInitializeItem = RefreshLastValueRank;
        // Button 
        m_BtnClose = GetChild<UIButton>("btnClose");
        EventDelegate.Add(m_BtnClose.onClick, OnClickBtnClose);
        selfObj = new RankRefreshObj(GetChild("container/rankPanel/self"), this);
        detailObj = new RankDetailObj(GetChild("container/detailPanel/detailPanel"));
        // ChooseBack
        m_ChooseBack = GetChild("container/rankPanel/chooseBack");
        m_LblNoData = GetChild("Background/lblNoData");
        m_DropContainer = new RankDropdown(GetChild("container/ChangeGroup"));
        m_DropContainer.OnSelect = SelectDropItem;
        // The All group is hidden, so requests are always for one concrete group.
        m_DropContainer.HideType(new List<ERankGroup>() { ERankGroup.All });

        m_RankContainer = GetChild("container/rankPanel");
        m_DetailContainer = GetChild("container/detailPanel");
        // CanKuaFu is read once here, so the dropdown's own-group source stays fixed for the
        // view's lifetime even if that flag changes later.
        if (GamePlayer.Instance.CanKuaFu)
        {
            m_DropContainer.OnSelfGroup = GetLastGroup;
        }
        else
        {
            m_DropContainer.OnSelfGroup = GamePlayer.Instance.GetPvpManager().GetPvpGroup;
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
        AddLogicEventListener(LogicEventType.KuaFuRank_LastWeek);
        AddLogicEventListener(LogicEventType.KuaFuRank_ThisWeek);
        // The own-rank row and look button stay hidden until a rank reply arrives and SetTotalData
        // shows them.
        selfObj.controlObj.SetActive(false);
        detailObj.m_BtnLook.gameObject.SetActive(false);
        // SpecialType holds the tab last rendered by SetTotalData, so the view reopens on that
        // tab.
        UIDataRefresh(GamePlayer.Instance.GetKuaFuManager().SpecialType);
    }

    public override EscapeState OnEscape()
    {
        OnClickBtnClose();
        return EscapeState.Hide;
    }

    protected override void OnHide()
    {
        // Removes every logic-event listener this view registered, including both rank events
        // added in OnShow.
        LogicEventDispatcher.Instance.RemoveListener(this);
        // Releases the avatar render target opened in RankDetailObj.RefreshUIData.
        AvatarCreator.CloseTargetRender();
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        if (package.EventType == LogicEventType.KuaFuRank_ThisWeek || package.EventType == LogicEventType.KuaFuRank_LastWeek)
        {

            // The dropdown label is updated before the null check below, so it changes even when
            // the reply carries no list.
            if (GamePlayer.Instance.CanKuaFu)
            {
                m_DropContainer.m_SetItem.SetGroup(GamePlayer.Instance.GetKuaFuManager().KuaFuFightList.group);
            }
            else
            {
                m_DropContainer.m_SetItem.SetGroup((int)GamePlayer.Instance.GetKuaFuManager().m_RequestGroup);
            }
            if (package.EventType == LogicEventType.KuaFuRank_ThisWeek)
            {
                // A null list means nothing to render; the screen keeps its previous state.
                if (GamePlayer.Instance.GetKuaFuManager().ThisWeekRank != null)
                {
                    SetTotalData(EKuaFuRankType.Week);
                }
            }
            else
            {
                if (GamePlayer.Instance.GetKuaFuManager().LastWeekRank != null)
                {
                    SetTotalData(EKuaFuRankType.Last);
                }
            }
        }
    }
    #region DataRefreshEvent
    /// <summary>
    /// Wrap callback for the this-week list; realIndex is 0 or negative, so -realIndex is the list
    /// position, e.g. realIndex -4 reads list[4].
    /// </summary>
    private void RefreshWeekValueRank(GameObject go, int index, int realIndex)
    {
        RankRefreshObj obj = objDic[go];
        // Renaming keeps the row name equal to its realIndex, which OnClickPlayer parses back to
        // find the clicked entry.
        go.name = realIndex.ToString();
        // Slots past the end of the list are hidden rather than filled, e.g. with 3 entries
        // realIndex -3 hides its row.
        if (-realIndex >= GamePlayer.Instance.GetKuaFuManager().ThisWeekRank.list.Count)
        {
            obj.RefreshBaseRankData(null, EKuaFuRankType.Week);
            return;
        }
        obj.RefreshBaseRankData(GamePlayer.Instance.GetKuaFuManager().ThisWeekRank.list[-realIndex], EKuaFuRankType.Week);
    }
    /// <summary>
    /// Same mapping as RefreshWeekValueRank, applied to the last-week list.
    /// </summary>
    private void RefreshLastValueRank(GameObject go, int index, int realIndex)
    {
        RankRefreshObj obj = objDic[go];
        go.name = realIndex.ToString();
        if (-realIndex >= GamePlayer.Instance.GetKuaFuManager().LastWeekRank.list.Count)
        {
            obj.RefreshBaseRankData(null, EKuaFuRankType.Last);
            return;
        }
        obj.RefreshBaseRankData(GamePlayer.Instance.GetKuaFuManager().LastWeekRank.list[-realIndex], EKuaFuRankType.Last);
    }
    #endregion
    #region UISet
    /// <summary>
    /// Setting a toggle that is already on does not raise onChange, so in that case the request is
    /// sent directly. Otherwise turning the toggle on triggers OnClickTab, which sends it. Values
    /// other than Last and Week do nothing.
    /// </summary>
    private void UIDataRefresh(EKuaFuRankType index)
    {
        if (index == EKuaFuRankType.Last)
        {
            if (lastToggle.value)
                ProcessTabShow(EKuaFuRankType.Last);
            lastToggle.value = true;
            return;
        }
        if (index == EKuaFuRankType.Week)
        {
            if (weekToggle.value)
                ProcessTabShow(EKuaFuRankType.Week);
            weekToggle.value = true;
            return;
        }
    }

    /// <summary>
    /// Both toggles report here, including the one being switched off; only the toggle turning on
    /// is handled, so each tab change plays one sound and sends one request.
    /// </summary>
    private void OnClickTab()
    {
        if (!UIToggle.current.value)
            return;
        AudioManager.Instance.Play2DSound("Sound_130026");
        if (UIToggle.current == lastToggle)
        {
            ProcessTabShow(EKuaFuRankType.Last);
            return;
        }
        if (UIToggle.current == weekToggle)
        {
            ProcessTabShow(EKuaFuRankType.Week);
            return;
        }
    }

    private void OnClickBtnClose()
    {
        Hide();
    }


    /// <summary>
    /// Only sends the request; rendering waits for the matching logic event handled in
    /// OnReceiveLogicEvent.
    /// </summary>
    private void ProcessTabShow(EKuaFuRankType type)
    {
        if (GamePlayer.Instance.CanKuaFu)
        {
            // Players who can take part in KuaFu see their fight-list group; others see their PvP
            // group cast to a rank group.
            GamePlayer.Instance.GetKuaFuManager().RequestRankList(type, (ERankGroup)GetLastGroup());
        }
        else
        {
            GamePlayer.Instance.GetKuaFuManager().RequestRankList(type, (ERankGroup)GamePlayer.Instance.GetPvpManager().GetPvpGroup());
        }
    }

    private int GetLastGroup()
    {
        return GamePlayer.Instance.GetKuaFuManager().KuaFuFightList.group;
    }

    /// <summary>
    /// Re-requests the tab currently shown for the chosen group; the reply arrives through
    /// OnReceiveLogicEvent like any other.
    /// </summary>
    private void SelectDropItem(ERankGroup group)
    {
        GamePlayer.Instance.GetKuaFuManager().RequestRankList(currentIndex, group);
    }

    /// <summary>
    /// Picks the wrap list for the tab and returns the list size negated in dataCount, e.g. 10
    /// entries gives -10. This matches the negative index scheme used by RefreshUIWrapContent.
    /// </summary>
    private UIWrapContent GetCurrentUWC(EKuaFuRankType index, out int dataCount)
    {
        UIWrapContent uiwp;
        if (index == EKuaFuRankType.Last)
        {
            uiwp = lastUWC;
            dataCount = -GamePlayer.Instance.GetKuaFuManager().LastWeekRank.list.Count;
        }
        else
        {
            uiwp = weekUWC;
            dataCount = -GamePlayer.Instance.GetKuaFuManager().ThisWeekRank.list.Count;
        }
        // Only the chosen list's panel stays active, so rows of the other tab never show behind
        // it.
        lastUWC.transform.parent.gameObject.SetActive(index == EKuaFuRankType.Last);
        weekUWC.transform.parent.gameObject.SetActive(index == EKuaFuRankType.Week);
        return uiwp;
    }
    #endregion
    #region Set Data
    private void SetTotalData(EKuaFuRankType index)
    {
        // Stored in SpecialType so OnShow can reopen on this tab next time.
        GamePlayer.Instance.GetKuaFuManager().SpecialType = index;
        currentIndex = index;
        int maxIndex;
        UIWrapContent uiwp = GetCurrentUWC(index, out maxIndex);
        // maxIndex here is the negated entry count, so zero means an empty list and switches the
        // view to the no-data label.
        if (maxIndex != 0)
        {
            m_RankContainer.SetActive(true);
            m_DetailContainer.SetActive(true);
            selfObj.controlObj.SetActive(true);
            detailObj.m_BtnLook.gameObject.SetActive(true);
            m_LblNoData.SetActive(false);
            RefreshUIWrapContent(index, uiwp, maxIndex);
        }
        else
        {
            m_RankContainer.SetActive(false);
            m_DetailContainer.SetActive(false);
            m_LblNoData.SetActive(true);
            detailObj.m_BtnLook.gameObject.SetActive(false);
            selfObj.controlObj.SetActive(false);
        }
    }
    /// <summary> 刷新排行榜内容 </summary>
    /// <param name="index">刷新类型 上一周 本周</param>
    /// <param name="uiwp">排行榜内容列表</param>
    /// <param name="count">总数量</param>
    private void RefreshUIWrapContent(params object[] args)
    {
        EKuaFuRankType index = (EKuaFuRankType)args[0]; UIWrapContent uiwp = (UIWrapContent)args[1]; int count = (int)args[2];

        // 刷新之前 恢复之前位置
        for (int i = 0, imax = uiwp.transform.childCount; i < imax; i++)
        {
            // Gives each child a descending local y of -i, so sorting by scroll position later
            // keeps rows in child order.
            uiwp.transform.GetChild(i).transform.localPosition = -i * Vector3.up;
        }
        // 刷新详情
        detailObj.RefreshUIData(index, 0);
        selfObj.RefreshSelfBaseData(index);
        //设置数据刷新范围
        uiwp.minIndex = count + 1;
        // Rows must be created and registered in objDic here, before SortBasedOnScrollMovement
        // calls the wrap callbacks that look them up.
        FirstDefaultRefresh(index);
        // The scroll view is the wrap list's parent, matching the DragScrollView wiring in
        // GetRefreshObj.
        uiwp.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        uiwp.SortBasedOnScrollMovement();
    }

    /// <summary> 第一次刷新之前更新排行数据 </summary>
    private void FirstDefaultRefresh(EKuaFuRankType index)
    {
        // Stays 0 for a type that is neither Last nor Week, which leaves every row to be removed.
        int dataCount = 0;  //数据总数
        // 上周还是本周
        if (index == EKuaFuRankType.Last)
        {
            dataCount = GamePlayer.Instance.GetKuaFuManager().LastWeekRank.list.Count;
        }
        else if (index == EKuaFuRankType.Week)
        {
            dataCount = GamePlayer.Instance.GetKuaFuManager().ThisWeekRank.list.Count;
        }

        List<int> delNumKey = new List<int>();
        // Fills at most the first six rows directly; rows beyond them are filled later by the wrap
        // callbacks.
        for (int i = 0; i < 6; i++)
        {
            // 刷新
            if (i < dataCount)
            {
                // SetRankData creates any missing row, so after this loop the list has at least
                // min(dataCount, 6) children.
                SetRankData(i, index);
                continue;
            }
            // 存储移除
            delNumKey.Add(i);
        }

        if (delNumKey.Count > 0)
        {
            // Rows are removed from the highest index down, so each lower index still names the
            // intended child after a higher one is destroyed. For example, with 2 entries and 6
            // rows, rows 5, 4, 3 and 2 go in that order.
            for (int i = delNumKey.Count - 1; i >= 0; i--)
            {
                RemoveChild(delNumKey[i], index);
            }
            delNumKey.Clear();
        }
        // The highlight shows only when there is data and IOSFunctionManager allows rank role
        // info.
        m_ChooseBack.gameObject.SetActive(dataCount > 0 && IOSFunctionManager.Instance.IsOpenRankRoleInfo ? true : false);
    }

    /// <summary>
    /// Binds list entry i to row i of the tab's wrap list, creating the row if needed, and moves
    /// the highlight onto it.
    /// </summary>
    private void SetRankData(int i, EKuaFuRankType index)
    {
        RankRefreshObj rankObj = null;
        if (index == EKuaFuRankType.Last)
        {
            rankObj = GetRefreshObj(lastUWC, i);
            rankObj.RefreshBaseRankData(GamePlayer.Instance.GetKuaFuManager().LastWeekRank.list[i], index);

        }
        else if (index == EKuaFuRankType.Week)
        {
            rankObj = GetRefreshObj(weekUWC, i);
            rankObj.RefreshBaseRankData(GamePlayer.Instance.GetKuaFuManager().ThisWeekRank.list[i], index);
        }
        if (rankObj != null && rankObj.controlObj != null)
        {
            // The highlight is reparented under the row's grandparent and placed at the row's wid
            // child, the same placement OnClickPlayer uses.
            m_ChooseBack.transform.parent = rankObj.controlObj.transform.parent.parent;
            m_ChooseBack.transform.position = rankObj.controlObj.transform.Find("wid").position;
        }
    }

    /// <summary>
    /// Destroys row i of the tab's list and drops it from objDic; SortAlphabetically then re-lays
    /// out the remaining children.
    /// </summary>
    private void RemoveChild(int i, EKuaFuRankType index)
    {
        RankRefreshObj rankObj = null;
        if (index == EKuaFuRankType.Last)
        {
            rankObj = GetRefreshObj(lastUWC, i);
            // The entry must leave objDic before the object is destroyed, or the dictionary would
            // keep a key for a dead row.
            objDic.Remove(rankObj.controlObj);
            NGUITools.Destroy(rankObj.controlObj);
            rankObj = null;
            lastUWC.SortAlphabetically();
        }
        else if (index == EKuaFuRankType.Week)
        {
            rankObj = GetRefreshObj(weekUWC, i);
            objDic.Remove(rankObj.controlObj);
            NGUITools.Destroy(rankObj.controlObj);
            rankObj = null;
            weekUWC.SortAlphabetically();
        }
    }

    /// <summary>
    /// Reuses child i if it exists, otherwise clones the template. Either way the row is named -i,
    /// e.g. i 3 becomes "-3", so its name equals its realIndex.
    /// </summary>
    private RankRefreshObj GetRefreshObj(UIWrapContent uiwp, int i)
    {
        RankRefreshObj rank;

        if (uiwp.transform.childCount > i)
        {
            GameObject go = uiwp.transform.GetChild(i).gameObject;
            go.name = (-i).ToString();
            rank = objDic[go];
        }
        else
        {
            // New rows get the click handler, scroll-drag target, start position and objDic entry
            // that the rest of the view relies on.
            GameObject go = NGUITools.AddChild(uiwp.gameObject, template);
            UIEventListener.Get(go).onClick = OnClickPlayer;
            go.GetComponent<UIDragScrollView>().scrollView = uiwp.transform.parent.GetComponent<UIScrollView>();
            go.name = (-i).ToString();
            // Same descending y as RefreshUIWrapContent's reset, so new rows sort after existing
            // ones.
            go.transform.localPosition = new Vector3(0, -i, 0);
            rank = new RankRefreshObj(go, this);
            objDic.Add(go, rank);
        }
        return rank;
    }
    #endregion
    #region 事件
    /// <summary>
    /// The row name holds its realIndex, e.g. "-3", which RefreshUIData turns back into list[3] of
    /// the tab shown.
    /// </summary>
    public void OnClickPlayer(GameObject go)
    {
        int index = int.Parse(go.name);
        detailObj.RefreshUIData(currentIndex, index);

        m_ChooseBack.transform.parent = go.transform.parent.parent;
        m_ChooseBack.transform.position = go.transform.transform.Find("wid").position;
    }
    #endregion

    /// <summary>
    /// Wraps one row prefab, either a list row or the player's own row, and writes rank data into
    /// its widgets; the view argument is not used here.
    /// </summary>
    internal class RankRefreshObj
    {
        public netData.RankCharData dataInfo;
        public GameObject controlObj;
        UISprite headBack;
        UISprite headIco;
        UISprite sprVip;
        UISprite rankSp;

        GameObject back1;
        GameObject back2;
        GameObject back3;

        UILabel rankLbl;
        UILabel lblName;
        UISprite titleSp;
        UILabel titleLabel;

        private EKuaFuRankType currentIndex;
        private UILabel lblScore;
        private GameObject m_RankSignObj;

        /// <summary>
        /// Child paths are resolved once; the template and the own-rank row must both contain them.
        /// </summary>
        public RankRefreshObj(GameObject go, PvpKuaFuRankView view)
        {
            controlObj = go;
            lblName = UIHelper.GetChild<UILabel>(go, "lblName");
            rankLbl = UIHelper.GetChild<UILabel>(go, "RankSign/Label");
            rankSp = UIHelper.GetChild<UISprite>(go, "RankSign/Sprite");
            m_RankSignObj = UIHelper.GetChild(go, "RankSign");

            headBack = UIHelper.GetChild<UISprite>(go, "roleBack");
            headIco = UIHelper.GetChild<UISprite>(go, "roleBack/roleHead");
            sprVip = UIHelper.GetChild<UISprite>(go, "Vip");
            back1 = UIHelper.GetChild(go, "1back");
            back2 = UIHelper.GetChild(go, "2back");
            back3 = UIHelper.GetChild(go, "3back");
            titleSp = UIHelper.GetChild<UISprite>(go, "title");
            titleLabel = UIHelper.GetChild<UILabel>(go, "titleLabel");
            lblScore = UIHelper.GetChild<UILabel>(go, "lblScore");
        }
        /// <summary> 刷新排行数据 </summary>
        /// <param name="data">刷新数据</param>
        /// <param name="index">本周还是上周</param>
        public void RefreshBaseRankData(netData.RankCharData data, EKuaFuRankType index)
        {
            // Set before SetRankNum, which uses it to decide whether a title is shown.
            currentIndex = index;
            // A null entry hides the whole row; RefreshWeekValueRank passes null for slots past
            // the list end.
            if (data == null)
            {
                controlObj.SetActive(false);
                return;
            }
            controlObj.SetActive(true);

            dataInfo = data;
            lblName.text = dataInfo.charInfo.name;
            headBack.spriteName = UIHelper.GetQualityIcon(1);
            UIHelper.SetPlayerHeadSprite(headIco, DataManager.Instance.PlayerDescContainer.GetData(dataInfo.charInfo.playerId).m_miniHead);
            // VIP level maps to a sprite name by prefix, e.g. vip 5 gives "V5".
            sprVip.spriteName = string.Concat("V", dataInfo.charInfo.vip);
            SetRankNum(dataInfo.rank);
            // The score comes from charInfo.money, formatted through the Score2 text.
            lblScore.text = UIHelper.GetReplaceText("Score2",data.charInfo.money);
        }
        /// <summary> 刷新自身数据 </summary>
        public void RefreshSelfBaseData(EKuaFuRankType type)
        {
            // The title sprite, VIP sprite and rank sign are switched on first, because list
            // refreshes of the same widgets may have hidden them; SetRankNum can hide the title
            // again.
            titleSp.gameObject.SetActive(true);
            sprVip.gameObject.SetActive(true);
            m_RankSignObj.SetActive(true);
            currentIndex = type;
            lblName.text = GamePlayer.Instance.Name;
            sprVip.spriteName = string.Concat("V", GamePlayer.Instance.Vip);
            headBack.spriteName = UIHelper.GetQualityIcon(1);
            UIHelper.SetPlayerHeadSprite(headIco, DataManager.Instance.PlayerDescContainer.GetData(GamePlayer.Instance.PlayerId).m_miniHead);
            int rank = 0;
            if (type == EKuaFuRankType.Last)
            {
                rank = GamePlayer.Instance.GetKuaFuManager().LastWeekRank.myRank;
                lblScore.text = UIHelper.GetReplaceText("Score2", GamePlayer.Instance.GetKuaFuManager().LastWeekRank.value);
            }
            else
            {
                rank = GamePlayer.Instance.GetKuaFuManager().ThisWeekRank.myRank;
                lblScore.text = UIHelper.GetReplaceText("Score2", GamePlayer.Instance.GetKuaFuManager().ThisWeekRank.value);
            }
            SetRankNum(rank);
        }

        /// <summary>
        /// Clears all three top-rank backgrounds first, so a reused row never keeps one from a
        /// previous rank.
        /// </summary>
        private void SetRankNum(int rank)
        {
            back1.SetActive(false);
            back2.SetActive(false);
            back3.SetActive(false);
            // Ranks 1 to 3 use a medal sprite and background; every other value uses the text
            // label, e.g. rank 7 shows "7".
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
                // Rank 0 shows the NoRank text.
                if (rank == 0)
                {
                    rankLbl.text = UIHelper.GetReplaceText("NoRank");
                }
                else
                    rankLbl.text = rank.ToString();
            }
            // Titles apply to the last-week list only; this week always hides them.
            if (currentIndex == EKuaFuRankType.Week)
            {
                titleSp.gameObject.SetActive(false);
                titleLabel.gameObject.SetActive(false);
                return;
            }
            // The title is looked up by the requested group and the rank, so the same rank can
            // give different titles in different groups.
            int titleId = DataManager.Instance.CenterVieWeekDescContainer.GetTitleByRank(GamePlayer.Instance.GetKuaFuManager().m_RequestGroup, rank);
            TitleDesc title = DataManager.Instance.TitleDescContainer.GetData(titleId);
            if (title == null)
            {
                titleSp.gameObject.SetActive(false);
                titleLabel.gameObject.SetActive(false);
                return;
            }
            UIHelper.SetTitleIcon(titleSp, titleLabel, title);
            // Rank 1 in the Dudu group places the title at y -32; every other shown title sits at
            // y -50.
            if (GamePlayer.Instance.GetKuaFuManager().m_RequestGroup == ERankGroup.Dudu && rank == 1)
            {
                titleSp.transform.localPosition = new Vector3(486, -32, 0);
            }
            else
            {
                titleSp.transform.localPosition = new Vector3(486, -50, 0);
            }
        }
    }

    /// <summary>
    /// Detail panel for one chosen entry: name, VIP, union, score, title and a 3D avatar rendered
    /// into a texture, plus a look button that requests that player's full info.
    /// </summary>
    internal class RankDetailObj
    {
        public GameObject _cacheObj;
        UILabel lblScore;
        UILabel lblVip;
        UISprite sprVip;
        UILabel lblName;
        UISprite titleSp;
        UILabel titleLabel;
        UILabel lblForce;
        public UIButton m_BtnLook;
        netData.CharInfoData charData;
        UITexture m_ModelRenderTex;

        private EKuaFuRankType m_CurrentType;

        public RankDetailObj(GameObject go)
        {
            _cacheObj = go;
            sprVip = UIHelper.GetChild<UISprite>(go, "Vip");
            lblName = UIHelper.GetChild<UILabel>(go, "lblName");
            m_ModelRenderTex = UIHelper.GetChild<UITexture>(go, "Texture");
            titleSp = UIHelper.GetChild<UISprite>(go, "title");
            titleLabel = UIHelper.GetChild<UILabel>(go, "titleLabel");
            lblForce = UIHelper.GetChild<UILabel>(go, "lblForce");
            m_BtnLook = UIHelper.GetChild<UIButton>(go, "btnLook");
            EventDelegate.Add(m_BtnLook.onClick, OnClickLook);
            lblScore = UIHelper.GetChild<UILabel>(go, "lblScore");
        }

        /// <summary>
        /// realIndex uses the row naming scheme, so 0 or negative; -realIndex must be inside the
        /// tab's list, since it indexes list directly without a range check.
        /// </summary>
        public void RefreshUIData(EKuaFuRankType rankType, int realIndex)
        {
            m_CurrentType = rankType;
            charData = null;
            int rank;
            if (rankType == EKuaFuRankType.Last)
            {
                charData = GamePlayer.Instance.GetKuaFuManager().LastWeekRank.list[-realIndex].charInfo;
                rank = GamePlayer.Instance.GetKuaFuManager().LastWeekRank.list[-realIndex].rank;
            }
            else
            {
                charData = GamePlayer.Instance.GetKuaFuManager().ThisWeekRank.list[-realIndex].charInfo;
                rank = GamePlayer.Instance.GetKuaFuManager().ThisWeekRank.list[-realIndex].rank;
            }
            // A missing charInfo hides the whole panel, and charData stays null.
            if (charData == null)
            {
                _cacheObj.SetActive(false);
                return;
            }
            _cacheObj.SetActive(true);
            lblScore.text = UIHelper.GetReplaceText("Score2", charData.money);
            // An empty union name means no union, shown with the ForceEmptyNow text.
            if (charData.unionName != string.Empty)
            {
                lblForce.text = UIHelper.GetReplaceText("BelongForce", charData.unionName);
            }
            else
            {
                lblForce.text = UIHelper.GetReplaceText("ForceEmptyNow");
            }
            lblName.text = charData.name;
            sprVip.spriteName = string.Concat("V", charData.vip);

            GameObject playerObj=null;
            // Last week shows the reward outfit configured for the group and rank (clothes, wing,
            // artifact, horse); this week shows the entry's own fashion list.
            if (m_CurrentType == EKuaFuRankType.Last)
            {
                int clothes = DataManager.Instance.CenterVieWeekDescContainer.GetClothesByRank(GamePlayer.Instance.GetKuaFuManager().m_RequestGroup, rank);
                int artifact = DataManager.Instance.CenterVieWeekDescContainer.GetArtifactByRank(GamePlayer.Instance.GetKuaFuManager().m_RequestGroup, rank);
                int wing = DataManager.Instance.CenterVieWeekDescContainer.GetWingByRank(GamePlayer.Instance.GetKuaFuManager().m_RequestGroup, rank);
                int horse = DataManager.Instance.CenterVieWeekDescContainer.GetHorseByRank(GamePlayer.Instance.GetKuaFuManager().m_RequestGroup, rank);

                playerObj = AvatarCreator.CreateAvatarByFashionType(charData.playerId, clothes, wing, artifact, horse);
            }
            else
            {
                playerObj = AvatarCreator.CreateAvatarByFashionDatas(charData.playerId, charData.fashionList);
            }
            // The render opened here is closed by AvatarCreator.CloseTargetRender in OnHide.
            m_ModelRenderTex.mainTexture = AvatarCreator.OpenTargetRender(playerObj);
            SetTitle(rank);
        }

        /// <summary>
        /// Shows the title for the rank in the requested group, and only on the last-week tab.
        /// </summary>
        private void SetTitle(int rank)
        {
            int titleId = DataManager.Instance.CenterVieWeekDescContainer.GetTitleByRank(GamePlayer.Instance.GetKuaFuManager().m_RequestGroup, rank);
            if (m_CurrentType == EKuaFuRankType.Week)
            {
                titleSp.gameObject.SetActive(false);
                titleLabel.gameObject.SetActive(false);
                return;
            }
            {
                // The title id is read before the tab check, but it is only used here, for last
                // week.
                TitleDesc title = null;
                title = DataManager.Instance.TitleDescContainer.GetData(titleId);
                if (title == null)
                {
                    titleSp.gameObject.SetActive(false);
                    titleLabel.gameObject.SetActive(false);
                    return;
                }
                UIHelper.SetTitleIcon(titleSp, titleLabel, title);
            }
        }

        /// <summary>
        /// Uses the charData from the latest RefreshUIData, so it targets the entry currently shown
        /// in the panel.
        /// </summary>
        private void OnClickLook()
        {
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().ReqKuaFuPlayerInfo(charData.serverId, charData.cid);
        }
    }

    /// <summary>
    /// Adds no cleanup of its own; listener and render teardown happen in OnHide.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
}
