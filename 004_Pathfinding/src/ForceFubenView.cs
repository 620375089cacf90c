/*
 * Drives the faction dungeon screen: a leader browses unlocked chapters in a two-item wrapping
 * strip, while a member sees a single fixed chapter panel. Manager events arrive through
 * OnReceiveLogicEvent and push chapter, team and progress data into the nested Player,
 * ForceFubenChapter and ForceFubenLevel helpers. ForceFubenChapter.SetUIData calls back into
 * RefreshLevelData, which sets CurrentShowChapter; the reset, log and centering handlers all key
 * off that value. Four manager listeners live only between OnShow and OnHide, and OnHide clears
 * chapter state so the next open starts fresh.
 */
using System.Collections.Generic;
using netData;
using UnityEngine;

public class ForceFubenView : IView
{
    private UISlider m_BossState;
    private UIButton m_BtnClose;
    private UIButton m_BtnFight;
    private UIButton m_BtnReset;
    private UIButton m_BtnInvite;
    private UIButton m_BtnAdjust;
    private UIButton m_BtnStorage;
    private UIGrid m_PlayerGrid;
    /// <summary>
    /// Exactly three slots, filled in Init from children "bottom/Grid/1" to "3"; SetPlayerList maps
    /// team members onto them by index.
    /// </summary>
    private List<Player> m_PlayerList;
    private UILabel m_LblTimeLeft;
    private UILabel m_LblBossName;
    /// <summary>
    /// Wrap indices here are offsets from wrapIndex, not chapter numbers; RefreshChapterData adds
    /// them back.
    /// </summary>
    private UIWrapContentChapterView m_UIWC;
    /// <summary>
    /// 滑动滚动框
    /// </summary>
    private UIScrollView m_ChapterScrollView;
    private UICenterOnChild m_CenterOnChild;
    /// <summary>
    /// Keyed by the two recycled chapter objects "top/Grid/0" and "top/Grid/1", so the wrap and
    /// centering callbacks can find the helper for the object they were given.
    /// </summary>
    private Dictionary<GameObject, ForceFubenChapter> m_ChapterDic;
    /// <summary>
    /// The leader's centered chapter; null until SetWrapData or OnCenterChapter sets it, and reset
    /// to null in OnHide, so chapter events before that are ignored for a leader.
    /// </summary>
    private ForceFubenChapter currentChapterObj;
    private UIScrollView m_LogScrollView;
    private UIRichGrid m_LogGrid;
    private UILabel m_LogTemplate;
    /// <summary>
    /// Pool of log labels cloned from m_LogTemplate; RefreshFubenLog reuses them and never destroys
    /// any.
    /// </summary>
    private List<UILabel> m_LogLblList; 
    /// <summary>
    /// /队员章节
    /// </summary>
    private GameObject m_MemberObj;
    private ForceFubenChapter m_MemberChapter;
    /// <summary>
    /// 底部三个位置
    /// </summary>
    private GameObject m_Bottom;

    private UILabel m_LblBossHp;
    private UILabel m_LblChapterName;
    private UIButton m_BtnHelp;

    //Reset
    private GameObject m_ConfirmObj; 
    private UIButton m_BtnCloseConfirm;
    private UIButton m_BtnOkReset;
    private UILabel m_LblResetLeft;
    private UILabel m_LblResetCost;

    /// <summary>
    /// Chapter number of the last data passed to RefreshLevelData; 0 means nothing shown yet, and
    /// the reset handlers then find no data and stop.
    /// </summary>
    private int CurrentShowChapter = 0;

    public ForceFubenView()
    {
    }

