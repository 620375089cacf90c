/*
 * Runs one fixed behaviour tree for an agent on each call to Tick, walking a tree of selector,
 * sequence, guard and inverter nodes that are coded as TickN/ResetN method pairs sharing state in
 * instance fields. Leaves do not run actions here directly: each leaf calls sender.TickAgent or
 * sender.ResetAgent with an action id. That dispatch tries an optional per-action delegate first,
 * then the matching named method on a BAMiliBase_MiliBaseBehave agent, then the agent's generic
 * Tick or Reset. Three nested trees (ref13, ref15, ref16) are ticked as subtrees. Child indexes
 * and init flags persist between calls, so a Running node resumes at the same leaf on the next
 * Tick, and a Reset requested during a tick is held back until that tick ends.
 */
using System;

/// <summary>
/// activeAgent, activeData and activeID are set on entry to Tick, Reset, TickAgent or ResetAgent
/// and cleared on exit, so outside those calls they read as null or -1.
/// </summary>
public class BTMiliBaseT0 : Behave.Runtime.Tree
{
	/// <summary>
	/// Float argument of the action being dispatched by TickAgent or ResetAgent; TickAgent sets it
	/// back to 0 when it returns.
	/// </summary>
	float activeFloatParameter = 0;
	/// <summary>
	/// Agent published by Tick and Reset only for the length of that call; null the rest of the
	/// time.
	/// </summary>
	Behave.Runtime.IAgent activeAgent = null;
	System.Object activeData = null;
	/// <summary>
	/// Subtree chosen by SetActiveComponent; it is not cleared when a tick ends, only when another
	/// node is entered.
	/// </summary>
	Behave.Runtime.Tree activeReferenceTree = null;
	/// <summary>
	/// Value of Behave.Runtime.Resources.Time captured at the start of the last Tick; it is kept
	/// after the tick for LastTickTime.
	/// </summary>
	float lastTickTime = 0;
	/// <summary>
	/// Holds whichever of LastTickedAction or LastTickedDecorator was assigned most recently; -1
	/// until the first assignment.
	/// </summary>
	int lastTicked = -1;
	/// <summary>
	/// True only while Tick is running; Reset reads it to decide whether to act now or defer.
	/// </summary>
	bool tickActive = false;
	/// <summary>
	/// Set by a Reset that arrives during a tick; Tick consumes it by calling Reset once the
	/// traversal has returned.
	/// </summary>
	bool resetRequest = false;
	/// <summary>
	/// Last init flag passed to TickAgent, exposed through TickInit; TickAgent does not clear it on
	/// exit.
	/// </summary>
	bool init = false;
	/// <summary>
	/// Each action has three optional delegates: the AIF one runs as its init step, the ATF one
	/// replaces its tick and the ARF one replaces its reset. A null delegate makes TickAgent and
	/// ResetAgent fall back to the agent's own methods for that action.
	/// </summary>
	Behave.Runtime.TickForward AIFSetSupplyPos, ATFSetSupplyPos;
	Behave.Runtime.ResetForward ARFSetSupplyPos;
	Behave.Runtime.TickForward AIFIsInExitRange, ATFIsInExitRange;
	Behave.Runtime.ResetForward ARFIsInExitRange;
	Behave.Runtime.TickForward AIFRetreat, ATFRetreat;
	Behave.Runtime.ResetForward ARFRetreat;
	Behave.Runtime.TickForward AIFIsInGate, ATFIsInGate;
	Behave.Runtime.ResetForward ARFIsInGate;
	Behave.Runtime.TickForward AIFIdle, ATFIdle;
	Behave.Runtime.ResetForward ARFIdle;
	Behave.Runtime.TickForward AIFIsTargetCanAttack, ATFIsTargetCanAttack;
	Behave.Runtime.ResetForward ARFIsTargetCanAttack;
	Behave.Runtime.TickForward AIFSelectTarget, ATFSelectTarget;
	Behave.Runtime.ResetForward ARFSelectTarget;
	Behave.Runtime.TickForward AIFUpdateTargetPos, ATFUpdateTargetPos;
	Behave.Runtime.ResetForward ARFUpdateTargetPos;
	Behave.Runtime.TickForward AIFChangeTarget, ATFChangeTarget;
	Behave.Runtime.ResetForward ARFChangeTarget;
	Behave.Runtime.TickForward AIFIsInAttackRange, ATFIsInAttackRange;
	Behave.Runtime.ResetForward ARFIsInAttackRange;
	Behave.Runtime.TickForward AIFAttackCast, ATFAttackCast;
	Behave.Runtime.ResetForward ARFAttackCast;
	Behave.Runtime.TickForward AIFMoveToAttack, ATFMoveToAttack;
	Behave.Runtime.ResetForward ARFMoveToAttack;
	Behave.Runtime.TickForward AIFNeedPatrol, ATFNeedPatrol;
	Behave.Runtime.ResetForward ARFNeedPatrol;
	Behave.Runtime.TickForward AIFhasNextPatrolPoint, ATFhasNextPatrolPoint;
	Behave.Runtime.ResetForward ARFhasNextPatrolPoint;
	Behave.Runtime.TickForward AIFPatrolStayTimeOver, ATFPatrolStayTimeOver;
	Behave.Runtime.ResetForward ARFPatrolStayTimeOver;
	Behave.Runtime.TickForward AIFIsPatrolComplete, ATFIsPatrolComplete;
	Behave.Runtime.ResetForward ARFIsPatrolComplete;
	Behave.Runtime.TickForward AIFSetNextPatrolPos, ATFSetNextPatrolPos;
	Behave.Runtime.ResetForward ARFSetNextPatrolPos;
	Behave.Runtime.TickForward AIFSetAttacker, ATFSetAttacker;
	Behave.Runtime.ResetForward ARFSetAttacker;
	Behave.Runtime.TickForward AIFNeedFollow, ATFNeedFollow;
	Behave.Runtime.ResetForward ARFNeedFollow;
	Behave.Runtime.TickForward AIFUpdateFollowPos, ATFUpdateFollowPos;
	Behave.Runtime.ResetForward ARFUpdateFollowPos;
	Behave.Runtime.TickForward AIFFollowOffset, ATFFollowOffset;
	Behave.Runtime.ResetForward ARFFollowOffset;
	Behave.Runtime.TickForward AIFIsPatrolCompleteHide, ATFIsPatrolCompleteHide;
	Behave.Runtime.ResetForward ARFIsPatrolCompleteHide;
	Behave.Runtime.TickForward AIFHide, ATFHide;
	Behave.Runtime.ResetForward ARFHide;
	Behave.Runtime.TickForward AIFIsSelfSideNotCurrent, ATFIsSelfSideNotCurrent;
	Behave.Runtime.ResetForward ARFIsSelfSideNotCurrent;
	Behave.Runtime.TickForward AIFIsCurrentPatrolPosComplete, ATFIsCurrentPatrolPosComplete;
	Behave.Runtime.ResetForward ARFIsCurrentPatrolPosComplete;
	Behave.Runtime.TickForward AIFAttackBefore, ATFAttackBefore;
	Behave.Runtime.ResetForward ARFAttackBefore;
	Behave.Runtime.TickForward AIFHasAttackSkill, ATFHasAttackSkill;
	Behave.Runtime.ResetForward ARFHasAttackSkill;
	Behave.Runtime.TickForward AIFIsHold, ATFIsHold;
	Behave.Runtime.ResetForward ARFIsHold;
	Behave.Runtime.TickForward AIFMove, ATFMove;
	Behave.Runtime.ResetForward ARFMove;
	Behave.Runtime.TickForward AIFFollow, ATFFollow;
	Behave.Runtime.ResetForward ARFFollow;
	Behave.Runtime.TickForward AIFPatrol, ATFPatrol;
	Behave.Runtime.ResetForward ARFPatrol;
	Behave.Runtime.TickForward AIFHasItemTarget, ATFHasItemTarget;
	Behave.Runtime.ResetForward ARFHasItemTarget;
	Behave.Runtime.TickForward AIFCheckHpMore, ATFCheckHpMore;
	Behave.Runtime.ResetForward ARFCheckHpMore;
	Behave.Runtime.TickForward AIFHasItemOnPath, ATFHasItemOnPath;
	Behave.Runtime.ResetForward ARFHasItemOnPath;
	Behave.Runtime.TickForward AIFSetItemPos, ATFSetItemPos;
	Behave.Runtime.ResetForward ARFSetItemPos;
	/// <summary>
	/// Node number last passed to SetActiveComponent; it names a tree node, not an action id.
	/// </summary>
	int activeComponent = -1;
	/// <summary>
	/// Action id while TickAgent or ResetAgent is running, -1 otherwise.
	/// </summary>
	int activeID = -1;
	string activeStringParameter = System.String.Empty;
	/// <summary>
	/// Context set from outside through ActiveContext; Reset sets it back to Unknown.
	/// </summary>
	BLMiliBase.ContextType activeContext = BLMiliBase.ContextType.Unknown;
	/// <summary>
	/// Last action and decorator reported by the leaves; Reset puts both back to Unknown.
	/// </summary>
	BLMiliBase.ActionType lastTickedAction = BLMiliBase.ActionType.Unknown;
	BLMiliBase.DecoratorType lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
	/// <summary>
	/// Child index of the root selector Tick0. 0 means Tick7 and 1 means Tick3. It survives between
	/// ticks while that child is Running, and Reset0 sets it back to 0.
	/// </summary>
	int idx0 = 0;
	/// <summary>
	/// Every rstN flag is set when node N is ticked and cleared by ResetN. A reset therefore visits
	/// only the nodes touched since their last reset, and it never calls ResetAgent for an action
	/// that was not started.
	/// </summary>
	bool rst0 = false;
	bool rst1 = false;
	bool rst2 = false;
	bool rst3 = false;
	bool rst4 = false;
	bool rst5 = false;
	/// <summary>
	/// Child index of the selector Tick6: 0 is Tick8 and 1 is the ref13 subtree.
	/// </summary>
	int idx6 = 0;
	bool rst6 = false;
	/// <summary>
	/// Child index of the sequence Tick7: 0 is the inverted check in Tick5 and 1 is the guarded
	/// branch Tick14.
	/// </summary>
	int idx7 = 0;
	bool rst7 = false;
	bool rst8 = false;
	/// <summary>
	/// Child index of the sequence Tick9: 0 is action 83 in Tick11 and 1 is the ref16 subtree.
	/// </summary>
	int idx9 = 0;
	bool rst9 = false;
	bool rst10 = false;
	bool rst11 = false;
	/// <summary>
	/// Each initN flag starts true, so the first TickAgent call for that leaf runs the action's
	/// init step. The leaf clears the flag while the action returns Running, and sets it again when
	/// the action ends or the node is reset.
	/// </summary>
	bool init2 = true;
	bool rst12 = false;
	/// <summary>
	/// init4, init5 and init12 belong to three separate leaves that all tick action 14, so each
	/// leaf tracks its own start.
	/// </summary>
	bool init4 = true;
	bool init5 = true;
	bool init10 = true;
	bool init11 = true;
	bool init12 = true;
	bool rst13 = false;
	/// <summary>
	/// Subtree instances are created along with this tree and reused on every tick;
	/// SetActiveComponent exposes the one being run through ActiveReferenceTree.
	/// </summary>
	BTMiliBaseT12 ref13 = new BTMiliBaseT12();
	bool rst14 = false;
	bool rst15 = false;
	/// <summary>
	/// Subtree that decides the result of the guarded root branch Tick3.
	/// </summary>
	BTMiliBaseT1 ref15 = new BTMiliBaseT1();
	bool rst16 = false;
	/// <summary>
	/// Subtree run as the second step of the sequence Tick9.
	/// </summary>
	BTMiliBaseT9 ref16 = new BTMiliBaseT9();

