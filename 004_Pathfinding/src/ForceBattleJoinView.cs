/*
 * Hosts the team-setup screen for joining a force battle. Three sub-panels (team list, member
 * picker and strategy picker) share one parent and hand control to each other through the public
 * callbacks at the bottom. Each time the view is shown, the team list appears with the other two
 * panels hidden. Server events are routed while the view is visible: the team list refreshes on
 * team data, the picker on the member list, and the view closes on a successful join. Listeners
 * are added in OnShow and removed in OnHide, so events are only handled while the view is visible.
 */
using UnityEngine;

public class ForceBattleJoinView : IView
{
    #region member
    private GameObject m_objTeam;
    private ForceBattleJoinView_Team m_Team;
    private GameObject m_objSelect;
    private ForceBattleJoinView_Select m_Select;
    private GameObject m_obJStrategy;
    private ForceBattleJoinView_Strategy m_Strategy;

    #endregion

    #region function override
    protected override void Init()
    {
        base.Init();
        WidgetInit();
    }

    protected override void OnShow()
    {
        base.OnShow();
        AddLogicEventListener(LogicEventType.ForceBattle_AllTeam);
        AddLogicEventListener(LogicEventType.Force_MemberList);
        AddLogicEventListener(LogicEventType.ForceBattle_JoinSucced);

        // Reopening always starts on the team list, even if a sub-panel was open when the view was
        // last hidden.
        m_objSelect.SetActive(false);
        m_obJStrategy.SetActive(false);

        m_Team.UpdateData();
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.ForceBattle_AllTeam);
        RemoveLogicEventListener(LogicEventType.Force_MemberList);
        RemoveLogicEventListener(LogicEventType.ForceBattle_JoinSucced);
        base.OnHide();
    }

    /// <summary>
    /// Force_MemberList is the reply to the request that the member picker sends the first time it
    /// opens, and it fills that picker.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if(package.EventType == LogicEventType.ForceBattle_AllTeam)
        {
            m_Team.UpdateTeam();
        }
        else if(package.EventType == LogicEventType.Force_MemberList)
        {
            m_Select.UpdateMember();
        }
        else if(package.EventType == LogicEventType.ForceBattle_JoinSucced)
        {
            Hide();
        }
    }
    #endregion
    #region function
    private void WidgetInit()
    {
        m_objTeam = GetChild("Team");
        m_Team = new ForceBattleJoinView_Team(m_objTeam, this);

        m_objSelect = GetChild("MemberHall");
        m_Select = new ForceBattleJoinView_Select(m_objSelect, this);

        m_obJStrategy = GetChild("Strategy");
        m_Strategy = new ForceBattleJoinView_Strategy(m_obJStrategy, this);
    }
    #endregion

    #region
    /// <summary>
    /// Only the team index is passed on to the picker.
    /// </summary>
    public void OnShowSelect(int team, int pos)
    {
        m_Select.UpdateData(team);
    }

    /// <summary>
    /// Closing either sub-panel rebuilds the team list, so edits made to the local team data show
    /// up there.
    /// </summary>
    public void OnSelectHide()
    {
        m_Team.UpdateTeam();
    }

    public void OnShowStrategy()
    {
        m_Strategy.UpdateData();
    }

    public void OnStrategyHide()
    {
        m_Team.UpdateTeam();
    }

    public void HideView()
    {
        Hide();
    }
    #endregion


}
