/*
 * Pulled state. Enter scales the unit's current velocity once by the army's drag speed. Update
 * then moves and turns the unit with that velocity until the army leaves GA_BEDRAG, when the unit
 * goes idle.
 */
using UnityEngine;

/// <summary>
/// 被牵引的状态
/// </summary>
public class PreviewUnitBeDrag : PreviewUnitState
{
    // 构造函数
    public PreviewUnitBeDrag(StateID eID, GameObject kGameObject)
        : base(eID, kGameObject)
    {
    }

    /// <summary>
    /// 检查状态转换条件
    /// </summary>
    /// <returns></returns>
    public override StateID CheckTransitions()
    {
        if (m_kOwner.GetArmy().GetAction() != Army.eGroupAction.GA_BEDRAG)
        {
            return StateID.UNIT_SID_IDLE;
        }
        return m_eID;
    }

    /// <summary>
    /// 进入这个状态
    /// </summary>
    public override void Enter()
    {
        // The scale applies once per entry, so a drag factor of 2 doubles whatever velocity the
        // unit already had.
        m_kOwner.SetVel(m_kOwner.GetVel() * m_kOwner.GetArmy().m_fBeDragSpeed);
        m_kOwner.PlayAnim("stand");
    }

    /// <summary>
    /// 状态的逻辑处理
    /// </summary>
    public override void Update(float fDelta)
    {
        m_kOwner.UpdateMove(fDelta);
        m_kOwner.UpdateRotation(fDelta);
    }
}