    protected override void Init()
    {
        base.Init();
        m_PlayerList = new List<Player>();
        m_LogLblList = new List<UILabel>();
        m_BtnClose = GetChild<UIButton>("btnClose");
        EventDelegate.Add(m_BtnClose.onClick, OnClickBtnClose);
        m_BossState = GetChild<UISlider>("mid/bossState");
        m_PlayerGrid = GetChild<UIGrid>("bottom/Grid");
        m_BtnFight = GetChild<UIButton>("bottom/btnFight");

        m_UIWC = GetChild<UIWrapContentChapterView>("top/Grid");
        m_ChapterScrollView = GetChild<UIScrollView>("top");
        m_CenterOnChild = GetChild<UICenterOnChild>("top/Grid");
        // The wrap content calls this whenever an item is recycled to a new index.
        m_UIWC.onInitializeItem = RefreshChapterData;

        m_CenterOnChild = m_UIWC.GetComponent<UICenterOnChild>();
        m_CenterOnChild.onCenter = OnCenterChapter;
        m_ChapterDic = new Dictionary<GameObject, ForceFubenChapter>();
        m_LblBossName = GetChild<UILabel>("mid/lblBossName");
        m_LogScrollView = GetChild<UIScrollView>("mid/LogScrollView");
        m_LogGrid = GetChild<UIRichGrid>("mid/LogScrollView/Grid");
        m_LogTemplate = GetChild<UILabel>("mid/LogScrollView/Grid/msgTemplate");
        m_MemberObj = GetChild("Member");
        m_MemberChapter = new ForceFubenChapter(m_MemberObj, this);
        EventDelegate.Add(m_BtnFight.onClick, OnClickBtnFight);

        m_BtnReset = GetChild<UIButton>("mid/btnReset");
        EventDelegate.Add(m_BtnReset.onClick, OnClickResetFuben);

        m_Bottom = GetChild("bottom");
        m_LblBossHp = GetChild<UILabel>("mid/lblBossHp");
        m_BtnAdjust = GetChild<UIButton>("mid/btnLineUp");
        EventDelegate.Add(m_BtnAdjust.onClick, OnClickAdjustTeam);
        m_BtnInvite = GetChild<UIButton>("bottom/Grid/btnInvite");
        EventDelegate.Add(m_BtnInvite.onClick, OnClickInvite);
        m_BtnStorage = GetChild<UIButton>("mid/btnStore");
        EventDelegate.Add(m_BtnStorage.onClick, OnClickStorage);

        m_LblChapterName = GetChild<UILabel>("Back/lblChapterName");
        m_ConfirmObj = GetChild("ConfirmPop");
        m_BtnCloseConfirm = GetChild<UIButton>("ConfirmPop/btnClose");
        EventDelegate.Add(m_BtnCloseConfirm.onClick, OnCloseResetWindow);
        m_BtnOkReset = GetChild<UIButton>("ConfirmPop/btnOK");
        EventDelegate.Add(m_BtnOkReset.onClick, OnClickSureReset);
        m_LblResetLeft = GetChild<UILabel>("ConfirmPop/lblResetNum");
        m_LblResetCost = GetChild<UILabel>("ConfirmPop/lblCost");
        m_BtnHelp = GetChild<UIButton>("btnHelp");
        EventDelegate.Add(m_BtnHelp.onClick, OnOpenHelpPanel);
        for (int i = 0; i < 2; i++)
        {
            GameObject go = GetChild("top/Grid/" + i);
            m_ChapterDic[go] = new ForceFubenChapter(go, this);
        }
        for (int i = 0; i < 3; i++)
        {
            m_PlayerList.Add(new Player(GetChild("bottom/Grid/" + (i + 1))));
        }
        m_LblTimeLeft = GetChild<UILabel>("bottom/lblTimeLeft");
        // This listener is added once here rather than in OnShow, so OnHide does not remove it.
        AddLogicEventListener(LogicEventType.GamePlayer_FightValueChange);
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        if (package.EventType == LogicEventType.ForceFuben_ChangeChapter)
        {
            // Leaders update the centered strip item, members the fixed member panel; both read
            // the chapter the manager last jumped to.
            if (GamePlayer.Instance.GetForceManager().ForceFubenManager.m_TeamIdentity == ForceFubenTeamIdentity.Leader)
            {
                if (currentChapterObj != null)
                {
                    currentChapterObj.SetUIData(GamePlayer.Instance.GetForceManager().ForceFubenManager.m_UIJumpChapter);
                }
            }
            else
            {
                m_MemberChapter.SetUIData(GamePlayer.Instance.GetForceManager().ForceFubenManager.m_UIJumpChapter);
            }
        }
        else if (package.EventType == LogicEventType.ForceFuben_UpdateTeam)
        {
            m_Bottom.SetActive(true);
            SetPlayerList();
        }
        else if (package.EventType == LogicEventType.ForceFuben_OpenUI)
        {
            if (GamePlayer.Instance.GetForceManager().ForceFubenManager.m_TeamIdentity == ForceFubenTeamIdentity.Leader)
            {
                m_ChapterScrollView.gameObject.SetActive(true);
                m_MemberObj.SetActive(false);
                // The leader's strip is rebuilt around m_UIJumpChapter on every open.
                SetWrapData();
            }
            else
            {
                m_ChapterScrollView.gameObject.SetActive(false);
                m_MemberObj.SetActive(true);
                UnionChapterData serverData = GamePlayer.Instance.GetForceManager().ForceFubenManager.GetDataByChapter(GamePlayer.Instance.GetForceManager().ForceFubenManager.m_UIJumpChapter);
                // Refresh loads the chapter's level descriptions before SetUIData draws progress
                // against them.
                m_MemberChapter.Refresh(serverData.chapter);
                m_MemberChapter.SetUIData(GamePlayer.Instance.GetForceManager().ForceFubenManager.m_UIJumpChapter);
            }
            m_Bottom.SetActive(true);
            SetPlayerList();
        }
        else if (package.EventType == LogicEventType.ForceFuben_FubenDataUpdate)
        {
            if (GamePlayer.Instance.GetForceManager().ForceFubenManager.m_TeamIdentity == ForceFubenTeamIdentity.Leader)
            {
                if (currentChapterObj != null)
                {
                    currentChapterObj.SetUIData(GamePlayer.Instance.GetForceManager().ForceFubenManager.m_UIJumpChapter);
                }
            }
            else
            {
                m_MemberChapter.SetUIData(GamePlayer.Instance.GetForceManager().ForceFubenManager.m_UIJumpChapter);
            }
        }
        else if (package.EventType == LogicEventType.GamePlayer_FightValueChange)
        {
            for (int i = 0; i < m_PlayerList.Count; i++)
            {
                // Empty slots are skipped because their m_Data is null; only the local player's
                // slot is updated.
                if (m_PlayerList[i].m_Data != null && m_PlayerList[i].m_Data.cid == GamePlayer.Instance.Cid)
                {
                    m_PlayerList[i].SetFightValue(GamePlayer.Instance.FightPveValue);
                }
            }
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
        AddLogicEventListener(LogicEventType.ForceFuben_ChangeChapter);
        AddLogicEventListener(LogicEventType.ForceFuben_UpdateTeam);
        AddLogicEventListener(LogicEventType.ForceFuben_OpenUI);
        // These four are removed again in OnHide, so a hidden view does not react to dungeon
        // updates.
        AddLogicEventListener(LogicEventType.ForceFuben_FubenDataUpdate);
        int officeLevel = GamePlayer.Instance.GetForceManager().CurForceOffice;
        // The reset button is shown only if the player's office level has reset permission.
        m_BtnReset.gameObject.SetActive(DataManager.Instance.UnionOfficeDescContainer.GetResetPermission(officeLevel));
    }

    protected override void OnHide()
    {
        base.OnHide();
        RemoveLogicEventListener(LogicEventType.ForceFuben_ChangeChapter);
        RemoveLogicEventListener(LogicEventType.ForceFuben_UpdateTeam);
        RemoveLogicEventListener(LogicEventType.ForceFuben_OpenUI);
        RemoveLogicEventListener(LogicEventType.ForceFuben_FubenDataUpdate);
        currentChapterObj = null;
        foreach (ForceFubenChapter chapter in m_ChapterDic.Values)
        {
            // Clearing m_ChapterData makes the next OnCenterChapter take its null branch and
            // request the jump chapter again.
            chapter.m_ChapterData = null;
        }
        CurrentShowChapter = 0;
    }

    private void OnOpenHelpPanel()
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, UIHelper.GetReplaceText("ForceFubenHelp"));
    }

    /// <summary>
    /// Positions the two strip items around the jump chapter. For example, jump chapter 3 of 5
    /// gives minIndex -2 and maxIndex 2, so real indices -2 to 2 map to chapters 1 to 5. The item
    /// at x == 0 becomes the current chapter, the one to its right gets the next chapter and the
    /// one to its left the previous.
    /// </summary>
    private void SetWrapData()
    {
        wrapIndex = GamePlayer.Instance.GetForceManager().ForceFubenManager.m_UIJumpChapter;
        int maxChapter = GamePlayer.Instance.GetForceManager().ForceFubenManager.m_CurrentMaxChapter;
        m_UIWC.minIndex = 1 - wrapIndex;
        m_UIWC.maxIndex = maxChapter - wrapIndex;
        // With only one unlocked chapter there is nothing to swipe to, so dragging is turned off.
        m_ChapterScrollView.enabled = maxChapter == 1 ? false : true;
        // The reset direction depends on whether the jump chapter is the first one.
        if (wrapIndex == 1)
        {
            m_UIWC.ResetToRightPositions();
        }
        else
        {
            m_UIWC.ResetToLeftPositions();
        }
        foreach (ForceFubenChapter chapter in m_ChapterDic.Values)
        {
            if (chapter.m_GameObject.transform.localPosition.x == 0)
            {
                chapter.Refresh(wrapIndex);
                currentChapterObj = chapter;
            }
            else if (chapter.m_GameObject.transform.localPosition.x > 0)
            {
                chapter.Refresh(wrapIndex + 1);
            }
            else
            {
                chapter.Refresh(wrapIndex - 1);
            }
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    private int wrapIndex = 0;
    /// <summary>
    /// Converts a wrap offset back into a chapter number, e.g. wrapIndex 3 and realIndex -1 load
    /// chapter 2.
    /// </summary>
    private void RefreshChapterData(GameObject go, int index, int realIndex)
    {
        ForceFubenView.ForceFubenChapter chapter = m_ChapterDic[go];
        chapter.Refresh(wrapIndex + realIndex);
    }

    /// <summary>
    /// Called by ForceFubenChapter.SetUIData; it records the shown chapter and then refreshes the
    /// boss panel, the fight button and the log for it.
    /// </summary>
    public void RefreshLevelData(UnionChapterData serverData)
    {
        CurrentShowChapter = serverData.chapter;
        UnionFBDesc data = DataManager.Instance.UnionFBDescContainer.GetDataByLevelId(serverData.pveId);
        m_LblChapterName.text = DataManager.Instance.UnionFBChapterDescContainer.GetChapterName(CurrentShowChapter);
        // Takes the boss from the first entry of the level's boss list via XmlHelper.
        int bossId = XmlHelper.GetIntValue(data.m_bossList);
        m_LblBossName.text = DataManager.Instance.MonsterDescContainer.GetMonsterName(bossId);
        // The float cast avoids integer division; for example, 2500 left of 10000 fills the bar to
        // 0.25.
        m_BossState.value = (float)serverData.bossHp / DataManager.Instance.MonsterDescContainer.GetMonsterHp(bossId);

        m_LblTimeLeft.text = UIHelper.GetReplaceText("FubenTimeLeft") + GamePlayer.Instance.GetForceManager().ForceFubenManager.m_FightLeftNum;

        if (serverData.isOver)
        {
            // The collider is turned off too, so a cleared chapter cannot take fight clicks at
            // all.
            m_BtnFight.SetState(UIButtonColor.State.Disabled, true);
            m_BtnFight.GetComponent<Collider>().enabled = false;
            m_LblBossHp.text = string.Empty;
        }
        else
        {
            m_BtnFight.SetState(UIButtonColor.State.Normal, true);
            m_BtnFight.GetComponent<Collider>().enabled = true;
            m_LblBossHp.text = CommonHelper.GetChineseNum(serverData.bossHp) + " / " + CommonHelper.GetChineseNum((long)DataManager.Instance.MonsterDescContainer.GetMonsterHp(bossId));
        }
        RefreshFubenLog();
    }

    private void OnClickBtnFight()
    {
        GamePlayer.Instance.GetForceManager().ForceFubenManager.ReqFightForceFuben();
    }

    private void OnClickAdjustTeam()
    {
        GUIManager.Instance.ShowView<HeroTeamView>();
    }

    private void OnCloseResetWindow()
    {
        m_ConfirmObj.SetActive(false);
    }

    /// <summary>
    /// Checks remaining resets and faction funds again at confirm time and closes the popup
    /// whatever the result; the request is sent only when both checks pass.
    /// </summary>
    private void OnClickSureReset()
    {
        if (GamePlayer.Instance.GetForceManager().ForceFubenManager.GetDataByChapter(CurrentShowChapter) == null)
        {
            return;
        }
        int left = GamePlayer.Instance.GetForceManager().ForceFubenManager.GetDataByChapter(CurrentShowChapter).resetCnt;
        long playerCost = GamePlayer.Instance.GetForceManager().CurForceTotalCapital;
        int fundCost = DataManager.Instance.UnionFBChapterDescContainer.GetFBResetCost(CurrentShowChapter);
        // resetCnt holds the resets still left, so 0 means none remain.
        if (left == 0)
        {
            GUIManager.Instance.ShowPopView("ForceFuben13");
            m_ConfirmObj.SetActive(false);
            return;
        }
        if (fundCost > playerCost)
        {
            GUIManager.Instance.ShowPopView("ForceMoneyNotEnough");
            m_ConfirmObj.SetActive(false);
            return;
        }

        GamePlayer.Instance.GetForceManager().ForceFubenManager.ReqResetFuben();
        m_ConfirmObj.SetActive(false);
    }

    /// <summary>
    /// Resetting applies only to a cleared chapter; otherwise a notice pops up instead of the
    /// confirm window.
    /// </summary>
    private void OnClickResetFuben()
    {
        UnionChapterData serverData = GamePlayer.Instance.GetForceManager().ForceFubenManager.GetDataByChapter(CurrentShowChapter);
        if (serverData == null)
        {
            Debug.LogWarning("CurrentShowChapter : " + CurrentShowChapter);
            return;
        }
        if (serverData.isOver)
        {
            m_ConfirmObj.SetActive(true);
            int left = DataManager.Instance.UnionFBChapterDescContainer.GetFBResetTime(CurrentShowChapter);
            int actualLeft = GamePlayer.Instance.GetForceManager().ForceFubenManager.GetDataByChapter(CurrentShowChapter).resetCnt;

            // Shown as remaining/total, e.g. "0/3", tinted red with NGUI colour tags when no
            // resets remain and green otherwise.
            string leftStr = actualLeft + "/" + left;
            if (actualLeft == 0)
            {
                leftStr = "[ff0000]" + leftStr + "[-]";
            }
            else
            {
                leftStr = "[00ff00]" + leftStr + "[-]";
            }
            m_LblResetLeft.text = UIHelper.GetReplaceText("ForceFuben10", leftStr);

            long playerCost = GamePlayer.Instance.GetForceManager().CurForceTotalCapital;
            int fundCost = DataManager.Instance.UnionFBChapterDescContainer.GetFBResetCost(CurrentShowChapter);
            // Shown as funds/cost, e.g. "500/800", in red when the cost exceeds the faction's
            // funds.
            string costStr = playerCost + "/" + fundCost;
            if (fundCost > playerCost)
            {
                costStr = "[ff0000]" + costStr + "[-]";
            }
            else
            {
                costStr = "[00ff00]" + costStr + "[-]";
            }
            m_LblResetCost.text = UIHelper.GetReplaceText("ForceFuben11", costStr);
        }
        else
        {
            GUIManager.Instance.ShowPopView("ForceFubenReset");
        }
    }

    private void OnResetpositionGrid()
    {
        m_ChapterScrollView.ResetPosition();
    }

    /// <summary>
    /// Leaving always goes through a confirm dialog; the exit request is sent only from SureExit.
    /// </summary>
    private void OnClickBtnClose()
    {
        GUIManager.Instance.ShowConfirmView("SureLeaveForceFuben", SureExit);
    }

    private void OnClickInvite()
    {
        GamePlayer.Instance.GetForceManager().ForceFubenManager.FubenInviteRequest();
        GUIManager.Instance.ShowPopView("SuccessInviteFriend");
    }

    private void SureExit(params object[] args)
    {
        GamePlayer.Instance.GetForceManager().ForceFubenManager.RequestExitForceFuben();
    }

    private void OnClickStorage()
    {
        GUIManager.Instance.ShowView<ForceAllocView>();
    }

    /// <summary>
    /// Runs when the leader's strip settles on an item. If that item has no chapter data, it
    /// becomes current and the manager's jump chapter is requested again. Re-centering on the
    /// chapter already shown does nothing. Otherwise the manager is told to switch to the new
    /// chapter.
    /// </summary>
    private void OnCenterChapter(GameObject go)
    {
        if (!m_ChapterDic.ContainsKey(go))
        {
            return;
        }
        if (m_ChapterDic[go].m_ChapterData == null)
        {
            currentChapterObj = m_ChapterDic[go];
            GamePlayer.Instance.GetForceManager().ForceFubenManager.LeaderSetUnion(GamePlayer.Instance.GetForceManager().ForceFubenManager.m_UIJumpChapter);
            return;
        }
        if (CurrentShowChapter == m_ChapterDic[go].m_ChapterData.m_chapter)
        {
            return;
        }
        currentChapterObj = m_ChapterDic[go];
        GamePlayer.Instance.GetForceManager().ForceFubenManager.LeaderSetUnion(currentChapterObj.m_ChapterData.m_chapter);
        RefreshFubenLog();
    }

    public override EscapeState OnEscape()
    {
        OnClickBtnClose();
        // Escape does the same as the close button and returns Wait, since the view closes only
        // after the confirm.
        return EscapeState.Wait;
    }

    /// <summary>
    /// Fills the log for CurrentShowChapter, reusing pooled labels first and cloning the template
    /// once the pool runs out. Entries whose text is empty are hidden or skipped. Labels past the
    /// log's length are hidden.
    /// </summary>
    private void RefreshFubenLog()
    {
        List<ForceFubenLog> logList = GamePlayer.Instance.GetForceManager().ForceFubenManager.GetFubenLogListByChapterId(CurrentShowChapter);
        for (int i = 0; i < logList.Count; i++)
        {
            if (i < m_LogLblList.Count)
            {
                string logStr = GamePlayer.Instance.GetForceManager().ForceFubenManager.GetLogStr(logList[i].m_Content);
                if (logStr == string.Empty)
                {
                    m_LogLblList[i].gameObject.SetActive(false);
                    continue;
                }
                m_LogLblList[i].gameObject.SetActive(true);
                m_LogLblList[i].text = logStr;
            }
            else
            {
                string logStr = GamePlayer.Instance.GetForceManager().ForceFubenManager.GetLogStr(logList[i].m_Content);
                if (logStr == string.Empty)
                {
                    continue;
                }
                UILabel lbl = CloneTemplate(m_LogTemplate.gameObject).GetComponent<UILabel>();
                lbl.gameObject.SetActive(true);
                lbl.text = logStr;
                m_LogLblList.Add(lbl);
            }
        }

        for (int i = logList.Count; i < m_LogLblList.Count; i++)
        {
            m_LogLblList[i].gameObject.SetActive(false);
        }
        m_LogGrid.Reposition();
        m_LogScrollView.ResetPosition();
        // When the log is taller than its view, it scrolls to the bottom end.
        if (m_LogScrollView.shouldMoveVertically)
        {
            m_LogScrollView.SetDragAmount(0, 1, false);
        }
    }


    /// <summary>
    /// Fills the three slots from TeamData in order and hides the slots with no member. Only the
    /// leader sees the fight button. The invite button shows for the leader while the team has
    /// fewer than 3 members.
    /// </summary>
    public void SetPlayerList()
    {
          UnionPveData data = GamePlayer.Instance.GetForceManager().ForceFubenManager.TeamData;
        int memberCount = data.team.Count;
        for (int i = 0; i < m_PlayerList.Count; i++)
        {
            if (i < memberCount)
            {
                m_PlayerList[i].SetData(data.team[i].@char);
            }
            else
            {
                m_PlayerList[i].SetData(null);
            }
        }
        m_BtnFight.gameObject.SetActive(GamePlayer.Instance.GetForceManager().ForceFubenManager.m_TeamIdentity == ForceFubenTeamIdentity.Leader);
        m_BtnInvite.gameObject.SetActive(memberCount < 3 && GamePlayer.Instance.GetForceManager().ForceFubenManager.m_TeamIdentity == ForceFubenTeamIdentity.Leader);
        m_PlayerGrid.Reposition();
    }

    #region Player

    /// <summary>
    /// One team slot showing a member's name, fight value and head; it holds the member's data for
    /// kick and fight value updates.
    /// </summary>
    internal class Player
    {
        public GameObject m_GameObject;

        private UILabel m_LblFightValue;
        private UILabel m_LblName;
        private UIButton m_BtnKick;
        private UISprite m_SpHead;

        public CharInfoData m_Data;

        public Player(GameObject go)
        {
            m_GameObject = go;

            m_LblFightValue = UIHelper.GetChild<UILabel>(go, "lblFightValue");
            m_LblName = UIHelper.GetChild<UILabel>(go, "lblName");
            m_BtnKick = UIHelper.GetChild<UIButton>(go, "btnKick");
            m_SpHead = go.GetComponent<UISprite>();
            EventDelegate.Add(m_BtnKick.onClick, OnClickKick);
        }

        /// <summary>
        /// A null argument hides the slot but leaves the previous m_Data in place.
        /// </summary>
        public void SetData(CharInfoData data)
        {
            if (data == null)
            {
                m_GameObject.SetActive(false);
                return;
            }
            m_GameObject.SetActive(true);
            m_Data = data;
            m_LblName.text = data.name;
            m_LblFightValue.text = data.fightValue.ToString();
            m_SpHead.spriteName = DataManager.Instance.PlayerDescContainer.GetMiddleHead(data.playerId);
            if (GamePlayer.Instance.GetForceManager().ForceFubenManager.m_TeamIdentity == ForceFubenTeamIdentity.Leader)
            {
                // The leader gets a kick button on every slot except their own.
                m_BtnKick.gameObject.SetActive(data.cid != GamePlayer.Instance.Cid);
            }
            else
            {
                m_BtnKick.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The button handler only opens the confirm dialog; the overload below, passed as its
        /// callback, sends the kick request.
        /// </summary>
        private void OnClickKick()
        {
            if (m_Data != null)
            {
                GUIManager.Instance.ShowConfirmView("ForceKickMember", OnClickKick, null);
            }
        }

        private void OnClickKick(params object[] args)
        {
            GamePlayer.Instance.GetForceManager().ForceFubenManager.ReqKickMember(m_Data.cid);
        }

        public void Hide()
        {
            m_GameObject.SetActive(false);
        }

        public void Show()
        {
            m_GameObject.SetActive(true);
        }

        /// <summary>
        /// The caller checks that m_Data is set before calling this.
        /// </summary>
        public void SetFightValue(int num)
        {
            m_LblFightValue.text = num.ToString();
            m_Data.fightValue = num;
        }
    }

    #endregion

    #region Chapter

    /// <summary>
    /// One chapter panel made of five level slots, children "1" to "5" of its object; it is used
    /// both for the strip items and the member panel.
    /// </summary>
    internal class ForceFubenChapter
    {
        public GameObject m_GameObject;
        private List<ForceFubenLevel> m_LevelList;
        /// <summary>
        /// Null until Refresh finds a description, and again after OnHide; OnCenterChapter treats
        /// null as "not loaded yet".
        /// </summary>
        public UnionFBChapterDesc m_ChapterData;

        private ForceFubenView m_View;

        public ForceFubenChapter(GameObject go, ForceFubenView view)
        {
            m_GameObject = go;
            m_View = view;
            m_LevelList = new List<ForceFubenLevel>();
            for (int i = 0; i < 5; i++)
            {
                m_LevelList.Add(new ForceFubenLevel(UIHelper.GetChild(go, (i + 1).ToString())));
            }
        }

        public void Show()
        {
            m_GameObject.SetActive(true);
        }

        public void Hide()
        {
            m_GameObject.SetActive(false);
        }

        /// <summary>
        /// Returns the first slot whose level data matches id, or null if none matches.
        /// </summary>
        public ForceFubenLevel GetLevel(int id)
        {
            for (int i = 0; i < m_LevelList.Count; i++)
            {
                if (m_LevelList[i].m_LevelData.m_chapter == id)
                {
                    return m_LevelList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the server state for the chapter, lets the view update its boss and log panel,
        /// then marks each slot's progress. The chapter is expected to have at least five level
        /// descriptions, since slots index the list directly.
        /// </summary>
        public void SetUIData(int chapter)
        {
            UnionChapterData data = GamePlayer.Instance.GetForceManager().ForceFubenManager.GetDataByChapter(chapter);

            m_View.RefreshLevelData(data);
            List<UnionFBDesc> levels = DataManager.Instance.UnionFBDescContainer.GetChapterLevels(chapter);
            // A cleared chapter marks every slot as passed; SetProgress(0) returns before it reads
            // any level data, so slots need none yet.
            if (data.isOver)
            {
                for (int i = 0; i < m_LevelList.Count; i++)
                {
                    m_LevelList[i].SetProgress(0);
                }
            }
            else
            {
                for (int i = 0; i < m_LevelList.Count; i++)
                {
                    // The level data is assigned first, so progress compares against this
                    // chapter's levels.
                    m_LevelList[i].Refresh(levels[i]);
                    m_LevelList[i].SetProgress(data.pveId);
                }
            }
            for (int i = 0; i < m_LevelList.Count; i++)
            {
                m_LevelList[i].Refresh(levels[i]);
            }
        }

        /// <summary>
        /// Loads the chapter description and its level descriptions into the slots without drawing
        /// progress. If the chapter has no description, the slots keep their previous levels.
        /// </summary>
        public void Refresh(int chapter)
        {
            m_ChapterData = DataManager.Instance.UnionFBChapterDescContainer.GetData(chapter);
            if (m_ChapterData == null)
            {
                return;
            }
            var tempData = DataManager.Instance.UnionFBDescContainer.GetChapterLevels(chapter);
            if (tempData != null)
            {
                for (int i = 0; i < m_LevelList.Count; i++)
                {
                    m_LevelList[i].Refresh(tempData[i]);
                }
            }
        }
    }

    #endregion

    #region ForceFubenLevel
    /// <summary>
    /// One level slot: head sprite, a pass marker and an animation for the level now being fought.
    /// </summary>
    internal class ForceFubenLevel
    {
        public GameObject m_GameObject;
        public UISprite m_SpHead;
        public UnionFBDesc m_LevelData;
        private GameObject m_Animation;
        private GameObject m_PassObj;

        public ForceFubenLevel(GameObject go)
        {
            m_GameObject = go;
            m_SpHead = UIHelper.GetChild<UISprite>(go, "spHead");
            m_Animation = UIHelper.GetChild(go, "animation");
            m_PassObj = UIHelper.GetChild(go, "pass");
        }

        public void Refresh(UnionFBDesc data)
        {
            m_LevelData = data;
            m_SpHead.spriteName = data.m_levelHead;
        }

        /// <summary>
        /// fightLevel is the chapter's current level id, with 0 meaning fully cleared. For example,
        /// with current id 1003 and slots 1001 to 1005, the first two show as passed, 1003 plays
        /// the animation, and 1004 and 1005 are drawn black.
        /// </summary>
        public void SetProgress(int fightLevel)
        {
            if (fightLevel == 0)
            {
                m_SpHead.color = Color.white;
                m_PassObj.SetActive(true);
                m_Animation.SetActive(false);
                return;
            }
            if (fightLevel > m_LevelData.m_levelId)
            {
                m_PassObj.SetActive(true);
                m_SpHead.color = Color.white;
                m_Animation.SetActive(false);
            }
            else if (fightLevel == m_LevelData.m_levelId)
            {
                m_SpHead.color = Color.white;
                m_PassObj.SetActive(false);
                m_Animation.SetActive(true);
            }
            else
            {
                m_PassObj.SetActive(false);
                m_SpHead.color = Color.black;
                m_Animation.SetActive(false);
            }
        }
    }
    #endregion

}