	/// <summary>
	/// Initialises the Behave runtime and the base tree for the agent. When reflectAgent is true,
	/// it also passes the agent to ReflectForwards, which hands each action id and name to the base
	/// overload.
	/// </summary>
	internal BTMiliBaseT0(Behave.Runtime.IAgent agent,
	                                          bool reflectAgent)
		: base()
	{
		// Core.Init runs before Init(agent) in every constructor that takes an agent.
		Behave.Runtime.Core.Init();
		Init(agent);
		if (reflectAgent)
		{
			// Reflection happens after Init(agent), so it works on a tree already bound to the
			// agent.
			ReflectForwards(agent);
		}
	}

	/// <summary>
	/// A general agent is reflected by default.
	/// </summary>
	internal BTMiliBaseT0(Behave.Runtime.IAgent agent)
		: this(agent, true) {}

	/// <summary>
	/// The typed agent skips reflection; when no delegate is set, TickAgent and ResetAgent still
	/// reach its Init, Tick and Reset methods through their typed fallback.
	/// </summary>
	internal BTMiliBaseT0(BAMiliBase_MiliBaseBehave agent)
		: this(agent, false) {}

	/// <summary>
	/// Builds a tree without Init(agent) or reflection; the subtree fields are still created by
	/// their initialisers.
	/// </summary>
	internal BTMiliBaseT0()
		: base()
	{
		Behave.Runtime.Core.Init();
	}

	/// <summary>
	/// The leaves store their action ids into LastTickedAction, which casts them to this enum type.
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
	/// Casts between int and BLMiliBase.ContextType with no range check, so any int is accepted and
	/// stored.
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

	/// <summary>
	/// Fixed at 1f for every instance.
	/// </summary>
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

	/// <summary>
	/// Null outside Tick and Reset; the leaves read sender.ActiveAgent instead, which is this value
	/// when the sender is this tree.
	/// </summary>
	public override Behave.Runtime.IAgent ActiveAgent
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

	public override int LastTickedAction
	{
		get
		{
			return (int)lastTickedAction;
		}
		set
		{
			// Assigning an action also overwrites lastTicked, so LastTicked follows whichever of
			// action or decorator was set last.
			lastTickedAction = (BLMiliBase.ActionType)value;
			lastTicked = (int)lastTickedAction;
		}
	}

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
	/// Fixed name of this tree, also returned by ToString.
	/// </summary>
	public override string Name
	{
		get
		{
			return "Army/AutoCore";
		}
	}

	public override string ToString()
	{
		return Name;
	}

	/// <summary>
	/// Number of the node last entered; it keeps its value after the tick.
	/// </summary>
	public override int ActiveComponent
	{
		get
		{
			return activeComponent;
		}
	}

	/// <summary>
	/// Records the node number being entered and points activeReferenceTree at the matching subtree
	/// for nodes 13, 15 and 16. For any other node it sets activeReferenceTree to null.
	/// </summary>
	void SetActiveComponent(int id)
	{
		this.activeComponent = id;
		switch (id) {
			case 13: activeReferenceTree = ref13;
				break;
			case 15: activeReferenceTree = ref15;
				break;
			case 16: activeReferenceTree = ref16;
				break;
			default: activeReferenceTree = null;
				break;
		}
	}

	/// <summary>
	/// Reports the init flag of the last TickAgent call, which stays set after that call returns.
	/// </summary>
	public override bool TickInit
	{
		get
		{
			return init;
		}
	}

	/// <summary>
	/// Null unless node 13, 15 or 16 was the last node entered.
	/// </summary>
	public override Behave.Runtime.Tree ActiveReferenceTree
	{
		get
		{
			return activeReferenceTree;
		}
	}

	/// <summary>
	/// Returns the constant 813 whatever the tree's state.
	/// </summary>
	public override int DataSize
	{
		get
		{
			return 813;
		}
	}

	public override bool DebugAvailable
	{
		get
		{
			return false;
		}
	}

	/// <summary>
	/// No asset bytes are kept; the getter returns null.
	/// </summary>
	public override System.Byte[] AssetData
	{
		get
		{
			return null;
		}
	}

	/// <summary>
	/// Reports true whatever is assigned; the setter discards its value.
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
	/// Entry point for one traversal. It publishes the agent, data and tick time, runs the root
	/// selector with the caller's sender, then clears the published state. A Reset requested while
	/// the traversal was running is carried out here, after the flags are cleared, so it does not
	/// unwind nodes that are still on the stack.
	/// </summary>
	public override Behave.Runtime.BehaveResult Tick(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, System.Object data)
	{
		tickActive = true;
		activeAgent = agent;
		activeData = data;
		lastTickTime = Behave.Runtime.Resources.Time;
		// Passing sender rather than this makes every leaf dispatch its action through
		// sender.TickAgent and read sender.ActiveAgent and sender.ActiveData.
		Behave.Runtime.BehaveResult ret = Tick0(sender);
		
		activeData = null;
		activeAgent = null;
		// This must be cleared before the deferred reset below; otherwise Reset would see
		// tickActive still true and only set resetRequest again.
		tickActive = false;
		if (resetRequest)
		{
			// The deferred reset uses the same agent, sender and data as the tick.
			Reset(agent, sender, data);
		}
		return ret;
	}

	/// <summary>
	/// Unwinds the tree from the root. Reset0 visits only nodes whose rst flag is set, clearing
	/// their indexes and init flags and resetting their actions and subtrees. When called during a
	/// tick, it only records the request and returns; Tick performs the reset afterwards.
	/// </summary>
	public override void Reset(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, System.Object data)
	{
		if (tickActive)
		{
			resetRequest = true;
			return;
		}
		// Clearing the request here means a deferred reset is carried out once.
		resetRequest = false;
		activeAgent = agent;
		activeData = data;
		// Reset0 does nothing if the root has not been ticked since its last reset.
		Reset0(sender);
		
		activeData = null;
		activeAgent = null;
		// Afterwards the last-ticked markers and the context read as Unknown; lastTicked itself
		// keeps its value because the fields are written directly, not through the setters.
		lastTickedAction = BLMiliBase.ActionType.Unknown;
		lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
		activeContext = BLMiliBase.ContextType.Unknown;
	}

