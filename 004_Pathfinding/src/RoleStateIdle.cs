/*
 * Idle state: passes Enter and Exit to the controller and switches to run when CheckEndIdle is
 * true.
 */
using UnityEngine;

public class RoleStateIdle : CityPlayerBaseState
{
    public RoleStateIdle(CityPlayerState eID, CityFSMControl kControl)
        : base(eID, kControl) { }

    public override void Enter()
    {
        m_kControl.EnterIdle();
    }

    public override void Exit()
    {
        m_kControl.ExitIdle();
    }

    public override CityPlayerState CheckTransitions()
    {
        if (m_kControl.CheckEndIdle())
        {
            // Clearing isEndRun keeps an earlier stop request from ending the new run at once.
            m_kControl.isEndRun = false;
            return CityPlayerState.CITY_ROLE_RUN;
        }

        return m_eID;
    }
}
