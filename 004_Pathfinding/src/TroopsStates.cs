/*
 * Defines the per-soldier states of a troops finite-state machine. Each state reads its
 * TroopsUnit, and through it the owning Troops group action. CheckTransitions returns the next
 * StateID, or m_eID to stay. Enter starts the matching animation, and Update drives timers or
 * movement through the unit's SetVel, UpdateMove and UpdateRotation. Group death is checked first
 * in every CheckTransitions override here. Attack, attack-idle and escape cycle back through
 * attack-approach.
 */
using UnityEngine;

public class TroopsStateIdle : FSMState
{
    TroopsUnit m_kOwner;
    public TroopsStateIdle(StateID eID,GameObject kGameObject):base(eID,kGameObject)
    {
        m_kOwner = kGameObject.GetComponent<TroopsUnit>();
    }
    /// <summary>
    /// Under GROUP_ATTACK, units whose EMili is MT_Qi or MT_Qiang go straight to the attack state,
    /// and all others approach first. Under move or stand, the unit moves only if it has not yet
    /// reached its target.
    /// </summary>
    public override StateID CheckTransitions()
    {
        if (m_kOwner.GetOwner().GetGroupAction() == Troops.Action.GROUP_DEATH)
        {
            return StateID.TROOPS_SID_DEATH;
        }

        switch(m_kOwner.GetOwner().GetGroupAction())
        {
            case Troops.Action.GROUP_ATTACK:
                {
                    if (m_kOwner.GetEMili() == EMili.MT_Qi || m_kOwner.GetEMili() == EMili.MT_Qiang)
                    {
                        return StateID.TROOPS_SID_ATTACK;
                    }
                    else
                    {
                        return StateID.TROOPS_SID_ATTACK_APPROACH;
                    }
                }
            case Troops.Action.GROUP_MOVE:
            case Troops.Action.GROUP_STAND:
                {
                    if (!m_kOwner.ArriveTarget())
                    {
                        return StateID.TROOPS_SID_MOVE;
                    }
                    else
                    {
                        // Already at the target, so it stays idle.
                        break;
                    }
                }
        }
        return m_eID;
    }
    public override void Enter()
    {
        m_kOwner.PlayIdle();
    }
}

public class TroopsStateFollow : FSMState
{
    TroopsUnit m_kOwner;
    public TroopsStateFollow(StateID eID, GameObject kGameObject)
        : base(eID, kGameObject)
    {
        m_kOwner = kGameObject.GetComponent<TroopsUnit>();
    }
    /// <summary>
    /// Registered under TROOPS_SID_MOVE. GROUP_MOVE has no case, so the unit keeps following; under
    /// stand it returns to idle only once ArriveTarget holds.
    /// </summary>
    public override StateID CheckTransitions()
    {
        if (m_kOwner.GetOwner().GetGroupAction() == Troops.Action.GROUP_DEATH)
        {
            return StateID.TROOPS_SID_DEATH;
        }
        switch (m_kOwner.GetOwner().GetGroupAction())
        {
            case Troops.Action.GROUP_ATTACK:
                {
                    if (m_kOwner.GetEMili() == EMili.MT_Qi || m_kOwner.GetEMili() == EMili.MT_Qiang)
                    {
                        return StateID.TROOPS_SID_ATTACK;
                    }
                    else
                    {
                        return StateID.TROOPS_SID_ATTACK_APPROACH;
                    }
                }
            case Troops.Action.GROUP_STAND:
                {
                    if (m_kOwner.ArriveTarget())
                    {
                        return StateID.TROOPS_SID_IDLE;
                    }
                    break;
                }
        }
        return m_eID;
    }
    public override void Enter()
    {
        m_kOwner.PlayMove();
    }
    public override void Update(float fDelta)
    {
        // Speed is proportional to the remaining distance, scaled by 5 and a random factor. At 2
        // units away the speed is 10 × 0.7..1.5, so between 7 and 15; the random factor keeps
        // soldiers in a group from moving in lockstep.
        Vector3 dir = (m_kOwner.GetTargetPos() - m_kOwner.GetPos());
        // Below 0.01 the velocity is left as it was. UpdateMove still runs, but it caps the step
        // at the remaining distance, so the unit does not overshoot.
        if (dir.magnitude > 0.01f)
        {
            float fMag = dir.magnitude * 5 * Random.Range(0.7f, 1.5f);
            Vector3 kVel = dir.normalized * fMag;
            // Argument order is (vertical, horizontal), and SetVel maps them back to z and x, so
            // kVel passes through unchanged.
            m_kOwner.SetVel(kVel.z, kVel.x);
        }
        m_kOwner.UpdateMove(fDelta);
        m_kOwner.UpdateRotation(fDelta);
        
    }
}

