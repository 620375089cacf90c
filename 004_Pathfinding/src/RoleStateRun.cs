/*
 * Run state mirroring the idle one: it switches back to idle when the controller's CheckEndRun is
 * true.
 */
using UnityEngine;

public class RoleStateRun : CityPlayerBaseState
{
    public RoleStateRun(CityPlayerState eID, CityFSMControl kControl)
        :base(eID, kControl) { }

    public override void Enter()
    {
        m_kControl.EnterRun();
    }

    public override void Exit()
    {
        m_kControl.ExitRun();
    }
    
    public override CityPlayerState CheckTransitions()
    {
        if (m_kControl.CheckEndRun())
        {
            // Clearing isEndIdle keeps idle in place until a new move target or a subclass timer
            // ends it.
            m_kControl.isEndIdle = false;
            return CityPlayerState.CITY_ROLE_IDLE;
        }

        return m_eID;
    }

}
