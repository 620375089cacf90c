/*
 * Unit FSM state for the end of a battle; only death leads to another state.
 */
using UnityEngine;
using Behave.Runtime;

/// <summary>
/// 胜利状态
/// </summary>
public class UnitFSMStateWin : FSMState
{
    private Unit m_kOwner;

    public UnitFSMStateWin(StateID eID, GameObject kGameObject) : base(eID, kGameObject)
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
		// The cheer clip plays for the self side on a win and for the enemy side on a loss, and
		// the other side plays stand. Any other battle result plays no clip on entry.
		if (FightData.Instance().eBattleResult == EBattleResult.BR_Win)
		{
            if (m_kOwner.GetArmy().GetSide() == ESide.SIDE_Self)
            {
                m_kOwner.PlayAnim("shenglihuanhu");
            }
            else
            {
                m_kOwner.PlayAnim("stand");
            }
		}
		else if (FightData.Instance().eBattleResult == EBattleResult.BR_Lose)
		{
			if (m_kOwner.GetArmy().GetSide() == ESide.SIDE_Enemy)
            {
                m_kOwner.PlayAnim("shenglihuanhu");
            }
			else
            {
                m_kOwner.PlayAnim("stand");
            }
		}
    }
}
