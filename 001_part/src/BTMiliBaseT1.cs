/*
 * Runs one agent through a fixed behaviour tree on each call to Tick: Tick enters Tick0, and the
 * numbered TickN/ResetN pairs walk a nest of selectors, sequences, guarded nodes and one looping
 * node. Leaves call sender.TickAgent with an action ID. TickAgent maps each ID to an init and tick
 * step, and prefers delegates installed through SetInitForward, SetTickForward and SetResetForward
 * over the typed agent's own methods. Each node keeps its place between calls in an idxN cursor,
 * an initN flag and an rstN flag, so a Running leaf resumes on the next Tick. A Reset asked for
 * while a tick is in progress is deferred until that tick ends.
 */
using System;
using Behave.Runtime;

/// <summary>
/// The root Tick0 is a selector over two branches. Tick1 is a sequence that goes on only when
/// action 61 fails. Tick9 is guarded by actions 12 and 61. Action IDs in TickAgent and component
/// IDs in SetActiveComponent are separate number spaces: component 18 is the ref18 subtree node,
/// while action 18 is the Follow action.
/// </summary>
public class BTMiliBaseT1 : Tree
{
	/// <summary>
	/// Number of the node most recently entered through SetActiveComponent; -1 until the first
	/// tick.
	/// </summary>
	private int activeComponent = -1;
	private float activeFloatParameter;

	/// <summary>
	/// Action ID being dispatched by TickAgent or ResetAgent; it is put back to -1 when either
	/// returns.
	/// </summary>
	private int activeID = -1;

	/// <summary>
	/// Per-dispatch parameters, restored to string.Empty and 0f after each TickAgent call; every
	/// leaf in this tree passes exactly those values.
	/// </summary>
	private string activeStringParameter = string.Empty;

	/// <summary>
	/// Set only for the span of Tick or Reset and nulled afterwards, so outside those calls
	/// ActiveAgent and ActiveData read null.
	/// </summary>
	private IAgent activeAgent;

	private object activeData;

	/// <summary>
	/// Cast to and from int through ActiveContext; Reset puts it back to Unknown.
	/// </summary>
	private BLMiliBase.ContextType activeContext = BLMiliBase.ContextType.Unknown;

	/// <summary>
	/// Non-null only while the last entered component is one of the three subtree nodes, 18, 43 or
	/// 56.
	/// </summary>
	private Tree activeReferenceTree;

	private float lastTickTime;

	/// <summary>
	/// Shared by the LastTickedAction and LastTickedDecorator setters, so it holds whichever of the
	/// two was written last.
	/// </summary>
	private int lastTicked;

	private BLMiliBase.ActionType lastTickedAction = BLMiliBase.ActionType.Unknown;

	private BLMiliBase.DecoratorType lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;

	/// <summary>
	/// True only while Tick0 is running inside Tick; Reset checks it to decide whether to defer.
	/// </summary>
	private bool tickActive;

	/// <summary>
	/// Set by a Reset that arrives mid-tick; Tick checks it after Tick0 returns and runs the reset
	/// then.
	/// </summary>
	private bool resetRequest;

	/// <summary>
	/// Init flag of the TickAgent call in progress, exposed through TickInit.
	/// </summary>
	private bool init;

	/// <summary>
	/// Each action has three forward slots: an init (AIF), a tick (ATF) and a reset (ARF) delegate.
	/// A null slot makes TickAction and ResetAction fall back to the typed agent's methods.
	/// </summary>
	private TickForward AIFIdle;

	private TickForward ATFIdle;

	private ResetForward ARFIdle;

	private TickForward AIFIsHold;

	private TickForward ATFIsHold;

	private ResetForward ARFIsHold;

	private TickForward AIFMove;

	private TickForward ATFMove;

	private ResetForward ARFMove;

	private TickForward AIFFollow;

	private TickForward ATFFollow;

	private ResetForward ARFFollow;

	private TickForward AIFPatrol;

	private TickForward ATFPatrol;

	private ResetForward ARFPatrol;

	private TickForward AIFIsTargetCanAttack;

	private TickForward ATFIsTargetCanAttack;

	private ResetForward ARFIsTargetCanAttack;

	private TickForward AIFSelectTarget;

	private TickForward ATFSelectTarget;

	private ResetForward ARFSelectTarget;

	private TickForward AIFUpdateTargetPos;

	private TickForward ATFUpdateTargetPos;

	private ResetForward ARFUpdateTargetPos;

	private TickForward AIFChangeTarget;

	private TickForward ATFChangeTarget;

	private ResetForward ARFChangeTarget;

	private TickForward AIFIsInAttackRange;

	private TickForward ATFIsInAttackRange;

	private ResetForward ARFIsInAttackRange;

	private TickForward AIFAttackCast;

	private TickForward ATFAttackCast;

	private ResetForward ARFAttackCast;

	private TickForward AIFMoveToAttack;

	private TickForward ATFMoveToAttack;

	private ResetForward ARFMoveToAttack;

	private TickForward AIFNeedPatrol;

	private TickForward ATFNeedPatrol;

	private ResetForward ARFNeedPatrol;

	private TickForward AIFhasNextPatrolPoint;

	private TickForward ATFhasNextPatrolPoint;

	private ResetForward ARFhasNextPatrolPoint;

	private TickForward AIFPatrolStayTimeOver;

	private TickForward ATFPatrolStayTimeOver;

	private ResetForward ARFPatrolStayTimeOver;

	private TickForward AIFIsPatrolComplete;

	private TickForward ATFIsPatrolComplete;

	private ResetForward ARFIsPatrolComplete;

	private TickForward AIFSetNextPatrolPos;

	private TickForward ATFSetNextPatrolPos;

	private ResetForward ARFSetNextPatrolPos;

	private TickForward AIFSetAttacker;

	private TickForward ATFSetAttacker;

	private ResetForward ARFSetAttacker;

	private TickForward AIFNeedFollow;

	private TickForward ATFNeedFollow;

	private ResetForward ARFNeedFollow;

	private TickForward AIFUpdateFollowPos;

	private TickForward ATFUpdateFollowPos;

	private ResetForward ARFUpdateFollowPos;

	private TickForward AIFFollowOffset;

	private TickForward ATFFollowOffset;

	private ResetForward ARFFollowOffset;

	private TickForward AIFIsPatrolCompleteHide;

	private TickForward ATFIsPatrolCompleteHide;

	private ResetForward ARFIsPatrolCompleteHide;

	private TickForward AIFHide;

	private TickForward ATFHide;

	private ResetForward ARFHide;

	private TickForward AIFIsSelfSideNotCurrent;

	private TickForward ATFIsSelfSideNotCurrent;

	private ResetForward ARFIsSelfSideNotCurrent;

	private TickForward AIFIsCurrentPatrolPosComplete;

	private TickForward ATFIsCurrentPatrolPosComplete;

	private ResetForward ARFIsCurrentPatrolPosComplete;

	private TickForward AIFAttackBefore;

	private TickForward ATFAttackBefore;

	private ResetForward ARFAttackBefore;

	private TickForward AIFHasAttackSkill;

	private TickForward ATFHasAttackSkill;

	private ResetForward ARFHasAttackSkill;

	/// <summary>
	/// Composite cursors: idxN is the index of the child that composite node N ticks next. It stays
	/// put while that child returns Running, so the next Tick resumes there.
	/// </summary>
	private int idx0;

	/// <summary>
	/// Dirty flags: TickN sets rstN on entry and ResetN clears it. A reset cascade therefore only
	/// touches nodes ticked since their last reset, and calling ResetN twice is harmless.
	/// </summary>
	private bool rst0;

	private int idx1;

	private bool rst1;

	private bool rst2;

	private bool rst3;

	private bool rst4;

	private bool rst5;

	private bool rst6;

	private int idx7;

	private bool rst7;

	private bool rst8;

	private bool rst9;

	private bool rst10;

	private bool rst11;

	private bool rst12;

	private bool rst13;

	private int idx14;

	private bool rst14;

	private bool rst15;

	private bool rst16;

	private bool rst17;

	private bool rst18;

	private bool rst19;

	private bool rst20;

	private int idx21;

	private bool rst21;

	private int idx22;

	private bool rst22;

	private int idx23;

	private bool rst23;

	private bool rst24;

	private int idx25;

	private bool rst25;

	private bool rst26;

	private bool rst27;

	private bool rst28;

	private bool rst29;

	private int idx30;

	private bool rst30;

	private int idx31;

	private bool rst31;

	private bool rst32;

	private bool rst33;

	private bool rst34;

	private int idx35;

	private bool rst35;

	private bool rst36;

	private bool rst37;

	private bool rst38;

	private bool rst39;

	private bool rst40;

	private bool rst41;

	private bool rst42;

	private bool rst43;

	private bool rst44;

	private int idx45;

	private bool rst45;

	private int idx46;

	private bool rst46;

	private bool rst47;

	private bool rst48;

	private bool rst49;

	private bool rst50;

	private bool rst51;

	private int idx52;

	private bool rst52;

	private int idx53;

	private bool rst53;

	private bool rst54;

	private int idx55;

	private bool rst55;

	private bool rst56;

	private bool rst57;

	private bool rst58;

	private bool rst59;

	private bool rst60;

	private bool rst61;

	private int idx62;

	private bool rst62;

	private bool rst63;

	private int idx64;

	private bool rst64;

	private bool rst65;

	private int idx66;

	private bool rst66;

	private bool rst67;

	/// <summary>
	/// Leaf init flags start true, so the first tick of each leaf runs the action's init step;
	/// every leaf has its own flag even when several leaves share an action ID.
	/// </summary>
	private bool init2 = true;

	private bool init4 = true;

	private bool init5 = true;

	private bool init11 = true;

	private bool init12 = true;

	private bool init13 = true;

	private bool init15 = true;

	private bool init16 = true;

	private bool init17 = true;

	/// <summary>
	/// Subtree instance owned by this tree and driven by Tick18/Reset18; SetActiveComponent(18)
	/// exposes it as ActiveReferenceTree.
	/// </summary>
	private BTMiliBaseT9 ref18 = new BTMiliBaseT9();

	private bool init19 = true;

	private bool init20 = true;

	private bool init24 = true;

	private bool init27 = true;

	private bool init29 = true;

	private bool init32 = true;

	private bool init33 = true;

	private bool init34 = true;

	private bool init36 = true;

	private bool init37 = true;

	private bool init39 = true;

	private bool init41 = true;

	private bool init42 = true;

	/// <summary>
	/// Subtree driven by Tick43/Reset43 and exposed as component 43.
	/// </summary>
	private BTMiliBaseT7 ref43 = new BTMiliBaseT7();

	private bool init47 = true;

	private bool init49 = true;

	private bool init50 = true;

	private bool init51 = true;

	private bool init54 = true;

	/// <summary>
	/// Subtree driven by Tick56/Reset56 and exposed as component 56.
	/// </summary>
	private BTMiliBaseT11 ref56 = new BTMiliBaseT11();

	private bool init58 = true;

	private bool init60 = true;

	private bool init61 = true;

	private bool init63 = true;

	private bool init65 = true;

	private bool init67 = true;

	/// <summary>
	/// Core.Init runs before Init(agent). Forward delegates are pulled from the agent only when
	/// reflectAgent is true.
	/// </summary>
	internal BTMiliBaseT1(IAgent agent, bool reflectAgent)
	{
		Core.Init();
		Init(agent);
		if (reflectAgent)
		{
			ReflectForwards(agent);
		}
	}

	/// <summary>
	/// A plain IAgent goes through reflection so that its methods can fill the forward slots.
	/// </summary>
	internal BTMiliBaseT1(IAgent agent)
		: this(agent, reflectAgent: true)
	{
	}

	/// <summary>
	/// The typed agent skips reflection; its Init/Tick/Reset methods are reached through the casts
	/// in TickAction and ResetAction instead.
	/// </summary>
	internal BTMiliBaseT1(BAMiliBase_MiliBaseBehave agent)
		: this(agent, reflectAgent: false)
	{
	}

	/// <summary>
	/// Agent-free construction runs only Core.Init: no Init call and no forwards.
	/// </summary>
	internal BTMiliBaseT1()
	{
		Core.Init();
	}

	/// <summary>
	/// Names the enum that LastTickedAction casts its value through.
	/// </summary>
	public override System.Type LibraryActions
	{
		get
		{
			return typeof(BLMiliBase.ActionType);
		}
	}

	public override bool TickActive
	{
		get
		{
			return tickActive;
		}
	}

