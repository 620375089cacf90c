/*
 * Drives the snatch screen. On show it fills the fight value, the remaining fight count and the
 * lineup tip from the snatch manager, rebuilds the opponent list unless m_bInit is set, and
 * subscribes to snatch logic events that re-run those refresh steps while the view is visible.
 * Each frame, Update shows a countdown worked out from the manager's refuse duration and its start
 * time. Opponent rows are pooled in m_nEnemyList and reused across refreshes. The change-opponent
 * button is disabled on click and re-enabled by a named one-second real-time timer, which OnHide
 * and OnDestroy cancel by that same name.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 抢夺视图
/// </summary>
public class SnatchView : IView {

    // 自己
    private UILabel         m_lblRemainFightTime;       // 剩余战斗次数
    private UIButton        m_btnAddTime;               // 增加战斗次数按钮
    private UIButton        m_btnArray;                 // 队伍布阵按钮
    private GameObject      m_objArrayTip;              // 需要设置队伍的提示
    private UIButton        m_btnChangeEnemy;           // 换一批按钮
    private UILabel         m_lblFightValue;            // 战斗力
    private UILabel         m_lblRefuseFightTime;       // 拒绝战斗时间

    // 对手
    private GameObject      m_objEnemyTemplate;         // Enemy预设
    private UIGrid          m_gridEnemy;
    private UIScrollView    m_svEnemy;
    private GameObject      m_objNoEnemyTip;            // 没有对手提示
    private GameObject      m_objFloatintReport;        // 浮动战报界面widget
    private SnatchView_FloatingReport m_FloatingReport; // 浮动战报界面
    private GameObject m_objPopReport;                  // 弹出战报界面widget 
    private SnatchView_Report m_PopReport;              // 弹出战报界面

    private SnatchManager   m_SnatchManager;
    /// <summary>
    /// Pool of opponent rows cloned from the template. It only grows, and rows beyond the current
    /// opponent count are hidden rather than removed.
    /// </summary>
    private List<SnatchView_EnemyItem> m_nEnemyList = new List<SnatchView_EnemyItem>();
    /// <summary>
    /// When true, OnShow skips the opponent refresh. UpdateEnemy resets it to false and
    /// OnBtnHideClick sets it to true.
    /// </summary>
    private bool m_bInit;

    protected override void Init()
    {
        m_IsAudio = false;
        m_IsStack = true;
        m_Layer   = UILayer.Default;
        NeedUpdate = true;

        WidgetInit();

        // The manager is cached once here and then read by Update every frame and by InitData and
        // UpdateEnemy.
        m_SnatchManager = GamePlayer.Instance.GetSnatchManager();
    }

    /// <summary>
    /// Escape first closes the pop-up report if it is open and returns Wait, so the view stays. A
    /// later escape with no report showing hides the view.
    /// </summary>
    public override EscapeState OnEscape()
    {
        if (m_PopReport.m_IsShow)
        {
            m_PopReport.HideWgt();
            return EscapeState.Wait;
        }
        Hide();
        return EscapeState.Hide;
    }
    protected override void OnShow()
    {
        base.OnShow();
        AudioManager.Instance.Play2DSound("Sound_130001");

        // Both report widgets are refreshed on every show, so they reflect the current report
        // state before any report event arrives.
        m_FloatingReport.Init();
        m_PopReport.UpdateInfo();

        // 初始化数据
        InitData();

        // Re-enables the change button in case the view was hidden while its timer was pending.
        // OnHide destroys that timer, so without this the button would stay disabled.
        EnableChangeEnemy();

        if (!m_bInit)
        { 
            // 刷新对手信息
            UpdateEnemy();
        }
       
        AddLogicEventListener(LogicEventType.Snatch_ReportChange);      // 监听战报改变事件
        AddLogicEventListener(LogicEventType.Snatch_FightTimeChange);   // 监听战斗次数改变事件
        AddLogicEventListener(LogicEventType.Snatch_Enemy);             // 监听对手信息
        AddLogicEventListener(LogicEventType.Snacth_EnemyList);
    }
    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.Snatch_ReportChange);      // 监听战报改变事件
        RemoveLogicEventListener(LogicEventType.Snatch_FightTimeChange);   // 监听战斗次数改变事件
        RemoveLogicEventListener(LogicEventType.Snatch_Enemy);             // 监听对手信息
        RemoveLogicEventListener(LogicEventType.Snacth_EnemyList);
        // Cancels the pending re-enable timer by name; OnShow restores the button state instead.
        TimerManager.Instance.Destroy("SnatchView_EnableChangeEnemy");

        base.OnHide();
    }

    protected override void OnDestroy()
    {
        TimerManager.Instance.Destroy("SnatchView_EnableChangeEnemy");
    }

    /// <summary>
    /// Report changes refresh both report widgets, opponent events rebuild the list and fight-count
    /// changes rerun InitData. Other event types fall through with no action.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.Snatch_ReportChange)
        {
            m_FloatingReport.Update();
            m_PopReport.UpdateInfo();
        }
        else if (package.EventType == LogicEventType.Snatch_Enemy)
        {
            UpdateEnemy();
        }
        else if (package.EventType == LogicEventType.Snatch_FightTimeChange)
        {
            InitData();
        }
    }

    public override void Update()
    {
        // Remaining seconds are the manager's duration minus the real seconds elapsed since its
        // start time, truncated to a whole number. For example, a duration of 300 with start 1000
        // and realtimeSinceStartup 1120.7 gives 300 - 120 = 180.
        long nRemainFightTime = m_SnatchManager.GetRefuseFightTime();
        long nTime = nRemainFightTime - (long)(Time.realtimeSinceStartup - m_SnatchManager.GetRefuseStartTime());
        // Zero or a negative value hides the label, so it disappears once the countdown runs out.
        if (nTime <= 0)
        {
            m_lblRefuseFightTime.gameObject.SetActive(false);
        }
        else
        {
            m_lblRefuseFightTime.text = CommonHelper.GetTimeSpan(nTime);
            m_lblRefuseFightTime.gameObject.SetActive(true);
        }
    }

    private void WidgetInit()
    {
        // 浮动战报框
        m_objFloatintReport = GetChild("FloatintReport");
        // The floating report gets OnBtnShowReportClick as its callback, which lets it open the
        // pop-up report.
        m_FloatingReport = new SnatchView_FloatingReport(m_objFloatintReport, OnBtnShowReportClick);

        // 弹出战报框
        m_objPopReport = GetChild("PopReport");
        m_PopReport = new SnatchView_Report(m_objPopReport);

        m_lblRemainFightTime = this.GetChild<UILabel>("ShowPanel/Self/Lbl_TimeLeft");
        m_lblFightValue = this.GetChild<UILabel>("ShowPanel/Self/Lbl_FightValue/lblFightNum");
        m_lblRefuseFightTime = this.GetChild<UILabel>("ShowPanel/Self/Lbl_RefuseFight");

        m_btnAddTime = this.GetChild<UIButton>("ShowPanel/Self/Btn_AddTime");
        EventDelegate.Add(m_btnAddTime.onClick, OnBtnAddTimeClick);

        m_btnArray = this.GetChild<UIButton>("ShowPanel/Self/Btn_Array");
        EventDelegate.Add(m_btnArray.onClick, OnBtnArrayClick);
        // The tip is the lineup button's child named Sprite, and InitData toggles it.
        m_objArrayTip = UIHelper.GetChild(m_btnArray.gameObject, "Sprite");
        
        m_btnChangeEnemy = this.GetChild<UIButton>("ShowPanel/Self/Btn_ChangeEnemy");
        EventDelegate.Add(m_btnChangeEnemy.onClick, OnBtnChangeEnemyClick);

        // The template row sits inside the grid; each clone becomes one opponent row.
        m_objEnemyTemplate = GetChild("ShowPanel/EnemyPanel/UIGrid/enemyTemplate");
        m_gridEnemy = this.GetChild<UIGrid>("ShowPanel/EnemyPanel/UIGrid");
        m_svEnemy   = this.GetChild<UIScrollView>("ShowPanel/EnemyPanel");
        m_objNoEnemyTip = GetChild("ShowPanel/EnemyPanel/Lbl_NoEnemy");
    }

    private void InitData()
    {
        m_lblFightValue.text = GamePlayer.Instance.GetSnatchManager().FightValue.ToString();
        m_lblRemainFightTime.text = m_SnatchManager.GetEnableSnatchTimes().ToString();

        // 检测布阵是否挤满
        int nSize = GamePlayer.Instance.GetHeroManager().HeroList.Count > 5 ? 5 : GamePlayer.Instance.GetHeroManager().HeroList.Count;

        if (m_SnatchManager.TeamData.Count < nSize)
        {
            m_objArrayTip.SetActive(true);
        }
        else
        {
            m_objArrayTip.SetActive(false);
        }
    }

    /// <summary>
    /// Reuses existing rows by index and clones new ones only when the manager has more opponents
    /// than rows, then hides the surplus. For example, 4 rows and 2 opponents update rows 0–1 and
    /// hide rows 2–3.
    /// </summary>
    private void UpdateEnemy()
    {
        for (int i = 0; i < m_SnatchManager.EnemyList.Count; i++)
        {
            if (m_nEnemyList.Count <= i)
            {
                GameObject team = CloneTemplate(m_objEnemyTemplate);
                SnatchView_EnemyItem item = new SnatchView_EnemyItem(team); 
                m_nEnemyList.Add(item);
            }
            m_nEnemyList[i].UpdateData(m_SnatchManager.EnemyList[i]);
        }

        for (int i = m_SnatchManager.EnemyList.Count; i < m_nEnemyList.Count; i++)
        {
            m_nEnemyList[i].HideItem();
        }

        m_objNoEnemyTip.SetActive(m_SnatchManager.EnemyList.Count == 0);

        // Reposition runs after rows are updated or hidden so the layout uses their final state;
        // the scroll view is then reset to its start.
        m_gridEnemy.Reposition();
        m_svEnemy.ResetPosition();

        m_bInit = false;
    }

    private void OnBtnChangeEnemyClick()
    {
        AudioManager.Instance.Play2DSound("Sound_130026");
        // Sends the change request, then blocks repeat clicks for one real-time second until the
        // named timer calls EnableChangeEnemy.
        m_SnatchManager.SendChangeEnemy();
        // 切换对手按钮禁用
        m_btnChangeEnemy.enabled = false;
        TimerManager.Instance.AddRealTimer("SnatchView_EnableChangeEnemy", 1f, EnableChangeEnemy);
    }

    private void EnableChangeEnemy()
    {
        m_btnChangeEnemy.enabled = true;
    }

    private void OnBtnArrayClick()
    {
        GUIManager.Instance.ShowView<SnatchTeamView>();
    }

    private void OnBtnAddTimeClick()
    {
        // Fills BuyNumsPopView's static purchase settings before showing it, so the pop-up opens
        // with the snatch context, its buy limits and gold as currency.
        BuyNumsPopView.eBuyType = BuyNumsPopView.BuyNumsType.QiangDuo;
        BuyNumsPopView.BuyTimesMax = m_SnatchManager.GetMaxEnaleBuyTimes();
        BuyNumsPopView.AlreadyBuyTimes = m_SnatchManager.BuyTimes;
        BuyNumsPopView.SetBuyType(BuyNumsPopView.BuyMoneyType.Gold);
        GUIManager.Instance.ShowView<BuyNumsPopView>();
    }

    private void OnBtnShowReportClick()
    {
        if (m_PopReport != null)
        {
            AudioManager.Instance.Play2DSound("Sound_130026");
            m_PopReport.ShowWgt();
        }
    }

    private void OnBtnHideClick()
    {
        // Sets m_bInit so the next OnShow keeps the existing opponent list instead of refreshing
        // it.
        Hide();
        m_bInit = true;
        AudioManager.Instance.Play2DSound("Sound_130002");
    }
}
