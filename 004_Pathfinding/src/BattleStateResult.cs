/*
 * Final battle state; CheckTransitions always returns its own id, so the machine never leaves it.
 * Enter stops audio, hides the fight views and branches on FightData.eBattleType. Ordinary battle
 * types show the result view, but only while the game is in its fight state, and map the server
 * result's battleType code to one logic event. World boss battles, and force boss or Chibi battles
 * whose result lacks their expected code, skip the result view. Those cases arm a two-second
 * timer, after which Update leaves the fight scene once.
 */
using UnityEngine;

/// <summary>
/// 战斗结束状态
/// </summary>
public class BattleStateResult : FSMState
{
	/// <summary>
	/// Countdown used by world boss battles before leaving the scene.
	/// </summary>
	private float worldBossDelay;
	/// <summary>
	/// Countdown shared by the force boss and Chibi fallbacks.
	/// </summary>
	private float forceBossDelay;
	/// <summary>
	/// Set after ExitFightScene so the exit is requested only once per entry.
	/// </summary>
	bool leaveFinish =false;
	/// <summary>
	/// Tells Update to drive the automatic return for force boss and Chibi battles.
	/// </summary>
	bool autoBack = false;

	public BattleStateResult(StateID eID, GameObject kGameObject)
        : base(eID, kGameObject)
	{

	}

	override public void Enter()
	{
		base.Enter();
		AudioManager.Instance.StopLoop2DSound("Sound_140004");
		AudioManager.Instance.StopMusic();

		GUIManager.Instance.HideView<FightResultWaitView>();
		GUIManager.Instance.HideView<FightView>();
		SpringTextManager.Instance.Hide();
		
		// Cleared on each entry; only the automatic-return branches set it.
		autoBack = false;
		//通知UI显示作战信息
		if (FightData.Instance().eBattleType != EBattleType.BT_WORLD_BOSS &&
		    FightData.Instance().eBattleType != EBattleType.BT_FORCEBOSS &&
		    FightData.Instance().eBattleType != EBattleType.BT_CHIBI)
		{
			if (GameMain.Instance.IsGameState<GameFight>()) {
				GUIManager.Instance.ShowView<ResultView>();
			}
			
			//发送作战结算请求
			netData.BattleResultData kData = FightData.Instance().m_BattleResultData;
			if (kData != null)
			{
                // Each battleType code sends at most one event. Codes 3 and 11 share an event, 0
                // only logs an error, and a code not listed here, such as 9 or 12, sends nothing.
                if (kData.battleType == 1)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.PVE_Result_Resp);
                }
                else if (kData.battleType == 2)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.PVP_Result_Resp);
                }
                else if (kData.battleType == 3 || kData.battleType == 11)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FPK_Result_Resp);
                }
                else if (kData.battleType == 4)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FirstBattle_Result_Resp);
                }
                else if (kData.battleType == 5)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Trail_Result_Resp);
                }
                else if (kData.battleType == 6)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Fuben1_Result_Resp);
                }
                else if (kData.battleType == 7)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Fuben2_Result_Resp);
                }
                else if (kData.battleType == 8)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Fuben3_Result_Resp);
                }
                else if (kData.battleType == 0)
                {
                    Debuger.LogError("Over battle type is 0...");
                }
                else if (kData.battleType == 10)
                {
					// Brave-trial hero data is refreshed only when at least one star was earned.
					if((int)FightData.Instance().nResultStars > 0) {
						GamePlayer.Instance.GetBraveTrialManager().RefreshHeroData();
					}

                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.HeroTrail_Result_Resp);
                }
                else if (kData.battleType == 13)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Snatch_Result_Resp);
                }
                else if (kData.battleType == 14)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Discovery_OverBattle);
                }
                else if (kData.battleType == 15)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Fd_OverBattle);
                }
                else if (kData.battleType == 16)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Resp_OverKuaFu);
                    // This also resets _timeReqThisWeek on the KuaFu manager to 0.
                    GamePlayer.Instance.GetKuaFuManager()._timeReqThisWeek = 0.0f;
                }
                else if (kData.battleType == 18)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceFB_Boss_OverBattle);
                }
                else if (kData.battleType == 19)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceFB_Normal_OverBattle);
                }
			}
		}
		else if(FightData.Instance().eBattleType == EBattleType.BT_WORLD_BOSS){
			GUIManager.Instance.HideView<WorldBossFightDetailsView>();
			// World boss battles always take the timed exit. Update checks the battle type for
			// this case, not autoBack.
			worldBossDelay = 2.0f;
			leaveFinish = false;
			autoBack = true;
		}else if(FightData.Instance().eBattleType == EBattleType.BT_FORCEBOSS){
			GUIManager.Instance.HideView<ForceBossFightDetailsView>();
			netData.BattleResultData kData = FightData.Instance().m_BattleResultData;
			// Only result data with battleType 17 shows the result view; null data or any other
			// code falls back to the timed exit.
			if (kData != null && kData.battleType == 17)
			{
				if (GameMain.Instance.IsGameState<GameFight>()) {
					GUIManager.Instance.ShowView<ResultView>();
				}
				LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceBoss_OverBattle);
			}
			else
			{
				forceBossDelay = 2.0f;
				leaveFinish = false;
				autoBack = true;
			}
		}else if(FightData.Instance().eBattleType == EBattleType.BT_CHIBI)
		{
			netData.BattleResultData kData = FightData.Instance().m_BattleResultData;
			// Same pattern with code 12. The fallback reuses forceBossDelay as its timer.
			if (kData != null && kData.battleType == 12)
			{
				if (GameMain.Instance.IsGameState<GameFight>()) {
					GUIManager.Instance.ShowView<ResultView>();
				}
				LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Chibi_Result_Resp);
			}
			else
			{
				forceBossDelay = 2.0f;
				leaveFinish = false;
				autoBack = true;
			}
		}
	}

	override public void Exit()
	{
		base.Exit();
	}
	
	/// <summary>
	/// fDelta comes from the machine's unscaled time, so these timers run even while Time.timeScale
	/// is 0. For example, a 2.0 delay at 0.5 per call goes 1.5, 1.0, 0.5, 0.0, -0.5, and the exit
	/// fires on the fifth call because the test is strictly below zero.
	/// </summary>
	override public void Update(float fDelta)
	{
		if(FightData.Instance().eBattleType == EBattleType.BT_WORLD_BOSS)
		{
			worldBossDelay -= fDelta;
			if(worldBossDelay <0 && leaveFinish == false)
			{
				//返回上一场景
				GamePlayer.Instance.GetSceneManager().ExitFightScene();
				leaveFinish = true;
			}
		}else if(FightData.Instance().eBattleType == EBattleType.BT_FORCEBOSS)
		{
			if(autoBack){
				forceBossDelay -= fDelta;
				if(forceBossDelay <0 && leaveFinish == false)
				{
					//返回上一场景
					GamePlayer.Instance.GetSceneManager().ExitFightScene();
					leaveFinish = true;
				}
			}
		}else if(FightData.Instance().eBattleType == EBattleType.BT_CHIBI)
		{
			if(autoBack){
				forceBossDelay -= fDelta;
				if(forceBossDelay <0 && leaveFinish == false)
				{
					//返回上一场景
					GamePlayer.Instance.GetSceneManager().ExitFightScene();
					leaveFinish = true;
				}
			}
		}
	}

	/// <summary>
	/// 检测执行
	/// </summary>
	/// <returns></returns>
	override public StateID CheckTransitions()
	{
		return m_eID;
	}

}