	/// <summary>
	/// Stored as BLMiliBase.ContextType; any int is cast without a range check.
	/// </summary>
	public override int ActiveContext
	{
		get
		{
			return (int)activeContext;
		}
		set
		{
			activeContext = (BLMiliBase.ContextType)value;
		}
	}

	public override float Frequency
	{
		get
		{
			return 1f;
		}
	}

	public override int ActiveID
	{
		get
		{
			return activeID;
		}
	}

	public override string ActiveStringParameter
	{
		get
		{
			return activeStringParameter;
		}
	}

	public override float ActiveFloatParameter
	{
		get
		{
			return activeFloatParameter;
		}
	}

	public override IAgent ActiveAgent
	{
		get
		{
			return activeAgent;
		}
	}

	public override object ActiveData
	{
		get
		{
			return activeData;
		}
	}

	public override int LastTicked
	{
		get
		{
			return lastTicked;
		}
	}

	/// <summary>
	/// Writing this also overwrites lastTicked. For example, after LastTickedAction = 61,
	/// LastTicked reads 61 until a decorator value is written.
	/// </summary>
	public override int LastTickedAction
	{
		get
		{
			return (int)lastTickedAction;
		}
		set
		{
			lastTickedAction = (BLMiliBase.ActionType)value;
			lastTicked = (int)lastTickedAction;
		}
	}

	/// <summary>
	/// Mirrors the action setter: lastTicked follows the decorator value that was just set.
	/// </summary>
	public override int LastTickedDecorator
	{
		get
		{
			return (int)lastTickedDecorator;
		}
		set
		{
			lastTickedDecorator = (BLMiliBase.DecoratorType)value;
			lastTicked = (int)lastTickedDecorator;
		}
	}

	public override float LastTickTime
	{
		get
		{
			return lastTickTime;
		}
	}

	/// <summary>
	/// Fixed tree name, also returned by ToString.
	/// </summary>
	public override string Name
	{
		get
		{
			return "Army/AutoCoreSimple";
		}
	}

	public override string ToString()
	{
		return Name;
	}

	/// <summary>
	/// Records the node number and resolves the subtree for it. For example, id 43 sets
	/// activeReferenceTree to ref43, while id 44 (a guard node) clears it to null.
	/// </summary>
	private void SetActiveComponent(int id)
	{
		activeComponent = id;
		switch (id)
		{
		case 18:
			activeReferenceTree = ref18;
			break;
		case 43:
			activeReferenceTree = ref43;
			break;
		case 56:
			activeReferenceTree = ref56;
			break;
		default:
			activeReferenceTree = null;
			break;
		}
	}

	public override int ActiveComponent
	{
		get
		{
			return activeComponent;
		}
	}

	/// <summary>
	/// Reports the init flag passed to the TickAgent call in progress, so a forward delegate can
	/// tell a first tick from a continuation.
	/// </summary>
	public override bool TickInit
	{
		get
		{
			return init;
		}
	}

	public override Tree ActiveReferenceTree
	{
		get
		{
			return activeReferenceTree;
		}
	}

	public override int DataSize
	{
		get
		{
			return 457;
		}
	}

	public override bool DebugAvailable
	{
		get
		{
			return false;
		}
	}

	public override byte[] AssetData
	{
		get
		{
			return null;
		}
	}

	/// <summary>
	/// Always reports true; assignments are ignored.
	/// </summary>
	public override bool Plugged
	{
		get
		{
			return true;
		}
		set
		{
		}
	}

	/// <summary>
	/// Entry point for one evaluation. It publishes the agent and data, ticks the root, clears
	/// them, and then services any reset that was requested during the tick.
	/// </summary>
	public override BehaveResult Tick(IAgent agent, Tree sender, object data)
	{
		tickActive = true;
		activeAgent = agent;
		activeData = data;
		// Taken before Tick0, so every action ticked in this pass sees the same LastTickTime.
		lastTickTime = Resources.Time;
		BehaveResult result = Tick0(sender);
		// Cleared before the deferred reset below, which sets the agent and data again itself.
		activeData = null;
		activeAgent = null;
		tickActive = false;
		// A Reset called from inside an action while Tick0 runs only sets resetRequest. Without
		// this check, that reset would be lost.
		if (resetRequest)
		{
			Reset(agent, sender, data);
		}
		return result;
	}

	/// <summary>
	/// Safe to call at any time. While a tick is in progress it is deferred; otherwise it runs the
	/// root reset cascade and returns the last-ticked and context values to Unknown.
	/// </summary>
	public override void Reset(IAgent agent, Tree sender, object data)
	{
		if (tickActive)
		{
			resetRequest = true;
			return;
		}
		resetRequest = false;
		activeAgent = agent;
		activeData = data;
		// Reset0 cascades only if the root has been ticked since its last reset; otherwise idx and
		// init fields are already in their start state.
		Reset0(sender);
		activeData = null;
		activeAgent = null;
		lastTickedAction = BLMiliBase.ActionType.Unknown;
		lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
		activeContext = BLMiliBase.ContextType.Unknown;
	}