public class TroopsStateAttack : FSMState
{
    TroopsUnit m_kOwner;
    private float m_fAttackTimeTick = 0;
    float m_fLastEscapeTime = 0;
    public TroopsStateAttack(StateID eID, GameObject kGameObject)
        : base(eID, kGameObject)
    {
        m_kOwner = kGameObject.GetComponent<TroopsUnit>();
    }
    /// <summary>
    /// Checks for group death first, then an escape roll, then the distance to the target. It reads
    /// no other group action, so a group move does not pull the unit out of this state directly.
    /// </summary>
    public override StateID CheckTransitions()
    {
        if (m_kOwner.GetOwner().GetGroupAction() == Troops.Action.GROUP_DEATH)
        {
            return StateID.TROOPS_SID_DEATH;
        }

        // On each check there is a 10% chance to break off, but only when more than 3 real-time
        // seconds have passed since the last break. Of those breaks, 70% go to escape and 30% go
        // to attack-idle.
        if (Random.value < 0.1f && Time.realtimeSinceStartup - m_fLastEscapeTime > 3)
        {
            m_fLastEscapeTime = Time.realtimeSinceStartup;
            float fRidio = Random.value;
            if (fRidio < 0.7f)
            {
                return StateID.TROOPS_SID_ESCAPE;
            }
            else
            {
                return StateID.TROOPS_SID_ATTACK_IDLE;
            }
        }

        // With a target, the unit stays only while within m_SoldierMinAttackDist plus a 0.01
        // tolerance; farther away it approaches again. With no target it goes to idle.
        float fDist = 0;
        if (m_kOwner.GetDistToAttackTarget(out fDist))
        {
            if (fDist - CommonDefine.FightDefine.m_SoldierMinAttackDist > 0.01f)
            {
                return StateID.TROOPS_SID_ATTACK_APPROACH;
            }
        }
        else
        {
            return StateID.TROOPS_SID_IDLE;
        }
        


        return m_eID;
    }
    public override void Enter()
    {
        m_fAttackTimeTick = 0;
        m_kOwner.PlayAttack();
    }
    public override void Update(float fDelta)
    {
        m_fAttackTimeTick += fDelta;
        base.Update(fDelta);
    }
}

public class TroopsStateAttackIdle : FSMState
{
    TroopsUnit m_kOwner;
    private bool m_bIdleEnd = false;
    float m_fTimeTick = 0;
    public TroopsStateAttackIdle(StateID eID, GameObject kGameObject)
        : base(eID, kGameObject)
    {
        m_kOwner = kGameObject.GetComponent<TroopsUnit>();
    }
    /// <summary>
    /// Move or stand leave at once. Under GROUP_ATTACK the unit waits until Update has marked the
    /// pause finished, then goes back to approaching.
    /// </summary>
    public override StateID CheckTransitions()
    {
        switch (m_kOwner.GetOwner().GetGroupAction())
        {
            case Troops.Action.GROUP_DEATH:
                {
                    return StateID.TROOPS_SID_DEATH;
                }
            case Troops.Action.GROUP_ATTACK:
                {
                    if (m_bIdleEnd)
                    {
                        return StateID.TROOPS_SID_ATTACK_APPROACH;
                    }
                    break;
                }
            case Troops.Action.GROUP_MOVE:
            case Troops.Action.GROUP_STAND:
                {
                    return StateID.TROOPS_SID_MOVE;
                }
        }
        return m_eID;
    }
    public override void Enter()
    {
        m_bIdleEnd = false;
        m_fTimeTick = 0;
        m_kOwner.PlayIdle();
        base.Enter();
    }
    /// <summary>
    /// Accumulates frame time; after more than 3 seconds in this state, the pause ends.
    /// </summary>
    public override void Update(float fDelta)
    {
        if (!m_bIdleEnd)
        {
            m_fTimeTick += fDelta;
            if (m_fTimeTick > 3.0f)
            {
                m_bIdleEnd = true;
            }
        }
    }
}
public class TroopsStateAttackApproach : FSMState
{
    TroopsUnit m_kOwner;
    public TroopsStateAttackApproach(StateID eID, GameObject kGameObject)
        : base(eID, kGameObject)
    {
        m_kOwner = kGameObject.GetComponent<TroopsUnit>();
    }
    /// <summary>
    /// Switches to attack once the target is within the unit's range, checked on every call while
    /// the group attacks; without a target it keeps approaching.
    /// </summary>
    public override StateID CheckTransitions()
    {
        switch (m_kOwner.GetOwner().GetGroupAction())
        {
            case Troops.Action.GROUP_DEATH:
                {
                    return StateID.TROOPS_SID_DEATH;
                }
            case Troops.Action.GROUP_MOVE:
            case Troops.Action.GROUP_STAND:
                {
                    return StateID.TROOPS_SID_MOVE;
                }
            case Troops.Action.GROUP_ATTACK:
                {
                    float fDist = 0;
                    if (m_kOwner.GetDistToAttackTarget(out fDist))
                    {
                        // Range depends on unit type: 1 by default, jinRange (3) for MT_Qi and
                        // MT_Qiang, yuanRange (12) for MT_Ceshi and MT_Gong.
                        float fRange = 1;
                        if (m_kOwner.GetEMili() == EMili.MT_Qi || m_kOwner.GetEMili() == EMili.MT_Qiang)
                        {
                            fRange = TroopsUnit.jinRange;
                        }
                        else if (m_kOwner.GetEMili() == EMili.MT_Ceshi || m_kOwner.GetEMili() == EMili.MT_Gong)
                        {
                            fRange = TroopsUnit.yuanRange;
                        }

                        // A tolerance of 0.01 is allowed. For MT_Gong at 12.005, 12.005 - 12 =
                        // 0.005 < 0.01, so it attacks.
                        if (fDist - fRange < 0.01f)
                        {
                            return StateID.TROOPS_SID_ATTACK;
                        }
                    }
                    
                    break;
                    
                }
        }
        return m_eID;
    }
    public override void Enter()
    {
        m_kOwner.PlayMove();
    }

}

