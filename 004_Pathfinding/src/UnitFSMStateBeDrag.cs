/*
 * Dragged state. On entry the soldier's current velocity is scaled by the army's drag factor, and
 * it stands while UpdateMove carries it toward its normal target point and UpdateRotation turns
 * it. It returns to IDLE once the army leaves the drag action.
 */
using UnityEngine;

/// <summary>
/// 被拖拽
/// </summary>
public class UnitFSMStateBeDrag : FSMState
{
    Unit m_kOwner;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="eID"></param>
    /// <param name="kGameObject"></param>
    public UnitFSMStateBeDrag(StateID eID, GameObject kGameObject)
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
        if (m_kOwner.GetArmy().GetAction() != Army.eGroupAction.GA_BEDRAG)
        {
            return StateID.UNIT_SID_IDLE;
        }
        return m_eID;
    }

    /// <summary>
    /// 进入状态
    /// </summary>
    public override void Enter()
    {
        // The factor multiplies whatever velocity the previous state left: speed 5 with a factor
        // of 0.5 gives 2.5.
        m_kOwner.SetVel(m_kOwner.GetVel() * m_kOwner.GetArmy().m_fBeDragSpeed);
        m_kOwner.PlayAnim("stand");
    }

    public override void Update(float fDelta)
    {
        m_kOwner.UpdateMove(fDelta);
        m_kOwner.UpdateRotation(fDelta);
    }
}
