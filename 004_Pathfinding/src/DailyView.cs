using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 日常界面: sign-in (tab 0), daily tasks and activeness (tabs 1 and 4, one panel: the task rows
/// and the chest bar), achievements (tab 2) and the chapter star chests (tab 3). FunctionGuide
/// opens a tab with DailyView_SetIndex.
/// </summary>
public class DailyView : IView
{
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
    private GameObject m_ActivenessPanel;
    private GameObject m_AchievePanel;
    private GameObject m_ChapterAwardPanel;
    #endregion

    private List<SignInObj> m_SignInList = new List<SignInObj>();
    private Activeness m_Activeness;
    private AchieveWgt m_AchieveWgt;
    private ChapterStarPrize m_ChapterStarPrize;
    private int m_CurIndex = TAB_SIGN_IN;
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
        m_SignInTemp.SetActive(false);
        m_LblSignCount = GetChild<UILabel>("SignIn/lblCount");

        m_ActivenessPanel = GetChild("Activeness");
        m_Activeness = new Activeness(m_ActivenessPanel);
        m_AchievePanel = GetChild("Achieve");
        m_AchieveWgt = new AchieveWgt(m_AchievePanel);
        m_ChapterAwardPanel = GetChild("ChapterAward");
        m_ChapterStarPrize = new ChapterStarPrize(m_ChapterAwardPanel);
    }

    protected override void OnShow()
    {
        base.OnShow();
        AddLogicEventListener(LogicEventType.DailyView_SetIndex);
        AddLogicEventListener(LogicEventType.EveryDaySign);
        AddLogicEventListener(LogicEventType.Activeness_Update);
        AddLogicEventListener(LogicEventType.Achieve_Update);
        m_Activeness.AddEventListener();
        SetIndex(m_CurIndex);
    }

    protected override void OnHide()
    {
        base.OnHide();
        RemoveLogicEventListener(LogicEventType.DailyView_SetIndex);
        RemoveLogicEventListener(LogicEventType.EveryDaySign);
        RemoveLogicEventListener(LogicEventType.Activeness_Update);
        RemoveLogicEventListener(LogicEventType.Achieve_Update);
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
            SetIndex((int)package.EventObject[0]);
        }
        else if (package.EventType == LogicEventType.EveryDaySign)
        {
            // The reward was remembered by the slot that was signed; the reply confirms it.
            if (!string.IsNullOrEmpty(m_SignPopPrize))
            {
                RichPopManager.Instance.PopPrizeByAwardStr(m_SignPopPrize);
                m_SignPopPrize = null;
            }
            if (m_CurIndex == TAB_SIGN_IN)
            {
                RefreshSignIn();
            }
        }
        else if (package.EventType == LogicEventType.Activeness_Update)
        {
            if (m_CurIndex == TAB_DAILY_TASK || m_CurIndex == TAB_ACTIVENESS)
            {
                m_Activeness.RefreshView();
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
        if (index < 0 || index >= TAB_COUNT)
        {
            index = TAB_SIGN_IN;
        }
        m_CurIndex = index;

        m_SignInPanel.SetActive(index == TAB_SIGN_IN);
        m_ActivenessPanel.SetActive(index == TAB_DAILY_TASK || index == TAB_ACTIVENESS);
        m_ChapterAwardPanel.SetActive(index == TAB_CHAPTER_AWARD);
        if (index == TAB_ACHIEVE)
        {
            m_AchieveWgt.UpdateData();
        }
        else
        {
            m_AchieveWgt.HideWgt();
        }

        switch (index)
        {
            case TAB_SIGN_IN:
                RefreshSignIn();
                break;
            case TAB_DAILY_TASK:
            case TAB_ACTIVENESS:
                m_Activeness.RefreshView();
                break;
            case TAB_CHAPTER_AWARD:
                m_ChapterStarPrize.RefreshChapterPrize(GamePlayer.Instance.GetPveLevelManager().GetChapter());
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
        netData.LoginAwardData loginAward = GamePlayer.Instance.m_loginAwardData;
        if (loginAward == null)
        {
            return;
        }
        List<SignInDesc> descList = DataManager.Instance.SignInDescContainer.GetListByRound(loginAward.signRound);
        if (descList == null)
        {
            return;
        }

        for (int i = m_SignInList.Count; i < descList.Count; i++)
        {
            GameObject go = CloneTemplate(m_SignInTemp);
            go.name = string.Format("{0:D2}", descList[i].m_key);
            m_SignInList.Add(new SignInObj(go, descList[i], descList[i].m_key, this));
        }
        for (int i = 0; i < m_SignInList.Count; i++)
        {
            m_SignInList[i].m_CacheObj.SetActive(i < descList.Count);
            if (i < descList.Count)
            {
                m_SignInList[i].Refresh();
            }
        }
        m_LblSignCount.text = string.Format("{0}/{1}", loginAward.signInCnt, descList.Count);
        m_SignInGrid.Reposition();
    }

    private void OnClickTab(GameObject go)
    {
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
