/*
 * Camera tour state. Enter puts the battle camera into show-around mode, starts the tour and
 * disables player orders. CheckTransitions waits for bShowAroundEnd, then picks the moba or normal
 * start state from bNeedMobaStart.
 */
using UnityEngine;

public class BattleStateShowAround : FSMState
{
	public BattleStateShowAround(StateID eID, GameObject kGameObject):base(eID,kGameObject){}
	
	public override void Enter ()
	{
		Debuger.Log("Show Around State Enter");
		base.Enter ();

		FightData.Instance().kBattleCamera.curState = BattleCameraState.BATTLE_CAMERA_SID_SHOWAROUND;
		FightData.Instance().kBattleCamera.ShowAround();
		
		// Player orders are turned off here, and this state's Exit does not turn them back on.
		FightData.Instance().kPlayerOrder.enabled = false;
	}
	public override void Exit ()
	{
		Debuger.Log("Show Around State Exit");
		base.Exit ();
	}
	
	public override StateID CheckTransitions ()
	{
		if(FightData.Instance().bShowAroundEnd)
		{
			if(FightData.Instance().bNeedMobaStart == true)
			{
				return StateID.BATTLE_SID_MOBA_START;
			}
			else
			{
				return StateID.BATTLE_SID_NORMAL_START;
			}
		}

		return m_eID;
	}
}
