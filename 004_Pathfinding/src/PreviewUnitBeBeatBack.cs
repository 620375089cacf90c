/*
 * Knockback state. Enter plays the flight animation and picks a random speed and heading once.
 * Update only advances movement, until the army's action stops being GA_BEBEATBACK and the unit
 * goes to move.
 */
using UnityEngine;
using System;

/// <summary>
/// 被击飞的状态
/// </summary>
public class PreviewUnitBeBeatBack : PreviewUnitState
{
    // 构造函数
    public PreviewUnitBeBeatBack(StateID eID, GameObject kGameObject)
        : base(eID, kGameObject)
    {
    }

    /// <summary>
    /// 检查状态转换条件
    /// </summary>
    /// <returns></returns>
    public override StateID CheckTransitions()
    {
        if (m_kOwner.GetArmy().GetAction() != Army.eGroupAction.GA_BEBEATBACK)
        {
            return StateID.UNIT_SID_MOVE;
        }
        return m_eID;
    }

    /// <summary>
    /// 进入这个状态
    /// </summary>
    public override void Enter()
    {
        m_kOwner.PlayAnim("flight");
        // 计算击飞的速度
        float fSpeed = UnityEngine.Random.Range(m_kOwner.GetArmy().m_fBeatBackSpeed * 1.3f, m_kOwner.GetArmy().m_fBeatBackSpeed * 2f);
        Quaternion kQuat = Quaternion.AngleAxis(UnityEngine.Random.Range(-60f, 60f), Vector3.up);
        // 计算击飞的持续时间和目标位置
        m_kOwner.SetBeBeatBackTarget(m_kOwner.GetPos() + kQuat * m_kOwner.GetBeBeatBackDir() * fSpeed * m_kOwner.GetBeBeatBackTime());
        // 设置速度
        Vector3 kVel = kQuat * m_kOwner.GetBeBeatBackDir() * fSpeed;
        m_kOwner.SetVel(kVel.z, kVel.x);
    }

    /// <summary>
    /// 状态的逻辑处理
    /// </summary>
    public override void Update(float fDelta)
    {
        m_kOwner.UpdateMove(fDelta);
    }
}
