using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves a spawned bullet effect. A TRANSFORM bullet homes on its target and reports one hit
/// (phase 0) on arrival; a POSITION bullet flies MoveDistance along the line to TargetPos and
/// reports each unit it passes through once. The owner's handler may fire the same bullet again
/// (a bounce); otherwise the bullet ends, reports OnDeactivatedEvent and goes back to the pool.
/// </summary>
public class TrajectoryControl : MonoBehaviour
{
    public enum TargetType
    {
        POSITION,
        TRANSFORM,
    }

    public delegate void CollisionHandler(TrajectoryControl e, GameObject hit, int phase);

    public event CollisionHandler OnCollisionEvent;
    public event EventHandler OnDeactivatedEvent;

    public TargetType TatType = TargetType.TRANSFORM;
    public Transform Target;
    public Vector3 TargetPos;
    public float MoveDistance;
    public float MoveSpeed;
    public int CollsionLayer;

    public MiliBase.Skill Skill;
    public MiliBase Owner;
    public MiliBase mainTarget;
    public int EjectionTimes;
    public int CurrentEjectionTimes;

    // A homing bullet closer than this has arrived.
    private const float ARRIVE_DISTANCE = 0.1f;

    private Vector3 m_StartPos;
    private float m_MovedDistance;
    private int m_FireCount;
    private bool m_IsFinished;
    private List<GameObject> m_HitList = new List<GameObject>();

    void OnEnable()
    {
        // Every (re)fire passes through here, since the effect is deactivated and replayed.
        m_FireCount++;
        m_StartPos = transform.position;
        m_MovedDistance = 0f;
        m_IsFinished = false;
        m_HitList.Clear();
    }

    void Update()
    {
        if (m_IsFinished)
        {
            return;
        }
        if (TatType == TargetType.TRANSFORM)
        {
            UpdateTransformTarget();
        }
        else
        {
            UpdatePositionTarget();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Only a line bullet hits what it passes through; a homing bullet hits its target alone.
        if (m_IsFinished || TatType != TargetType.POSITION || other == null)
        {
            return;
        }
        GameObject hit = other.gameObject;
        if (m_HitList.Contains(hit))
        {
            return;
        }
        m_HitList.Add(hit);
        RaiseCollision(hit, 0);
    }

    private void UpdateTransformTarget()
    {
        if (Target == null || !Target.gameObject.activeInHierarchy)
        {
            Deactivate();
            return;
        }

        Vector3 dest = Target.position;
        Vector3 offset = dest - transform.position;
        float step = MoveSpeed * Time.deltaTime;
        // A speed of 0 marks an instant bullet that lands at once.
        if (MoveSpeed <= 0f || offset.magnitude <= Mathf.Max(step, ARRIVE_DISTANCE))
        {
            transform.position = dest;
            int fireCount = m_FireCount;
            RaiseCollision(Target.gameObject, 0);
            // The handler re-fired this bullet at a new target: it keeps flying.
            if (fireCount != m_FireCount)
            {
                return;
            }
            Deactivate();
            return;
        }
        transform.position += offset.normalized * step;
        transform.forward = offset.normalized;
    }

    private void UpdatePositionTarget()
    {
        Vector3 dir = TargetPos - m_StartPos;
        dir.y = 0f;
        float step = MoveSpeed * Time.deltaTime;
        if (MoveSpeed <= 0f || m_MovedDistance + step >= MoveDistance)
        {
            step = Mathf.Max(0f, MoveDistance - m_MovedDistance);
            m_MovedDistance = MoveDistance;
        }
        else
        {
            m_MovedDistance += step;
        }

        if (dir.sqrMagnitude > 0f)
        {
            dir.Normalize();
            transform.position += dir * step;
            transform.forward = dir;
        }

        if (m_MovedDistance >= MoveDistance)
        {
            Deactivate();
        }
    }

    private void RaiseCollision(GameObject hit, int phase)
    {
        if (OnCollisionEvent != null)
        {
            OnCollisionEvent(this, hit, phase);
        }
    }

    private void Deactivate()
    {
        if (m_IsFinished)
        {
            return;
        }
        m_IsFinished = true;
        if (OnDeactivatedEvent != null)
        {
            OnDeactivatedEvent(this, EventArgs.Empty);
        }
        // A pooled bullet is reused by the next shot, which adds its own handlers.
        OnCollisionEvent = null;
        OnDeactivatedEvent = null;
        Target = null;
        mainTarget = null;
        Skill = null;
        Owner = null;
        EjectionTimes = 0;
        CurrentEjectionTimes = 0;
        gameObject.SetActive(false);
        EffectManager.Instance.HideEffect(transform);
    }
}
