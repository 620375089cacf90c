/*
 * Walks an NPC along a patrol route. InitData loads the route and builds an NPCStateManager, whose
 * run state calls SeekNextPoint for the next waypoint and whose idle state asks GetIdleTime how
 * long to wait. The route runs forward to the last point and back to the first, counting a loop at
 * each end, until EndPatrol removes this component.
 */
using UnityEngine;

public class NPCControl : CityUnitControl
{
    NPCStateManager m_RoleSM;
    WayPointDesc m_PatrolWay;
    private Vector3 m_CurTarget;
   
    /// <summary>
    /// -1 means no waypoint has been chosen yet, so the first SeekNextPoint takes index 0 through
    /// the plain step branch.
    /// </summary>
    int m_CurWayPointIndex = -1;
    int m_LoopTime = 0;
    bool m_IsForward = true;
    bool m_IsTalking = false;


	private void Update()
	{
		if(m_RoleSM != null)
			m_RoleSM.Update(Time.deltaTime);
	}

    public override void InitData(SceneUnit unit)
    {
        base.InitData(unit);
        SceneNpc sceneNPC = unit as SceneNpc;
        m_PatrolWay = DataManager.Instance.WayPointDescContainer.GetData(sceneNPC.BaseData.m_patrolId);
        m_Agent.speed = m_PatrolWay.m_speed;
        m_RoleSM = new NPCStateManager(gameObject, SceneUnitType.NPC);
    }	

    public override void MoveTo(Vector3 target)
    {
        target = CalculateTarget(target);
        if (target != CommonDefine.INVALID_POINT)
        {
            m_RoleSM.SetMoveTarget(target);
        }
    }

    public void SeekNextPoint()
    {
        // Example with four points and loopTimes 1: indices go 0,1,2,3; turning at 3 counts loop 1
        // and continues 2,1,0; at 0 the count equals 1, so the patrol ends. A loopTimes of 0 never
        // ends a looping route.
        if (m_IsForward && m_CurWayPointIndex == m_PatrolWay.m_way.Length - 1)
        {
            if (!m_PatrolWay.m_isLoop || (m_PatrolWay.m_loopTimes != 0 && m_LoopTime == m_PatrolWay.m_loopTimes))
            {
                EndPatrol();
                return;
            }
            m_LoopTime++;
            m_CurWayPointIndex -= 1;
            m_IsForward = false;
        }
        else if (!m_IsForward && m_CurWayPointIndex == 0)
        {
            if (!m_PatrolWay.m_isLoop || (m_PatrolWay.m_loopTimes != 0 && m_LoopTime == m_PatrolWay.m_loopTimes))
            {
                EndPatrol();
                return;
            }
            m_LoopTime++;
            m_CurWayPointIndex += 1;
            m_IsForward = true;
        }
        else
        {
            m_CurWayPointIndex = m_IsForward ? m_CurWayPointIndex+1 : m_CurWayPointIndex-1;
        }
        Vector4 point = m_PatrolWay.m_way[m_CurWayPointIndex];
        m_CurTarget = new Vector3(point.x,point.y,point.z);
        MoveTo(m_CurTarget);
    }

    public float GetIdleTime()
    {
        // -1 makes NPCStateManager.CheckEndIdle wait with no time limit while talking; 0 ends the
        // idle at once before the first waypoint.
        if(m_IsTalking)
        {
            return -1;
        }
        if(m_CurWayPointIndex == -1)
        {
            return 0;
        }
        if (m_CurWayPointIndex >= 0 && m_PatrolWay.m_way.Length > m_CurWayPointIndex)
        {
            if (m_PatrolWay.m_isLoop)
            {
                if (m_LoopTime < m_PatrolWay.m_loopTimes || m_PatrolWay.m_loopTimes == 0)
                {
                    if (m_CurWayPointIndex == m_PatrolWay.m_way.Length - 1)
                    {
                        // The waypoint's w value is the wait, and the cycle time is added at the
                        // last point while loops remain.
                        return m_PatrolWay.m_way[m_CurWayPointIndex].w + m_PatrolWay.m_cycleTime;
                    }
                }
            }
            return m_PatrolWay.m_way[m_CurWayPointIndex].w;
        }
        return -1;
    }

    public void OnTalk()
    {
        m_Transform.LookAt(GamePlayer.Instance.GetSceneManager().MainPlayer.m_Transform);
        m_IsTalking = true;
        // Forcing isEndRun stops the run without marking the target reached, so OnTalkFinish
        // resumes toward the same waypoint.
        m_RoleSM.isEndRun = true;
    }

    public void OnTalkFinish()
    {
        m_IsTalking = false;
        MoveTo(m_CurTarget);
    }

    private void EndPatrol()
    {
        m_RoleSM = null;
		m_Unit.InitAnimation();
        Destroy(this);
    }

}
