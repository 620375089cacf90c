/*
 * Player-driven controller. SetMoveTarget starts a run toward a point, and the overload that takes
 * a callback invokes it when the character arrives. For the main player, it sends PathFinding true
 * when a path starts and false on arrival.
 */
using UnityEngine;

public class RoleStateManager : CityFSMControl
{
    CommonVoidDelegate m_ReachTargetCallBack;
    public RoleStateManager(GameObject role, SceneUnitType unitType):base(role,unitType)
	{
		RoleStateIdle p0 = new RoleStateIdle(CityPlayerState.CITY_ROLE_IDLE, this);
        m_kMachine.AddState(p0);
        m_kMachine.SetDefaultState(p0);
		CityPlayerBaseState p = new RoleStateRun(CityPlayerState.CITY_ROLE_RUN, this);
        m_kMachine.AddState(p);
    }

    public void SetMoveTarget(Vector3 target,CommonVoidDelegate callBack)
    {   
        m_ReachTargetCallBack = callBack;
        // Within 0.6 units no path is started: the run is marked ended and the callback fires
        // immediately.
        if (CheckNeedPathing(target))
        {
            isEndIdle = true;
            nmAgent.SetDestination(target);
            if (m_UnitType == SceneUnitType.MainPlayer)
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.PathFinding, true);
            }
        }
    }

    public override void SetMoveTarget(Vector3 position)
    {
        // A plain move drops any pending callback, so a later arrival cannot fire one from an
        // earlier PathFinding request; the base method still ignores targets under 0.5 units.
        m_ReachTargetCallBack = null;
        base.SetMoveTarget(position);
    }

    private bool CheckNeedPathing(Vector3 target)
    {
        if (Vector3.Distance(target, m_RoleTrans.position) <= 0.6f)
        {
            isEndRun = true;
            ReachCallBack();
            return false;
        }
        return true;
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

        if (nmAgent.remainingDistance <= 0.3f && Vector3.Distance(m_RoleTrans.position, nmAgent.destination) <= 0.3f)
        {
            ReachCallBack();
            return true;
        }
        return false;
    }

    private void ReachCallBack()
    {
        if (m_UnitType == SceneUnitType.MainPlayer)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.PathFinding, false);
        }
        if(m_ReachTargetCallBack != null)
        {
            m_ReachTargetCallBack();
            // Cleared after the call so later arrivals do not invoke it again.
            m_ReachTargetCallBack = null;
        }
    }
}
