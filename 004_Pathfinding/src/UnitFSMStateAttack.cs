/*
 * Melee attack state for one soldier. Enter picks one of two attack animations and a random time
 * limit of 1 to 8 seconds, Update counts elapsed time, and CheckTransitions chooses the next
 * state. Once the limit passes it forces an escape; otherwise it follows the army's action. Under
 * an attack action it may randomly break off, moves closer when the target is out of reach, or
 * stays.
 */
using UnityEngine;

/// <summary>
/// 攻击
/// </summary>
public class UnitFSMStateAttack : FSMState
{
    Unit m_kOwner;

    /// <summary>
    /// Seconds since Enter, compared against m_fMaxAttackTime.
    /// </summary>
    float m_fAttackTimeTick;
    float m_fLastEscapeTime;
    float m_fMaxAttackTime;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="eID"></param>
    /// <param name="kGameObject"></param>
    public UnitFSMStateAttack(StateID eID, GameObject kGameObject)
        : base(eID, kGameObject)
    {
        m_kOwner = kGameObject.GetComponent<Unit>();
    }

    /// <summary>
    /// 检测转移
    /// </summary>
    /// <returns></returns>
    public override StateID CheckTransitions()
    {
        if (m_fAttackTimeTick > m_fMaxAttackTime)
        {
            return StateID.UNIT_SID_ESCAPE;
        }

        if (m_kOwner.GetArmy().IsDead() || m_kOwner.GetIsDead())
        {
            return StateID.UNIT_SID_DEATH;
        }
        //根据兵团状态
        switch (m_kOwner.GetArmy().GetAction())
        {
            case Army.eGroupAction.GA_IDLE:
            case Army.eGroupAction.GA_MOVE:
                return StateID.UNIT_SID_MOVE;
            case Army.eGroupAction.GA_ATTACKLONG:
                if (m_kOwner.m_fireTime > 0)
                {
                    return StateID.UNIT_SID_ATTACK_LONGDISTANCE;
                }
                else
                {
                    return StateID.UNIT_SID_IDLE;
                }
            case Army.eGroupAction.GA_BEBEATBACK:
                return StateID.UNIT_SID_BEATBACK;
            case Army.eGroupAction.GA_BEDRAG:
                return StateID.UNIT_SID_BEDRAG;
            case Army.eGroupAction.GA_BERISE:
                return StateID.UNIT_SID_BERISE;
            case Army.eGroupAction.GA_WIN:
                return StateID.UNIT_SID_WIN;
            case Army.eGroupAction.GA_LOSE:
                return StateID.UNIT_SID_LOSE;
            default:
                float fDist = 0;
                // Each call makes a 10% roll, allowed at most once every 3 real seconds; a
                // successful roll goes to escape 70% of the time and to attack idle otherwise.
                // m_fLastEscapeTime starts at 0, so no roll succeeds in the first 3 seconds after
                // startup. The timestamp updates whichever way the second roll goes.
                if (UnityEngine.Random.value < 0.1f && Time.realtimeSinceStartup - m_fLastEscapeTime > 3)
                {
                    m_fLastEscapeTime = Time.realtimeSinceStartup;
                    if (UnityEngine.Random.value < 0.7f)
                    {
                        return StateID.UNIT_SID_ESCAPE;
                    }
                    else
                    {
                        return StateID.UNIT_SID_ATTACK_IDLE;
                    }
                }
                else if (m_kOwner.GetDistToAttackTarget(out fDist))
                {
                    // Being no more than 0.01 past m_SoldierMinAttackDist counts as in reach. The
                    // approach state uses the same 0.01 band, so at exactly that boundary neither
                    // state switches.
                    if (fDist - CommonDefine.FightDefine.m_SoldierMinAttackDist > 0.01f)
                    {
                        return StateID.UNIT_SID_ATTACK_APPROACH;
                    }
                    else
                    {
                        return m_eID;
                    }
                }
                else
                {
                    // With no target for this soldier, it drops back to idle.
                    return StateID.UNIT_SID_IDLE;
                }
        }
    }

    /// <summary>
    /// 进入状态
    /// </summary>
    public override void Enter()
    {
        m_fAttackTimeTick = 0;
        m_fMaxAttackTime = UnityEngine.Random.Range(1f, 8f);
        if (UnityEngine.Random.value < 0.5)
        {
            m_kOwner.PlayAnim("attack2");
        }
        else
        {
            m_kOwner.PlayAnim("attack1");
        }
    }

    public override void Update(float fDelta)
    {
        m_fAttackTimeTick += fDelta;
        base.Update(fDelta);
    }
}
