/*
 * Plays battle presentation effects as a state machine updated with unscaled time, so its timers
 * keep running while Time.timeScale is zero. A request made outside NORMAL is queued and started
 * later from Update, one at a time. A skill cast also pushes caster and skill onto
 * CachedSkillCastData; SKILL_CAST reads the front entry when it enters and removes it when it
 * exits. The cast then runs through SKILL_DESCRIPTION and SKILL_END, and SKILL_END waits for the
 * camera unfocus event before returning to NORMAL.
 */
using System.Collections.Generic;
using UnityEngine;

internal class BattleEffectStateMachine : StateMachineBase<BattleEffectStateId>
{
	public BattleEffectStateMachine(BattleEffectController controller)
	{

	}

}
/// <summary>
/// Gives each state the controller whose shared fields it reads and writes.
/// </summary>
internal abstract class BattleEffectStateBase : StateMachineStateBase<BattleEffectStateId>
{
	protected BattleEffectController Controller
	{
		get;
		private set;
	}

	public BattleEffectStateBase(BattleEffectStateId id, BattleEffectController controller)
		: base(id)
	{
		Controller = controller;
	}
}

public class BattleEffectController : MonoBehaviour
{
	private BattleEffectStateMachine kStateMachine;

	private List<BattleEffectStateId> kPendingStateIDs;

	/// <summary>
	/// Set by the Camera_UnFocus listener and cleared by SKILL_END on entry; SKILL_END returns to
	/// NORMAL once it is true.
	/// </summary>
	public bool bIsFinishUnFocus=false;

	/// <summary>
	/// Pending cast data, one entry per ActivateSkillCast call; SKILL_CAST uses index 0 on entry
	/// and removes it on exit.
	/// </summary>
	public List<SkillCastData> CachedSkillCastData;
	public Army CurCaster;

	public class SkillCastData
	{
		public Army m_kCastArmy;
		public SkillDesc m_kSkillDesc;
	}


	private void Awake()
	{
		kStateMachine = new BattleEffectStateMachine(this);
		kStateMachine.AddState(new BattleEffectState_Normal(this), false);
		kStateMachine.AddState(new BattleEffectState_SkillCast(this),false);
		kStateMachine.AddState(new BattleEffectState_SkillDescription(this),false);
		kStateMachine.AddState(new BattleEffectState_SkillEnd(this),false);
		kStateMachine.AddState(new BattleEffectState_LastKill(this), false);
		kPendingStateIDs = new List<BattleEffectStateId>();

		CachedSkillCastData = new List<SkillCastData>();

		LogicEventDispatcher.Instance.AddListener(LogicEventType.Camera_UnFocus, FinishUnFocus);
	}

	private void Update()
	{
		if (kStateMachine.GetCurrentState() != null)
		{
			// Queued states start only from NORMAL and while time is not frozen. Together
			// with the check in ActivateSkillCast, this means only one effect runs at a time.
			if(kPendingStateIDs.Count > 0 &&  kStateMachine.GetCurrentState().ID == BattleEffectStateId.NORMAL && Time.timeScale!=0f)
	        {
	            kStateMachine.GoToState(kPendingStateIDs[0]);
	            kPendingStateIDs.RemoveAt(0);
	        }
			// Unscaled delta lets the SKILL_CAST and LAST_KILL timers advance while the game is
			// frozen or slowed.
			kStateMachine.Update(Time.unscaledDeltaTime);
		}
	}

	public void OnDestroy()
	{
		LogicEventDispatcher.Instance.RemoveListener(LogicEventType.Camera_UnFocus, FinishUnFocus);
	}

	private void FinishUnFocus(EventPackage package)
	{
		bIsFinishUnFocus = true;
	}

	public void ActivateNormal()
	{
		kStateMachine.GoToState(BattleEffectStateId.NORMAL);
	}

	public void ActivateSkillCast(Army caster, SkillDesc skillDesc)
	{
		var data = new SkillCastData
			{
				m_kCastArmy = caster,
				m_kSkillDesc = skillDesc
			};
		if (CachedSkillCastData != null)
		{
			CachedSkillCastData.Add(data);
		}
		if(kStateMachine != null)
		{
			var currentState = kStateMachine.GetCurrentState();
			// A null current state is treated like NORMAL and the cast starts at once. Any other
			// state queues SKILL_CAST, and the data already cached waits for it.
			if (currentState != null && currentState.ID != BattleEffectStateId.NORMAL)
			{
				if(kPendingStateIDs != null)
				{
					kPendingStateIDs.Add(BattleEffectStateId.SKILL_CAST);
				}
			}
			else
			{
				kStateMachine.GoToState(BattleEffectStateId.SKILL_CAST);
			}
		}
	}

	public void ActivateLastKill()
	{
		if(kStateMachine.GetCurrentState().ID != BattleEffectStateId.NORMAL)
		{
			kPendingStateIDs.Add(BattleEffectStateId.LAST_KILL);
		}
		else
		{
			kStateMachine.GoToState(BattleEffectStateId.LAST_KILL);
		}
	}

	public bool IsPendingStateEmpty()
	{
		return kPendingStateIDs.Count == 0;
	}
}

internal class BattleEffectState_Normal : BattleEffectStateBase
{

