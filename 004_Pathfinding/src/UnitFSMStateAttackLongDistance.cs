/*
 * Ranged attack state. While the army's target is alive and within range, the soldier fires arrows
 * at random intervals of 0.4 to 0.7 seconds, turning to the army's facing and spending one
 * m_fireTime shot per arrow. CheckTransitions leaves for movement once the shots run out and
 * otherwise follows the army's action, staying here while the action stays ranged.
 */
using UnityEngine;

/// <summary>
/// 远程攻击
/// </summary>
public class UnitFSMStateAttackLongDistance : FSMState
{
    /// <summary>
    /// Countdown to the next shot; Enter and each shot reset it to 0.4 to 0.7 seconds. It keeps
    /// falling below zero until all firing conditions hold, so the shot fires on the first frame
    /// they do.
    /// </summary>
    float time = 0.5f;

    Unit m_kOwner;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="eID"></param>
    /// <param name="kGameObject"></param>
    public UnitFSMStateAttackLongDistance(StateID eID, GameObject kGameObject)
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

        if (m_kOwner.m_fireTime <= 0)
        {
            return StateID.UNIT_SID_MOVE;
        }

        //根据兵团状态
        switch (m_kOwner.GetArmy().GetAction())
        {
            case Army.eGroupAction.GA_IDLE:
            case Army.eGroupAction.GA_MOVE:
                return StateID.UNIT_SID_MOVE;
            case Army.eGroupAction.GA_ATTACK:
                return StateID.UNIT_SID_ATTACK;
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

    public override void Update(float fDelta)
    {
        m_kOwner.SetDir(m_kOwner.GetArmy().GetDir());
        m_kOwner.UpdateRotation(fDelta);
        time -= fDelta;
        // Range is measured between the two armies' positions, not from this soldier.
        if (time < 0 && m_kOwner.GetArrowEffect() != null && m_kOwner.GetArmy().GetTargetMili() != null && !m_kOwner.GetArmy().GetTargetMili().IsDead() && (Vector3.Distance(m_kOwner.GetArmy().GetPos(), m_kOwner.GetArmy().GetTargetMili().GetPos())) < m_kOwner.GetArmy().GetAttackRange())
        {

            // The aim point is scattered up to 1.5 on x and z around the target army, and the
            // arrow starts 1.5 above the soldier.
            Vector3 vecEndPos = m_kOwner.GetArmy().GetTargetMili().GetPos() + Vector3.right * UnityEngine.Random.Range(-1.5f, 1.5f) + Vector3.forward * UnityEngine.Random.Range(-1.5f, 1.5f);
            Vector3 vecStartPos = m_kOwner.GetPos() + Vector3.up * 1.5f;

            if (m_kOwner.GetArmy().GetEMili() == EMili.MT_Ceshi)
            {
                // Speed is 16 to 24 for MT_Ceshi and 24 to 36 for other kinds; the fourth argument
                // and the arrow type also differ by kind as passed.
                float speed1 = 20 * UnityEngine.Random.Range(0.8f, 1.2f);

                m_kOwner.GetArrowEffect().SetTarget(vecEndPos, vecStartPos, speed1, 0, ArrowPool.ArrowType.cheshi);
            }
            else
            {
                float speed1 = 30 * UnityEngine.Random.Range(0.8f, 1.2f);
                m_kOwner.GetArrowEffect().SetTarget(vecEndPos, vecStartPos, speed1, 30, ArrowPool.ArrowType.gong);
            }

            // Starting from the 2 that Initialize sets, two shots bring m_fireTime to 0, and
            // CheckTransitions then leaves for MOVE.
            m_kOwner.m_fireTime--;
            time = UnityEngine.Random.Range(0.4f, 0.7f);
        }
    }
}
