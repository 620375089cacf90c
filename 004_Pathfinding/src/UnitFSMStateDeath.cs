/*
 * Death state. Enter plays the death animation, which also turns the body randomly, and hides the
 * shadow; after 5 seconds Update deactivates the GameObject. If the soldier is marked alive again,
 * CheckTransitions returns to IDLE and Exit shows the object and its shadow.
 */
using UnityEngine;

/// <summary>
/// 死亡
/// </summary>
public class UnitFSMStateDeath : FSMState
{
    private float m_fTime;
    Unit m_kOwner;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="eID"></param>
    /// <param name="kGameObject"></param>
    public UnitFSMStateDeath(StateID eID, GameObject kGameObject)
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
        if (!m_kOwner.GetIsDead())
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
        m_fTime = 0;
        m_kOwner.PlayAnim("death");
        m_kOwner.HideShadow();
    }

    public override void Exit()
    {
        m_kOwner.ShowShadow();
        m_kOwner.Show();
    }

    public override void Update(float fDelta)
    {
        m_fTime += fDelta;
        if (m_fTime > 5.0f)
        {
            // Deactivating stops Unit.Update, and with it this machine, while OnDisable disposes
            // the arrow effect.
            m_kOwner.Hide();
        }
    }
}