	public BattleEffectState_Normal(BattleEffectController controller)
		: base(BattleEffectStateId.NORMAL, controller)
	{
	}

	public override void Enter()
	{
	}

	public override void Exit()
	{
	}

	public override BattleEffectStateId Update(float fDelta)
	{
		return ID;
	}
}

internal class BattleEffectState_SkillCast : BattleEffectStateBase
{
	private BattleEffectController.SkillCastData kSkillCastData;
	private float m_delayTime = 1.9f;

	public BattleEffectState_SkillCast(BattleEffectController controller)
		: base(BattleEffectStateId.SKILL_CAST, controller)
	{
	}

	public override void Enter()
	{
		// Player orders stay disabled through the whole cast sequence and are re-enabled only when
		// SKILL_END exits.
		FightData.Instance().kPlayerOrder.enabled = false;
		m_delayTime = 1.9f;
		kSkillCastData = Controller.CachedSkillCastData[0];
		Controller.CurCaster = kSkillCastData.m_kCastArmy;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.UI_Skill_Cast_Start, kSkillCastData.m_kCastArmy, kSkillCastData.m_kSkillDesc);
		FightData.Instance().kBattleCamera.Focus(kSkillCastData.m_kCastArmy);
		// Freezes gameplay; Update still counts m_delayTime down in unscaled seconds, so the
		// freeze lasts 1.9 real seconds.
		Time.timeScale = 0;
	}

	public override void Exit()
	{
		kSkillCastData = null;
		Controller.CachedSkillCastData.RemoveAt(0);
		Time.timeScale = 1f;
	}

	public override BattleEffectStateId Update(float fDelta)
	{
		m_delayTime -= fDelta;
		if(m_delayTime < 0)
		{
	
			return BattleEffectStateId.SKILL_DESCRIPTION;
		}
		return ID;
	}
}

internal class BattleEffectState_SkillDescription : BattleEffectStateBase
{
	float m_time;
    float m_time2;
	public BattleEffectState_SkillDescription(BattleEffectController controller)
		: base(BattleEffectStateId.SKILL_DESCRIPTION, controller)
	{
	}

	public override void Enter()
	{
		m_time = 1f;
        m_time2 = 1.5f;
	}

	public override void Exit()
	{

	}

	public override BattleEffectStateId Update(float fDelta)
	{
		m_time -= fDelta;
		m_time = Mathf.Clamp(m_time, 0, 1);
        // m_time2 counts scaled time, so its 1.5 seconds stretch out while the game is still
        // slowed.
        m_time2 -= fDelta * Time.timeScale;
        if (m_time2 < 0)
        {
            Time.timeScale = 1f;
            return BattleEffectStateId.SKILL_END;
        }
        else
        {
		    // m_time runs from 1 to 0 in real time, so timeScale ramps from 0 to 1 along 1 minus
		    // m_time squared: half a second in, m_time is 0.5 and timeScale is 0.75.
		    Time.timeScale = -1 * m_time * m_time + 1;
        }
		return ID;
	}
}

internal class BattleEffectState_SkillEnd : BattleEffectStateBase
{
	public BattleEffectState_SkillEnd(BattleEffectController controller)
		: base(BattleEffectStateId.SKILL_END, controller)
	{
	}

	public override void Enter()
	{
		// Cleared before UnFocus so a flag left over from an earlier unfocus cannot end this state
		// on its first update.
		Controller.bIsFinishUnFocus = false;
		FightData.Instance().kBattleCamera.UnFocus();
	}

	public override void Exit()
	{
		FightData.Instance().kPlayerOrder.enabled = true;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.UI_Fight_Normal);
	}

	public override BattleEffectStateId Update(float fDelta)
	{
		if(Controller.bIsFinishUnFocus)
			return BattleEffectStateId.NORMAL;
		return ID;
	}
}

internal class BattleEffectState_LastKill : BattleEffectStateBase
{
	private float time = 4;
    private float time2 =4;

	public BattleEffectState_LastKill(BattleEffectController controller)
		: base(BattleEffectStateId.LAST_KILL, controller)
	{
	}

	public override void Enter()
	{
        QualityManager.Instance.OpenMotion();
		time = 4;
        time2 = 4;
		FightData.Instance().kBattleCamera.Focus(FightData.Instance().kCurrentArmy);
	}

	public override void Exit()
	{

	}

	public override BattleEffectStateId Update(float fDelta)
	{
		time -= fDelta;
		time = Mathf.Clamp(time, 0 , 4);
        // time2 counts scaled seconds down from 4. Below 3, motion is closed every frame and speed
        // returns to 1; below 0, the state goes back to NORMAL.
        time2 -= fDelta * Time.timeScale; 
        if (time2 < 0)
        {
            return BattleEffectStateId.NORMAL;
        }
        if (time2 < 3)
        {
            QualityManager.Instance.CloseMotion();   
        }    
        if (time2 > 3)
        {
            // Over the first scaled second, timeScale is 1 minus time squared over 16: 0 at time 4
            // and 0.75 at time 2. Because time follows real seconds, the freeze thaws even at zero
            // scale.
            Time.timeScale = 1f - 0.0625f * time * time;
        }
        else
        {
            Time.timeScale = 1f;
        }
		return ID;
	}
}
