/*
 * Pauses a soldier between attacks for three seconds in the stand animation. Enter resets the
 * timer and the done flag, and Update counts to 3 seconds before setting the flag. Under an attack
 * action, CheckTransitions returns to approaching the target only once the flag is set. Other army
 * actions leave at once, whatever the timer shows.
 */
using UnityEngine;

/// <summary>
/// 攻击间歇待机
/// </summary>
public class UnitFSMStateAttackIdle : FSMState
{
    Unit m_kOwner;
    bool m_bIdleEnd;
    float m_fTimeTick;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="eID"></param>
    /// <param name="kGameObject"></param>
    public UnitFSMStateAttackIdle(StateID eID, GameObject kGameObject)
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
            case Army.eGroupAction.GA_ATTACK:
                // The soldier stays until the 3-second pause is over, even under an attack action.
                if (m_bIdleEnd)
                {
                    return StateID.UNIT_SID_ATTACK_APPROACH;
                }
                else
                {
                    return m_eID;
                }
            case Army.eGroupAction.GA_ATTACKLONG:
                // With shots left the ranged state is chosen; with none the soldier goes idle.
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
                return m_eID;
        }
    }

    /// <summary>
    /// 进入状态
    /// </summary>
    public override void Enter()
    {
        m_bIdleEnd = false;
        m_fTimeTick = 0;
        m_kOwner.PlayAnim("stand");
        base.Enter();
    }

    public override void Update(float fDelta)
    {
        if (!m_bIdleEnd)
        {
            m_fTimeTick += fDelta;
            // Once set, the flag stays true and the timer stops until the next Enter.
            if (m_fTimeTick > 3)
            {
                m_bIdleEnd = true;
            }
        }
    }
}
