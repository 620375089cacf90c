/*
 * MonoBehaviour that owns the battle state machine. Awake creates one state of each kind,
 * registers it, and makes start-talking the default state. Update advances the machine every
 * frame. Each state's CheckTransitions sets the order: start talking, then show around, then moba
 * or normal start, then fighting, then finish talking, then result.
 */
using UnityEngine;

/// <summary>
/// 战斗状态脚本
/// </summary>
public class BattleStateManager : MonoBehaviour
{
	/// <summary>
	/// 逻辑状态机
	/// </summary>
	protected FSMMachine m_kMachine = new FSMMachine();
    /// <summary>
    /// Kept as a field only so that OnDestroy can call its OnDispose.
    /// </summary>
    private BattleStateFighting fightstate;
    /// <summary>
    /// initialize.
    /// </summary>
    void Awake()
    {
		//战斗开始对话状态
        BattleStateStartTalking kStartStateTalking = new BattleStateStartTalking(StateID.BATTLE_SID_START_TALKING, gameObject);
        m_kMachine.AddState(kStartStateTalking);
        m_kMachine.SetDefaultState(kStartStateTalking);
		//镜头周游状态
		BattleStateShowAround kShowAroundState = new BattleStateShowAround(StateID.BATTLE_SID_SHOWAROUND,gameObject);
		m_kMachine.AddState(kShowAroundState);

		//moba模式
		BattleStateMobaStart mobaStart = new BattleStateMobaStart(StateID.BATTLE_SID_MOBA_START,gameObject);
		m_kMachine.AddState(mobaStart);
		BattleStateNormalStart normalStart = new BattleStateNormalStart(StateID.BATTLE_SID_NORMAL_START,gameObject);
		m_kMachine.AddState(normalStart);

		//战斗状态
		fightstate = new BattleStateFighting(StateID.BATTLE_SID_FIGHTING, gameObject);
        m_kMachine.AddState(fightstate);
		//战斗结束对话状态
		BattleStateFinishTalking kFinishStateTalking = new BattleStateFinishTalking(StateID.BATTLE_SID_FINISH_TALKING, gameObject);
		m_kMachine.AddState(kFinishStateTalking);

		//战斗结束后所有东西清除，结算
		BattleStateResult kResultState = new BattleStateResult(StateID.BATTLE_SID_RESULT, gameObject);
		m_kMachine.AddState(kResultState);

    }

    /// <summary>
    /// Updates the running.
    /// </summary>
    void Update()
    {
		// Unscaled time keeps the machine ticking while the guides freeze Time.timeScale at 0.
		// States that read Time.deltaTime themselves still stop during that freeze.
		m_kMachine.UpdateMachine(Time.unscaledDeltaTime);

    }

    void OnDestroy()
    {
        fightstate.OnDispose();
    }
}
