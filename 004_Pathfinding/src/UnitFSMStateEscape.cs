/*
 * Unit FSM state for a soldier running from its army. Enter picks one random point near the army,
 * and Update moves the unit there at a fixed speed, after which it stands still until its army's
 * group action moves it to another state. Only an attack order waits for the run to end; the other
 * listed actions switch away at once.
 */
using UnityEngine;
using Behave.Runtime;

/// <summary>
/// 士兵逃跑状态
/// </summary>
public class UnitFSMStateEscape : FSMState
{
    private Unit m_kOwner;
	/// <summary>
	/// Set once the unit is within 0.1 of the target; from then on Update no longer moves the unit.
	/// </summary>
	private bool m_bEscapeEnd = false;	// 逃跑结束

	// 逃跑目标
	private Vector3 m_kEscapeTarget = new Vector3();
	
    public UnitFSMStateEscape(StateID eID, GameObject kGameObject) : base(eID, kGameObject)
    {
        m_kOwner = kGameObject.GetComponent<Unit>();
    }

    // 检测状态转换
    public override StateID CheckTransitions()
    {
        // 重伤, 死亡
		if (m_kOwner.GetArmy().IsDead() || m_kOwner.GetIsDead())
            return StateID.UNIT_SID_DEATH;

        // 待机
        switch (m_kOwner.GetArmy().GetAction())
        {
            case Army.eGroupAction.GA_IDLE:         // 待机
            case Army.eGroupAction.GA_MOVE:         // 移动
                return StateID.UNIT_SID_MOVE;
            case Army.eGroupAction.GA_ATTACK:       // 攻击
            {
                // Before the escape ends, an attack order reaches break and the unit stays in this
                // state.
                if (m_bEscapeEnd == true)
                    return StateID.UNIT_SID_ATTACK_APPROACH;
            } break;
            case Army.eGroupAction.GA_ATTACKLONG:   // 远程攻击
			{
				// 有远程攻击间隔时间不是0, 才能执行远程攻击动作
				if( m_kOwner.m_fireTime > 0 )
                	return StateID.UNIT_SID_ATTACK_LONGDISTANCE;
				else
					return StateID.UNIT_SID_IDLE;
			}
            case Army.eGroupAction.GA_BEBEATBACK:   // 被击飞
                return StateID.UNIT_SID_BEATBACK;
            case Army.eGroupAction.GA_BEDRAG:       // 被拖拽
                return StateID.UNIT_SID_BEDRAG;
            case Army.eGroupAction.GA_BERISE:		// 被垂直到某参考高度
                return StateID.UNIT_SID_BERISE;
			case Army.eGroupAction.GA_WIN:			// 胜利动作
				return StateID.UNIT_SID_WIN;
			case Army.eGroupAction.GA_LOSE:			// 失败动作
				return StateID.UNIT_SID_LOSE;
        }
        // Group actions not listed keep the current state.
        return m_eID;
    }

    // 进入
    public override void Enter()
    {
        m_bEscapeEnd = false;	// 逃跑结束开关

		// 逃跑目标为军团位置前方再加随机偏移
		Vector2 circleTarget = Random.insideUnitCircle * 5;
		// The point is 2 units along the unit's facing, measured from the army position, plus an
		// x-z offset of radius up to 5. For example, an army at the origin facing +z with an
		// offset of (1, -2) gives (1, 0, 0).
		m_kEscapeTarget = m_kOwner.GetArmy().GetPos() + m_kOwner.GetTransform().forward * 2;
		m_kEscapeTarget.x += circleTarget.x;
		m_kEscapeTarget.z += circleTarget.y;
		
        m_kOwner.PlayAnim("run");

        base.Enter();
    }

    // 更新
    public override void Update(float fDelta)
    {
        if (m_bEscapeEnd == false)
        {
			Vector3 distance = m_kEscapeTarget - m_kOwner.GetPos();
			if( distance.magnitude < 0.1f )
			{
				m_bEscapeEnd = true;
			}
			else
			{
				m_kOwner.SetTargetPos(m_kEscapeTarget);
	            Vector3 vDistance = m_kEscapeTarget - m_kOwner.GetPos();
	            // Speed is fixed at 3 whatever the army's speed, and the direction is re-aimed at
	            // the target every frame.
	            Vector3 vVel = vDistance.normalized * 3;
	            m_kOwner.SetVel(vVel);

	            m_kOwner.UpdateMove(fDelta);
                m_kOwner.UpdateRotation(fDelta);
			}
        }
    }
}
