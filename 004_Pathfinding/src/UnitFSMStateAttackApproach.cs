/*
 * Moves one soldier toward its attack target until it is close enough to hit. Enter starts the run
 * animation and clears the formation offset, so the soldier aims at the exact point. Each Update
 * places the target point short of the enemy by m_SoldierMinAttackDist, then moves and turns
 * toward it. CheckTransitions hands over to the attack state once the soldier is in reach and
 * otherwise follows the army's action.
 */
using UnityEngine;

/// <summary>
/// 接近目标
/// </summary>
public class UnitFSMStateAttackApproach : FSMState
{
    Unit m_kOwner;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="eID"></param>
    /// <param name="kGameObject"></param>
    public UnitFSMStateAttackApproach(StateID eID, GameObject kGameObject)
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
                float fDist = 0;
                // Reach is the minimum attack distance plus 0.01; with no target the unit stays in
                // this state.
                if (m_kOwner.GetDistToAttackTarget(out fDist) && fDist - CommonDefine.FightDefine.m_SoldierMinAttackDist < 0.01f)
                {
                    return StateID.UNIT_SID_ATTACK;
                }
                else
                {
                    return m_eID;
                }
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
                return m_eID;
        }
    }

    /// <summary>
    /// 进入状态
    /// </summary>
    public override void Enter()
    {
        m_kOwner.PlayAnim("run");
        m_kOwner.formationRandom = Vector3.zero;
    }

    public override void Update(float fDelta)
    {
        Vector3 kEnemyPos;
        // With no target, nothing moves or turns this frame.
        if (m_kOwner.GetEnemyPos(out kEnemyPos))
        {
            Vector3 kCurToEnemy = (kEnemyPos - m_kOwner.GetPos());
            // The target point lies on the line to the enemy, m_SoldierMinAttackDist short of it:
            // with the enemy 10 away and a minimum of 2, the target is 8 along that line. If the
            // enemy is already closer than the minimum, the point lands behind the unit and it
            // backs away.
            m_kOwner.SetTargetPos(m_kOwner.GetPos() + kCurToEnemy - kCurToEnemy.normalized * CommonDefine.FightDefine.m_SoldierMinAttackDist);
            Vector3 kDeltaDir = (kEnemyPos - m_kOwner.GetPos());

            // Speed is fixed at 5 whatever the army does. SetVel also points m_kDir at the enemy,
            // so UpdateRotation turns the soldier to face it.
            Vector3 kTmpSpeed = kDeltaDir.normalized * 5f;
            //根据攻击目标修正速度
            m_kOwner.SetVel(kTmpSpeed);

            m_kOwner.UpdateMove(fDelta);
            m_kOwner.UpdateRotation(fDelta);
        }
    }
}
