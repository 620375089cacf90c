/*
 * Standing state for a preview unit. Enter plays the stand animation, and CheckTransitions decides
 * when to leave based on death and the army's group action; the state has no per-frame logic of
 * its own.
 */
using UnityEngine;

/// <summary>
/// 剑客战士兵的空闲状态
/// </summary>
public class PreviewUnitIdle : PreviewUnitState
{
    // 构造函数
    public PreviewUnitIdle(StateID eID, GameObject kGameObject)
        : base(eID, kGameObject)
    {
    }

    /// <summary>
    /// 检查状态转换条件
    /// </summary>
    /// <returns></returns>
    public override StateID CheckTransitions()
    {
        // 检查目标是否消亡
        if (m_kOwner.GetArmy().IsDead() || m_kOwner.GetIsDead())
        {
            return StateID.UNIT_SID_DEATH;
        }
        // 首先检查上级的部队动作改变
        switch (m_kOwner.GetArmy().GetAction()) {
            case Army.eGroupAction.GA_IDLE:
            // Idle and move actions both send the unit moving only when it has not reached its
            // target, so an arrived unit stays standing.
            case Army.eGroupAction.GA_MOVE:
                // 部队移动
                if (!m_kOwner.ArriveTarget())
                    return StateID.UNIT_SID_MOVE;
                break;
            case Army.eGroupAction.GA_ATTACK:
                // 攻击状态
                return StateID.UNIT_SID_ATTACK_APPROACH;
            // A long-range action goes to ranged fire only while shots remain.
            case Army.eGroupAction.GA_ATTACKLONG:
                {

                    if (m_kOwner.m_fireTime > 0)
                        return StateID.UNIT_SID_ATTACK_LONGDISTANCE;
                    else
                        return StateID.UNIT_SID_IDLE;
                }
            case Army.eGroupAction.GA_BEBEATBACK:
                // 被击退
                return StateID.UNIT_SID_BEATBACK;
            case Army.eGroupAction.GA_BEDRAG:
                // 被拉扯
                return StateID.UNIT_SID_BEDRAG;
            case Army.eGroupAction.GA_BERISE:
                // 被漂浮
                return StateID.UNIT_SID_BERISE;
        }

        return m_eID;
    }

    /// <summary>
    /// 进入这个状态
    /// </summary>
    public override void Enter()
    {
        m_kOwner.PlayAnim("stand");
    }
}
