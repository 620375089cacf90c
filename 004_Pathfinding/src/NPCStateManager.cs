/*
 * NPC variant of the idle/run controller. Idle lasts for the time NPCControl.GetIdleTime returns.
 * A run ends on arrival, which marks the target reached so that the next run entry asks NPCControl
 * for a new waypoint.
 */
using UnityEngine;

public class NPCStateManager : CityFSMControl
{
    NPCControl m_NpcControl;
    /// <summary>
    /// Starts true so the first run fetches the first waypoint; it stays false when a run is cut
    /// short, so the next run keeps the same target.
    /// </summary>
    bool m_IsReachTarget = true;

    float totalIdleTime;
    float currentIdleTime;

    public bool IsForceIdle;

    public NPCStateManager(GameObject role, SceneUnitType unitType):base(role,unitType)
	{
        m_NpcControl = roleObj.GetComponent<NPCControl>();
		RoleStateIdle p0 = new RoleStateIdle(CityPlayerState.CITY_ROLE_IDLE, this);
        m_kMachine.AddState(p0);
        m_kMachine.SetDefaultState(p0);
		CityPlayerBaseState p = new RoleStateRun(CityPlayerState.CITY_ROLE_RUN, this);
        m_kMachine.AddState(p);
    }

    public override bool CheckEndRun()
    {
        if (isEndRun)
        {
            return true;
        }

        if (nmAgent.path.status == NavMeshPathStatus.PathInvalid)
        {
            return true;
        }

        // Arrival needs both the agent's remaining distance and the straight-line distance to the
        // destination to be within 0.3 units.
        if (nmAgent.remainingDistance <= 0.3f && Vector3.Distance(m_RoleTrans.position, nmAgent.destination) <= 0.3f)
        {
            m_IsReachTarget = true;
            return true;
        }
        return false;
    }

    public override bool CheckEndIdle()
    {
        if(isEndIdle)
        {
            return true;
        }
        if (totalIdleTime == -1)
            return false;
        currentIdleTime += Time.deltaTime;
        if (currentIdleTime >= totalIdleTime)
        {
            return true;
        }
        return false;
    }

    public override void EnterIdle()
    {
        base.EnterIdle();
        currentIdleTime = 0.0f;
        totalIdleTime = m_NpcControl.GetIdleTime();
    }

    public override void EnterRun()
    {
        base.EnterRun();
        if (m_IsReachTarget)
        {
            m_NpcControl.SeekNextPoint();
            m_IsReachTarget = false;
        }
    }
}
