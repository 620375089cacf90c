/*
 * Controls another player's character in one of two modes chosen by SetControl: automatic
 * wandering driven by OtherPlayerStateManager, or a RoleStateManager moved by MoveTo calls. Update
 * runs whichever manager exists.
 */
using UnityEngine;

public class OtherPlayerControl : CityUnitControl {

    private OtherPlayerStateManager m_AutoRoleSM;
    private RoleStateManager m_SyncSM;

	private void Update()
	{
        if (m_AutoRoleSM != null)
        {
            m_AutoRoleSM.Update(Time.deltaTime);
        }
        else if (m_SyncSM != null)
        {
            m_SyncSM.Update(Time.deltaTime);
        }
		
	}

    /// <summary>
    /// Each call replaces both managers with new ones, so any movement in progress and any
    /// state-machine state are dropped.
    /// </summary>
    public void SetControl(bool isAuto)
    {
        if (isAuto)
        {
            m_AutoRoleSM = new OtherPlayerStateManager(gameObject, SceneUnitType.OtherPlayer);
            m_SyncSM = null;
        }
        else
        {
            m_AutoRoleSM = null;
            m_SyncSM = new RoleStateManager(gameObject, SceneUnitType.OtherPlayer);
        }
    }

	
	public override void MoveTo(Vector3 target)
	{
        // MoveTo acts only in the non-automatic mode, because automatic wandering picks its own
        // targets.
        if(m_SyncSM == null)
        {
            return;
        }
        if (m_Agent.path.status == NavMeshPathStatus.PathInvalid)
        {
            Debuger.LogWarning("NavMesh path is Invalid, start pos : " + m_Agent.transform.position);
        }
        target = CalculateTarget(target);
        if (m_SyncSM != null && target != CommonDefine.INVALID_POINT)
        {
            m_SyncSM.SetMoveTarget(target);
        }
	}

    public Vector3 GetAutoRandomPoint()
    {
        Vector3 target = GamePlayer.Instance.GetSceneManager().GetRandomPoint(m_Unit.Id);
        // Falls back to the born point when the agent's last path is invalid or when no NavMesh
        // point is found near the random target.
        if(m_Agent.path.status == NavMeshPathStatus.PathInvalid)
        {
            return GamePlayer.Instance.GetSceneManager().GetBornPoint();
        }
        target = CalculateTarget(target);
        if(target == CommonDefine.INVALID_POINT)
        {
            target = GamePlayer.Instance.GetSceneManager().GetBornPoint();
        }
        return target;        
    }
}
