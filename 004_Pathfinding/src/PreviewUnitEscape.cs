/*
 * Short retreat for a preview unit. Enter picks a point 2 units ahead of the army position along
 * the unit's facing, shifted by a random offset within 5 units on the ground plane, and Update
 * runs the unit there at 3 units per second. Once within 0.1 of that point the run ends, and
 * CheckTransitions sends the unit back to approach only under an attack action. Movement, death
 * and the forced-motion actions can still interrupt it earlier.
 */
using UnityEngine;
using System;

/// <summary>
/// 剑客士兵逃跑状态的状态
/// </summary>
public class PreviewUnitEscape : PreviewUnitState
{
    private bool m_bEscapeEnd = false; // 逃跑结束由空闲状态处理
    private Vector3 m_kEscapeTarget;				// 逃离目标的位置

    // 构造函数
    public PreviewUnitEscape(StateID eID, GameObject kGameObject)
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
            case Army.eGroupAction.GA_MOVE:
                // 部队移动
                return StateID.UNIT_SID_MOVE;
            case Army.eGroupAction.GA_ATTACK:
                // 逃跑结束
                if (m_bEscapeEnd) {
                    return StateID.UNIT_SID_ATTACK_APPROACH;
                }
                break;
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

    // 进入状态
    public override void Enter()
    {
        m_bEscapeEnd = false;
        // 计算方向和逃跑的目标
        Vector2 kTarget = UnityEngine.Random.insideUnitCircle * 5f;
        // Height comes from the army position, since only x and z receive the random offset.
        m_kEscapeTarget = m_kOwner.GetArmy().GetPos() + m_kOwner.GetTransform().forward * 2f;
        m_kEscapeTarget.x += kTarget.x;
        m_kEscapeTarget.z += kTarget.y;

        // 播放动画
        m_kOwner.PlayAnim("run");
        base.Enter();
    }

    /// <summary>
    /// 状态的逻辑处理
    /// </summary>
    public override void Update(float fDelta)
    {
        // 计算移动
        if (!m_bEscapeEnd)
        {
            Vector3 kDiff = m_kEscapeTarget - m_kOwner.GetPos();
            float fDelt = 0.1f;
            // After the end flag is set Update does nothing, so the unit stands still until an
            // action moves it on.
            if (kDiff.magnitude < fDelt) {
                m_bEscapeEnd = true;
            } else {
                m_kOwner.SetTargetPos(m_kEscapeTarget);

                // 等速移动
                Vector3 kDiff2 = m_kEscapeTarget - m_kOwner.GetPos();
                // Direction is recomputed every frame from the current position toward the fixed
                // point.
                Vector3 m_kNowTargetVel = kDiff2.normalized * 3f;
                m_kOwner.SetVel(m_kNowTargetVel);

                m_kOwner.UpdateMove(fDelta);
                m_kOwner.UpdateRotation(fDelta);
            }
        }
    }
}
