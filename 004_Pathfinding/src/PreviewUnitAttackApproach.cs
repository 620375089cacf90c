/*
 * Moves a preview unit toward its enemy at a fixed speed until it is close enough to strike.
 * Update aims at a stop point short of the enemy and drives movement and rotation.
 * CheckTransitions follows death and the army's group action, and switches to attack only when the
 * army is attacking and the unit is within the minimum attack distance.
 */
using UnityEngine;

/// <summary>
/// 剑客战士兵的攻击接近状态
/// </summary>
public class PreviewUnitAttackApproach : PreviewUnitState
{
    // 构造函数
    public PreviewUnitAttackApproach(StateID eID, GameObject kGameObject)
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
                // 判断是否已经能攻击到目标了
                {
                    float fDist = 0f;
                    bool bIsHasTarget = m_kOwner.GetDistToAttackTarget(out fDist);
                    // Being within 0.01 of the minimum distance counts as in reach, matching the
                    // attack state's test for going back to approach.
                    if (bIsHasTarget && fDist - CommonDefine.FightDefine.m_SoldierMinAttackDist < 0.01f)
                    {
                        return StateID.UNIT_SID_ATTACK; // 如果距离到达攻击的最短距离了
                    }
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

    /// <summary>
    /// 进入这个状态
    /// </summary>
    public override void Enter()
    {
        // 播放跑步动作
        m_kOwner.PlayAnim("run");
        m_kOwner.formationRandom = Vector3.zero;
    }

    /// <summary>
    /// 状态的逻辑处理
    /// </summary>
    public override void Update(float fDelta)
    {
        // 计算攻击目标在移动方向上停止的位置并设置
        Vector3 kEnemyPos;
        if (m_kOwner.GetEnemyPos(out kEnemyPos))
        {
            Vector3 kDir = kEnemyPos - m_kOwner.GetPos();
            // The target is pulled back along the line by the minimum attack distance d, so an
            // enemy 10 units away gives a stop point 10 − d units out.
            m_kOwner.SetTargetPos(m_kOwner.GetPos() + kDir - kDir.normalized * CommonDefine.FightDefine.m_SoldierMinAttackDist);

            // 设置速度 等速移动接近敌人
            Vector3 kDir2 = kEnemyPos - m_kOwner.GetPos();
            // Speed is fixed at 5 units per second toward the enemy whatever the distance. Without
            // an enemy position, nothing moves this frame.
            Vector3 m_kNowTargetVel = kDir2.normalized * 5f;
            m_kOwner.SetVel(m_kNowTargetVel);
          
            m_kOwner.UpdateMove(fDelta); // 更新移动
            m_kOwner.UpdateRotation(fDelta);// 更新方向
        }
    }
}
