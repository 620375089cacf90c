/*
 * Fight state of the battle state machine. On entry it marks fighting as started, switches the
 * battle camera to its fighting mode, closes the quick bar through a logic event and resets the
 * player list. While guide 5005 has not been triggered, it also listens for the guide event
 * "BattleGuideFinish"; when that arrives it resets the player list again and sets bFightStart.
 * CheckTransitions hands control to the finish-talking state once FightData.bFightEnd becomes
 * true.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// 战斗状态
/// </summary>
public class BattleStateFighting : FSMState
{
	public BattleStateFighting(StateID eID, GameObject kGameObject)
        : base(eID, kGameObject)
    {
    }

    override public void Enter()
    {
		Debuger.Log("BattleStateFighting Enter");

        base.Enter();

		// FifthBattleGuide polls bStartFighting before it runs its in-fight steps, so this flag
		// must be set on entry.
		FightData.Instance().bStartFighting = true;
		FightData.Instance().kBattleCamera.curState = BattleCameraState.BATTLE_CAMERA_SID_FIGHTING;
		FightData.Instance().kBattleCamera.StartFight();
		LogicEventDispatcher.Instance.SendLogicEvent( LogicEventType.QuickBusClose );

		// The listener is added only when the guide check returns false; otherwise nothing in this
		// class sets bFightStart.
		if (!GamePlayer.Instance.GetGuideManager().IsTriggerGuide(5005)) {
			LogicEventDispatcher.Instance.AddListener (LogicEventType.GuideEvent, new LogicEventHandler (OnGuideFinishEvent));
		}
		FightData.Instance ().kFightMain.ResetPlayerList ();
    }

	private void OnGuideFinishEvent (EventPackage package) {
		if (package.EventObject [0] != null) {
			string ss = package.EventObject [0].ToString ();
			// Only this exact string ends the wait. Any other guide event is ignored and the
			// listener stays registered.
			if(ss == "BattleGuideFinish") {
				FightData.Instance().kFightMain.ResetPlayerList();
				FightData.Instance().bFightStart = true;
				LogicEventDispatcher.Instance.RemoveListener(LogicEventType.GuideEvent, new LogicEventHandler(OnGuideFinishEvent));
			}
		}
	}

	private void StartTimeUpDebug()
	{
		int nTime = FightData.Instance().kPlayerOrder.GetTimeToWin();
	}

	//技能伤害修改广播
	protected void HandleDemagedSkillEffect(int nSkillId, BElement pDemager, Conditions conditons)
	{
		// Only the two skill IDs below change state, and both set the same bCantRemoveBGate flag;
		// any other ID only logs.
		Debuger.Log("HandleDemagedSkillEffect:" + nSkillId);
		//丁奉摧城
		if(nSkillId == 832017){
			FightData.Instance().bCantRemoveBGate = true;
		}
		//周瑜火计
		if(nSkillId == 523016){
			FightData.Instance().bCantRemoveBGate = true;
		}
	}

    override public void Exit()
    {
		Debuger.Log("BattleStateFighting Exit");

        base.Exit();
    }

    override public void Update(float fDelta)
    {

    }

    /// <summary>
    /// 检测状态切换
    /// </summary>
    /// <returns></returns>
    override public StateID CheckTransitions()
    {
        // The machine polls this each frame, and the state stays current until bFightEnd is true.
        if (FightData.Instance().bFightEnd)
        {
            return StateID.BATTLE_SID_FINISH_TALKING;
        }

        return m_eID;
    }

	public void OnDispose()
	{
	}

    /// <summary>
    /// A coroutine that waits delay seconds (0.5 by default) of scaled time before showing the
    /// message, so the wait does not advance while Time.timeScale is 0.
    /// </summary>
    protected IEnumerator DelayShowTextOnCritical(string szMsg, float delay = 0.5f)
    {
        yield return new WaitForSeconds(delay);
        FightData.Instance().ShowReleaseSkill(szMsg);
    }
}
