/*
 * SetIndex drives the screen: it clamps the tab, shows one panel, refreshes only that tab and sets
 * the toggles. OnShow reopens the tab kept in m_CurIndex. Server events refresh a tab only while
 * it is the current one, so a tab that was not current is rebuilt when it is chosen again. Task
 * and chapter rows are cloned once per id into dictionaries and reused, and their claim buttons
 * send requests whose replies come back as those same events. A sign-in slot stores its reward
 * through SetSignPopPrize before it requests, and the EveryDaySign reply pops it once.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 日常界面: sign-in (tab 0), the daily tasks (tab 1: type-2 tasks, a finished one is claimed with
/// finishTask), achievements (tab 2), the chapter awards (tab 3: one row per ChapAward chapter, a
/// passed chapter is claimed with chapterAward, as MainUI's daily dot counts them) and activeness
/// (tab 4: the activeness rows and the chest bar). FunctionGuide opens a tab with DailyView_SetIndex.
/// </summary>
public class DailyView : IView
{
    /// <summary>
    /// Tab indexes match the children found as "Tabs/Tab" + i and the value carried by
    /// DailyView_SetIndex.
    /// </summary>
    public const int TAB_SIGN_IN = 0;
    public const int TAB_DAILY_TASK = 1;
    public const int TAB_ACHIEVE = 2;
    public const int TAB_CHAPTER_AWARD = 3;
    public const int TAB_ACTIVENESS = 4;
    private const int TAB_COUNT = 5;

    #region NGUI UI
    private GameObject[] m_Tabs = new GameObject[TAB_COUNT];
    private GameObject m_SignInPanel;
    private GameObject m_SignInTemp;
    private UIGrid m_SignInGrid;
    private UILabel m_LblSignCount;
    private GameObject m_DailyTaskPanel;
    private UIGrid m_DailyTaskGrid;
    private GameObject m_DailyTaskTemp;
    private GameObject m_ActivenessPanel;
    private GameObject m_AchievePanel;
    private GameObject m_ChapterAwardPanel;
    private UIGrid m_ChapterAwardGrid;
    private GameObject m_ChapterAwardTemp;
    #endregion

    /// <summary>
    /// Sign-in slots pooled across rounds; only the first descList.Count of them are active.
    /// </summary>
    private List<SignInObj> m_SignInList = new List<SignInObj>();
    /// <summary>
    /// Activeness and AchieveWgt build their own content in the panels given to them; this view
    /// only switches, refreshes and forwards listener calls to them.
    /// </summary>
    private Activeness m_Activeness;
    private AchieveWgt m_AchieveWgt;
    /// <summary>
    /// One row per task template id; a row made once is kept and is hidden when its task is missing
    /// from the current list.
    /// </summary>
    private Dictionary<int, GameObject> m_DailyTaskRows = new Dictionary<int, GameObject>();
    /// <summary>
    /// One row per chapter key, created on the first chapter refresh and kept afterwards.
    /// </summary>
    private Dictionary<int, GameObject> m_ChapterAwardRows = new Dictionary<int, GameObject>();
    /// <summary>
    /// Kept across hide and show, so the screen reopens on its last tab; it starts on sign-in.
    /// </summary>
    private int m_CurIndex = TAB_SIGN_IN;
    /// <summary>
    /// Award string of the slot being signed; null once it has popped.
    /// </summary>
    private string m_SignPopPrize;

    protected override void Init()
    {
        base.Init();
        m_Layer = UILayer.Layer1;

        UIButton btnClose = GetChild<UIButton>("btnClose");
        EventDelegate.Add(btnClose.onClick, OnClickClose);

        for (int i = 0; i < TAB_COUNT; i++)
        {
            m_Tabs[i] = GetChild("Tabs/Tab" + i);
            UIEventListener.Get(m_Tabs[i]).onClick = OnClickTab;
        }

        m_SignInPanel = GetChild("SignIn");
        m_SignInGrid = GetChild<UIGrid>("SignIn/Grid");
        m_SignInTemp = GetChild("SignIn/Grid/SignItem");
        // The templates stay hidden; only their clones are shown.
        m_SignInTemp.SetActive(false);
        m_LblSignCount = GetChild<UILabel>("SignIn/lblCount");

        m_DailyTaskPanel = GetChild("DailyTask");
        m_DailyTaskGrid = GetChild<UIGrid>("DailyTask/Grid");
        m_DailyTaskTemp = GetChild("DailyTask/Grid/TaskItem");
        m_DailyTaskTemp.SetActive(false);

        m_ActivenessPanel = GetChild("Activeness");
        m_Activeness = new Activeness(m_ActivenessPanel);
        m_AchievePanel = GetChild("Achieve");
        m_AchieveWgt = new AchieveWgt(m_AchievePanel);
        m_ChapterAwardPanel = GetChild("ChapterAward");
        m_ChapterAwardGrid = GetChild<UIGrid>("ChapterAward/Grid");
        m_ChapterAwardTemp = GetChild("ChapterAward/Grid/ChapterItem");
        m_ChapterAwardTemp.SetActive(false);
    }

    protected override void OnShow()
    {
        base.OnShow();
        AddLogicEventListener(LogicEventType.DailyView_SetIndex);
        AddLogicEventListener(LogicEventType.EveryDaySign);
        AddLogicEventListener(LogicEventType.Activeness_Update);
        AddLogicEventListener(LogicEventType.Achieve_Update);
        AddLogicEventListener(LogicEventType.Day_Task_Update);
        AddLogicEventListener(LogicEventType.ChapterAward_Recieve);
        // Activeness registers its own listeners, added and removed together with this view's.
        m_Activeness.AddEventListener();
        // Reopens the last tab; SetIndex also refreshes that tab's content.
        SetIndex(m_CurIndex);
    }

    protected override void OnHide()
    {
        base.OnHide();
        RemoveLogicEventListener(LogicEventType.DailyView_SetIndex);
        RemoveLogicEventListener(LogicEventType.EveryDaySign);
        RemoveLogicEventListener(LogicEventType.Activeness_Update);
        RemoveLogicEventListener(LogicEventType.Achieve_Update);
        RemoveLogicEventListener(LogicEventType.Day_Task_Update);
        RemoveLogicEventListener(LogicEventType.ChapterAward_Recieve);
        m_Activeness.RemoveEventListener();
    }

    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        if (package.EventType == LogicEventType.DailyView_SetIndex)
        {
            // The event's first object is the tab index, unboxed as int; SetIndex replaces an
            // out-of-range value.
            SetIndex((int)package.EventObject[0]);
        }
        else if (package.EventType == LogicEventType.EveryDaySign)
        {
            // The reward was remembered by the slot that was signed; the reply confirms it.
            if (!string.IsNullOrEmpty(m_SignPopPrize))
            {
                // Popped once and cleared, so a second EveryDaySign without a new sign does not
                // pop it again.
                RichPopManager.Instance.PopPrizeByAwardStr(m_SignPopPrize);
                m_SignPopPrize = null;
            }
            // Refreshed only while visible; otherwise SetIndex refreshes it when the tab is
            // chosen.
            if (m_CurIndex == TAB_SIGN_IN)
            {
                RefreshSignIn();
            }
        }
        else if (package.EventType == LogicEventType.Activeness_Update)
        {
            if (m_CurIndex == TAB_ACTIVENESS)
            {
                m_Activeness.RefreshView();
            }
        }
        else if (package.EventType == LogicEventType.Day_Task_Update)
        {
            if (m_CurIndex == TAB_DAILY_TASK)
            {
                RefreshDailyTask();
            }
        }
        else if (package.EventType == LogicEventType.ChapterAward_Recieve)
        {
            if (m_CurIndex == TAB_CHAPTER_AWARD)
            {
                RefreshChapterAward();
            }
        }
        else if (package.EventType == LogicEventType.Achieve_Update)
        {
            if (m_CurIndex == TAB_ACHIEVE)
            {
                m_AchieveWgt.UpdateData();
            }
        }
    }

    /// <summary>
    /// Called by a sign-in slot before its request goes out; the reward pops when the server
    /// confirms with EveryDaySign.
    /// </summary>
    public void SetSignPopPrize(string award)
    {
        m_SignPopPrize = award;
    }

    private void SetIndex(int index)
    {
        // An out-of-range index falls back to sign-in, so 5 or -1 gives 0.
        if (index < 0 || index >= TAB_COUNT)
        {
            index = TAB_SIGN_IN;
        }
        m_CurIndex = index;

        // Achievements have no panel toggle here: AchieveWgt.UpdateData runs on its tab and
        // HideWgt runs on every other tab.
        m_SignInPanel.SetActive(index == TAB_SIGN_IN);
        m_DailyTaskPanel.SetActive(index == TAB_DAILY_TASK);
        m_ActivenessPanel.SetActive(index == TAB_ACTIVENESS);
        m_ChapterAwardPanel.SetActive(index == TAB_CHAPTER_AWARD);
        if (index == TAB_ACHIEVE)
        {
            m_AchieveWgt.UpdateData();
        }
        else
        {
            m_AchieveWgt.HideWgt();
        }

        // Achievements are not in this switch because they were updated just above.
        switch (index)
        {
            case TAB_SIGN_IN:
                RefreshSignIn();
                break;
            case TAB_DAILY_TASK:
                RefreshDailyTask();
                break;
            case TAB_ACTIVENESS:
                m_Activeness.RefreshView();
                break;
            case TAB_CHAPTER_AWARD:
                RefreshChapterAward();
                break;
        }

        for (int i = 0; i < TAB_COUNT; i++)
        {
            UIToggle toggle = m_Tabs[i].GetComponent<UIToggle>();
            if (toggle != null)
            {
                toggle.value = i == index;
            }
        }
    }

    /// <summary>
    /// One slot per day of the current round; slots are cloned once and reused.
    /// </summary>
    private void RefreshSignIn()
    {
        // Without login data the slots stay as they were.
        netData.LoginAwardData loginAward = GamePlayer.Instance.m_loginAwardData;
        if (loginAward == null)
        {
            return;
        }
        // A round the sign-in table does not list also leaves the slots unchanged.
        List<SignInDesc> descList = DataManager.Instance.SignInDescContainer.GetListByRound(loginAward.signRound);
        if (descList == null)
        {
            return;
        }

        // Each slot is built with the desc and key at its index when it is cloned; later refreshes
        // call Refresh on it without new data.
        for (int i = m_SignInList.Count; i < descList.Count; i++)
        {
            GameObject go = CloneTemplate(m_SignInTemp);
            // Key 3 becomes "03", so the names compare in day order up to 99.
            go.name = string.Format("{0:D2}", descList[i].m_key);
            m_SignInList.Add(new SignInObj(go, descList[i], descList[i].m_key, this));
        }
        for (int i = 0; i < m_SignInList.Count; i++)
        {
            // Slots beyond a shorter round are hidden rather than destroyed.
            m_SignInList[i].m_CacheObj.SetActive(i < descList.Count);
            if (i < descList.Count)
            {
                m_SignInList[i].Refresh();
            }
        }
        // Three signs in a 7-day round show "3/7".
        m_LblSignCount.text = string.Format("{0}/{1}", loginAward.signInCnt, descList.Count);
        m_SignInGrid.Reposition();
    }

    /// <summary>
    /// One row per daily task, named after the task id: its name and description, the claim
    /// button while it is finished and the claimed mark once completed.
    /// </summary>
    private void RefreshDailyTask()
    {
        // Every row is hidden first and only rows for the current tasks are shown again.
        foreach (GameObject row in m_DailyTaskRows.Values)
        {
            row.SetActive(false);
        }
        List<Task> taskList = GamePlayer.Instance.GetTaskManager().GetDailyTasks();
        for (int i = 0; i < taskList.Count; i++)
        {
            Task task = taskList[i];
            GameObject row;
            if (!m_DailyTaskRows.TryGetValue(task.TempId, out row))
            {
                row = CloneTemplate(m_DailyTaskTemp);
                row.name = task.TempId.ToString();
                // Copied into a local so the handler, which is attached once when the row is made,
                // keeps this task's id.
                int taskId = task.TempId;
                UIEventListener.Get(UIHelper.GetChild(row, "btnGet")).onClick = delegate(GameObject go)
                {
                    NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().ReqFinishTask(taskId);
                };
                m_DailyTaskRows.Add(task.TempId, row);
            }
            row.SetActive(true);
            UIHelper.GetChild<UILabel>(row, "lblName").text = task.BaseData.m_name;
            UIHelper.GetChild<UILabel>(row, "lblDesc").text = task.BaseData.m_desc;
            // The claim button shows only in Finished and the mark only in Completed; any other
            // state shows neither.
            UIHelper.GetChild(row, "btnGet").SetActive(task.State == TASK_STATE.Finished);
            UIHelper.GetChild<UILabel>(row, "btnGet/Label").text = DataManager.Instance.LanguageContainer.GetText("GetReward");
            UIHelper.GetChild<UILabel>(row, "lblGot").text = DataManager.Instance.LanguageContainer.GetText("HaveGottenReward");
            UIHelper.GetChild(row, "lblGot").SetActive(task.State == TASK_STATE.Completed);
        }
        m_DailyTaskGrid.Reposition();
    }

    /// <summary>
    /// One row per ChapAward chapter, named after the chapter: its name and first award, the claim
    /// button for a passed chapter (before the current one) not yet claimed, and the claimed mark.
    /// </summary>
    private void RefreshChapterAward()
    {
        PVELevelManager pveManager = GamePlayer.Instance.GetPveLevelManager();
        int curChapter = pveManager.GetChapter();
        // Every chapter in the table gets a row on the first refresh, and none are hidden
        // afterwards.
        foreach (ChapAwardDesc desc in DataManager.Instance.ChapAwardDesContainer.ChapAwardDescDic.Values)
        {
            GameObject row;
            if (!m_ChapterAwardRows.TryGetValue(desc.m_key, out row))
            {
                row = CloneTemplate(m_ChapterAwardTemp);
                row.name = desc.m_key.ToString();
                // Copied into a local so the handler, which is attached once, keeps this chapter's
                // key.
                int chapter = desc.m_key;
                UIEventListener.Get(UIHelper.GetChild(row, "btnGet")).onClick = delegate(GameObject go)
                {
                    NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendChapterAwardReceive(chapter);
                };
                // Only the first award is shown, set once at creation; a chapter with no award
                // keeps the template's icon.
                if (desc.m_award.Length > 0)
                {
                    new ItemIcon(UIHelper.GetChild(row, "ItemIcon")).RefreshIcon(desc.m_award[0]);
                }
                m_ChapterAwardRows.Add(desc.m_key, row);
            }
            row.SetActive(true);
            bool claimed = pveManager.ChapAwardList.Contains(desc.m_key);
            UIHelper.GetChild<UILabel>(row, "lblName").text = DataManager.Instance.ChapterDescContainer.GetName(desc.m_key);
            // A chapter is claimable when unclaimed and below the current one: with current
            // chapter 4, chapters 1 to 3 can be claimed and chapter 4 cannot.
            UIHelper.GetChild(row, "btnGet").SetActive(!claimed && desc.m_key < curChapter);
            // The labels are reset from the language table on every refresh.
            UIHelper.GetChild<UILabel>(row, "btnGet/Label").text = DataManager.Instance.LanguageContainer.GetText("GetReward");
            UIHelper.GetChild<UILabel>(row, "lblGot").text = DataManager.Instance.LanguageContainer.GetText("HaveGottenReward");
            UIHelper.GetChild(row, "lblGot").SetActive(claimed);
        }
        m_ChapterAwardGrid.Reposition();
    }

    private void OnClickTab(GameObject go)
    {
        // The clicked object is matched to its tab by reference; an unknown object does nothing.
        for (int i = 0; i < TAB_COUNT; i++)
        {
            if (m_Tabs[i] == go)
            {
                SetIndex(i);
                return;
            }
        }
    }

    private void OnClickClose()
    {
        Hide();
    }
}
