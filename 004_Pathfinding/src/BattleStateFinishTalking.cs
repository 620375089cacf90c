/*
 * End-of-battle dialogue state. Entering it stops the music, puts the camera into end-talking mode
 * and asks the task manager to play the closing dialogue, passing OnFinishTaking as the callback.
 * Once that callback sets m_IsTalkFinish, CheckTransitions moves to the result state.
 */
using UnityEngine;

/// <summary>
/// 战斗中对话逻辑状态
/// </summary>
public class BattleStateFinishTalking : FSMState
{
	private bool m_IsTalkFinish = false;

	public BattleStateFinishTalking(StateID eID, GameObject kGameObject)
        : base(eID, kGameObject)
	{

	}

	override public void Enter()
	{
		Debuger.Log("TalkInBattleEnd enter...");
		AudioManager.Instance.StopMusic();
		base.Enter();

		// Cleared on each entry so the state waits for this visit's callback instead of passing
		// straight through.
		m_IsTalkFinish = false;
		
		FightData.Instance().kBattleCamera.curState = BattleCameraState.BATTLE_CAMERA_SID_END_TALKING;

		GamePlayer.Instance.GetTaskManager().TalkInBattleEnd(OnFinishTaking);
	}

	/// <summary>
	/// 结束对话回调函数
	/// </summary>
	private void OnFinishTaking(params object[] args)
	{
		m_IsTalkFinish = true;
	}

	override public void Exit()
	{
		Debuger.Log("TalkInBattleEnd exit...");

		base.Exit();
	}

	/// <summary>
	/// 检测执行
	/// </summary>
	/// <returns></returns>
	override public StateID CheckTransitions()
	{
		if (m_IsTalkFinish)
		{
			return StateID.BATTLE_SID_RESULT;
		}

		return m_eID;
	}

}
