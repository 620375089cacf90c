/*
 * Unit FSM state for a unit standing still. Enter plays the stand animation, and with no Update
 * override the unit holds its position while CheckTransitions maps the army's group action to the
 * next state.
 */
using UnityEngine;
using Behave.Runtime;

/// <summary>
/// 敌人待机状态
/// </summary>
public class UnitFSMStateIdle : FSMState
{
	private Unit m_kOwner;

	public UnitFSMStateIdle(StateID eID, GameObject kGameObject)
		: base(eID, kGameObject)
	{
		m_kOwner = kGameObject.GetComponent<Unit>();
	}

	// 检测状态转换
	public override StateID CheckTransitions()
	{
		// 重伤, 死亡
		if (m_kOwner.GetArmy().IsDead() || m_kOwner.GetIsDead())
			return StateID.UNIT_SID_DEATH;

		switch (m_kOwner.GetArmy().GetAction())
		{
			case Army.eGroupAction.GA_IDLE:         // 待机
			case Army.eGroupAction.GA_MOVE:         // 移动
				{
					// An idle or moving army sends the unit to the move state only while it has
					// not reached its target; once it is there, it stays idle.
					if (!m_kOwner.ArriveTarget())
						return StateID.UNIT_SID_MOVE;
				} break;
			case Army.eGroupAction.GA_ATTACK:       // 攻击
				return StateID.UNIT_SID_ATTACK_APPROACH;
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
			case Army.eGroupAction.GA_BERISE:		// 被垂直
				return StateID.UNIT_SID_BERISE;
			case Army.eGroupAction.GA_WIN:			// 胜利动作
				return StateID.UNIT_SID_WIN;
			case Army.eGroupAction.GA_LOSE:			// 失败动作
				return StateID.UNIT_SID_LOSE;
		}
		return m_eID;
	}

	// 进入
	public override void Enter()
	{
		m_kOwner.PlayAnim("stand");
	}
}