public class TroopsStateEscape : FSMState
{
    TroopsUnit m_kOwner;
    bool m_bEscapeEnd = false;
    Vector3 m_kEscapeTarget;
    public TroopsStateEscape(StateID eID, GameObject kGameObject) : base(eID, kGameObject)
    {
        m_kOwner = kGameObject.GetComponent<TroopsUnit>();

    }
    /// <summary>
    /// Under GROUP_ATTACK it waits for the escape run to finish before approaching again; move or
    /// stand leave immediately.
    /// </summary>
    public override StateID CheckTransitions()
    {
        switch (m_kOwner.GetOwner().GetGroupAction())
        {
            case Troops.Action.GROUP_DEATH:
                {
                    return StateID.TROOPS_SID_DEATH;
                }
            case Troops.Action.GROUP_ATTACK:
                {
                    if (m_bEscapeEnd)
                    {
                        return StateID.TROOPS_SID_ATTACK_APPROACH;
                    }
                    break;
                }
            case Troops.Action.GROUP_MOVE:
            case Troops.Action.GROUP_STAND:
                {
                    return StateID.TROOPS_SID_MOVE;
                }
        }
        return m_eID;
    }
    public override void Enter()
    {
        m_bEscapeEnd = false;
        // Picks a point within radius 5 of the group's position, in the XZ plane (the circle's y
        // becomes z), so each soldier scatters to its own spot.
        Vector2 randomPos = Random.insideUnitCircle * 5;
        m_kEscapeTarget = m_kOwner.GetOwner().GetPos();
        m_kEscapeTarget.x += randomPos.x;
        m_kEscapeTarget.z += randomPos.y;

        m_kOwner.PlayMove();
        base.Enter();
    }
    /// <summary>
    /// Moves at a fixed speed of 3 toward the escape point until it is within 0.1, then stops and
    /// sets the flag that CheckTransitions reads.
    /// </summary>
    public override void Update(float fDelta)
    {
        if (!m_bEscapeEnd)
        {
            Vector3 kDist = m_kEscapeTarget - m_kOwner.GetPos();
            if (kDist.magnitude < 0.1f)
            {
                m_bEscapeEnd = true;
                return;
            }
            
            // The escape point becomes the unit's target so that UpdateMove, which steps toward
            // m_kTargetPos, heads there. The point stays as the target after the state ends.
            m_kOwner.SetTargetPos(m_kEscapeTarget);
            Vector3 dir = (m_kEscapeTarget - m_kOwner.GetPos());
            dir = dir.normalized * 3;
            m_kOwner.SetVel(dir);
            m_kOwner.UpdateMove(fDelta);
            m_kOwner.UpdateRotation(fDelta);
        }
    }
    
}

public class TroopsStateDeath : FSMState
{
    TroopsUnit m_kOwner;
    float m_fTime = 0;
    public TroopsStateDeath(StateID eID, GameObject kGameObject)
        : base(eID, kGameObject)
    {
        m_kOwner = kGameObject.GetComponent<TroopsUnit>();
    }
    public override void Enter()
    {
        m_fTime = 0;
        
        m_kOwner.PlayDeath();
        m_kOwner.HideShadow();
    }
    /// <summary>
    /// Plays the death animation on Enter. After 5 seconds the object is deactivated, and Hide runs
    /// again on every later update.
    /// </summary>
    public override void Update(float fDelta)
    {
        m_fTime += fDelta;
        if (m_fTime > 5)
        {
            m_kOwner.Hide();
        }
    }
}
