/*
 * Automatic wandering for other players. Idle lasts a random 5 to 100 seconds, then the run heads
 * to a random reachable point. The run stops on arrival, on an invalid path or when a random run
 * time expires, whichever comes first.
 */
using UnityEngine;

public class OtherPlayerStateManager : CityFSMControl
{
    OtherPlayerControl m_PlayerControl;
    float totalIdleTime;
    float currentIdleTime;
    float totalRunTime;
    float currentRunTime;

    public OtherPlayerStateManager(GameObject role, SceneUnitType unitType):base(role,unitType)
	{
        m_PlayerControl = roleObj.GetComponent<OtherPlayerControl>();
		RoleStateIdle p0 = new RoleStateIdle(CityPlayerState.CITY_ROLE_IDLE, this);
        m_kMachine.AddState(p0);
        m_kMachine.SetDefaultState(p0);
		CityPlayerBaseState p = new RoleStateRun(CityPlayerState.CITY_ROLE_RUN, this);
        m_kMachine.AddState(p);  
    }

    public override bool CheckEndRun()
    {
        if(isEndRun)
        {
            return true;
        }

        if (nmAgent.path.status == NavMeshPathStatus.PathInvalid)
        {
            return true;
        }

        // The run timer advances only on frames where the run was not already ended by the flag or
        // an invalid path.
        currentRunTime += Time.deltaTime;
        if(currentRunTime >= totalRunTime)
        {
            return true;
        }

        if (nmAgent.remainingDistance <= 0.3f && Vector3.Distance(m_RoleTrans.position, nmAgent.destination) <= 0.3f)
        {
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
        // Float overload, so any time from 5 to 100 seconds, and the count restarts on each idle
        // entry.
        totalIdleTime = Random.Range(5.0f, 100.0f);
        currentIdleTime = 0.0f;
    }

    public override void EnterRun()
    {
        base.EnterRun();
        SetMoveTarget(m_PlayerControl.GetAutoRandomPoint());
        // The integer overload of Random.Range excludes the upper bound, so the run time is a
        // whole number from 2 to 59 seconds.
        totalRunTime = Random.Range(2, 60);
        currentRunTime = 0.0f;
    }    
}
