/*
 * Unit FSM state after a lost battle: the unit runs toward one far point, and only death can end
 * the state.
 */
using UnityEngine;
using Behave.Runtime;

/// <summary>
/// 失败逃跑状态
/// </summary>
public class UnitFSMStateLose : FSMState
{
    private Unit m_kOwner;
	private Vector3 m_kEscapeTarget = new Vector3();
	
    public UnitFSMStateLose(StateID eID, GameObject kGameObject) : base(eID, kGameObject)
    {
        m_kOwner = kGameObject.GetComponent<Unit>();
    }

    // 检测状态转换
    public override StateID CheckTransitions()
    {
        // 重伤, 死亡
		if (m_kOwner.GetArmy().IsDead() || m_kOwner.GetIsDead())
            return StateID.UNIT_SID_DEATH;

        return m_eID;
    }

    // 进入
    public override void Enter()
    {
		// 逃跑目标
		m_kEscapeTarget = m_kOwner.GetArmy().GetPos() + m_kOwner.GetTransform().forward * 200;
		
        m_kOwner.PlayAnim("run");

        base.Enter();
    }

    // 更新
    public override void Update(float fDelta)
    {
		// 朝某一个大距离目标跑逃跑
		m_kOwner.SetTargetPos(m_kEscapeTarget);
        Vector3 vDistance = m_kEscapeTarget - m_kOwner.GetPos();

        // Speed is 1.3 times the army speed; for example, 4 gives 5.2.
        Vector3 vVel = vDistance.normalized * m_kOwner.GetArmy().GetSpeed() * 1.3f;
        m_kOwner.SetVel(vVel);

        m_kOwner.UpdateMove(fDelta);
        m_kOwner.UpdateRotation(fDelta);
    }
}
