/*
 * Main force battle window: a horizontal selector of three items switches between the captain,
 * fight and rank pages, and a team page replaces the whole main panel when a captain slot is
 * opened. Logic events from the battle manager are routed to the matching page. Each frame, the
 * fight page's timer is ticked while that page is visible. m_nShowIndex tracks the current page,
 * and only when it is 0 on show are the pages' data flags cleared and the fight page reopened.
 */
using UnityEngine;

public class ForceBattleView : IView
{
    #region wgt and parent
    private GameObject m_objMain;

    private GameObject m_objFight;
    private ForceBattleView_Fight m_Fight;

    private GameObject m_objCaptain;
    private ForceBattleView_Captain m_Captain;

    private GameObject m_objRank;
    private ForceBattleView_Rank m_Rank;

    private GameObject m_objTeam;
    private ForceBattleView_Team m_Team;

    /// <summary>
    /// Scale tweens of the three selector items; only the centred one is enabled.
    /// </summary>
    private TweenScale[] m_tcItem = new TweenScale[3];

    private UIButton m_btnHelp;
    private UIButton m_btnHide;
    private UIScrollViewYx m_svOp;
    /// <summary>
    /// Selector item 0, which opens the captain page; disabled and darkened in OnShow when the
    /// player has not joined.
    /// </summary>
    private UIScrollViewItemYx m_itemCaptain;
    #endregion

    #region manager and data

    public ForceBattleManager m_ForceBattleManager;
    /// <summary>
    /// 0 fight, 1 captain, 2 rank, 3 team; the exit button sets it back to 0, so the next show
    /// starts on the fight page.
    /// </summary>
    private int m_nShowIndex = 0;

    #endregion

    protected override void Init()
    {
        base.Init();
        m_ForceBattleManager = GamePlayer.Instance.GetForceManager().ForceBattleManager;
        NeedUpdate = true;
        WidgetInit();
    }

