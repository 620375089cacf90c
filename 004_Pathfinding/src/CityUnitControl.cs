/*
 * Adds a NavMeshAgent on Awake and gives subclasses a shared path helper. CalculateTarget turns a
 * requested point into a reachable one or returns CommonDefine.INVALID_POINT. Each MoveTo override
 * checks for that value before handing the target to its state manager.
 */
using UnityEngine;

public class CityUnitControl : MonoBehaviour
{
    public static float MOVESPEED = 10.0f;
    protected SceneUnit m_Unit;
    protected NavMeshAgent m_Agent;
	protected Transform m_Transform;
    public float m_MoveSpeed = 10.0f;
    public float m_AngularSpeed = 800.0f;
	public float m_Acceleration = 300.0f;

    protected virtual void Awake()
    {
        m_Transform = transform;
        // The agent is created here, so the speed fields' current values are copied in once;
        // SetMoveSpeed keeps the field and the agent in step afterwards.
        m_Agent = gameObject.AddComponent<NavMeshAgent>();
        m_Agent.speed = m_MoveSpeed;
        m_Agent.acceleration = m_Acceleration;
        m_Agent.angularSpeed = m_AngularSpeed;
        //avoid other agent block
        m_Agent.radius = 0.01f;
    }

    public virtual void InitData(SceneUnit unit)
    {
        m_Unit = unit;
    }

    public virtual void MoveTo(Vector3 target)
    {
       
    }

    public virtual Vector3 CalculateTarget(Vector3 target)
    {
        // If no path can be calculated, the target snaps to the nearest NavMesh point within 30
        // units, and INVALID_POINT is returned when none is found.
        if (!m_Agent.CalculatePath(target, m_Agent.path))
        {
            NavMeshHit hit;
            bool result = NavMesh.SamplePosition(target, out hit, 30.0f, 21);
            target = result ? hit.position : CommonDefine.INVALID_POINT;
        }

        return target;
    }

    public void SetWalkableLayer(int layer)
    {
        m_Agent.walkableMask = layer;
    }

    protected virtual void OnDestroy()
    {
        m_Unit = null;
        if(m_Agent != null)
        {
            Destroy(m_Agent);
        }
    }

    public void SetMoveSpeed(float speed)
    {
        m_Agent.speed = speed;
        m_MoveSpeed = speed;
    }
}