	/// <summary>
	/// Dispatches one leaf action by ID. It records the ID, init flag and parameters for the call,
	/// runs the matching init/tick pair through TickAction, then clears the call state.
	/// </summary>
	public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter)
	{
		BehaveResult behaveResult;
		// Published before dispatch, so code run by the action can read ActiveID, TickInit and the
		// parameters while it executes.
		activeID = id;
		this.init = init;
		activeStringParameter = stringParameter;
		activeFloatParameter = floatParameter;
		switch (id)
		{
		// Each case pairs the three forward slots of one action with lambdas that call that
		// action's Init and Tick methods on the typed agent.
		case 68:
			behaveResult = TickAction(sender, init, AIFMove, ATFMove, (agent, s) => agent.InitMoveAction(s), (agent, s) => agent.TickMoveAction(s));
			break;
		case 71:
			behaveResult = TickAction(sender, init, AIFMoveToAttack, ATFMoveToAttack, (agent, s) => agent.InitMoveToAttackAction(s), (agent, s) => agent.TickMoveToAttackAction(s));
			break;
		case 72:
			behaveResult = TickAction(sender, init, AIFNeedFollow, ATFNeedFollow, (agent, s) => agent.InitNeedFollowAction(s), (agent, s) => agent.TickNeedFollowAction(s));
			break;
		case 74:
			behaveResult = TickAction(sender, init, AIFNeedPatrol, ATFNeedPatrol, (agent, s) => agent.InitNeedPatrolAction(s), (agent, s) => agent.TickNeedPatrolAction(s));
			break;
		case 76:
			behaveResult = TickAction(sender, init, AIFPatrol, ATFPatrol, (agent, s) => agent.InitPatrolAction(s), (agent, s) => agent.TickPatrolAction(s));
			break;
		case 77:
			behaveResult = TickAction(sender, init, AIFPatrolStayTimeOver, ATFPatrolStayTimeOver, (agent, s) => agent.InitPatrolStayTimeOverAction(s), (agent, s) => agent.TickPatrolStayTimeOverAction(s));
			break;
		case 81:
			behaveResult = TickAction(sender, init, AIFSelectTarget, ATFSelectTarget, (agent, s) => agent.InitSelectTargetAction(s), (agent, s) => agent.TickSelectTargetAction(s));
			break;
		case 82:
			behaveResult = TickAction(sender, init, AIFSetAttacker, ATFSetAttacker, (agent, s) => agent.InitSetAttackerAction(s), (agent, s) => agent.TickSetAttackerAction(s));
			break;
		case 85:
			behaveResult = TickAction(sender, init, AIFSetNextPatrolPos, ATFSetNextPatrolPos, (agent, s) => agent.InitSetNextPatrolPosAction(s), (agent, s) => agent.TickSetNextPatrolPosAction(s));
			break;
		case 27:
			behaveResult = TickAction(sender, init, AIFIdle, ATFIdle, (agent, s) => agent.InitIdleAction(s), (agent, s) => agent.TickIdleAction(s));
			break;
		case 18:
			behaveResult = TickAction(sender, init, AIFFollow, ATFFollow, (agent, s) => agent.InitFollowAction(s), (agent, s) => agent.TickFollowAction(s));
			break;
		case 61:
			behaveResult = TickAction(sender, init, AIFIsTargetCanAttack, ATFIsTargetCanAttack, (agent, s) => agent.InitIsTargetCanAttackAction(s), (agent, s) => agent.TickIsTargetCanAttackAction(s));
			break;
		case 94:
			behaveResult = TickAction(sender, init, AIFUpdateTargetPos, ATFUpdateTargetPos, (agent, s) => agent.InitUpdateTargetPosAction(s), (agent, s) => agent.TickUpdateTargetPosAction(s));
			break;
		case 25:
			behaveResult = TickAction(sender, init, AIFhasNextPatrolPoint, ATFhasNextPatrolPoint, (agent, s) => agent.InithasNextPatrolPointAction(s), (agent, s) => agent.TickhasNextPatrolPointAction(s));
			break;
		case 54:
			behaveResult = TickAction(sender, init, AIFIsPatrolComplete, ATFIsPatrolComplete, (agent, s) => agent.InitIsPatrolCompleteAction(s), (agent, s) => agent.TickIsPatrolCompleteAction(s));
			break;
		case 92:
			behaveResult = TickAction(sender, init, AIFUpdateFollowPos, ATFUpdateFollowPos, (agent, s) => agent.InitUpdateFollowPosAction(s), (agent, s) => agent.TickUpdateFollowPosAction(s));
			break;
		case 19:
			behaveResult = TickAction(sender, init, AIFFollowOffset, ATFFollowOffset, (agent, s) => agent.InitFollowOffsetAction(s), (agent, s) => agent.TickFollowOffsetAction(s));
			break;
		case 55:
			behaveResult = TickAction(sender, init, AIFIsPatrolCompleteHide, ATFIsPatrolCompleteHide, (agent, s) => agent.InitIsPatrolCompleteHideAction(s), (agent, s) => agent.TickIsPatrolCompleteHideAction(s));
			break;
		case 26:
			behaveResult = TickAction(sender, init, AIFHide, ATFHide, (agent, s) => agent.InitHideAction(s), (agent, s) => agent.TickHideAction(s));
			break;
		case 56:
			behaveResult = TickAction(sender, init, AIFIsSelfSideNotCurrent, ATFIsSelfSideNotCurrent, (agent, s) => agent.InitIsSelfSideNotCurrentAction(s), (agent, s) => agent.TickIsSelfSideNotCurrentAction(s));
			break;
		case 21:
			behaveResult = TickAction(sender, init, AIFHasAttackSkill, ATFHasAttackSkill, (agent, s) => agent.InitHasAttackSkillAction(s), (agent, s) => agent.TickHasAttackSkillAction(s));
			break;
		case 46:
			behaveResult = TickAction(sender, init, AIFIsHold, ATFIsHold, (agent, s) => agent.InitIsHoldAction(s), (agent, s) => agent.TickIsHoldAction(s));
			break;
		case 47:
			behaveResult = TickAction(sender, init, AIFIsInAttackRange, ATFIsInAttackRange, (agent, s) => agent.InitIsInAttackRangeAction(s), (agent, s) => agent.TickIsInAttackRangeAction(s));
			break;
		case 3:
			behaveResult = TickAction(sender, init, AIFAttackCast, ATFAttackCast, (agent, s) => agent.InitAttackCastAction(s), (agent, s) => agent.TickAttackCastAction(s));
			break;
		case 2:
			behaveResult = TickAction(sender, init, AIFAttackBefore, ATFAttackBefore, (agent, s) => agent.InitAttackBeforeAction(s), (agent, s) => agent.TickAttackBeforeAction(s));
			break;
		case 12:
			behaveResult = TickAction(sender, init, AIFChangeTarget, ATFChangeTarget, (agent, s) => agent.InitChangeTargetAction(s), (agent, s) => agent.TickChangeTargetAction(s));
			break;
		case 39:
			behaveResult = TickAction(sender, init, AIFIsCurrentPatrolPosComplete, ATFIsCurrentPatrolPosComplete, (agent, s) => agent.InitIsCurrentPatrolPosCompleteAction(s), (agent, s) => agent.TickIsCurrentPatrolPosCompleteAction(s));
			break;
		// An ID with no case is logged and treated as Failure, so a parent selector moves on and a
		// parent sequence stops.
		default:
			Resources.LogError("Tree evaluation error: Invalid ID: " + id, new object[0]);
			behaveResult = BehaveResult.Failure;
			break;
		}
		// Restored even on the error path, so ActiveID is -1 between dispatches.
		activeID = -1;
		activeStringParameter = string.Empty;
		activeFloatParameter = 0f;
		return behaveResult;
	}

	/// <summary>
	/// Runs one action in a fixed order. If init is set, the init step runs first, and a Failure
	/// from it ends the call without ticking. Then the tick forward runs, or else the typed agent's
	/// tick, or else the plain IAgent.Tick. The agent comes from sender, not from this tree.
	/// </summary>
	private static BehaveResult TickAction(Tree sender, bool init, TickForward initForward, TickForward tickForward, Func<BAMiliBase_MiliBaseBehave, Tree, BehaveResult> agentInit, Func<BAMiliBase_MiliBaseBehave, Tree, BehaveResult> agentTick)
	{
		IAgent agent = sender.ActiveAgent;
		// Checked once so that both steps below use the same choice between the typed and generic
		// paths.
		bool isBehave = agent is BAMiliBase_MiliBaseBehave;
		if (init)
		{
			// A forward init delegate replaces the agent's init entirely. For an agent that is not
			// the typed one and has no init forward, no init step runs at all.
			if (initForward != null)
			{
				// Only Failure aborts; Success or Running from init still lets the tick step run
				// in the same call.
				if (initForward(sender) == BehaveResult.Failure)
				{
					return BehaveResult.Failure;
				}
			}
			else if (isBehave && agentInit((BAMiliBase_MiliBaseBehave)agent, sender) == BehaveResult.Failure)
			{
				return BehaveResult.Failure;
			}
		}
		// A tick forward takes precedence over every agent method.
		if (tickForward != null)
		{
			return tickForward(sender);
		}
		if (isBehave)
		{
			return agentTick((BAMiliBase_MiliBaseBehave)agent, sender);
		}
		// Generic fallback for agents that are not BAMiliBase_MiliBaseBehave; the action ID is not
		// passed, so the agent sees only sender.
		return agent.Tick(sender);
	}

	/// <summary>
	/// Resets one leaf action by ID. When a reset forward handled it, that is all; otherwise the
	/// typed agent's reset runs if it applies, followed by the generic IAgent.Reset.
	/// </summary>
	public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter)
	{
		activeID = id;
		activeStringParameter = stringParameter;
		activeFloatParameter = floatParameter;
		// Stays false for unknown IDs, which then receive only the generic agent reset.
		bool forwarded;
		switch (id)
		{
		case 68:
			forwarded = ResetAction(sender, ARFMove, (agent, s) => agent.ResetMoveAction(s));
			break;
		case 71:
			forwarded = ResetAction(sender, ARFMoveToAttack, (agent, s) => agent.ResetMoveToAttackAction(s));
			break;
		case 72:
			forwarded = ResetAction(sender, ARFNeedFollow, (agent, s) => agent.ResetNeedFollowAction(s));
			break;
		case 74:
			forwarded = ResetAction(sender, ARFNeedPatrol, (agent, s) => agent.ResetNeedPatrolAction(s));
			break;
		case 76:
			forwarded = ResetAction(sender, ARFPatrol, (agent, s) => agent.ResetPatrolAction(s));
			break;
		case 77:
			forwarded = ResetAction(sender, ARFPatrolStayTimeOver, (agent, s) => agent.ResetPatrolStayTimeOverAction(s));
			break;
		case 81:
			forwarded = ResetAction(sender, ARFSelectTarget, (agent, s) => agent.ResetSelectTargetAction(s));
			break;
		case 82:
			forwarded = ResetAction(sender, ARFSetAttacker, (agent, s) => agent.ResetSetAttackerAction(s));
			break;
		case 85:
			forwarded = ResetAction(sender, ARFSetNextPatrolPos, (agent, s) => agent.ResetSetNextPatrolPosAction(s));
			break;
		case 27:
			forwarded = ResetAction(sender, ARFIdle, (agent, s) => agent.ResetIdleAction(s));
			break;
		case 18:
			forwarded = ResetAction(sender, ARFFollow, (agent, s) => agent.ResetFollowAction(s));
			break;
		case 61:
			forwarded = ResetAction(sender, ARFIsTargetCanAttack, (agent, s) => agent.ResetIsTargetCanAttackAction(s));
			break;
		case 94:
			forwarded = ResetAction(sender, ARFUpdateTargetPos, (agent, s) => agent.ResetUpdateTargetPosAction(s));
			break;
		case 25:
			forwarded = ResetAction(sender, ARFhasNextPatrolPoint, (agent, s) => agent.ResethasNextPatrolPointAction(s));
			break;
		case 54:
			forwarded = ResetAction(sender, ARFIsPatrolComplete, (agent, s) => agent.ResetIsPatrolCompleteAction(s));
			break;
		case 92:
			forwarded = ResetAction(sender, ARFUpdateFollowPos, (agent, s) => agent.ResetUpdateFollowPosAction(s));
			break;
		case 19:
			forwarded = ResetAction(sender, ARFFollowOffset, (agent, s) => agent.ResetFollowOffsetAction(s));
			break;
		case 55:
			forwarded = ResetAction(sender, ARFIsPatrolCompleteHide, (agent, s) => agent.ResetIsPatrolCompleteHideAction(s));
			break;
		case 26:
			forwarded = ResetAction(sender, ARFHide, (agent, s) => agent.ResetHideAction(s));
			break;
		case 56:
			forwarded = ResetAction(sender, ARFIsSelfSideNotCurrent, (agent, s) => agent.ResetIsSelfSideNotCurrentAction(s));
			break;
		case 21:
			forwarded = ResetAction(sender, ARFHasAttackSkill, (agent, s) => agent.ResetHasAttackSkillAction(s));
			break;
		case 46:
			forwarded = ResetAction(sender, ARFIsHold, (agent, s) => agent.ResetIsHoldAction(s));
			break;
		case 47:
			forwarded = ResetAction(sender, ARFIsInAttackRange, (agent, s) => agent.ResetIsInAttackRangeAction(s));
			break;
		case 3:
			forwarded = ResetAction(sender, ARFAttackCast, (agent, s) => agent.ResetAttackCastAction(s));
			break;
		case 2:
			forwarded = ResetAction(sender, ARFAttackBefore, (agent, s) => agent.ResetAttackBeforeAction(s));
			break;
		case 12:
			forwarded = ResetAction(sender, ARFChangeTarget, (agent, s) => agent.ResetChangeTargetAction(s));
			break;
		case 39:
			forwarded = ResetAction(sender, ARFIsCurrentPatrolPosComplete, (agent, s) => agent.ResetIsCurrentPatrolPosCompleteAction(s));
			break;
		default:
			forwarded = false;
			break;
		}
		// The forward path returns at once and clears only activeID.
		if (forwarded)
		{
			activeID = -1;
			return;
		}
		// Reached after a typed-agent reset as well, so a BAMiliBase_MiliBaseBehave agent gets
		// both its action-specific reset and its general Reset.
		sender.ActiveAgent.Reset(sender);
		activeID = -1;
		activeStringParameter = string.Empty;
		activeFloatParameter = 0f;
	}

	/// <summary>
	/// Returns true only when a forward delegate did the reset; the typed agent's reset alone still
	/// returns false, so the caller also runs the generic reset.
	/// </summary>
	private static bool ResetAction(Tree sender, ResetForward resetForward, Action<BAMiliBase_MiliBaseBehave, Tree> agentReset)
	{
		if (resetForward != null)
		{
			resetForward(sender);
			return true;
		}
		IAgent agent = sender.ActiveAgent;
		if (agent is BAMiliBase_MiliBaseBehave)
		{
			agentReset((BAMiliBase_MiliBaseBehave)agent, sender);
		}
		return false;
	}

	/// <summary>
	/// Installs or replaces the init forward for one action ID and returns false for an ID outside
	/// the 27 known actions, leaving all slots untouched. Passing null restores the fallback to the
	/// agent's own init.
	/// </summary>
	public override bool SetInitForward(int id, TickForward init)
	{
		switch (id)
		{
		case 68:
			AIFMove = init;
			break;
		case 71:
			AIFMoveToAttack = init;
			break;
		case 72:
			AIFNeedFollow = init;
			break;
		case 74:
			AIFNeedPatrol = init;
			break;
		case 76:
			AIFPatrol = init;
			break;
		case 77:
			AIFPatrolStayTimeOver = init;
			break;
		case 81:
			AIFSelectTarget = init;
			break;
		case 82:
			AIFSetAttacker = init;
			break;
		case 85:
			AIFSetNextPatrolPos = init;
			break;
		case 27:
			AIFIdle = init;
			break;
		case 18:
			AIFFollow = init;
			break;
		case 61:
			AIFIsTargetCanAttack = init;
			break;
		case 94:
			AIFUpdateTargetPos = init;
			break;
		case 25:
			AIFhasNextPatrolPoint = init;
			break;
		case 54:
			AIFIsPatrolComplete = init;
			break;
		case 92:
			AIFUpdateFollowPos = init;
			break;
		case 19:
			AIFFollowOffset = init;
			break;
		case 55:
			AIFIsPatrolCompleteHide = init;
			break;
		case 26:
			AIFHide = init;
			break;
		case 56:
			AIFIsSelfSideNotCurrent = init;
			break;
		case 21:
			AIFHasAttackSkill = init;
			break;
		case 46:
			AIFIsHold = init;
			break;
		case 47:
			AIFIsInAttackRange = init;
			break;
		case 3:
			AIFAttackCast = init;
			break;
		case 2:
			AIFAttackBefore = init;
			break;
		case 12:
			AIFChangeTarget = init;
			break;
		case 39:
			AIFIsCurrentPatrolPosComplete = init;
			break;
		default:
			return false;
		}
		return true;
	}

	/// <summary>
	/// Same contract for tick forwards: unknown ID returns false, and a null delegate restores the
	/// agent fallback in TickAction.
	/// </summary>
	public override bool SetTickForward(int id, TickForward tick)
	{
		switch (id)
		{
		case 68:
			ATFMove = tick;
			break;
		case 71:
			ATFMoveToAttack = tick;
			break;
		case 72:
			ATFNeedFollow = tick;
			break;
		case 74:
			ATFNeedPatrol = tick;
			break;
		case 76:
			ATFPatrol = tick;
			break;
		case 77:
			ATFPatrolStayTimeOver = tick;
			break;
		case 81:
			ATFSelectTarget = tick;
			break;
		case 82:
			ATFSetAttacker = tick;
			break;
		case 85:
			ATFSetNextPatrolPos = tick;
			break;
		case 27:
			ATFIdle = tick;
			break;
		case 18:
			ATFFollow = tick;
			break;
		case 61:
			ATFIsTargetCanAttack = tick;
			break;
		case 94:
			ATFUpdateTargetPos = tick;
			break;
		case 25:
			ATFhasNextPatrolPoint = tick;
			break;
		case 54:
			ATFIsPatrolComplete = tick;
			break;
		case 92:
			ATFUpdateFollowPos = tick;
			break;
		case 19:
			ATFFollowOffset = tick;
			break;
		case 55:
			ATFIsPatrolCompleteHide = tick;
			break;
		case 26:
			ATFHide = tick;
			break;
		case 56:
			ATFIsSelfSideNotCurrent = tick;
			break;
		case 21:
			ATFHasAttackSkill = tick;
			break;
		case 46:
			ATFIsHold = tick;
			break;
		case 47:
			ATFIsInAttackRange = tick;
			break;
		case 3:
			ATFAttackCast = tick;
			break;
		case 2:
			ATFAttackBefore = tick;
			break;
		case 12:
			ATFChangeTarget = tick;
			break;
		case 39:
			ATFIsCurrentPatrolPosComplete = tick;
			break;
		default:
			return false;
		}
		return true;
	}

	/// <summary>
	/// Same contract for reset forwards; a null delegate makes ResetAgent use the agent's reset
	/// methods again.
	/// </summary>
	public override bool SetResetForward(int id, ResetForward reset)
	{
		switch (id)
		{
		case 68:
			ARFMove = reset;
			break;
		case 71:
			ARFMoveToAttack = reset;
			break;
		case 72:
			ARFNeedFollow = reset;
			break;
		case 74:
			ARFNeedPatrol = reset;
			break;
		case 76:
			ARFPatrol = reset;
			break;
		case 77:
			ARFPatrolStayTimeOver = reset;
			break;
		case 81:
			ARFSelectTarget = reset;
			break;
		case 82:
			ARFSetAttacker = reset;
			break;
		case 85:
			ARFSetNextPatrolPos = reset;
			break;
		case 27:
			ARFIdle = reset;
			break;
		case 18:
			ARFFollow = reset;
			break;
		case 61:
			ARFIsTargetCanAttack = reset;
			break;
		case 94:
			ARFUpdateTargetPos = reset;
			break;
		case 25:
			ARFhasNextPatrolPoint = reset;
			break;
		case 54:
			ARFIsPatrolComplete = reset;
			break;
		case 92:
			ARFUpdateFollowPos = reset;
			break;
		case 19:
			ARFFollowOffset = reset;
			break;
		case 55:
			ARFIsPatrolCompleteHide = reset;
			break;
		case 26:
			ARFHide = reset;
			break;
		case 56:
			ARFIsSelfSideNotCurrent = reset;
			break;
		case 21:
			ARFHasAttackSkill = reset;
			break;
		case 46:
			ARFIsHold = reset;
			break;
		case 47:
			ARFIsInAttackRange = reset;
			break;
		case 3:
			ARFAttackCast = reset;
			break;
		case 2:
			ARFAttackBefore = reset;
			break;
		case 12:
			ARFChangeTarget = reset;
			break;
		case 39:
			ARFIsCurrentPatrolPosComplete = reset;
			break;
		default:
			return false;
		}
		return true;
	}

	/// <summary>
	/// Does nothing for a null target. Otherwise it passes each of the 27 action IDs with a name
	/// whose Init, Tick and Reset forms match the typed agent's method names, for example
	/// IdleAction for InitIdleAction and TickIdleAction.
	/// </summary>
	public override void ReflectForwards(object target)
	{
		if (target == null)
		{
			return;
		}
		ReflectForwards(target, 27, "IdleAction");
		ReflectForwards(target, 46, "IsHoldAction");
		ReflectForwards(target, 68, "MoveAction");
		ReflectForwards(target, 18, "FollowAction");
		ReflectForwards(target, 76, "PatrolAction");
		ReflectForwards(target, 61, "IsTargetCanAttackAction");
		ReflectForwards(target, 81, "SelectTargetAction");
		ReflectForwards(target, 94, "UpdateTargetPosAction");
		ReflectForwards(target, 12, "ChangeTargetAction");
		ReflectForwards(target, 47, "IsInAttackRangeAction");
		ReflectForwards(target, 3, "AttackCastAction");
		ReflectForwards(target, 71, "MoveToAttackAction");
		ReflectForwards(target, 74, "NeedPatrolAction");
		ReflectForwards(target, 25, "hasNextPatrolPointAction");
		ReflectForwards(target, 77, "PatrolStayTimeOverAction");
		ReflectForwards(target, 54, "IsPatrolCompleteAction");
		ReflectForwards(target, 85, "SetNextPatrolPosAction");
		ReflectForwards(target, 82, "SetAttackerAction");
		ReflectForwards(target, 72, "NeedFollowAction");
		ReflectForwards(target, 92, "UpdateFollowPosAction");
		ReflectForwards(target, 19, "FollowOffsetAction");
		ReflectForwards(target, 55, "IsPatrolCompleteHideAction");
		ReflectForwards(target, 26, "HideAction");
		ReflectForwards(target, 56, "IsSelfSideNotCurrentAction");
		ReflectForwards(target, 39, "IsCurrentPatrolPosCompleteAction");
		ReflectForwards(target, 2, "AttackBeforeAction");
		ReflectForwards(target, 21, "HasAttackSkillAction");
	}

	/// <summary>
	/// Hands all 81 forward slots (init, tick and reset for each of the 27 actions) to
	/// Resources.ClearDelegate together with target.
	/// </summary>
	public override void ResetForwards(object target)
	{
		Resources.ClearDelegate(ref AIFIdle, target);
		Resources.ClearDelegate(ref ATFIdle, target);
		Resources.ClearDelegate(ref ARFIdle, target);
		Resources.ClearDelegate(ref AIFIsHold, target);
		Resources.ClearDelegate(ref ATFIsHold, target);
		Resources.ClearDelegate(ref ARFIsHold, target);
		Resources.ClearDelegate(ref AIFMove, target);
		Resources.ClearDelegate(ref ATFMove, target);
		Resources.ClearDelegate(ref ARFMove, target);
		Resources.ClearDelegate(ref AIFFollow, target);
		Resources.ClearDelegate(ref ATFFollow, target);
		Resources.ClearDelegate(ref ARFFollow, target);
		Resources.ClearDelegate(ref AIFPatrol, target);
		Resources.ClearDelegate(ref ATFPatrol, target);
		Resources.ClearDelegate(ref ARFPatrol, target);
		Resources.ClearDelegate(ref AIFIsTargetCanAttack, target);
		Resources.ClearDelegate(ref ATFIsTargetCanAttack, target);
		Resources.ClearDelegate(ref ARFIsTargetCanAttack, target);
		Resources.ClearDelegate(ref AIFSelectTarget, target);
		Resources.ClearDelegate(ref ATFSelectTarget, target);
		Resources.ClearDelegate(ref ARFSelectTarget, target);
		Resources.ClearDelegate(ref AIFUpdateTargetPos, target);
		Resources.ClearDelegate(ref ATFUpdateTargetPos, target);
		Resources.ClearDelegate(ref ARFUpdateTargetPos, target);
		Resources.ClearDelegate(ref AIFChangeTarget, target);
		Resources.ClearDelegate(ref ATFChangeTarget, target);
		Resources.ClearDelegate(ref ARFChangeTarget, target);
		Resources.ClearDelegate(ref AIFIsInAttackRange, target);
		Resources.ClearDelegate(ref ATFIsInAttackRange, target);
		Resources.ClearDelegate(ref ARFIsInAttackRange, target);
		Resources.ClearDelegate(ref AIFAttackCast, target);
		Resources.ClearDelegate(ref ATFAttackCast, target);
		Resources.ClearDelegate(ref ARFAttackCast, target);
		Resources.ClearDelegate(ref AIFMoveToAttack, target);
		Resources.ClearDelegate(ref ATFMoveToAttack, target);
		Resources.ClearDelegate(ref ARFMoveToAttack, target);
		Resources.ClearDelegate(ref AIFNeedPatrol, target);
		Resources.ClearDelegate(ref ATFNeedPatrol, target);
		Resources.ClearDelegate(ref ARFNeedPatrol, target);
		Resources.ClearDelegate(ref AIFhasNextPatrolPoint, target);
		Resources.ClearDelegate(ref ATFhasNextPatrolPoint, target);
		Resources.ClearDelegate(ref ARFhasNextPatrolPoint, target);
		Resources.ClearDelegate(ref AIFPatrolStayTimeOver, target);
		Resources.ClearDelegate(ref ATFPatrolStayTimeOver, target);
		Resources.ClearDelegate(ref ARFPatrolStayTimeOver, target);
		Resources.ClearDelegate(ref AIFIsPatrolComplete, target);
		Resources.ClearDelegate(ref ATFIsPatrolComplete, target);
		Resources.ClearDelegate(ref ARFIsPatrolComplete, target);
		Resources.ClearDelegate(ref AIFSetNextPatrolPos, target);
		Resources.ClearDelegate(ref ATFSetNextPatrolPos, target);
		Resources.ClearDelegate(ref ARFSetNextPatrolPos, target);
		Resources.ClearDelegate(ref AIFSetAttacker, target);
		Resources.ClearDelegate(ref ATFSetAttacker, target);
		Resources.ClearDelegate(ref ARFSetAttacker, target);
		Resources.ClearDelegate(ref AIFNeedFollow, target);
		Resources.ClearDelegate(ref ATFNeedFollow, target);
		Resources.ClearDelegate(ref ARFNeedFollow, target);
		Resources.ClearDelegate(ref AIFUpdateFollowPos, target);
		Resources.ClearDelegate(ref ATFUpdateFollowPos, target);
		Resources.ClearDelegate(ref ARFUpdateFollowPos, target);
		Resources.ClearDelegate(ref AIFFollowOffset, target);
		Resources.ClearDelegate(ref ATFFollowOffset, target);
		Resources.ClearDelegate(ref ARFFollowOffset, target);
		Resources.ClearDelegate(ref AIFIsPatrolCompleteHide, target);
		Resources.ClearDelegate(ref ATFIsPatrolCompleteHide, target);
		Resources.ClearDelegate(ref ARFIsPatrolCompleteHide, target);
		Resources.ClearDelegate(ref AIFHide, target);
		Resources.ClearDelegate(ref ATFHide, target);
		Resources.ClearDelegate(ref ARFHide, target);
		Resources.ClearDelegate(ref AIFIsSelfSideNotCurrent, target);
		Resources.ClearDelegate(ref ATFIsSelfSideNotCurrent, target);
		Resources.ClearDelegate(ref ARFIsSelfSideNotCurrent, target);
		Resources.ClearDelegate(ref AIFIsCurrentPatrolPosComplete, target);
		Resources.ClearDelegate(ref ATFIsCurrentPatrolPosComplete, target);
		Resources.ClearDelegate(ref ARFIsCurrentPatrolPosComplete, target);
		Resources.ClearDelegate(ref AIFAttackBefore, target);
		Resources.ClearDelegate(ref ATFAttackBefore, target);
		Resources.ClearDelegate(ref ARFAttackBefore, target);
		Resources.ClearDelegate(ref AIFHasAttackSkill, target);
		Resources.ClearDelegate(ref ATFHasAttackSkill, target);
		Resources.ClearDelegate(ref ARFHasAttackSkill, target);
	}

	/// <summary>
	/// Root selector. It ticks children in order and moves on when one fails. For example, if Tick1
	/// fails, idx0 becomes 1 and Tick9 runs in the same call; if Tick9 then returns Running, idx0
	/// stays 1 and the next Tick resumes at Tick9 without retrying Tick1.
	/// </summary>
	private BehaveResult Tick0(Tree sender)
	{
		// Marks the root dirty first, so a reset triggered anywhere below still clears it.
		rst0 = true;
		SetActiveComponent(0);
		BehaveResult behaveResult;
		switch (idx0)
		{
		case 0:
			behaveResult = Tick1(sender);
			break;
		case 1:
			behaveResult = Tick9(sender);
			break;
		// Reachable only if idx0 holds a value outside 0..1, because the failure path below resets
		// before idx0 can stay at 2.
		default:
			Reset0(sender);
			return BehaveResult.Failure;
		}
		switch (behaveResult)
		{
		case BehaveResult.Failure:
			// Failure moves to the next child. Once both children have failed, the root resets and
			// fails; otherwise it recurses to tick the next child now.
			++idx0;
			if (idx0 >= 2)
			{
				Reset0(sender);
				return BehaveResult.Failure;
			}
			return Tick0(sender);
		case BehaveResult.Success:
			// Success ends the selector and resets it, so the next Tick starts again at Tick1.
			Reset0(sender);
			return BehaveResult.Success;
		default:
			return BehaveResult.Running;
		}
	}

	/// <summary>
	/// Resets the cursor first and then both branches; each child's own rst flag decides whether it
	/// has anything to undo.
	/// </summary>
	private void Reset0(Tree sender)
	{
		if (rst0)
		{
			idx0 = 0;
			Reset1(sender);
			Reset9(sender);
			rst0 = false;
		}
	}

	/// <summary>
	/// Sequence: ticks Tick2 and then Tick3, moving on only on Success. For example, if action 61
	/// fails, Tick2 succeeds, idx1 becomes 1 and Tick3 runs at once; if Tick3 runs, the next call
	/// resumes at Tick3 without checking action 61 again.
	/// </summary>
	private BehaveResult Tick1(Tree sender)
	{
		rst1 = true;
		SetActiveComponent(1);
		BehaveResult behaveResult;
		switch (idx1)
		{
		case 0:
			behaveResult = Tick2(sender);
			break;
		case 1:
			behaveResult = Tick3(sender);
			break;
		// Out-of-range cursor is treated as a finished sequence, that is Success, the opposite of
		// the selectors' Failure.
		default:
			Reset1(sender);
			return BehaveResult.Success;
		}
		switch (behaveResult)
		{
		case BehaveResult.Success:
			++idx1;
			if (idx1 >= 2)
			{
				Reset1(sender);
				return BehaveResult.Success;
			}
			return Tick1(sender);
		// Any child failure ends the sequence with Failure and resets it, so the root selector can
		// try Tick9.
		case BehaveResult.Failure:
			Reset1(sender);
			return BehaveResult.Failure;
		default:
			return BehaveResult.Running;
		}
	}

	/// <summary>
	/// Clearing idx1 ensures that the next entry starts at Tick2 again.
	/// </summary>
	private void Reset1(Tree sender)
	{
		if (rst1)
		{
			idx1 = 0;
			Reset2(sender);
			Reset3(sender);
			rst1 = false;
		}
	}

	/// <summary>
	/// Inverted leaf for action 61 (IsTargetCanAttack): Success from the action becomes Failure and
	/// vice versa, so Tick1 continues only when the action fails. Running passes through unchanged.
	/// </summary>
	private BehaveResult Tick2(Tree sender)
	{
		rst2 = true;
		SetActiveComponent(2);
		// Dispatched through sender, so when this tree is nested under another, the outer tree's
		// forwards and agent handle the action.
		BehaveResult behaveResult = sender.TickAgent(61, init2, sender, string.Empty, 0f);
		// Written after the action returns, so during the action LastTickedAction still holds the
		// previous value.
		sender.LastTickedAction = 61;
		// Running clears the flag so the next tick continues without repeating init; any finished
		// result re-arms it for a fresh start.
		init2 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset2(sender);
			return BehaveResult.Failure;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset2(sender);
			return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	/// <summary>
	/// Re-arms init and lets the action undo its own state through ResetAgent; it is skipped unless
	/// this leaf has been ticked since its last reset.
	/// </summary>
	private void Reset2(Tree sender)
	{
		if (rst2)
		{
			init2 = true;
			sender.ResetAgent(61, sender, string.Empty, 0f);
			rst2 = false;
		}
	}

	/// <summary>
	/// Guarded node: Tick5 is ticked on every call, even while Tick40 is still running, and only a
	/// Success lets Tick40 run and supply the result. A Failure from the guard resets the whole
	/// node, including a running Tick40.
	/// </summary>
	private BehaveResult Tick3(Tree sender)
	{
		rst3 = true;
		SetActiveComponent(3);
		switch (Tick5(sender))
		{
		default:
			return Tick40(sender);
		case BehaveResult.Failure:
			Reset3(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
	}

	/// <summary>
	/// Resets the body before the guard; both are no-ops if they were not ticked.
	/// </summary>
	private void Reset3(Tree sender)
	{
		if (rst3)
		{
			Reset40(sender);
			Reset5(sender);
			rst3 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 27 (Idle); its result passes through unchanged. It is the second step
	/// of sequence Tick21.
	/// </summary>
	private BehaveResult Tick4(Tree sender)
	{
		rst4 = true;
		SetActiveComponent(4);
		BehaveResult behaveResult = sender.TickAgent(27, init4, sender, string.Empty, 0f);
		sender.LastTickedAction = 27;
		init4 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset4(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset4(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset4(Tree sender)
	{
		if (rst4)
		{
			init4 = true;
			sender.ResetAgent(27, sender, string.Empty, 0f);
			rst4 = false;
		}
	}

	/// <summary>
	/// Inverted leaf for action 81 (SelectTarget): it lets Tick3 into Tick40 only while the action
	/// returns Failure.
	/// </summary>
	private BehaveResult Tick5(Tree sender)
	{
		rst5 = true;
		SetActiveComponent(5);
		BehaveResult behaveResult = sender.TickAgent(81, init5, sender, string.Empty, 0f);
		sender.LastTickedAction = 81;
		init5 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset5(sender);
			return BehaveResult.Failure;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset5(sender);
			return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset5(Tree sender)
	{
		if (rst5)
		{
			init5 = true;
			sender.ResetAgent(81, sender, string.Empty, 0f);
			rst5 = false;
		}
	}

	/// <summary>
	/// Guarded node: Tick17 (action 61, not inverted) must succeed on each call before selector
	/// Tick64 is ticked. This is the opposite of Tick2, which needs action 61 to fail.
	/// </summary>
	private BehaveResult Tick6(Tree sender)
	{
		rst6 = true;
		SetActiveComponent(6);
		switch (Tick17(sender))
		{
		default:
			return Tick64(sender);
		case BehaveResult.Failure:
			Reset6(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
	}

	private void Reset6(Tree sender)
	{
		if (rst6)
		{
			Reset64(sender);
			Reset17(sender);
			rst6 = false;
		}
	}

	/// <summary>
	/// Three-way selector: Tick8, then Tick19 (action 71), then sequence Tick14. For example, if
	/// Tick8 fails and action 71 also fails, idx7 reaches 2 and Tick14 runs in the same call; a
	/// failure there makes idx7 3 and the node fails.
	/// </summary>
	private BehaveResult Tick7(Tree sender)
	{
		rst7 = true;
		SetActiveComponent(7);
		BehaveResult behaveResult;
		switch (idx7)
		{
		case 0:
			behaveResult = Tick8(sender);
			break;
		case 1:
			behaveResult = Tick19(sender);
			break;
		case 2:
			behaveResult = Tick14(sender);
			break;
		default:
			Reset7(sender);
			return BehaveResult.Failure;
		}
		switch (behaveResult)
		{
		case BehaveResult.Failure:
			++idx7;
			if (idx7 >= 3)
			{
				Reset7(sender);
				return BehaveResult.Failure;
			}
			return Tick7(sender);
		case BehaveResult.Success:
			Reset7(sender);
			return BehaveResult.Success;
		default:
			return BehaveResult.Running;
		}
	}

	/// <summary>
	/// Clears the cursor and all three children so the next entry starts at Tick8.
	/// </summary>
	private void Reset7(Tree sender)
	{
		if (rst7)
		{
			idx7 = 0;
			Reset8(sender);
			Reset19(sender);
			Reset14(sender);
			rst7 = false;
		}
	}

	/// <summary>
	/// Guarded node: Tick13 succeeds only when action 47 fails, and then Tick10 runs. When action
	/// 47 succeeds, this node fails and Tick7 moves on to Tick19.
	/// </summary>
	private BehaveResult Tick8(Tree sender)
	{
		rst8 = true;
		SetActiveComponent(8);
		switch (Tick13(sender))
		{
		default:
			return Tick10(sender);
		case BehaveResult.Failure:
			Reset8(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
	}

	private void Reset8(Tree sender)
	{
		if (rst8)
		{
			Reset10(sender);
			Reset13(sender);
			rst8 = false;
		}
	}

	/// <summary>
	/// Second root branch: Tick12 (action 12) guards Tick6. The root reaches it only after Tick1
	/// has failed.
	/// </summary>
	private BehaveResult Tick9(Tree sender)
	{
		rst9 = true;
		SetActiveComponent(9);
		switch (Tick12(sender))
		{
		default:
			return Tick6(sender);
		case BehaveResult.Failure:
			Reset9(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
	}

	private void Reset9(Tree sender)
	{
		if (rst9)
		{
			Reset6(sender);
			Reset12(sender);
			rst9 = false;
		}
	}

	/// <summary>
	/// Guarded node: action 94 (Tick11) must succeed before subtree ref18 is ticked through Tick18.
	/// </summary>
	private BehaveResult Tick10(Tree sender)
	{
		rst10 = true;
		SetActiveComponent(10);
		switch (Tick11(sender))
		{
		default:
			return Tick18(sender);
		case BehaveResult.Failure:
			Reset10(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
	}

	private void Reset10(Tree sender)
	{
		if (rst10)
		{
			Reset18(sender);
			Reset11(sender);
			rst10 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 94 (UpdateTargetPos), used as the guard of Tick10.
	/// </summary>
	private BehaveResult Tick11(Tree sender)
	{
		rst11 = true;
		SetActiveComponent(11);
		BehaveResult behaveResult = sender.TickAgent(94, init11, sender, string.Empty, 0f);
		sender.LastTickedAction = 94;
		init11 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset11(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset11(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset11(Tree sender)
	{
		if (rst11)
		{
			init11 = true;
			sender.ResetAgent(94, sender, string.Empty, 0f);
			rst11 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 12 (ChangeTarget). As the guard of Tick9 it is ticked again on every
	/// call while Tick6 is running.
	/// </summary>
	private BehaveResult Tick12(Tree sender)
	{
		rst12 = true;
		SetActiveComponent(12);
		BehaveResult behaveResult = sender.TickAgent(12, init12, sender, string.Empty, 0f);
		sender.LastTickedAction = 12;
		init12 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset12(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset12(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset12(Tree sender)
	{
		if (rst12)
		{
			init12 = true;
			sender.ResetAgent(12, sender, string.Empty, 0f);
			rst12 = false;
		}
	}

	/// <summary>
	/// Inverted leaf for action 47 (IsInAttackRange). Tick15 ticks the same action without
	/// inversion, so for a given outcome only one of Tick8 and Tick14 can proceed.
	/// </summary>
	private BehaveResult Tick13(Tree sender)
	{
		rst13 = true;
		SetActiveComponent(13);
		BehaveResult behaveResult = sender.TickAgent(47, init13, sender, string.Empty, 0f);
		sender.LastTickedAction = 47;
		init13 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset13(sender);
			return BehaveResult.Failure;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset13(sender);
			return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset13(Tree sender)
	{
		if (rst13)
		{
			init13 = true;
			sender.ResetAgent(47, sender, string.Empty, 0f);
			rst13 = false;
		}
	}

	/// <summary>
	/// Sequence over action 47 (Tick15), action 2 (Tick61) and action 3 (Tick16). For example, if
	/// 47 and 2 succeed and 3 returns Running, idx14 stays 2 and the next call ticks only action 3.
	/// </summary>
	private BehaveResult Tick14(Tree sender)
	{
		rst14 = true;
		SetActiveComponent(14);
		BehaveResult behaveResult;
		switch (idx14)
		{
		case 0:
			behaveResult = Tick15(sender);
			break;
		case 1:
			behaveResult = Tick61(sender);
			break;
		case 2:
			behaveResult = Tick16(sender);
			break;
		// Out-of-range cursor counts as a completed sequence and returns Success.
		default:
			Reset14(sender);
			return BehaveResult.Success;
		}
		switch (behaveResult)
		{
		case BehaveResult.Success:
			++idx14;
			if (idx14 >= 3)
			{
				Reset14(sender);
				return BehaveResult.Success;
			}
			return Tick14(sender);
		case BehaveResult.Failure:
			Reset14(sender);
			return BehaveResult.Failure;
		default:
			return BehaveResult.Running;
		}
	}

	private void Reset14(Tree sender)
	{
		if (rst14)
		{
			idx14 = 0;
			Reset15(sender);
			Reset61(sender);
			Reset16(sender);
			rst14 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 47; first step of Tick14.
	/// </summary>
	private BehaveResult Tick15(Tree sender)
	{
		rst15 = true;
		SetActiveComponent(15);
		BehaveResult behaveResult = sender.TickAgent(47, init15, sender, string.Empty, 0f);
		sender.LastTickedAction = 47;
		init15 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset15(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset15(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset15(Tree sender)
	{
		if (rst15)
		{
			init15 = true;
			sender.ResetAgent(47, sender, string.Empty, 0f);
			rst15 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 3 (AttackCast); last step of Tick14, so its result decides that
	/// sequence once 47 and 2 have passed.
	/// </summary>
	private BehaveResult Tick16(Tree sender)
	{
		rst16 = true;
		SetActiveComponent(16);
		BehaveResult behaveResult = sender.TickAgent(3, init16, sender, string.Empty, 0f);
		sender.LastTickedAction = 3;
		init16 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset16(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset16(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset16(Tree sender)
	{
		if (rst16)
		{
			init16 = true;
			sender.ResetAgent(3, sender, string.Empty, 0f);
			rst16 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 61, used as the guard of Tick6 and re-ticked each call while Tick64
	/// runs.
	/// </summary>
	private BehaveResult Tick17(Tree sender)
	{
		rst17 = true;
		SetActiveComponent(17);
		BehaveResult behaveResult = sender.TickAgent(61, init17, sender, string.Empty, 0f);
		sender.LastTickedAction = 61;
		init17 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset17(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset17(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset17(Tree sender)
	{
		if (rst17)
		{
			init17 = true;
			sender.ResetAgent(61, sender, string.Empty, 0f);
			rst17 = false;
		}
	}

	/// <summary>
	/// Ticks subtree ref18 with sender's agent and data and passes sender along, so the subtree's
	/// actions are dispatched through the same sender. A finished result resets the subtree;
	/// Running leaves it mid-way for the next call.
	/// </summary>
	private BehaveResult Tick18(Tree sender)
	{
		rst18 = true;
		SetActiveComponent(18);
		BehaveResult behaveResult = ref18.Tick(sender.ActiveAgent, sender, sender.ActiveData);
		if (behaveResult == BehaveResult.Success)
		{
			Reset18(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset18(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	/// <summary>
	/// Uses sender.ActiveAgent and ActiveData, which are null outside a Tick or Reset of that
	/// sender.
	/// </summary>
	private void Reset18(Tree sender)
	{
		if (rst18)
		{
			ref18.Reset(sender.ActiveAgent, sender, sender.ActiveData);
			rst18 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 71 (MoveToAttack); the middle choice of selector Tick7.
	/// </summary>
	private BehaveResult Tick19(Tree sender)
	{
		rst19 = true;
		SetActiveComponent(19);
		BehaveResult behaveResult = sender.TickAgent(71, init19, sender, string.Empty, 0f);
		sender.LastTickedAction = 71;
		init19 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset19(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset19(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset19(Tree sender)
	{
		if (rst19)
		{
			init19 = true;
			sender.ResetAgent(71, sender, string.Empty, 0f);
			rst19 = false;
		}
	}

	/// <summary>
	/// Inverted leaf for action 74 (NeedPatrol). Tick24 ticks the same action uninverted, so for a
	/// given outcome only one of Tick21 and Tick23 gets past its first step.
	/// </summary>
	private BehaveResult Tick20(Tree sender)
	{
		rst20 = true;
		SetActiveComponent(20);
		BehaveResult behaveResult = sender.TickAgent(74, init20, sender, string.Empty, 0f);
		sender.LastTickedAction = 74;
		init20 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset20(sender);
			return BehaveResult.Failure;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset20(sender);
			return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset20(Tree sender)
	{
		if (rst20)
		{
			init20 = true;
			sender.ResetAgent(74, sender, string.Empty, 0f);
			rst20 = false;
		}
	}

	/// <summary>
	/// Sequence: Tick20, then Tick4 (action 27). It runs the idle action only after action 74 has
	/// failed.
	/// </summary>
	private BehaveResult Tick21(Tree sender)
	{
		rst21 = true;
		SetActiveComponent(21);
		BehaveResult behaveResult;
		switch (idx21)
		{
		case 0:
			behaveResult = Tick20(sender);
			break;
		case 1:
			behaveResult = Tick4(sender);
			break;
		default:
			Reset21(sender);
			return BehaveResult.Success;
		}
		switch (behaveResult)
		{
		case BehaveResult.Success:
			++idx21;
			if (idx21 >= 2)
			{
				Reset21(sender);
				return BehaveResult.Success;
			}
			return Tick21(sender);
		case BehaveResult.Failure:
			Reset21(sender);
			return BehaveResult.Failure;
		default:
			return BehaveResult.Running;
		}
	}

	private void Reset21(Tree sender)
	{
		if (rst21)
		{
			idx21 = 0;
			Reset20(sender);
			Reset4(sender);
			rst21 = false;
		}
	}

	/// <summary>
	/// Selector: tries Tick21 and, if that fails, Tick23. For example, if action 74 succeeds,
	/// Tick20 fails, Tick21 fails, idx22 becomes 1 and Tick23 runs in the same call.
	/// </summary>
	private BehaveResult Tick22(Tree sender)
	{
		rst22 = true;
		SetActiveComponent(22);
		BehaveResult behaveResult;
		switch (idx22)
		{
		case 0:
			behaveResult = Tick21(sender);
			break;
		case 1:
			behaveResult = Tick23(sender);
			break;
		default:
			Reset22(sender);
			return BehaveResult.Failure;
		}
		switch (behaveResult)
		{
		case BehaveResult.Failure:
			++idx22;
			if (idx22 >= 2)
			{
				Reset22(sender);
				return BehaveResult.Failure;
			}
			return Tick22(sender);
		case BehaveResult.Success:
			Reset22(sender);
			return BehaveResult.Success;
		default:
			return BehaveResult.Running;
		}
	}

	private void Reset22(Tree sender)
	{
		if (rst22)
		{
			idx22 = 0;
			Reset21(sender);
			Reset23(sender);
			rst22 = false;
		}
	}

	/// <summary>
	/// Sequence: Tick24 (action 74 must succeed), then selector Tick25.
	/// </summary>
	private BehaveResult Tick23(Tree sender)
	{
		rst23 = true;
		SetActiveComponent(23);
		BehaveResult behaveResult;
		switch (idx23)
		{
		case 0:
			behaveResult = Tick24(sender);
			break;
		case 1:
			behaveResult = Tick25(sender);
			break;
		default:
			Reset23(sender);
			return BehaveResult.Success;
		}
		switch (behaveResult)
		{
		case BehaveResult.Success:
			++idx23;
			if (idx23 >= 2)
			{
				Reset23(sender);
				return BehaveResult.Success;
			}
			return Tick23(sender);
		case BehaveResult.Failure:
			Reset23(sender);
			return BehaveResult.Failure;
		default:
			return BehaveResult.Running;
		}
	}

	private void Reset23(Tree sender)
	{
		if (rst23)
		{
			idx23 = 0;
			Reset24(sender);
			Reset25(sender);
			rst23 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 74; first step of Tick23.
	/// </summary>
	private BehaveResult Tick24(Tree sender)
	{
		rst24 = true;
		SetActiveComponent(24);
		BehaveResult behaveResult = sender.TickAgent(74, init24, sender, string.Empty, 0f);
		sender.LastTickedAction = 74;
		init24 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset24(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset24(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset24(Tree sender)
	{
		if (rst24)
		{
			init24 = true;
			sender.ResetAgent(74, sender, string.Empty, 0f);
			rst24 = false;
		}
	}

	/// <summary>
	/// Selector: the looping node Tick26 first, then Tick31 if the loop ends with Failure.
	/// </summary>
	private BehaveResult Tick25(Tree sender)
	{
		rst25 = true;
		SetActiveComponent(25);
		BehaveResult behaveResult;
		switch (idx25)
		{
		case 0:
			behaveResult = Tick26(sender);
			break;
		case 1:
			behaveResult = Tick31(sender);
			break;
		default:
			Reset25(sender);
			return BehaveResult.Failure;
		}
		switch (behaveResult)
		{
		case BehaveResult.Failure:
			++idx25;
			if (idx25 >= 2)
			{
				Reset25(sender);
				return BehaveResult.Failure;
			}
			return Tick25(sender);
		case BehaveResult.Success:
			Reset25(sender);
			return BehaveResult.Success;
		default:
			return BehaveResult.Running;
		}
	}

	private void Reset25(Tree sender)
	{
		if (rst25)
		{
			idx25 = 0;
			Reset26(sender);
			Reset31(sender);
			rst25 = false;
		}
	}

	/// <summary>
	/// Looping node: ticks Tick38 and, each time it finishes, resets it and ticks Tick27 (action
	/// 25) as the loop condition. Tick38 returning Running ends the call with Running. A failed
	/// condition ends the loop and returns Tick38's last result.
	/// </summary>
	private BehaveResult Tick26(Tree sender)
	{
		rst26 = true;
		SetActiveComponent(26);
		BehaveResult behaveResult;
		while (true)
		{
			behaveResult = Tick38(sender);
			// Returns Running (or any result other than Success and Failure) straight away and
			// keeps the loop state, so the next call ticks Tick38 again without re-checking the
			// condition.
			if (behaveResult != BehaveResult.Success && behaveResult != BehaveResult.Failure)
			{
				return behaveResult;
			}
			// Tick38 is reset before the condition is checked, so each pass of the loop starts its
			// body from the beginning.
			Reset38(sender);
			BehaveResult conditionResult = Tick27(sender);
			// Condition succeeded: the node resets and loops again within the same call, ticking
			// Tick38 afresh.
			if (conditionResult == BehaveResult.Success)
			{
				Reset26(sender);
				continue;
			}
			// Condition failed. Running from the condition neither breaks nor continues, so the
			// loop goes round and ticks Tick38 again.
			if (conditionResult != BehaveResult.Running)
			{
				break;
			}
		}
		// The result returned is Tick38's last completed result, not the condition's. For example,
		// Tick38 succeeds, action 25 fails, and the node returns Success.
		Reset26(sender);
		return behaveResult;
	}

	/// <summary>
	/// Clears both the body and the condition leaf; used inside the loop between passes as well as
	/// by parents.
	/// </summary>
	private void Reset26(Tree sender)
	{
		if (rst26)
		{
			Reset38(sender);
			Reset27(sender);
			rst26 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 25 (hasNextPatrolPoint), acting as the loop condition of Tick26.
	/// </summary>
	private BehaveResult Tick27(Tree sender)
	{
		rst27 = true;
		SetActiveComponent(27);
		BehaveResult behaveResult = sender.TickAgent(25, init27, sender, string.Empty, 0f);
		sender.LastTickedAction = 25;
		init27 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset27(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset27(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset27(Tree sender)
	{
		if (rst27)
		{
			init27 = true;
			sender.ResetAgent(25, sender, string.Empty, 0f);
			rst27 = false;
		}
	}

	/// <summary>
	/// Guarded node: Tick29 passes only when action 77 fails, and then Tick34 (action 27) runs.
	/// </summary>
	private BehaveResult Tick28(Tree sender)
	{
		rst28 = true;
		SetActiveComponent(28);
		switch (Tick29(sender))
		{
		default:
			return Tick34(sender);
		case BehaveResult.Failure:
			Reset28(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
	}

	private void Reset28(Tree sender)
	{
		if (rst28)
		{
			Reset34(sender);
			Reset29(sender);
			rst28 = false;
		}
	}

	/// <summary>
	/// Inverted leaf for action 77 (PatrolStayTimeOver): Success from the action makes Tick28 fail,
	/// so Tick30 moves on to Tick35.
	/// </summary>
	private BehaveResult Tick29(Tree sender)
	{
		rst29 = true;
		SetActiveComponent(29);
		BehaveResult behaveResult = sender.TickAgent(77, init29, sender, string.Empty, 0f);
		sender.LastTickedAction = 77;
		init29 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset29(sender);
			return BehaveResult.Failure;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset29(sender);
			return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset29(Tree sender)
	{
		if (rst29)
		{
			init29 = true;
			sender.ResetAgent(77, sender, string.Empty, 0f);
			rst29 = false;
		}
	}

	/// <summary>
	/// Selector: Tick28 first, and Tick35 if Tick28 fails. For example, if action 77 succeeds,
	/// Tick28 fails, idx30 becomes 1 and Tick35 runs in the same call.
	/// </summary>
	private BehaveResult Tick30(Tree sender)
	{
		rst30 = true;
		SetActiveComponent(30);
		BehaveResult behaveResult;
		switch (idx30)
		{
		case 0:
			behaveResult = Tick28(sender);
			break;
		case 1:
			behaveResult = Tick35(sender);
			break;
		default:
			Reset30(sender);
			return BehaveResult.Failure;
		}
		switch (behaveResult)
		{
		case BehaveResult.Failure:
			++idx30;
			if (idx30 >= 2)
			{
				Reset30(sender);
				return BehaveResult.Failure;
			}
			return Tick30(sender);
		case BehaveResult.Success:
			Reset30(sender);
			return BehaveResult.Success;
		default:
			return BehaveResult.Running;
		}
	}

	private void Reset30(Tree sender)
	{
		if (rst30)
		{
			idx30 = 0;
			Reset28(sender);
			Reset35(sender);
			rst30 = false;
		}
	}

	/// <summary>
	/// Sequence: Tick32 (action 54 must succeed), then selector Tick53.
	/// </summary>
	private BehaveResult Tick31(Tree sender)
	{
		rst31 = true;
		SetActiveComponent(31);
		BehaveResult behaveResult;
		switch (idx31)
		{
		case 0:
			behaveResult = Tick32(sender);
			break;
		case 1:
			behaveResult = Tick53(sender);
			break;
		default:
			Reset31(sender);
			return BehaveResult.Success;
		}
		switch (behaveResult)
		{
		case BehaveResult.Success:
			++idx31;
			if (idx31 >= 2)
			{
				Reset31(sender);
				return BehaveResult.Success;
			}
			return Tick31(sender);
		case BehaveResult.Failure:
			Reset31(sender);
			return BehaveResult.Failure;
		default:
			return BehaveResult.Running;
		}
	}

	private void Reset31(Tree sender)
	{
		if (rst31)
		{
			idx31 = 0;
			Reset32(sender);
			Reset53(sender);
			rst31 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 54 (IsPatrolComplete). Tick37 ticks the same action inverted, so a
	/// success here corresponds to the case in which Tick38 fails.
	/// </summary>
	private BehaveResult Tick32(Tree sender)
	{
		rst32 = true;
		SetActiveComponent(32);
		BehaveResult behaveResult = sender.TickAgent(54, init32, sender, string.Empty, 0f);
		sender.LastTickedAction = 54;
		init32 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset32(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset32(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset32(Tree sender)
	{
		if (rst32)
		{
			init32 = true;
			sender.ResetAgent(54, sender, string.Empty, 0f);
			rst32 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 27; second step of Tick55. It has its own init flag, separate from the
	/// other idle leaves.
	/// </summary>
	private BehaveResult Tick33(Tree sender)
	{
		rst33 = true;
		SetActiveComponent(33);
		BehaveResult behaveResult = sender.TickAgent(27, init33, sender, string.Empty, 0f);
		sender.LastTickedAction = 27;
		init33 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset33(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset33(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset33(Tree sender)
	{
		if (rst33)
		{
			init33 = true;
			sender.ResetAgent(27, sender, string.Empty, 0f);
			rst33 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 27, the body of Tick28, reached only while action 77 fails.
	/// </summary>
	private BehaveResult Tick34(Tree sender)
	{
		rst34 = true;
		SetActiveComponent(34);
		BehaveResult behaveResult = sender.TickAgent(27, init34, sender, string.Empty, 0f);
		sender.LastTickedAction = 27;
		init34 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset34(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset34(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset34(Tree sender)
	{
		if (rst34)
		{
			init34 = true;
			sender.ResetAgent(27, sender, string.Empty, 0f);
			rst34 = false;
		}
	}

	/// <summary>
	/// Sequence: Tick36 (action 85), then guarded node Tick59.
	/// </summary>
	private BehaveResult Tick35(Tree sender)
	{
		rst35 = true;
		SetActiveComponent(35);
		BehaveResult behaveResult;
		switch (idx35)
		{
		case 0:
			behaveResult = Tick36(sender);
			break;
		case 1:
			behaveResult = Tick59(sender);
			break;
		default:
			Reset35(sender);
			return BehaveResult.Success;
		}
		switch (behaveResult)
		{
		case BehaveResult.Success:
			++idx35;
			if (idx35 >= 2)
			{
				Reset35(sender);
				return BehaveResult.Success;
			}
			return Tick35(sender);
		case BehaveResult.Failure:
			Reset35(sender);
			return BehaveResult.Failure;
		default:
			return BehaveResult.Running;
		}
	}

	private void Reset35(Tree sender)
	{
		if (rst35)
		{
			idx35 = 0;
			Reset36(sender);
			Reset59(sender);
			rst35 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 85 (SetNextPatrolPos); Tick59 runs only after it succeeds.
	/// </summary>
	private BehaveResult Tick36(Tree sender)
	{
		rst36 = true;
		SetActiveComponent(36);
		BehaveResult behaveResult = sender.TickAgent(85, init36, sender, string.Empty, 0f);
		sender.LastTickedAction = 85;
		init36 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset36(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset36(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset36(Tree sender)
	{
		if (rst36)
		{
			init36 = true;
			sender.ResetAgent(85, sender, string.Empty, 0f);
			rst36 = false;
		}
	}

	/// <summary>
	/// Inverted leaf for action 54: it lets Tick38 reach its body only while the action fails.
	/// </summary>
	private BehaveResult Tick37(Tree sender)
	{
		rst37 = true;
		SetActiveComponent(37);
		BehaveResult behaveResult = sender.TickAgent(54, init37, sender, string.Empty, 0f);
		sender.LastTickedAction = 54;
		init37 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset37(sender);
			return BehaveResult.Failure;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset37(sender);
			return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset37(Tree sender)
	{
		if (rst37)
		{
			init37 = true;
			sender.ResetAgent(54, sender, string.Empty, 0f);
			rst37 = false;
		}
	}

	/// <summary>
	/// Guarded node and body of the Tick26 loop: Tick37 is re-checked on every call and, while it
	/// passes, selector Tick30 supplies the result.
	/// </summary>
	private BehaveResult Tick38(Tree sender)
	{
		rst38 = true;
		SetActiveComponent(38);
		switch (Tick37(sender))
		{
		default:
			return Tick30(sender);
		case BehaveResult.Failure:
			Reset38(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
	}

	private void Reset38(Tree sender)
	{
		if (rst38)
		{
			Reset30(sender);
			Reset37(sender);
			rst38 = false;
		}
	}

	/// <summary>
	/// Inverted leaf for action 82 (SetAttacker): Tick40 goes on to Tick45 only when the action
	/// returns Failure.
	/// </summary>
	private BehaveResult Tick39(Tree sender)
	{
		rst39 = true;
		SetActiveComponent(39);
		BehaveResult behaveResult = sender.TickAgent(82, init39, sender, string.Empty, 0f);
		sender.LastTickedAction = 82;
		init39 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset39(sender);
			return BehaveResult.Failure;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset39(sender);
			return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset39(Tree sender)
	{
		if (rst39)
		{
			init39 = true;
			sender.ResetAgent(82, sender, string.Empty, 0f);
			rst39 = false;
		}
	}

	/// <summary>
	/// Guarded node: Tick39 gates selector Tick45 and is re-ticked on each call while Tick45 runs.
	/// </summary>
	private BehaveResult Tick40(Tree sender)
	{
		rst40 = true;
		SetActiveComponent(40);
		switch (Tick39(sender))
		{
		default:
			return Tick45(sender);
		case BehaveResult.Failure:
			Reset40(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
	}

	private void Reset40(Tree sender)
	{
		if (rst40)
		{
			Reset45(sender);
			Reset39(sender);
			rst40 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 72 (NeedFollow); first step of Tick46. Tick47 ticks the same action
	/// inverted.
	/// </summary>
	private BehaveResult Tick41(Tree sender)
	{
		rst41 = true;
		SetActiveComponent(41);
		BehaveResult behaveResult = sender.TickAgent(72, init41, sender, string.Empty, 0f);
		sender.LastTickedAction = 72;
		init41 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset41(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset41(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset41(Tree sender)
	{
		if (rst41)
		{
			init41 = true;
			sender.ResetAgent(72, sender, string.Empty, 0f);
			rst41 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 92 (UpdateFollowPos), used as the guard of Tick44.
	/// </summary>
	private BehaveResult Tick42(Tree sender)
	{
		rst42 = true;
		SetActiveComponent(42);
		BehaveResult behaveResult = sender.TickAgent(92, init42, sender, string.Empty, 0f);
		sender.LastTickedAction = 92;
		init42 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset42(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset42(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset42(Tree sender)
	{
		if (rst42)
		{
			init42 = true;
			sender.ResetAgent(92, sender, string.Empty, 0f);
			rst42 = false;
		}
	}

	/// <summary>
	/// Ticks subtree ref43 with sender's agent and data; a finished result resets the subtree, and
	/// Running keeps its state.
	/// </summary>
	private BehaveResult Tick43(Tree sender)
	{
		rst43 = true;
		SetActiveComponent(43);
		BehaveResult behaveResult = ref43.Tick(sender.ActiveAgent, sender, sender.ActiveData);
		if (behaveResult == BehaveResult.Success)
		{
			Reset43(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset43(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset43(Tree sender)
	{
		if (rst43)
		{
			ref43.Reset(sender.ActiveAgent, sender, sender.ActiveData);
			rst43 = false;
		}
	}

	/// <summary>
	/// Guarded node: action 92 must succeed on each call before subtree ref43 is ticked.
	/// </summary>
	private BehaveResult Tick44(Tree sender)
	{
		rst44 = true;
		SetActiveComponent(44);
		switch (Tick42(sender))
		{
		default:
			return Tick43(sender);
		case BehaveResult.Failure:
			Reset44(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
	}

	private void Reset44(Tree sender)
	{
		if (rst44)
		{
			Reset43(sender);
			Reset42(sender);
			rst44 = false;
		}
	}

	/// <summary>
	/// Selector: Tick57 first, and Tick48 if it fails. For example, if action 56 fails, Tick57
	/// fails, idx45 becomes 1 and Tick48 runs in the same call.
	/// </summary>
	private BehaveResult Tick45(Tree sender)
	{
		rst45 = true;
		SetActiveComponent(45);
		BehaveResult behaveResult;
		switch (idx45)
		{
		case 0:
			behaveResult = Tick57(sender);
			break;
		case 1:
			behaveResult = Tick48(sender);
			break;
		default:
			Reset45(sender);
			return BehaveResult.Failure;
		}
		switch (behaveResult)
		{
		case BehaveResult.Failure:
			++idx45;
			if (idx45 >= 2)
			{
				Reset45(sender);
				return BehaveResult.Failure;
			}
			return Tick45(sender);
		case BehaveResult.Success:
			Reset45(sender);
			return BehaveResult.Success;
		default:
			return BehaveResult.Running;
		}
	}

	private void Reset45(Tree sender)
	{
		if (rst45)
		{
			idx45 = 0;
			Reset57(sender);
			Reset48(sender);
			rst45 = false;
		}
	}

	/// <summary>
	/// Sequence over action 72 (Tick41), action 19 (Tick49) and guarded subtree Tick44. For
	/// example, if 72 and 19 succeed, idx46 is 2 and later calls tick only Tick44 until it
	/// finishes.
	/// </summary>
	private BehaveResult Tick46(Tree sender)
	{
		rst46 = true;
		SetActiveComponent(46);
		BehaveResult behaveResult;
		switch (idx46)
		{
		case 0:
			behaveResult = Tick41(sender);
			break;
		case 1:
			behaveResult = Tick49(sender);
			break;
		case 2:
			behaveResult = Tick44(sender);
			break;
		default:
			Reset46(sender);
			return BehaveResult.Success;
		}
		switch (behaveResult)
		{
		case BehaveResult.Success:
			++idx46;
			if (idx46 >= 3)
			{
				Reset46(sender);
				return BehaveResult.Success;
			}
			return Tick46(sender);
		case BehaveResult.Failure:
			Reset46(sender);
			return BehaveResult.Failure;
		default:
			return BehaveResult.Running;
		}
	}

	private void Reset46(Tree sender)
	{
		if (rst46)
		{
			idx46 = 0;
			Reset41(sender);
			Reset49(sender);
			Reset44(sender);
			rst46 = false;
		}
	}

	/// <summary>
	/// Inverted leaf for action 72: Tick48 goes on to Tick22 only when the action fails.
	/// </summary>
	private BehaveResult Tick47(Tree sender)
	{
		rst47 = true;
		SetActiveComponent(47);
		BehaveResult behaveResult = sender.TickAgent(72, init47, sender, string.Empty, 0f);
		sender.LastTickedAction = 72;
		init47 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset47(sender);
			return BehaveResult.Failure;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset47(sender);
			return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset47(Tree sender)
	{
		if (rst47)
		{
			init47 = true;
			sender.ResetAgent(72, sender, string.Empty, 0f);
			rst47 = false;
		}
	}

	/// <summary>
	/// Guarded node: Tick47 gates selector Tick22.
	/// </summary>
	private BehaveResult Tick48(Tree sender)
	{
		rst48 = true;
		SetActiveComponent(48);
		switch (Tick47(sender))
		{
		default:
			return Tick22(sender);
		case BehaveResult.Failure:
			Reset48(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
	}

	private void Reset48(Tree sender)
	{
		if (rst48)
		{
			Reset22(sender);
			Reset47(sender);
			rst48 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 19 (FollowOffset); the middle step of Tick46.
	/// </summary>
	private BehaveResult Tick49(Tree sender)
	{
		rst49 = true;
		SetActiveComponent(49);
		BehaveResult behaveResult = sender.TickAgent(19, init49, sender, string.Empty, 0f);
		sender.LastTickedAction = 19;
		init49 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset49(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset49(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset49(Tree sender)
	{
		if (rst49)
		{
			init49 = true;
			sender.ResetAgent(19, sender, string.Empty, 0f);
			rst49 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 55 (IsPatrolCompleteHide); first step of Tick52. Tick54 ticks the same
	/// action inverted.
	/// </summary>
	private BehaveResult Tick50(Tree sender)
	{
		rst50 = true;
		SetActiveComponent(50);
		BehaveResult behaveResult = sender.TickAgent(55, init50, sender, string.Empty, 0f);
		sender.LastTickedAction = 55;
		init50 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset50(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset50(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset50(Tree sender)
	{
		if (rst50)
		{
			init50 = true;
			sender.ResetAgent(55, sender, string.Empty, 0f);
			rst50 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 26 (Hide), reached only after action 55 has succeeded in Tick50.
	/// </summary>
	private BehaveResult Tick51(Tree sender)
	{
		rst51 = true;
		SetActiveComponent(51);
		BehaveResult behaveResult = sender.TickAgent(26, init51, sender, string.Empty, 0f);
		sender.LastTickedAction = 26;
		init51 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset51(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset51(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset51(Tree sender)
	{
		if (rst51)
		{
			init51 = true;
			sender.ResetAgent(26, sender, string.Empty, 0f);
			rst51 = false;
		}
	}

	/// <summary>
	/// Sequence: Tick50 (action 55), then Tick51 (action 26).
	/// </summary>
	private BehaveResult Tick52(Tree sender)
	{
		rst52 = true;
		SetActiveComponent(52);
		BehaveResult behaveResult;
		switch (idx52)
		{
		case 0:
			behaveResult = Tick50(sender);
			break;
		case 1:
			behaveResult = Tick51(sender);
			break;
		default:
			Reset52(sender);
			return BehaveResult.Success;
		}
		switch (behaveResult)
		{
		case BehaveResult.Success:
			++idx52;
			if (idx52 >= 2)
			{
				Reset52(sender);
				return BehaveResult.Success;
			}
			return Tick52(sender);
		case BehaveResult.Failure:
			Reset52(sender);
			return BehaveResult.Failure;
		default:
			return BehaveResult.Running;
		}
	}

	private void Reset52(Tree sender)
	{
		if (rst52)
		{
			idx52 = 0;
			Reset50(sender);
			Reset51(sender);
			rst52 = false;
		}
	}

	/// <summary>
	/// Selector: Tick52 first, and Tick55 if it fails. For example, if action 55 fails, Tick52
	/// fails, idx53 becomes 1 and Tick55 runs in the same call.
	/// </summary>
	private BehaveResult Tick53(Tree sender)
	{
		rst53 = true;
		SetActiveComponent(53);
		BehaveResult behaveResult;
		switch (idx53)
		{
		case 0:
			behaveResult = Tick52(sender);
			break;
		case 1:
			behaveResult = Tick55(sender);
			break;
		default:
			Reset53(sender);
			return BehaveResult.Failure;
		}
		switch (behaveResult)
		{
		case BehaveResult.Failure:
			++idx53;
			if (idx53 >= 2)
			{
				Reset53(sender);
				return BehaveResult.Failure;
			}
			return Tick53(sender);
		case BehaveResult.Success:
			Reset53(sender);
			return BehaveResult.Success;
		default:
			return BehaveResult.Running;
		}
	}

	private void Reset53(Tree sender)
	{
		if (rst53)
		{
			idx53 = 0;
			Reset52(sender);
			Reset55(sender);
			rst53 = false;
		}
	}

	/// <summary>
	/// Inverted leaf for action 55: Tick55 continues only when the action fails.
	/// </summary>
	private BehaveResult Tick54(Tree sender)
	{
		rst54 = true;
		SetActiveComponent(54);
		BehaveResult behaveResult = sender.TickAgent(55, init54, sender, string.Empty, 0f);
		sender.LastTickedAction = 55;
		init54 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset54(sender);
			return BehaveResult.Failure;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset54(sender);
			return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset54(Tree sender)
	{
		if (rst54)
		{
			init54 = true;
			sender.ResetAgent(55, sender, string.Empty, 0f);
			rst54 = false;
		}
	}

	/// <summary>
	/// Sequence: Tick54 (action 55 must fail), then Tick33 (action 27).
	/// </summary>
	private BehaveResult Tick55(Tree sender)
	{
		rst55 = true;
		SetActiveComponent(55);
		BehaveResult behaveResult;
		switch (idx55)
		{
		case 0:
			behaveResult = Tick54(sender);
			break;
		case 1:
			behaveResult = Tick33(sender);
			break;
		default:
			Reset55(sender);
			return BehaveResult.Success;
		}
		switch (behaveResult)
		{
		case BehaveResult.Success:
			++idx55;
			if (idx55 >= 2)
			{
				Reset55(sender);
				return BehaveResult.Success;
			}
			return Tick55(sender);
		case BehaveResult.Failure:
			Reset55(sender);
			return BehaveResult.Failure;
		default:
			return BehaveResult.Running;
		}
	}

	private void Reset55(Tree sender)
	{
		if (rst55)
		{
			idx55 = 0;
			Reset54(sender);
			Reset33(sender);
			rst55 = false;
		}
	}

	/// <summary>
	/// Ticks subtree ref56 with sender's agent and data; completion resets it, and Running keeps
	/// its state for the next call.
	/// </summary>
	private BehaveResult Tick56(Tree sender)
	{
		rst56 = true;
		SetActiveComponent(56);
		BehaveResult behaveResult = ref56.Tick(sender.ActiveAgent, sender, sender.ActiveData);
		if (behaveResult == BehaveResult.Success)
		{
			Reset56(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset56(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset56(Tree sender)
	{
		if (rst56)
		{
			ref56.Reset(sender.ActiveAgent, sender, sender.ActiveData);
			rst56 = false;
		}
	}

	/// <summary>
	/// Guarded node: Tick58 (action 56) must succeed before sequence Tick46 runs.
	/// </summary>
	private BehaveResult Tick57(Tree sender)
	{
		rst57 = true;
		SetActiveComponent(57);
		switch (Tick58(sender))
		{
		default:
			return Tick46(sender);
		case BehaveResult.Failure:
			Reset57(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
	}

	private void Reset57(Tree sender)
	{
		if (rst57)
		{
			Reset46(sender);
			Reset58(sender);
			rst57 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 56 (IsSelfSideNotCurrent). It is unrelated to component 56, which is
	/// the ref56 subtree node.
	/// </summary>
	private BehaveResult Tick58(Tree sender)
	{
		rst58 = true;
		SetActiveComponent(58);
		BehaveResult behaveResult = sender.TickAgent(56, init58, sender, string.Empty, 0f);
		sender.LastTickedAction = 56;
		init58 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset58(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset58(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset58(Tree sender)
	{
		if (rst58)
		{
			init58 = true;
			sender.ResetAgent(56, sender, string.Empty, 0f);
			rst58 = false;
		}
	}

	/// <summary>
	/// Guarded node: Tick60 passes only when action 39 fails, and then subtree Tick56 runs.
	/// </summary>
	private BehaveResult Tick59(Tree sender)
	{
		rst59 = true;
		SetActiveComponent(59);
		switch (Tick60(sender))
		{
		default:
			return Tick56(sender);
		case BehaveResult.Failure:
			Reset59(sender);
			return BehaveResult.Failure;
		case BehaveResult.Running:
			return BehaveResult.Running;
		}
	}

	private void Reset59(Tree sender)
	{
		if (rst59)
		{
			Reset56(sender);
			Reset60(sender);
			rst59 = false;
		}
	}

	/// <summary>
	/// Inverted leaf for action 39 (IsCurrentPatrolPosComplete): it lets Tick59 reach ref56 only
	/// while the action returns Failure.
	/// </summary>
	private BehaveResult Tick60(Tree sender)
	{
		rst60 = true;
		SetActiveComponent(60);
		BehaveResult behaveResult = sender.TickAgent(39, init60, sender, string.Empty, 0f);
		sender.LastTickedAction = 39;
		init60 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset60(sender);
			return BehaveResult.Failure;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset60(sender);
			return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset60(Tree sender)
	{
		if (rst60)
		{
			init60 = true;
			sender.ResetAgent(39, sender, string.Empty, 0f);
			rst60 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 2 (AttackBefore); the middle step of Tick14.
	/// </summary>
	private BehaveResult Tick61(Tree sender)
	{
		rst61 = true;
		SetActiveComponent(61);
		BehaveResult behaveResult = sender.TickAgent(2, init61, sender, string.Empty, 0f);
		sender.LastTickedAction = 2;
		init61 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset61(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset61(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset61(Tree sender)
	{
		if (rst61)
		{
			init61 = true;
			sender.ResetAgent(2, sender, string.Empty, 0f);
			rst61 = false;
		}
	}

	/// <summary>
	/// Sequence: Tick63 (action 21), then selector Tick7.
	/// </summary>
	private BehaveResult Tick62(Tree sender)
	{
		rst62 = true;
		SetActiveComponent(62);
		BehaveResult behaveResult;
		switch (idx62)
		{
		case 0:
			behaveResult = Tick63(sender);
			break;
		case 1:
			behaveResult = Tick7(sender);
			break;
		default:
			Reset62(sender);
			return BehaveResult.Success;
		}
		switch (behaveResult)
		{
		case BehaveResult.Success:
			++idx62;
			if (idx62 >= 2)
			{
				Reset62(sender);
				return BehaveResult.Success;
			}
			return Tick62(sender);
		case BehaveResult.Failure:
			Reset62(sender);
			return BehaveResult.Failure;
		default:
			return BehaveResult.Running;
		}
	}

	private void Reset62(Tree sender)
	{
		if (rst62)
		{
			idx62 = 0;
			Reset63(sender);
			Reset7(sender);
			rst62 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 21 (HasAttackSkill). Tick65 ticks the same action inverted, so for a
	/// given outcome only one of Tick62 and Tick66 gets past its first step.
	/// </summary>
	private BehaveResult Tick63(Tree sender)
	{
		rst63 = true;
		SetActiveComponent(63);
		BehaveResult behaveResult = sender.TickAgent(21, init63, sender, string.Empty, 0f);
		sender.LastTickedAction = 21;
		init63 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset63(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset63(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset63(Tree sender)
	{
		if (rst63)
		{
			init63 = true;
			sender.ResetAgent(21, sender, string.Empty, 0f);
			rst63 = false;
		}
	}

	/// <summary>
	/// Selector under Tick6: Tick62 first, and Tick66 if it fails. For example, if action 21 fails,
	/// Tick62 fails, idx64 becomes 1 and Tick66 runs in the same call.
	/// </summary>
	private BehaveResult Tick64(Tree sender)
	{
		rst64 = true;
		SetActiveComponent(64);
		BehaveResult behaveResult;
		switch (idx64)
		{
		case 0:
			behaveResult = Tick62(sender);
			break;
		case 1:
			behaveResult = Tick66(sender);
			break;
		default:
			Reset64(sender);
			return BehaveResult.Failure;
		}
		switch (behaveResult)
		{
		case BehaveResult.Failure:
			++idx64;
			if (idx64 >= 2)
			{
				Reset64(sender);
				return BehaveResult.Failure;
			}
			return Tick64(sender);
		case BehaveResult.Success:
			Reset64(sender);
			return BehaveResult.Success;
		default:
			return BehaveResult.Running;
		}
	}

	private void Reset64(Tree sender)
	{
		if (rst64)
		{
			idx64 = 0;
			Reset62(sender);
			Reset66(sender);
			rst64 = false;
		}
	}

	/// <summary>
	/// Inverted leaf for action 21: Tick66 goes on to idle only when the action fails.
	/// </summary>
	private BehaveResult Tick65(Tree sender)
	{
		rst65 = true;
		SetActiveComponent(65);
		BehaveResult behaveResult = sender.TickAgent(21, init65, sender, string.Empty, 0f);
		sender.LastTickedAction = 21;
		init65 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset65(sender);
			return BehaveResult.Failure;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset65(sender);
			return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset65(Tree sender)
	{
		if (rst65)
		{
			init65 = true;
			sender.ResetAgent(21, sender, string.Empty, 0f);
			rst65 = false;
		}
	}

	/// <summary>
	/// Sequence: Tick65 (action 21 must fail), then Tick67 (action 27).
	/// </summary>
	private BehaveResult Tick66(Tree sender)
	{
		rst66 = true;
		SetActiveComponent(66);
		BehaveResult behaveResult;
		switch (idx66)
		{
		case 0:
			behaveResult = Tick65(sender);
			break;
		case 1:
			behaveResult = Tick67(sender);
			break;
		default:
			Reset66(sender);
			return BehaveResult.Success;
		}
		switch (behaveResult)
		{
		case BehaveResult.Success:
			++idx66;
			if (idx66 >= 2)
			{
				Reset66(sender);
				return BehaveResult.Success;
			}
			return Tick66(sender);
		case BehaveResult.Failure:
			Reset66(sender);
			return BehaveResult.Failure;
		default:
			return BehaveResult.Running;
		}
	}

	private void Reset66(Tree sender)
	{
		if (rst66)
		{
			idx66 = 0;
			Reset65(sender);
			Reset67(sender);
			rst66 = false;
		}
	}

	/// <summary>
	/// Plain leaf for action 27; last step of Tick66, with its own init flag.
	/// </summary>
	private BehaveResult Tick67(Tree sender)
	{
		rst67 = true;
		SetActiveComponent(67);
		BehaveResult behaveResult = sender.TickAgent(27, init67, sender, string.Empty, 0f);
		sender.LastTickedAction = 27;
		init67 = ((behaveResult != BehaveResult.Running) ? true : false);
		if (behaveResult == BehaveResult.Success)
		{
			Reset67(sender);
			return BehaveResult.Success;
		}
		if (behaveResult == BehaveResult.Failure)
		{
			Reset67(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	/// <summary>
	/// Like every leaf reset, it re-arms init and calls ResetAgent only if the leaf was ticked
	/// since its last reset.
	/// </summary>
	private void Reset67(Tree sender)
	{
		if (rst67)
		{
			init67 = true;
			sender.ResetAgent(27, sender, string.Empty, 0f);
			rst67 = false;
		}
	}
}