	/// <summary>
	/// Runs one leaf action. For a known id with init true, it first runs the init step: the AIF
	/// delegate if set, else the typed agent's Init method when the agent is a
	/// BAMiliBase_MiliBaseBehave. A Failure there ends the call with Failure. Otherwise it returns
	/// the ATF delegate's result, else the typed Tick method, else sender.ActiveAgent.Tick.
	/// Example: id 24 with init true, no delegates and a typed agent calls InitHasItemTargetAction,
	/// then returns TickHasItemTargetAction.
	/// </summary>
	public override Behave.Runtime.BehaveResult TickAgent(int id, bool init, Behave.Runtime.Tree sender, System.String stringParameter, float floatParameter)
	{
		// The Success default is never returned as it stands: every listed case assigns ret, and
		// unknown ids set Failure.
		Behave.Runtime.BehaveResult ret = Behave.Runtime.BehaveResult.Success;
		activeID = id;
		// The parameter hides the field of the same name, hence this.init.
		this.init = init;
		activeStringParameter = stringParameter;
		activeFloatParameter = floatParameter;
		switch (id)
		{
		case 86:
		// If the agent is not a BAMiliBase_MiliBaseBehave and no AIF delegate is set, the init
		// step is skipped and the tick still runs.
		if(init) {
			if(AIFSetSupplyPos != null) {
				// This break leaves the switch, not just the if, so the tick step below is not
				// reached after a failed init.
				if(AIFSetSupplyPos(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitSetSupplyPosAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		// Without an ATF delegate, a typed agent gets its named Tick method and any other agent
		// falls back to its generic Tick.
		if(ATFSetSupplyPos != null) {
			ret = ATFSetSupplyPos(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickSetSupplyPosAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		// Every listed id follows the same init-then-tick pattern as id 86; only the delegate
		// fields and agent method names differ.
		case 80:
		if(init) {
			if(AIFRetreat != null) {
				if(AIFRetreat(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitRetreatAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFRetreat != null) {
			ret = ATFRetreat(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickRetreatAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 81:
		if(init) {
			if(AIFSelectTarget != null) {
				if(AIFSelectTarget(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitSelectTargetAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFSelectTarget != null) {
			ret = ATFSelectTarget(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickSelectTargetAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 94:
		if(init) {
			if(AIFUpdateTargetPos != null) {
				if(AIFUpdateTargetPos(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitUpdateTargetPosAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFUpdateTargetPos != null) {
			ret = ATFUpdateTargetPos(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickUpdateTargetPosAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 71:
		if(init) {
			if(AIFMoveToAttack != null) {
				if(AIFMoveToAttack(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitMoveToAttackAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFMoveToAttack != null) {
			ret = ATFMoveToAttack(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickMoveToAttackAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 74:
		if(init) {
			if(AIFNeedPatrol != null) {
				if(AIFNeedPatrol(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitNeedPatrolAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFNeedPatrol != null) {
			ret = ATFNeedPatrol(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickNeedPatrolAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 77:
		if(init) {
			if(AIFPatrolStayTimeOver != null) {
				if(AIFPatrolStayTimeOver(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitPatrolStayTimeOverAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFPatrolStayTimeOver != null) {
			ret = ATFPatrolStayTimeOver(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickPatrolStayTimeOverAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 85:
		if(init) {
			if(AIFSetNextPatrolPos != null) {
				if(AIFSetNextPatrolPos(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitSetNextPatrolPosAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFSetNextPatrolPos != null) {
			ret = ATFSetNextPatrolPos(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickSetNextPatrolPosAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 82:
		if(init) {
			if(AIFSetAttacker != null) {
				if(AIFSetAttacker(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitSetAttackerAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFSetAttacker != null) {
			ret = ATFSetAttacker(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickSetAttackerAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 72:
		if(init) {
			if(AIFNeedFollow != null) {
				if(AIFNeedFollow(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitNeedFollowAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFNeedFollow != null) {
			ret = ATFNeedFollow(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickNeedFollowAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 92:
		if(init) {
			if(AIFUpdateFollowPos != null) {
				if(AIFUpdateFollowPos(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitUpdateFollowPosAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFUpdateFollowPos != null) {
			ret = ATFUpdateFollowPos(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickUpdateFollowPosAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 68:
		if(init) {
			if(AIFMove != null) {
				if(AIFMove(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitMoveAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFMove != null) {
			ret = ATFMove(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickMoveAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 76:
		if(init) {
			if(AIFPatrol != null) {
				if(AIFPatrol(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitPatrolAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFPatrol != null) {
			ret = ATFPatrol(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickPatrolAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		// Id 83 is ticked by leaf Tick11, the first step of the sequence Tick9.
		case 83:
		if(init) {
			if(AIFSetItemPos != null) {
				if(AIFSetItemPos(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitSetItemPosAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFSetItemPos != null) {
			ret = ATFSetItemPos(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickSetItemPosAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 48:
		if(init) {
			if(AIFIsInExitRange != null) {
				if(AIFIsInExitRange(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsInExitRangeAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFIsInExitRange != null) {
			ret = ATFIsInExitRange(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsInExitRangeAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 49:
		if(init) {
			if(AIFIsInGate != null) {
				if(AIFIsInGate(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsInGateAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFIsInGate != null) {
			ret = ATFIsInGate(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsInGateAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 27:
		if(init) {
			if(AIFIdle != null) {
				if(AIFIdle(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIdleAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFIdle != null) {
			ret = ATFIdle(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIdleAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 61:
		if(init) {
			if(AIFIsTargetCanAttack != null) {
				if(AIFIsTargetCanAttack(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsTargetCanAttackAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFIsTargetCanAttack != null) {
			ret = ATFIsTargetCanAttack(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsTargetCanAttackAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 12:
		if(init) {
			if(AIFChangeTarget != null) {
				if(AIFChangeTarget(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitChangeTargetAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFChangeTarget != null) {
			ret = ATFChangeTarget(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickChangeTargetAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 47:
		if(init) {
			if(AIFIsInAttackRange != null) {
				if(AIFIsInAttackRange(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsInAttackRangeAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFIsInAttackRange != null) {
			ret = ATFIsInAttackRange(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsInAttackRangeAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 25:
		if(init) {
			if(AIFhasNextPatrolPoint != null) {
				if(AIFhasNextPatrolPoint(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InithasNextPatrolPointAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFhasNextPatrolPoint != null) {
			ret = ATFhasNextPatrolPoint(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickhasNextPatrolPointAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 54:
		if(init) {
			if(AIFIsPatrolComplete != null) {
				if(AIFIsPatrolComplete(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsPatrolCompleteAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFIsPatrolComplete != null) {
			ret = ATFIsPatrolComplete(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsPatrolCompleteAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 19:
		if(init) {
			if(AIFFollowOffset != null) {
				if(AIFFollowOffset(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitFollowOffsetAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFFollowOffset != null) {
			ret = ATFFollowOffset(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickFollowOffsetAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 55:
		if(init) {
			if(AIFIsPatrolCompleteHide != null) {
				if(AIFIsPatrolCompleteHide(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsPatrolCompleteHideAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFIsPatrolCompleteHide != null) {
			ret = ATFIsPatrolCompleteHide(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsPatrolCompleteHideAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 26:
		if(init) {
			if(AIFHide != null) {
				if(AIFHide(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitHideAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFHide != null) {
			ret = ATFHide(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickHideAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 56:
		if(init) {
			if(AIFIsSelfSideNotCurrent != null) {
				if(AIFIsSelfSideNotCurrent(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsSelfSideNotCurrentAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFIsSelfSideNotCurrent != null) {
			ret = ATFIsSelfSideNotCurrent(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsSelfSideNotCurrentAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 39:
		if(init) {
			if(AIFIsCurrentPatrolPosComplete != null) {
				if(AIFIsCurrentPatrolPosComplete(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsCurrentPatrolPosCompleteAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFIsCurrentPatrolPosComplete != null) {
			ret = ATFIsCurrentPatrolPosComplete(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsCurrentPatrolPosCompleteAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 2:
		if(init) {
			if(AIFAttackBefore != null) {
				if(AIFAttackBefore(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitAttackBeforeAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFAttackBefore != null) {
			ret = ATFAttackBefore(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickAttackBeforeAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 21:
		if(init) {
			if(AIFHasAttackSkill != null) {
				if(AIFHasAttackSkill(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitHasAttackSkillAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFHasAttackSkill != null) {
			ret = ATFHasAttackSkill(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickHasAttackSkillAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 46:
		if(init) {
			if(AIFIsHold != null) {
				if(AIFIsHold(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsHoldAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFIsHold != null) {
			ret = ATFIsHold(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsHoldAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 18:
		if(init) {
			if(AIFFollow != null) {
				if(AIFFollow(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitFollowAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFFollow != null) {
			ret = ATFFollow(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickFollowAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		// Id 24 is ticked by leaf Tick2, the guard in front of the sequence Tick9.
		case 24:
		if(init) {
			if(AIFHasItemTarget != null) {
				if(AIFHasItemTarget(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitHasItemTargetAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFHasItemTarget != null) {
			ret = ATFHasItemTarget(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickHasItemTargetAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		// Id 14 is ticked by three leaves (Tick4, Tick5 and Tick12), each with float 0.35 and its
		// own init flag; Tick5 and Tick12 invert its result.
		case 14:
		if(init) {
			if(AIFCheckHpMore != null) {
				if(AIFCheckHpMore(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitCheckHpMoreAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFCheckHpMore != null) {
			ret = ATFCheckHpMore(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickCheckHpMoreAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		// Id 23 is ticked by leaf Tick10, whose result Tick8 interprets instead of passing it
		// straight up.
		case 23:
		if(init) {
			if(AIFHasItemOnPath != null) {
				if(AIFHasItemOnPath(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitHasItemOnPathAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFHasItemOnPath != null) {
			ret = ATFHasItemOnPath(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickHasItemOnPathAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		case 3:
		if(init) {
			if(AIFAttackCast != null) {
				if(AIFAttackCast(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
			} else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitAttackCastAction(sender)==Behave.Runtime.BehaveResult.Failure) { ret=Behave.Runtime.BehaveResult.Failure; break; }
		}
		if(ATFAttackCast != null) {
			ret = ATFAttackCast(sender);
		}
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
			ret = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickAttackCastAction(sender);
		}
		else ret = sender.ActiveAgent.Tick(sender);
		break;
		// An id with no case is logged and treated as a failed action.
		default:
		Behave.Runtime.Resources.LogError("Tree evaluation error: Invalid ID: " + id);
		ret = Behave.Runtime.BehaveResult.Failure;
		break;
		}
		
		// Because these are cleared after every call, ActiveID, ActiveStringParameter and
		// ActiveFloatParameter mean something only while an action is being dispatched.
		activeID = -1;
		activeStringParameter = System.String.Empty;
		activeFloatParameter = 0f;
		return ret;
	}

	/// <summary>
	/// Resets one leaf action. If an ARF delegate is set, it handles the reset alone and the method
	/// returns early, skipping the generic agent Reset and leaving the string and float parameters
	/// as passed. Otherwise a typed agent's named Reset method runs, and then
	/// sender.ActiveAgent.Reset runs for the id, unknown ids included.
	/// </summary>
	public override void ResetAgent(int id, Behave.Runtime.Tree sender, System.String stringParameter, float floatParameter)
	{
		activeID = id;
		activeStringParameter = stringParameter;
		activeFloatParameter = floatParameter;
		switch (id)
		{
		case 86:
		// The early return clears only activeID.
		if(ARFSetSupplyPos != null) { ARFSetSupplyPos(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetSetSupplyPosAction(sender);
		break;
		case 80:
		if(ARFRetreat != null) { ARFRetreat(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetRetreatAction(sender);
		break;
		case 81:
		if(ARFSelectTarget != null) { ARFSelectTarget(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetSelectTargetAction(sender);
		break;
		case 94:
		if(ARFUpdateTargetPos != null) { ARFUpdateTargetPos(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetUpdateTargetPosAction(sender);
		break;
		case 71:
		if(ARFMoveToAttack != null) { ARFMoveToAttack(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetMoveToAttackAction(sender);
		break;
		case 74:
		if(ARFNeedPatrol != null) { ARFNeedPatrol(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetNeedPatrolAction(sender);
		break;
		case 77:
		if(ARFPatrolStayTimeOver != null) { ARFPatrolStayTimeOver(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetPatrolStayTimeOverAction(sender);
		break;
		case 85:
		if(ARFSetNextPatrolPos != null) { ARFSetNextPatrolPos(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetSetNextPatrolPosAction(sender);
		break;
		case 82:
		if(ARFSetAttacker != null) { ARFSetAttacker(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetSetAttackerAction(sender);
		break;
		case 72:
		if(ARFNeedFollow != null) { ARFNeedFollow(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetNeedFollowAction(sender);
		break;
		case 92:
		if(ARFUpdateFollowPos != null) { ARFUpdateFollowPos(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetUpdateFollowPosAction(sender);
		break;
		case 68:
		if(ARFMove != null) { ARFMove(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetMoveAction(sender);
		break;
		case 76:
		if(ARFPatrol != null) { ARFPatrol(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetPatrolAction(sender);
		break;
		case 83:
		if(ARFSetItemPos != null) { ARFSetItemPos(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetSetItemPosAction(sender);
		break;
		case 48:
		if(ARFIsInExitRange != null) { ARFIsInExitRange(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsInExitRangeAction(sender);
		break;
		case 49:
		if(ARFIsInGate != null) { ARFIsInGate(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsInGateAction(sender);
		break;
		case 27:
		if(ARFIdle != null) { ARFIdle(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIdleAction(sender);
		break;
		case 61:
		if(ARFIsTargetCanAttack != null) { ARFIsTargetCanAttack(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsTargetCanAttackAction(sender);
		break;
		case 12:
		if(ARFChangeTarget != null) { ARFChangeTarget(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetChangeTargetAction(sender);
		break;
		case 47:
		if(ARFIsInAttackRange != null) { ARFIsInAttackRange(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsInAttackRangeAction(sender);
		break;
		case 25:
		if(ARFhasNextPatrolPoint != null) { ARFhasNextPatrolPoint(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResethasNextPatrolPointAction(sender);
		break;
		case 54:
		if(ARFIsPatrolComplete != null) { ARFIsPatrolComplete(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsPatrolCompleteAction(sender);
		break;
		case 19:
		if(ARFFollowOffset != null) { ARFFollowOffset(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetFollowOffsetAction(sender);
		break;
		case 55:
		if(ARFIsPatrolCompleteHide != null) { ARFIsPatrolCompleteHide(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsPatrolCompleteHideAction(sender);
		break;
		case 26:
		if(ARFHide != null) { ARFHide(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetHideAction(sender);
		break;
		case 56:
		if(ARFIsSelfSideNotCurrent != null) { ARFIsSelfSideNotCurrent(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsSelfSideNotCurrentAction(sender);
		break;
		case 39:
		if(ARFIsCurrentPatrolPosComplete != null) { ARFIsCurrentPatrolPosComplete(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsCurrentPatrolPosCompleteAction(sender);
		break;
		case 2:
		if(ARFAttackBefore != null) { ARFAttackBefore(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetAttackBeforeAction(sender);
		break;
		case 21:
		if(ARFHasAttackSkill != null) { ARFHasAttackSkill(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetHasAttackSkillAction(sender);
		break;
		case 46:
		if(ARFIsHold != null) { ARFIsHold(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsHoldAction(sender);
		break;
		case 18:
		if(ARFFollow != null) { ARFFollow(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetFollowAction(sender);
		break;
		case 24:
		if(ARFHasItemTarget != null) { ARFHasItemTarget(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetHasItemTargetAction(sender);
		break;
		// Reset4, Reset5 and Reset12 all arrive here, so each of those leaves resets the same
		// agent action.
		case 14:
		if(ARFCheckHpMore != null) { ARFCheckHpMore(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetCheckHpMoreAction(sender);
		break;
		case 23:
		if(ARFHasItemOnPath != null) { ARFHasItemOnPath(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetHasItemOnPathAction(sender);
		break;
		case 3:
		if(ARFAttackCast != null) { ARFAttackCast(sender); activeID=-1; return; }
		else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetAttackCastAction(sender);
		break;
		// Unknown ids fall through to the generic agent Reset below rather than being logged as
		// they are in TickAgent.
		default: break;
		}
		// This runs after the typed reset, so a BAMiliBase_MiliBaseBehave agent gets both its
		// named reset and its generic Reset.
		sender.ActiveAgent.Reset(sender);
		activeID = -1;
		activeStringParameter = System.String.Empty;
		activeFloatParameter = 0f;
	}

	/// <summary>
	/// Stores the init delegate for an action id, or stores nothing and returns false for an id
	/// this tree does not use. Passing null brings back the agent-method fallback for that id.
	/// </summary>
	public override bool SetInitForward(int id, Behave.Runtime.TickForward init)
	{
		switch (id)
		{
		case 86:
		AIFSetSupplyPos = init;
		break;
		case 80:
		AIFRetreat = init;
		break;
		case 81:
		AIFSelectTarget = init;
		break;
		case 94:
		AIFUpdateTargetPos = init;
		break;
		case 71:
		AIFMoveToAttack = init;
		break;
		case 74:
		AIFNeedPatrol = init;
		break;
		case 77:
		AIFPatrolStayTimeOver = init;
		break;
		case 85:
		AIFSetNextPatrolPos = init;
		break;
		case 82:
		AIFSetAttacker = init;
		break;
		case 72:
		AIFNeedFollow = init;
		break;
		case 92:
		AIFUpdateFollowPos = init;
		break;
		case 68:
		AIFMove = init;
		break;
		case 76:
		AIFPatrol = init;
		break;
		case 83:
		AIFSetItemPos = init;
		break;
		case 48:
		AIFIsInExitRange = init;
		break;
		case 49:
		AIFIsInGate = init;
		break;
		case 27:
		AIFIdle = init;
		break;
		case 61:
		AIFIsTargetCanAttack = init;
		break;
		case 12:
		AIFChangeTarget = init;
		break;
		case 47:
		AIFIsInAttackRange = init;
		break;
		case 25:
		AIFhasNextPatrolPoint = init;
		break;
		case 54:
		AIFIsPatrolComplete = init;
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
		case 39:
		AIFIsCurrentPatrolPosComplete = init;
		break;
		case 2:
		AIFAttackBefore = init;
		break;
		case 21:
		AIFHasAttackSkill = init;
		break;
		case 46:
		AIFIsHold = init;
		break;
		case 18:
		AIFFollow = init;
		break;
		case 24:
		AIFHasItemTarget = init;
		break;
		case 14:
		AIFCheckHpMore = init;
		break;
		case 23:
		AIFHasItemOnPath = init;
		break;
		case 3:
		AIFAttackCast = init;
		break;
		// false tells the caller that the id is not one of this tree's actions.
		default:
			return false;
		}
		return true;
	}

	/// <summary>
	/// Same id mapping as SetInitForward, but for the ATF fields, whose delegate replaces the
	/// action's tick step in TickAgent.
	/// </summary>
	public override bool SetTickForward(int id, Behave.Runtime.TickForward tick)
	{
		switch (id)
		{
		case 86:
		ATFSetSupplyPos = tick;
		break;
		case 80:
		ATFRetreat = tick;
		break;
		case 81:
		ATFSelectTarget = tick;
		break;
		case 94:
		ATFUpdateTargetPos = tick;
		break;
		case 71:
		ATFMoveToAttack = tick;
		break;
		case 74:
		ATFNeedPatrol = tick;
		break;
		case 77:
		ATFPatrolStayTimeOver = tick;
		break;
		case 85:
		ATFSetNextPatrolPos = tick;
		break;
		case 82:
		ATFSetAttacker = tick;
		break;
		case 72:
		ATFNeedFollow = tick;
		break;
		case 92:
		ATFUpdateFollowPos = tick;
		break;
		case 68:
		ATFMove = tick;
		break;
		case 76:
		ATFPatrol = tick;
		break;
		case 83:
		ATFSetItemPos = tick;
		break;
		case 48:
		ATFIsInExitRange = tick;
		break;
		case 49:
		ATFIsInGate = tick;
		break;
		case 27:
		ATFIdle = tick;
		break;
		case 61:
		ATFIsTargetCanAttack = tick;
		break;
		case 12:
		ATFChangeTarget = tick;
		break;
		case 47:
		ATFIsInAttackRange = tick;
		break;
		case 25:
		ATFhasNextPatrolPoint = tick;
		break;
		case 54:
		ATFIsPatrolComplete = tick;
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
		case 39:
		ATFIsCurrentPatrolPosComplete = tick;
		break;
		case 2:
		ATFAttackBefore = tick;
		break;
		case 21:
		ATFHasAttackSkill = tick;
		break;
		case 46:
		ATFIsHold = tick;
		break;
		case 18:
		ATFFollow = tick;
		break;
		case 24:
		ATFHasItemTarget = tick;
		break;
		case 14:
		ATFCheckHpMore = tick;
		break;
		case 23:
		ATFHasItemOnPath = tick;
		break;
		case 3:
		ATFAttackCast = tick;
		break;
		default:
			return false;
		}
		return true;
	}

	/// <summary>
	/// Same id mapping for the ARF fields; a non-null value makes ResetAgent skip both the agent's
	/// named reset and its generic Reset for that id.
	/// </summary>
	public override bool SetResetForward(int id, Behave.Runtime.ResetForward reset)
	{
		switch (id)
		{
		case 86:
		ARFSetSupplyPos = reset;
		break;
		case 80:
		ARFRetreat = reset;
		break;
		case 81:
		ARFSelectTarget = reset;
		break;
		case 94:
		ARFUpdateTargetPos = reset;
		break;
		case 71:
		ARFMoveToAttack = reset;
		break;
		case 74:
		ARFNeedPatrol = reset;
		break;
		case 77:
		ARFPatrolStayTimeOver = reset;
		break;
		case 85:
		ARFSetNextPatrolPos = reset;
		break;
		case 82:
		ARFSetAttacker = reset;
		break;
		case 72:
		ARFNeedFollow = reset;
		break;
		case 92:
		ARFUpdateFollowPos = reset;
		break;
		case 68:
		ARFMove = reset;
		break;
		case 76:
		ARFPatrol = reset;
		break;
		case 83:
		ARFSetItemPos = reset;
		break;
		case 48:
		ARFIsInExitRange = reset;
		break;
		case 49:
		ARFIsInGate = reset;
		break;
		case 27:
		ARFIdle = reset;
		break;
		case 61:
		ARFIsTargetCanAttack = reset;
		break;
		case 12:
		ARFChangeTarget = reset;
		break;
		case 47:
		ARFIsInAttackRange = reset;
		break;
		case 25:
		ARFhasNextPatrolPoint = reset;
		break;
		case 54:
		ARFIsPatrolComplete = reset;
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
		case 39:
		ARFIsCurrentPatrolPosComplete = reset;
		break;
		case 2:
		ARFAttackBefore = reset;
		break;
		case 21:
		ARFHasAttackSkill = reset;
		break;
		case 46:
		ARFIsHold = reset;
		break;
		case 18:
		ARFFollow = reset;
		break;
		case 24:
		ARFHasItemTarget = reset;
		break;
		case 14:
		ARFCheckHpMore = reset;
		break;
		case 23:
		ARFHasItemOnPath = reset;
		break;
		case 3:
		ARFAttackCast = reset;
		break;
		default:
			return false;
		}
		return true;
	}

	/// <summary>
	/// Hands each action id, together with its name, to the base overload for the given target.
	/// Each name is the suffix shared by the typed agent's Init, Tick and Reset methods for that
	/// action.
	/// </summary>
	public override void ReflectForwards(System.Object target)
	{
		// A null target skips reflection entirely.
		if(target!=null)
		{
		// Example: id 86 is paired with "SetSupplyPosAction", matching InitSetSupplyPosAction,
		// TickSetSupplyPosAction and ResetSetSupplyPosAction on the typed agent.
		ReflectForwards(target, 86, "SetSupplyPosAction");
		ReflectForwards(target, 48, "IsInExitRangeAction");
		ReflectForwards(target, 80, "RetreatAction");
		ReflectForwards(target, 49, "IsInGateAction");
		ReflectForwards(target, 27, "IdleAction");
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
		ReflectForwards(target, 46, "IsHoldAction");
		ReflectForwards(target, 68, "MoveAction");
		ReflectForwards(target, 18, "FollowAction");
		ReflectForwards(target, 76, "PatrolAction");
		ReflectForwards(target, 24, "HasItemTargetAction");
		ReflectForwards(target, 14, "CheckHpMoreAction");
		ReflectForwards(target, 23, "HasItemOnPathAction");
		ReflectForwards(target, 83, "SetItemPosAction");
		}

	}

	/// <summary>
	/// Passes each action's init, tick and reset forward fields by ref to Resources.ClearDelegate,
	/// together with target, so the helper can change the stored field itself.
	/// </summary>
	public override void ResetForwards(System.Object target)
	{
		Behave.Runtime.Resources.ClearDelegate(ref AIFSetSupplyPos, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFSetSupplyPos, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFSetSupplyPos, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFIsInExitRange, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFIsInExitRange, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFIsInExitRange, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFRetreat, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFRetreat, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFRetreat, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFIsInGate, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFIsInGate, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFIsInGate, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFIdle, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFIdle, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFIdle, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFIsTargetCanAttack, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFIsTargetCanAttack, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFIsTargetCanAttack, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFSelectTarget, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFSelectTarget, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFSelectTarget, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFUpdateTargetPos, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFUpdateTargetPos, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFUpdateTargetPos, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFChangeTarget, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFChangeTarget, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFChangeTarget, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFIsInAttackRange, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFIsInAttackRange, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFIsInAttackRange, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFAttackCast, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFAttackCast, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFAttackCast, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFMoveToAttack, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFMoveToAttack, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFMoveToAttack, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFNeedPatrol, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFNeedPatrol, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFNeedPatrol, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFhasNextPatrolPoint, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFhasNextPatrolPoint, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFhasNextPatrolPoint, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFPatrolStayTimeOver, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFPatrolStayTimeOver, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFPatrolStayTimeOver, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFIsPatrolComplete, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFIsPatrolComplete, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFIsPatrolComplete, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFSetNextPatrolPos, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFSetNextPatrolPos, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFSetNextPatrolPos, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFSetAttacker, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFSetAttacker, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFSetAttacker, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFNeedFollow, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFNeedFollow, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFNeedFollow, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFUpdateFollowPos, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFUpdateFollowPos, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFUpdateFollowPos, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFFollowOffset, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFFollowOffset, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFFollowOffset, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFIsPatrolCompleteHide, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFIsPatrolCompleteHide, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFIsPatrolCompleteHide, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFHide, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFHide, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFHide, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFIsSelfSideNotCurrent, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFIsSelfSideNotCurrent, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFIsSelfSideNotCurrent, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFIsCurrentPatrolPosComplete, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFIsCurrentPatrolPosComplete, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFIsCurrentPatrolPosComplete, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFAttackBefore, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFAttackBefore, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFAttackBefore, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFHasAttackSkill, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFHasAttackSkill, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFHasAttackSkill, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFIsHold, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFIsHold, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFIsHold, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFMove, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFMove, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFMove, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFFollow, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFFollow, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFFollow, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFPatrol, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFPatrol, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFPatrol, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFHasItemTarget, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFHasItemTarget, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFHasItemTarget, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFCheckHpMore, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFCheckHpMore, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFCheckHpMore, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFHasItemOnPath, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFHasItemOnPath, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFHasItemOnPath, target);
		Behave.Runtime.Resources.ClearDelegate(ref AIFSetItemPos, target);
		Behave.Runtime.Resources.ClearDelegate(ref ATFSetItemPos, target);
		Behave.Runtime.Resources.ClearDelegate(ref ARFSetItemPos, target);
	}

	/// <summary>
	/// Root selector over Tick7 and Tick3. It ticks the child at idx0. On Failure it moves to the
	/// next child and calls itself again within the same tick; Success resets the selector and
	/// succeeds; Running keeps idx0. Example: idx0 is 0 and Tick7 fails, so idx0 becomes 1 and the
	/// recursive call ticks Tick3. If Tick3 returns Running, the next Tick goes straight to Tick3
	/// without trying Tick7 again.
	/// </summary>
	Behave.Runtime.BehaveResult Tick0(Behave.Runtime.Tree sender)
	{
		// Marks the root as needing a reset; Reset0 ignores the call if this flag is false.
		rst0 = true;
		SetActiveComponent(0);
		Behave.Runtime.BehaveResult ret;
		switch (idx0) {
		case 0: ret = Tick7(sender); break;
		case 1: ret = Tick3(sender); break;
		// An out-of-range index resets the selector and fails.
		default: Reset0(sender); return Behave.Runtime.BehaveResult.Failure;
		}
		switch (ret) {
		case Behave.Runtime.BehaveResult.Failure:
			idx0++;
			// Both children have failed, so the index is cleared and the whole tree fails.
			if (idx0 >= 2) { Reset0(sender); return Behave.Runtime.BehaveResult.Failure; }
			switch (idx0-1) {
			case 0: return Tick0(sender);
			case 1: return Tick0(sender);
			default: return Behave.Runtime.BehaveResult.Running;
			}
		case Behave.Runtime.BehaveResult.Success: Reset0(sender); return Behave.Runtime.BehaveResult.Success;
		// Running keeps idx0, so the same child is resumed on the next Tick.
		default: return Behave.Runtime.BehaveResult.Running;
		}
	}

	/// <summary>
	/// Clears idx0 and resets both children; each child's own rst flag makes the call a no-op for a
	/// branch that was not ticked.
	/// </summary>
	void Reset0(Behave.Runtime.Tree sender)
	{
		if (!rst0) return;
		idx0 = 0;
		Reset7(sender);
		Reset3(sender);
		rst0 = false;
	}

	/// <summary>
	/// Guard node: action 24 in Tick2 must succeed before the sequence Tick9 runs. A failing guard
	/// resets this node and fails; a running guard returns Running without touching Tick9; after
	/// the guard succeeds, this node returns whatever Tick9 returns. The guard keeps no record of
	/// having passed, so while Tick9 runs, Tick2 is re-run from its init step on each tick.
	/// </summary>
	Behave.Runtime.BehaveResult Tick1(Behave.Runtime.Tree sender)
	{
		rst1 = true;
		SetActiveComponent(1);
		switch (Tick2(sender)) {
		case Behave.Runtime.BehaveResult.Failure: Reset1(sender); return Behave.Runtime.BehaveResult.Failure;
		case Behave.Runtime.BehaveResult.Running: return Behave.Runtime.BehaveResult.Running;
		default: return Tick9(sender);
		}
	}

	/// <summary>
	/// Resets the sequence first and then the guard leaf.
	/// </summary>
	void Reset1(Behave.Runtime.Tree sender)
	{
		if (!rst1) return;
		Reset9(sender);
		Reset2(sender);
		rst1 = false;
	}

	/// <summary>
	/// Leaf for action 24 with an empty string and a zero float. Success and Failure pass through
	/// unchanged after the leaf resets itself; Running keeps init2 false, so the next call
	/// continues the action without its init step.
	/// </summary>
	Behave.Runtime.BehaveResult Tick2(Behave.Runtime.Tree sender)
	{
		rst2 = true;
		SetActiveComponent(2);
		Behave.Runtime.BehaveResult ret = sender.TickAgent(24, init2, sender, System.String.Empty, (float)0);
		// Recorded on the sender after the call, so LastTickedAction and LastTicked name this
		// action even though TickAgent has already cleared activeID.
		sender.LastTickedAction = 24;
		// Only a Running result keeps init off; any finished result re-arms the init step for the
		// next start.
		init2 = (ret != Behave.Runtime.BehaveResult.Running);
		if (ret == Behave.Runtime.BehaveResult.Success) { Reset2(sender); return Behave.Runtime.BehaveResult.Success; }
		if (ret == Behave.Runtime.BehaveResult.Failure) { Reset2(sender); return Behave.Runtime.BehaveResult.Failure; }
		return Behave.Runtime.BehaveResult.Running;
	}

	/// <summary>
	/// Re-arms the init step and forwards the reset to sender.ResetAgent, but only if this leaf was
	/// ticked since its last reset.
	/// </summary>
	void Reset2(Behave.Runtime.Tree sender)
	{
		if (!rst2) return;
		init2 = true;
		sender.ResetAgent(24, sender, System.String.Empty, (float)0);
		rst2 = false;
	}

	/// <summary>
	/// Guard node for the second root branch: action 14 with 0.35 must succeed before the ref15
	/// subtree decides the result. As in Tick1, the guard is re-run on each tick while the subtree
	/// is Running.
	/// </summary>
	Behave.Runtime.BehaveResult Tick3(Behave.Runtime.Tree sender)
	{
		rst3 = true;
		SetActiveComponent(3);
		switch (Tick4(sender)) {
		case Behave.Runtime.BehaveResult.Failure: Reset3(sender); return Behave.Runtime.BehaveResult.Failure;
		case Behave.Runtime.BehaveResult.Running: return Behave.Runtime.BehaveResult.Running;
		default: return Tick15(sender);
		}
	}

	/// <summary>
	/// Resets the subtree before the guard leaf.
	/// </summary>
	void Reset3(Behave.Runtime.Tree sender)
	{
		if (!rst3) return;
		Reset15(sender);
		Reset4(sender);
		rst3 = false;
	}

	/// <summary>
	/// Leaf for action 14 with float 0.35, not inverted; its Success is what lets the root reach
	/// the ref15 subtree.
	/// </summary>
	Behave.Runtime.BehaveResult Tick4(Behave.Runtime.Tree sender)
	{
		rst4 = true;
		SetActiveComponent(4);
		Behave.Runtime.BehaveResult ret = sender.TickAgent(14, init4, sender, System.String.Empty, 0.35f);
		sender.LastTickedAction = 14;
		init4 = (ret != Behave.Runtime.BehaveResult.Running);
		if (ret == Behave.Runtime.BehaveResult.Success) { Reset4(sender); return Behave.Runtime.BehaveResult.Success; }
		if (ret == Behave.Runtime.BehaveResult.Failure) { Reset4(sender); return Behave.Runtime.BehaveResult.Failure; }
		return Behave.Runtime.BehaveResult.Running;
	}

	/// <summary>
	/// Resets only this leaf's flags; the other two leaves for action 14 keep their own init and
	/// rst state.
	/// </summary>
	void Reset4(Behave.Runtime.Tree sender)
	{
		if (!rst4) return;
		init4 = true;
		sender.ResetAgent(14, sender, System.String.Empty, 0.35f);
		rst4 = false;
	}

	/// <summary>
	/// Inverted leaf for action 14 with float 0.35: Success from the action becomes Failure,
	/// Failure becomes Success, and Running passes through. Example: the action succeeds, so Tick5
	/// fails, the sequence Tick7 fails, and the root selector moves on to Tick3, whose guard ticks
	/// the same action without inversion.
	/// </summary>
	Behave.Runtime.BehaveResult Tick5(Behave.Runtime.Tree sender)
	{
		rst5 = true;
		SetActiveComponent(5);
		Behave.Runtime.BehaveResult ret = sender.TickAgent(14, init5, sender, System.String.Empty, 0.35f);
		sender.LastTickedAction = 14;
		init5 = (ret != Behave.Runtime.BehaveResult.Running);
		if (ret == Behave.Runtime.BehaveResult.Success) { Reset5(sender); return Behave.Runtime.BehaveResult.Failure; }
		if (ret == Behave.Runtime.BehaveResult.Failure) { Reset5(sender); return Behave.Runtime.BehaveResult.Success; }
		return Behave.Runtime.BehaveResult.Running;
	}

	/// <summary>
	/// Sends the reset for action 14 on behalf of this leaf only; Tick4 and Tick12 keep their own
	/// flags for the same action id.
	/// </summary>
	void Reset5(Behave.Runtime.Tree sender)
	{
		if (!rst5) return;
		init5 = true;
		sender.ResetAgent(14, sender, System.String.Empty, 0.35f);
		rst5 = false;
	}

	/// <summary>
	/// Selector with the same shape as Tick0: it tries Tick8 first and falls back to the ref13
	/// subtree when Tick8 fails. idx6 is kept while a child is Running.
	/// </summary>
	Behave.Runtime.BehaveResult Tick6(Behave.Runtime.Tree sender)
	{
		rst6 = true;
		SetActiveComponent(6);
		Behave.Runtime.BehaveResult ret;
		switch (idx6) {
		case 0: ret = Tick8(sender); break;
		case 1: ret = Tick13(sender); break;
		default: Reset6(sender); return Behave.Runtime.BehaveResult.Failure;
		}
		switch (ret) {
		case Behave.Runtime.BehaveResult.Failure:
			idx6++;
			if (idx6 >= 2) { Reset6(sender); return Behave.Runtime.BehaveResult.Failure; }
			switch (idx6-1) {
			case 0: return Tick6(sender);
			case 1: return Tick6(sender);
			default: return Behave.Runtime.BehaveResult.Running;
			}
		case Behave.Runtime.BehaveResult.Success: Reset6(sender); return Behave.Runtime.BehaveResult.Success;
		default: return Behave.Runtime.BehaveResult.Running;
		}
	}

	/// <summary>
	/// Clears idx6 and resets Tick8's branch and the ref13 subtree, skipping any that were not
	/// ticked.
	/// </summary>
	void Reset6(Behave.Runtime.Tree sender)
	{
		if (!rst6) return;
		idx6 = 0;
		Reset8(sender);
		Reset13(sender);
		rst6 = false;
	}

	/// <summary>
	/// Sequence over the inverted check Tick5 and the guarded branch Tick14. Success advances idx7
	/// and calls itself again in the same tick; Failure resets the sequence and fails; Running
	/// keeps idx7. Example: Tick5 succeeds, idx7 becomes 1 and Tick7 recurses into Tick14; if
	/// Tick14 then succeeds, idx7 reaches 2 and the sequence resets and succeeds.
	/// </summary>
	Behave.Runtime.BehaveResult Tick7(Behave.Runtime.Tree sender)
	{
		rst7 = true;
		SetActiveComponent(7);
		Behave.Runtime.BehaveResult ret;
		switch (idx7) {
		case 0: ret = Tick5(sender); break;
		case 1: ret = Tick14(sender); break;
		// An index past the last child counts as a completed sequence, so this returns Success.
		default: Reset7(sender); return Behave.Runtime.BehaveResult.Success;
		}
		switch (ret) {
		case Behave.Runtime.BehaveResult.Success:
			idx7++;
			if (idx7 >= 2) { Reset7(sender); return Behave.Runtime.BehaveResult.Success; }
			switch (idx7-1) {
			case 0: return Tick7(sender);
			case 1: return Tick7(sender);
			default: return Behave.Runtime.BehaveResult.Running;
			}
		case Behave.Runtime.BehaveResult.Failure: Reset7(sender); return Behave.Runtime.BehaveResult.Failure;
		// While Tick14 is Running, idx7 stays at 1, so later ticks skip Tick5 and enter Tick14
		// directly.
		default: return Behave.Runtime.BehaveResult.Running;
		}
	}

	/// <summary>
	/// Clears idx7 so the next entry starts again at the inverted check in Tick5.
	/// </summary>
	void Reset7(Behave.Runtime.Tree sender)
	{
		if (!rst7) return;
		idx7 = 0;
		Reset5(sender);
		Reset14(sender);
		rst7 = false;
	}

	/// <summary>
	/// Ticks Tick1 to completion, then ticks action 23 in Tick10, which decides whether to report
	/// Tick1's result. Tick10 Success resets this node and returns Running; Tick10 Running returns
	/// Running; Tick10 Failure resets this node and returns Tick1's result. Example: Tick1 fails
	/// and Tick10 fails, so Tick8 fails and Tick6 moves on to the ref13 subtree.
	/// </summary>
	Behave.Runtime.BehaveResult Tick8(Behave.Runtime.Tree sender)
	{
		rst8 = true;
		SetActiveComponent(8);
		Behave.Runtime.BehaveResult b0 = Tick1(sender);
		switch (b0) {
		case Behave.Runtime.BehaveResult.Success: Reset1(sender); break;
		// A failed Tick1 is reset the same way as a successful one; b0 keeps the Failure for the
		// final return.
		case Behave.Runtime.BehaveResult.Failure: goto case Behave.Runtime.BehaveResult.Success;
		// While Tick1 is Running, action 23 is not ticked.
		default: return b0;
		}
		switch (Tick10(sender)) {
		case Behave.Runtime.BehaveResult.Success: Reset8(sender); return Behave.Runtime.BehaveResult.Running;
		// Tick8 keeps no index, so while action 23 is Running, each new tick also re-runs Tick1
		// (reset above) from its guard before it reaches Tick10 again.
		case Behave.Runtime.BehaveResult.Running: return Behave.Runtime.BehaveResult.Running;
		default: Reset8(sender); break;
		}
		return b0;
	}

	/// <summary>
	/// Resets both Tick1 and Tick10; because Tick8 calls this after a finished Tick10, the next
	/// Tick8 starts from Tick1's guard with fresh init flags.
	/// </summary>
	void Reset8(Behave.Runtime.Tree sender)
	{
		if (!rst8) return;
		Reset1(sender);
		Reset10(sender);
		rst8 = false;
	}

	/// <summary>
	/// Sequence: action 83 in Tick11, then the ref16 subtree. It succeeds only when both succeed in
	/// turn, and a Running step is resumed through idx9 on the next tick.
	/// </summary>
	Behave.Runtime.BehaveResult Tick9(Behave.Runtime.Tree sender)
	{
		rst9 = true;
		SetActiveComponent(9);
		Behave.Runtime.BehaveResult ret;
		switch (idx9) {
		case 0: ret = Tick11(sender); break;
		case 1: ret = Tick16(sender); break;
		default: Reset9(sender); return Behave.Runtime.BehaveResult.Success;
		}
		switch (ret) {
		case Behave.Runtime.BehaveResult.Success:
			idx9++;
			if (idx9 >= 2) { Reset9(sender); return Behave.Runtime.BehaveResult.Success; }
			switch (idx9-1) {
			case 0: return Tick9(sender);
			case 1: return Tick9(sender);
			default: return Behave.Runtime.BehaveResult.Running;
			}
		case Behave.Runtime.BehaveResult.Failure: Reset9(sender); return Behave.Runtime.BehaveResult.Failure;
		default: return Behave.Runtime.BehaveResult.Running;
		}
	}

	/// <summary>
	/// Clears idx9 so the next run starts again with action 83.
	/// </summary>
	void Reset9(Behave.Runtime.Tree sender)
	{
		if (!rst9) return;
		idx9 = 0;
		Reset11(sender);
		Reset16(sender);
		rst9 = false;
	}

	/// <summary>
	/// Leaf for action 23 with an empty string and a zero float; only Tick8 reads its result.
	/// </summary>
	Behave.Runtime.BehaveResult Tick10(Behave.Runtime.Tree sender)
	{
		rst10 = true;
		SetActiveComponent(10);
		Behave.Runtime.BehaveResult ret = sender.TickAgent(23, init10, sender, System.String.Empty, (float)0);
		sender.LastTickedAction = 23;
		init10 = (ret != Behave.Runtime.BehaveResult.Running);
		if (ret == Behave.Runtime.BehaveResult.Success) { Reset10(sender); return Behave.Runtime.BehaveResult.Success; }
		if (ret == Behave.Runtime.BehaveResult.Failure) { Reset10(sender); return Behave.Runtime.BehaveResult.Failure; }
		return Behave.Runtime.BehaveResult.Running;
	}

	/// <summary>
	/// Re-arms the init step for action 23 and forwards the reset through sender.ResetAgent if this
	/// leaf was ticked.
	/// </summary>
	void Reset10(Behave.Runtime.Tree sender)
	{
		if (!rst10) return;
		init10 = true;
		sender.ResetAgent(23, sender, System.String.Empty, (float)0);
		rst10 = false;
	}

	/// <summary>
	/// Leaf for action 83, the first step of Tick9; a Failure here fails the sequence before the
	/// ref16 subtree runs.
	/// </summary>
	Behave.Runtime.BehaveResult Tick11(Behave.Runtime.Tree sender)
	{
		rst11 = true;
		SetActiveComponent(11);
		Behave.Runtime.BehaveResult ret = sender.TickAgent(83, init11, sender, System.String.Empty, (float)0);
		sender.LastTickedAction = 83;
		init11 = (ret != Behave.Runtime.BehaveResult.Running);
		if (ret == Behave.Runtime.BehaveResult.Success) { Reset11(sender); return Behave.Runtime.BehaveResult.Success; }
		if (ret == Behave.Runtime.BehaveResult.Failure) { Reset11(sender); return Behave.Runtime.BehaveResult.Failure; }
		return Behave.Runtime.BehaveResult.Running;
	}

	/// <summary>
	/// Re-arms the init step for action 83 and forwards the reset if this leaf was ticked.
	/// </summary>
	void Reset11(Behave.Runtime.Tree sender)
	{
		if (!rst11) return;
		init11 = true;
		sender.ResetAgent(83, sender, System.String.Empty, (float)0);
		rst11 = false;
	}

	/// <summary>
	/// Second inverted leaf for action 14 with 0.35, used as the guard of Tick14. While Tick14 is
	/// Running, Tick7 resumes at index 1 and Tick5 is not re-ticked, so this leaf is the one that
	/// checks action 14 again on each of those ticks.
	/// </summary>
	Behave.Runtime.BehaveResult Tick12(Behave.Runtime.Tree sender)
	{
		rst12 = true;
		SetActiveComponent(12);
		Behave.Runtime.BehaveResult ret = sender.TickAgent(14, init12, sender, System.String.Empty, 0.35f);
		sender.LastTickedAction = 14;
		init12 = (ret != Behave.Runtime.BehaveResult.Running);
		if (ret == Behave.Runtime.BehaveResult.Success) { Reset12(sender); return Behave.Runtime.BehaveResult.Failure; }
		if (ret == Behave.Runtime.BehaveResult.Failure) { Reset12(sender); return Behave.Runtime.BehaveResult.Success; }
		return Behave.Runtime.BehaveResult.Running;
	}

	/// <summary>
	/// Resets this leaf's own init and rst flags and forwards the reset for action 14.
	/// </summary>
	void Reset12(Behave.Runtime.Tree sender)
	{
		if (!rst12) return;
		init12 = true;
		sender.ResetAgent(14, sender, System.String.Empty, 0.35f);
		rst12 = false;
	}

	/// <summary>
	/// Runs the ref13 subtree with the sender's current agent and data, passing sender on as the
	/// subtree's sender. SetActiveComponent(13) makes ActiveReferenceTree report ref13 while the
	/// subtree runs.
	/// </summary>
	Behave.Runtime.BehaveResult Tick13(Behave.Runtime.Tree sender)
	{
		rst13 = true;
		SetActiveComponent(13);
		Behave.Runtime.BehaveResult ret = ref13.Tick(sender.ActiveAgent, (Behave.Runtime.Tree)sender, sender.ActiveData);
		switch ((Behave.Runtime.BehaveResult)ret) {
		case Behave.Runtime.BehaveResult.Success: Reset13(sender); return Behave.Runtime.BehaveResult.Success;
		case Behave.Runtime.BehaveResult.Failure: Reset13(sender); return Behave.Runtime.BehaveResult.Failure;
		// Running leaves the subtree un-reset, so it resumes on the next tick.
		default: return Behave.Runtime.BehaveResult.Running;
		}
	}

	/// <summary>
	/// Resets the subtree with the sender's agent and data; skipped if it was not ticked since its
	/// last reset.
	/// </summary>
	void Reset13(Behave.Runtime.Tree sender)
	{
		if (!rst13) return;
		ref13.Reset(sender.ActiveAgent, (Behave.Runtime.Tree)sender, sender.ActiveData);
		rst13 = false;
	}

	/// <summary>
	/// Guard node: the inverted check in Tick12 must succeed before the selector Tick6 runs. A
	/// failed guard resets this node and fails; the guard is re-run on each tick while Tick6 is
	/// Running.
	/// </summary>
	Behave.Runtime.BehaveResult Tick14(Behave.Runtime.Tree sender)
	{
		rst14 = true;
		SetActiveComponent(14);
		switch (Tick12(sender)) {
		case Behave.Runtime.BehaveResult.Failure: Reset14(sender); return Behave.Runtime.BehaveResult.Failure;
		case Behave.Runtime.BehaveResult.Running: return Behave.Runtime.BehaveResult.Running;
		default: return Tick6(sender);
		}
	}

	/// <summary>
	/// Resets the selector first and then the guard leaf.
	/// </summary>
	void Reset14(Behave.Runtime.Tree sender)
	{
		if (!rst14) return;
		Reset6(sender);
		Reset12(sender);
		rst14 = false;
	}

	/// <summary>
	/// Runs the ref15 subtree with the same pass-through and reset rules as Tick13.
	/// </summary>
	Behave.Runtime.BehaveResult Tick15(Behave.Runtime.Tree sender)
	{
		rst15 = true;
		SetActiveComponent(15);
		Behave.Runtime.BehaveResult ret = ref15.Tick(sender.ActiveAgent, (Behave.Runtime.Tree)sender, sender.ActiveData);
		switch ((Behave.Runtime.BehaveResult)ret) {
		case Behave.Runtime.BehaveResult.Success: Reset15(sender); return Behave.Runtime.BehaveResult.Success;
		case Behave.Runtime.BehaveResult.Failure: Reset15(sender); return Behave.Runtime.BehaveResult.Failure;
		default: return Behave.Runtime.BehaveResult.Running;
		}
	}

	/// <summary>
	/// Resets the ref15 subtree if it was ticked since its last reset.
	/// </summary>
	void Reset15(Behave.Runtime.Tree sender)
	{
		if (!rst15) return;
		ref15.Reset(sender.ActiveAgent, (Behave.Runtime.Tree)sender, sender.ActiveData);
		rst15 = false;
	}

	/// <summary>
	/// Runs the ref16 subtree as the last step of Tick9; its Success completes that sequence.
	/// </summary>
	Behave.Runtime.BehaveResult Tick16(Behave.Runtime.Tree sender)
	{
		rst16 = true;
		SetActiveComponent(16);
		Behave.Runtime.BehaveResult ret = ref16.Tick(sender.ActiveAgent, (Behave.Runtime.Tree)sender, sender.ActiveData);
		switch ((Behave.Runtime.BehaveResult)ret) {
		case Behave.Runtime.BehaveResult.Success: Reset16(sender); return Behave.Runtime.BehaveResult.Success;
		case Behave.Runtime.BehaveResult.Failure: Reset16(sender); return Behave.Runtime.BehaveResult.Failure;
		default: return Behave.Runtime.BehaveResult.Running;
		}
	}

	/// <summary>
	/// Resets the ref16 subtree if it was ticked since its last reset.
	/// </summary>
	void Reset16(Behave.Runtime.Tree sender)
	{
		if (!rst16) return;
		ref16.Reset(sender.ActiveAgent, (Behave.Runtime.Tree)sender, sender.ActiveData);
		rst16 = false;
	}
}
