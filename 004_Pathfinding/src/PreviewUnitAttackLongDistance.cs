/*
 * Fires ranged shots from a preview unit while its fire count lasts. Enter sets a random 0.4–0.7 s
 * shot timer and plays an attack animation. Update keeps the unit facing the army's direction and
 * launches a projectile each time the timer runs out and the army's target is alive and in range.
 * CheckTransitions leaves for movement once the count reaches zero or the army moves away.
 */
using UnityEngine;


/// <summary>
/// 远程攻击状态
/// </summary>
public class PreviewUnitAttackLongDistance : PreviewUnitState
{
    private float time = 0.5f;

    // 构造函数
    public PreviewUnitAttackLongDistance(StateID eID, GameObject kGameObject)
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
        if (m_kOwner.m_fireTime <= 0)
        {
            return StateID.UNIT_SID_MOVE;
        }
        // 首先检查上级的部队动作改变
        switch (m_kOwner.GetArmy().GetAction())
        {
            case Army.eGroupAction.GA_IDLE:
            case Army.eGroupAction.GA_MOVE:
                // 部队移动
                if (!m_kOwner.ArriveTarget())
                    return StateID.UNIT_SID_MOVE;
                break;
            case Army.eGroupAction.GA_ATTACK:
                return StateID.UNIT_SID_ATTACK;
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
        time = UnityEngine.Random.Range(0.4f, 0.7f);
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
        m_kOwner.SetDir(m_kOwner.GetArmy().GetDir());
        m_kOwner.UpdateRotation(fDelta);
        time -= fDelta;
        // Range is measured from the army's position, not this unit's. While any condition fails
        // the timer stays negative, so the shot goes out on the first frame they all hold.
        if (time < 0f && m_kOwner.GetArrowEffect() != null && m_kOwner.GetArmy().GetTarget() != null && !m_kOwner.GetArmy().GetTarget().IsDead() && Vector3.Distance(m_kOwner.GetArmy().GetPos(), m_kOwner.GetArmy().GetTarget().GetPos()) < m_kOwner.GetArmy().GetAttackRange())
        {
            // The aim point is scattered by up to 1.5 units on x and z, and the shot starts 1.5
            // units above the unit.
            Vector3 target = m_kOwner.GetArmy().GetTarget().GetPos() + Vector3.right * UnityEngine.Random.Range(-1.5f, 1.5f) + Vector3.forward * UnityEngine.Random.Range(-1.5f, 1.5f);
            Vector3 begin = m_kOwner.GetPos() + Vector3.up * 1.5f;
            if (m_kOwner.GetArmy().GetEMili() == EMili.MT_Ceshi)
            {
                // Speeds vary by ±20%, giving 16–24 for MT_Ceshi here and 24–36 for MT_Gong below.
                float speed = 20f * UnityEngine.Random.Range(0.8f, 1.2f);
                m_kOwner.GetArrowEffect().SetTarget(target, begin, speed, 0, ArrowPool.ArrowType.cheshi);
            }
            else if (m_kOwner.GetArmy().GetEMili() == EMili.MT_Gong)
            {
                float speed = 30f * UnityEngine.Random.Range(0.8f, 1.2f);
                m_kOwner.GetArrowEffect().SetTarget(target, begin, speed, 30f, ArrowPool.ArrowType.gong);
            }
            // The count drops and the timer resets for every other EMili type as well, even though
            // no projectile is launched for them.
            m_kOwner.m_fireTime--;
            time = UnityEngine.Random.Range(0.4f, 0.7f);
        }

    }
}
