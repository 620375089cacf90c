/*
 * Melee attack state for a preview unit. Enter rolls a random attack duration of 1 to 8 s and
 * plays one of two attack animations, and Update counts elapsed time. CheckTransitions picks the
 * next state from that timer, from the unit's and army's death, and from the army's group action.
 * While the action falls to the default branch, the unit may randomly break off, goes back to
 * approaching when the target is out of reach, and otherwise stays attacking.
 */
using UnityEngine;
using System;

/// <summary>
/// 剑客士兵的攻击状态
/// </summary>
public class PreviewUnitAttack : PreviewUnitState
{
    float m_fAttackTimeTick = 0f;		// 攻击的计时器
    float m_fLastEscapeTime = 0f;		// 最后逃跑时间
    float m_fMaxAttackTime;			// 最大攻击时间
    // 构造函数
    public PreviewUnitAttack(StateID eID, GameObject kGameObject)
        : base(eID, kGameObject)
    {
    }
    /// <summary>
    /// 检查状态转换条件
    /// </summary>
    /// <returns></returns>
    public override StateID CheckTransitions()
    {
        // The timeout is checked before death and group action, so an expired attack always hands
        // over to escape.
        if (m_fAttackTimeTick > m_fMaxAttackTime) {
            return StateID.UNIT_SID_ESCAPE;
        }
        // 检查目标是否消亡
        if (m_kOwner.GetArmy().IsDead() || m_kOwner.GetIsDead()) {
            return StateID.UNIT_SID_DEATH;
        }

        // 首先检查上级的部队动作改变
        switch (m_kOwner.GetArmy().GetAction()) {
            case Army.eGroupAction.GA_IDLE:
            case Army.eGroupAction.GA_MOVE:
                // 部队移动
                return StateID.UNIT_SID_MOVE;
            case Army.eGroupAction.GA_ATTACKLONG:
                // 远程攻击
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
            default:
                {
                    // At most once per 3 s of real time, each check has a 10% chance to break off.
                    // Of those, 70% go to escape and 30% to attack-idle, which is 7% and 3% per
                    // check overall.
                    if (UnityEngine.Random.value < 0.1f && Time.realtimeSinceStartup - m_fLastEscapeTime > 3f)
                    {
                        m_fLastEscapeTime = Time.realtimeSinceStartup;
                        if (UnityEngine.Random.value < 0.7f) { return StateID.UNIT_SID_ESCAPE; }
                        return StateID.UNIT_SID_ATTACK_IDLE;
                    }
                    float fDist = 0f;
                    bool bIsHasTarget = m_kOwner.GetDistToAttackTarget(out fDist);
                    if (bIsHasTarget)
                    {
                        // 判断是否实际上已经攻击到目标了
                        if (fDist - CommonDefine.FightDefine.m_SoldierMinAttackDist > 0.01f)
                        {
                            return StateID.UNIT_SID_ATTACK_APPROACH; // 没有则继续靠近目标
                        }
                    }
                    else
                    {
                        return StateID.UNIT_SID_IDLE; // 没有攻击目标则进入空闲状态
                    }
                }
                break;
        }

        return m_eID;
    }

    /// <summary>
    /// 进入这个状态
    /// </summary>
    public override void Enter()
    {
        // 重置状态的计时器	
        m_fAttackTimeTick = 0f;
        // A new duration is rolled on every entry, so each bout of attacking lasts a different
        // time.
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

    /// <summary>
    /// 状态的逻辑处理
    /// </summary>
    public override void Update(float fDelta)
    {
        m_fAttackTimeTick += fDelta;	// 计时器更新
        base.Update(fDelta);			// 调用状态的默认更新方法	
    }
}
