/*
 * Holds a preview unit in a standing pause between attacks. Enter resets a timer and plays the
 * stand animation, and Update flags the pause as over after 3 s. CheckTransitions returns to
 * approach under an attack action only once that flag is set. Death, movement and the
 * forced-motion actions still interrupt the pause at any time.
 */
using UnityEngine;

/// <summary>
/// 剑客战士兵的攻击待机状态
/// </summary>
public class PreviewUnitAttackIdle : PreviewUnitState
{
    /// <summary>
    /// Seconds spent standing since Enter; the count stops once the end flag is set.
    /// </summary>
    private float m_fTimeTick = 0f;
    private bool m_bIdleEnd = false;

    // 构造函数
    public PreviewUnitAttackIdle(StateID eID, GameObject kGameObject)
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

        switch (m_kOwner.GetArmy().GetAction()) {
            case Army.eGroupAction.GA_IDLE:
            case Army.eGroupAction.GA_MOVE:
                // 部队移动
                return StateID.UNIT_SID_MOVE;
            case Army.eGroupAction.GA_ATTACK:
                // 判断是否已经循环站立了一段时间
                if (m_bIdleEnd) {
                    // 切换状态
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

    /// <summary>
    /// 进入这个状态
    /// </summary>
    public override void Enter()
    {
        // Both fields are reset on every entry, so each pause lasts a full 3 s.
        m_bIdleEnd = false;
        m_fTimeTick = 0f;
        // 播放待机动作
        m_kOwner.PlayAnim("stand");
        base.Enter();
    }

    /// <summary>
    /// 状态的逻辑处理
    /// </summary>
    public override void Update(float fDelta)
    {
        if (m_bIdleEnd == false)
        {
            m_fTimeTick += fDelta;
            // 如果计时已经超过循环动作的时间
            if (m_fTimeTick > 3f)
            {
                m_bIdleEnd = true;				// 结尾标志
            }
        }
    }
}