    protected override void OnShow()
    {
        base.OnShow();
        AddLogicEventListener(LogicEventType.ForceBattle_SelfTeam);
        AddLogicEventListener(LogicEventType.ForceBattle_AllTeam);
        AddLogicEventListener(LogicEventType.ForceBattle_Rank);
        AddLogicEventListener(LogicEventType.ForceBattle_OtherTeam);

        if (m_nShowIndex == 0)
        {
            // Clearing these flags makes each page request fresh data the next time it opens.
            m_Captain.m_bReqData = false;
            m_Fight.m_bReqData = false;
            m_Rank.m_bReqData = false;
            m_objTeam.SetActive(false);

            // When the selector is centred on another item, it is moved to item 1; when it is
            // already there or has no centred item, the fight page and its highlight are set
            // directly.
            if (m_svOp.centerItem != null && m_svOp.centerItem != m_svOp.scrollViewItems[1])
            {
                m_svOp.SetHorizontalTargetItemIndex(1);
            }
            else
            {
                OnBtnFightClick();
                for (int i = 0; i < 3; ++i)
                {
                    m_tcItem[i].enabled = i == 1;
                }
            }
            
        }

        if (m_ForceBattleManager.IfJoin)
        {
            // The collider and colour are set on every show, since joining can change between
            // shows.
            m_itemCaptain.gameObject.GetComponent<BoxCollider>().enabled = true;
            m_itemCaptain.mWidget.color = Color.white;
        }
        else
        {
            m_itemCaptain.gameObject.GetComponent<BoxCollider>().enabled = false;
            m_itemCaptain.mWidget.color = Color.black;
        }
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.ForceBattle_SelfTeam);
        RemoveLogicEventListener(LogicEventType.ForceBattle_AllTeam);
        RemoveLogicEventListener(LogicEventType.ForceBattle_Rank);
        RemoveLogicEventListener(LogicEventType.ForceBattle_OtherTeam);
    }

    public override void Update()
    {
        // UpdateTime is called only while the fight page is active.
        if (m_objFight.activeSelf)
        {
            m_Fight.UpdateTime();
        }
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.ForceBattle_SelfTeam)
        {
            m_Fight.UpdateTeam();
        }
        else if (package.EventType == LogicEventType.ForceBattle_AllTeam)
        {
            m_Captain.UpdateTeam();
        }
        else if (package.EventType == LogicEventType.ForceBattle_Rank)
        {
            m_Rank.UpdateRank();
        }
        else if (package.EventType == LogicEventType.ForceBattle_OtherTeam)
        {
            m_Team.OnGetOtherArray();
        }
    }

    #region widgetInit
    void WidgetInit() {

        m_objMain = GetChild("Bg");

        m_objFight = GetChild("Bg/Fight");
        m_Fight = new ForceBattleView_Fight(m_objFight);

        m_objCaptain = GetChild("Bg/Captain");
        m_Captain = new ForceBattleView_Captain(m_objCaptain,this);

        m_objRank = GetChild("Bg/Rank");
        m_Rank = new ForceBattleView_Rank(m_objRank);

        m_objTeam = GetChild("Team");
        m_Team = new ForceBattleView_Team(m_objTeam, this);

        for (int i = 0; i < 3; ++i)
        {
            // Each tween sits on a child named like its item, e.g. Bg/Op/1/1.
            m_tcItem[i] = GetChild(string.Format("Bg/Op/{0}/{1}",i,i)).GetComponent<TweenScale>();
        }

        m_svOp = this.GetChild<UIScrollViewYx>("Bg/Op");
        m_svOp.SetOnFinished(OnBtnOpClick);
        m_itemCaptain = GetChild("Bg/Op/0").GetComponent<UIScrollViewItemYx>();

        m_btnHelp = this.GetChild<UIButton>("Bg/Btn_Help");
        EventDelegate.Add(m_btnHelp.onClick, OnBtnRuleClick);

        m_btnHide = this.GetChild<UIButton>("Bg/Btn_Exit");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);

    }

    /// <summary>
    /// Runs when the selector finishes moving; the centred item's name 0, 1 or 2 picks the captain,
    /// fight or rank page. Any other name opens no page and highlights item 0.
    /// </summary>
    void OnBtnOpClick()
    {
        string i = m_svOp.centerItem.name;
        
        int nIndex = 0;
        switch (i)
        {
            case "0":
                OnBtnCaptainClick();
                nIndex = 0;
                break;
            case "1":
                OnBtnFightClick();
                nIndex = 1;
                break;
            case "2":
                OnBtnRankClick();
                nIndex = 2;
                break;
        }

        for (int n = 0; n < 3; ++n)
        {
            m_tcItem[n].enabled = n == nIndex;
        }   
    }

    /// <summary>
    /// Each page handler hides the other two pages; the chosen page's UpdateData activates it, as
    /// the captain page's does.
    /// </summary>
    void OnBtnFightClick() {
        m_nShowIndex = 0;
        m_objCaptain.SetActive(false);
        m_objRank.SetActive(false);
        m_Fight.UpdateData();
    }

    void OnBtnCaptainClick() {
        m_nShowIndex = 1;
        m_objFight.SetActive(false);
        m_objRank.SetActive(false);
        m_Captain.UpdateData();
    }

    void OnBtnRankClick() {
        m_nShowIndex = 2;
        m_objFight.SetActive(false);
        m_objCaptain.SetActive(false);
        m_Rank.UpdateData();
    }

    void OnBtnRuleClick() {
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, string.Empty);
    }

    /// <summary>
    /// Called by a captain slot with its team index; hides the whole main panel until OnTeamHide
    /// restores it.
    /// </summary>
    public void OnShowTeam(int team) {
        m_nShowIndex = 3;
        m_objMain.SetActive(false);
        m_Team.UpdateData(team);
    }

    public void OnTeamHide() {
        m_objTeam.SetActive(false);
        m_objMain.SetActive(true);
    }

    void OnBtnHideClick() {
        m_nShowIndex = 0;
        Hide();
    }

    #endregion
}
