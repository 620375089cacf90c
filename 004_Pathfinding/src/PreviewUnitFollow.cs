/*
 * Keeps a preview unit running to its assigned target position while the army is on the move.
 * Update sets a velocity toward the target and advances movement and rotation. CheckTransitions
 * follows the army's group action, and this is the only unit state here that reacts to win and
 * lose.
 */
using UnityEngine;
using System;

/// <summary>
/// 剑客战士兵的普通状态
/// </summary>
public class PreviewUnitFollow : PreviewUnitState
{
    // 构造函数
    public PreviewUnitFollow(StateID eID, GameObject kGameObject)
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
                // 部队停止
                if (m_kOwner.ArriveTarget())
                    return StateID.UNIT_SID_IDLE;
                break;
            case Army.eGroupAction.GA_ATTACK:
                // 攻击状态
                return StateID.UNIT_SID_ATTACK_APPROACH;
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
            case Army.eGroupAction.GA_WIN:
                // 胜利了
                return StateID.UNIT_SID_WIN;
            case Army.eGroupAction.GA_LOSE:
                {
                    // 我输了
                    return StateID.UNIT_SID_LOSE;
                }

        }

        return m_eID;
    }

    /// <summary>
    /// 进入这个状态
    /// </summary>
    public override void Enter()
    {
        // 播放跑步动作
        m_kOwner.PlayAnim("run");
    }

    /// <summary>
    /// 状态的逻辑处理
    /// </summary>
    public override void Update(float fDelta)
    {
        // 同等速度前进
        Vector3 vecVel = m_kOwner.GetArmy().GetVel();
        Vector3 diff = m_kOwner.GetTargetPos() - m_kOwner.GetPos();
        // Within 0.01 of the target the velocity is left as it was, and movement still updates
        // below.
        if (diff.magnitude > 0.01f)
        {
            // 等速移动
            float fSpeed = Mathf.Max(Mathf.Max(m_kOwner.GetArmy().GetSpeed(), vecVel.magnitude), diff.magnitude * 5f) * UnityEngine.Random.Range(0.7f, 1.5f);
            Vector3 m_kNowTargetVel = diff.normalized * fSpeed;
            m_kOwner.SetVel(m_kNowTargetVel.z, m_kNowTargetVel.x);    // 设置速度

        }

        m_kOwner.UpdateMove(fDelta); // 更新移动
        m_kOwner.UpdateRotation(fDelta);// 更新方向
    }
}
