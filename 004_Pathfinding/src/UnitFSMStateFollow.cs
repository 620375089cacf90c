/*
 * Unit FSM state for a soldier trailing its army. Update steers the unit toward its own target
 * position, with a speed that grows with the distance left. CheckTransitions watches the army's
 * group action and goes to idle only when the army is idle and the unit has reached its target.
 */
using UnityEngine;
using Behave.Runtime;

/// <summary>
/// 士兵跟随状态, 由主角雇佣产生
/// </summary>
public class UnitFSMStateFollow : FSMState
{
    private Unit m_kOwner;

    public UnitFSMStateFollow(StateID eID, GameObject kGameObject)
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

        // GA_MOVE is not listed, so while the army is moving the unit keeps following.
        switch (m_kOwner.GetArmy().GetAction())
        {
            case Army.eGroupAction.GA_IDLE: // 待机
                if (m_kOwner.ArriveTarget())
                    return StateID.UNIT_SID_IDLE;
                break;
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
            case Army.eGroupAction.GA_BERISE:		// 被垂直到某参考高度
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
        m_kOwner.PlayAnim("run");
    }

    // 更新
    public override void Update(float fDelta)
    {
        Vector3 vLeaderVel = m_kOwner.GetArmy().GetVel();
        Vector3 vTargetDis = m_kOwner.GetTargetPos() - m_kOwner.GetPos();

        // Within 0.01 of the target the previous velocity is left in place, but movement and
        // rotation still update below.
        if (vTargetDis.magnitude > 0.01f)
        {
            // 离目标距离越远, 速度越快

            // 距离远时, 速度为雇佣对象的新的最大速度+偏量
            float fRangePower = Mathf.Max(Mathf.Max(m_kOwner.GetArmy().GetSpeed(), vLeaderVel.magnitude), vTargetDis.magnitude*5);
            fRangePower = fRangePower * Random.Range(0.7f, 1.5f);
            Vector3 vNewVel = vTargetDis.normalized * fRangePower;

            // This overload receives the z component before the x component.
            m_kOwner.SetVel(vNewVel.z, vNewVel.x);
        }
        m_kOwner.UpdateMove(fDelta);
        m_kOwner.UpdateRotation(fDelta);
    }
}
