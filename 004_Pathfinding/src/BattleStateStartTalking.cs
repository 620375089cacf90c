/*
 * Opening dialogue state and the machine's default. Enter resets m_IsTalkFinish, plays the
 * pre-fight music, sets the camera to start-talking mode and hands OnFinishTaking to the task
 * manager's battle-start dialogue. When that callback fires, CheckTransitions moves to the
 * show-around state.
 */
using UnityEngine;


/// <summary>
/// 战斗中对话逻辑状态
/// </summary>
public class BattleStateStartTalking : FSMState
{
	private bool m_IsTalkFinish = false;

	public BattleStateStartTalking(StateID eID, GameObject kGameObject)
		: base(eID, kGameObject)
	{

	}

	override public void Enter()
	{
		Debuger.Log("Fight talking enter...");
		base.Enter();

		// Cleared before the dialogue is requested, so a callback that fires during
		// TalkInBattleStart is still kept.
		m_IsTalkFinish = false;

		GameMain.Instance.GetGameState<GameFight>().PlayPreFightMusic();

		FightData.Instance().kBattleCamera.curState = BattleCameraState.BATTLE_CAMERA_SID_START_TALKING;
		FightData.Instance().kBattleCamera.StartTalking();

		GamePlayer.Instance.GetTaskManager().TalkInBattleStart(OnFinishTaking);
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
		Debuger.Log("Fight talking exit...");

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
			return StateID.BATTLE_SID_SHOWAROUND;
		}

		return m_eID;
	}

}
