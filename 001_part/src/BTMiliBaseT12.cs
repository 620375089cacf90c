/*
 * Runs one fixed behaviour tree as hand-unrolled tick and reset methods. A top-level sequence
 * checks IsInGate and continues only when that check reports Failure. It then runs SetSupplyPos,
 * then a branch that either accepts IsInExitRange or runs a nested BTMiliBaseT9 subtree, and
 * finally Retreat. Leaf actions go through sender.TickAgent/ResetAgent, which call delegates
 * registered per action id or else fall back to the agent's own Tick/Reset. Tick publishes the
 * agent and data in fields while it runs, and a Reset asked for during a tick waits until the tick
 * ends.
 */
using UnityEngine;
using Behave.Runtime;
using Resources = Behave.Runtime.Resources;
using Tree = Behave.Runtime.Tree;

public class BTMiliBaseT12 : Tree {
	/// <summary>
	/// Core.Init runs before base.Init(agent); forwards are bound from the agent only when
	/// reflectAgent is true.
	/// </summary>
	internal BTMiliBaseT12(IAgent agent, bool reflectAgent){
		Core.Init();
		if(resetRequest){}
		base.Init(agent);
		if(reflectAgent) {
			ReflectForwards((object)agent);
		}
	}
	/// <summary>
	/// The one-argument form always reflects forwards from the agent.
	/// </summary>
	internal BTMiliBaseT12(IAgent agent) : this(agent, true) {}
	private int activeComponent = -1;
	private int activeID = -1;
	private string activeStringParameter = string.Empty;
	private float activeFloatParameter;
	private IAgent activeAgent;
	private object activeData;
	private Tree activeReferenceTree;
	/// <summary>
	/// Stamped from Resources.Time at the start of every Tick.
	/// </summary>
	private float lastTickTime;
	private int lastTicked;
	private bool tickActive;
	private bool resetRequest;
	private bool init;
	/// <summary>
	/// All three of these are returned to Unknown by a completed Reset.
	/// </summary>
	private BLMiliBase.ContextType activeContext = BLMiliBase.ContextType.Unknown;
	private BLMiliBase.ActionType lastTickedAction = BLMiliBase.ActionType.Unknown;
	private BLMiliBase.DecoratorType lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
	/// <summary>
	/// The init flags stay true except while their leaf is Running, so the leaf's init delegate
	/// runs only on the first tick of each new run.
	/// </summary>
	private bool init1 = true;
	/// <summary>
	/// Nested subtree for component 3, exposed through ActiveReferenceTree while that component is
	/// active.
	/// </summary>
	private BTMiliBaseT9 ref3 = new BTMiliBaseT9();
	private bool init4 = true;
	private bool init5 = true;
	private bool init6 = true;
	
	/// <summary>
	/// This constructor only calls Core.Init; it does not call base.Init or bind forwards.
	/// </summary>
	internal BTMiliBaseT12(){
		Core.Init();
	}
	
	public override System.Type LibraryActions { get { return typeof(BLMiliBase.ActionType); } }
	
	public override bool TickActive { get { return tickActive; } }
	public override int ActiveContext { get { return (int) activeContext; } set { activeContext = (BLMiliBase.ContextType) value; } }
	
	public override float Frequency { get { return 1.0f; } }
	
	public override int ActiveID { get { return activeID; } }
	public override string ActiveStringParameter { get { return activeStringParameter; } }
	public override float ActiveFloatParameter { get { return activeFloatParameter; } }
	public override IAgent ActiveAgent { get { return activeAgent; } }	
	public override object ActiveData { get { return activeData; } }
	public override int LastTicked { get { return lastTicked; } }
	/// <summary>
	/// Both setters also write lastTicked, so LastTicked holds whichever of action or decorator was
	/// set most recently.
	/// </summary>
	public override int LastTickedAction { get { return (int) lastTickedAction; } set { lastTickedAction = (BLMiliBase.ActionType) value; lastTicked = (int) lastTickedAction; } }
	public override int LastTickedDecorator { get { return (int) lastTickedDecorator; } set { lastTickedDecorator = (BLMiliBase.DecoratorType) value; lastTicked = (int) lastTickedDecorator; } }
	public override float LastTickTime { get { return lastTickTime; } }
	public override string Name { get { return "Army/Retreat"; } }
	public override string ToString(){ return Name; }
	public override int ActiveComponent { get { return activeComponent; } }
	public override bool TickInit { get { return init; } }
	
	public override Tree ActiveReferenceTree { get { return activeReferenceTree; } }
	public override int DataSize { get { return 123; } }
	public override bool DebugAvailable { get { return false; } }
	public override byte[] AssetData { get { return null; } }
	
	public override bool Plugged {
		get { return true;}
		set {}
	}
	
	/// <summary>
	/// Component 3 is the only one with a reference tree; selecting any other id clears
	/// ActiveReferenceTree.
	/// </summary>
	void SetActiveComponent(int id) {
		activeComponent = id;
		switch(id){
    		case 3: activeReferenceTree = ref3; break;
			default : activeReferenceTree = null; break;
		}
	}
	
	/// <summary>
	/// The agent and data fields are valid only during Tick0; they are nulled afterwards so
	/// ActiveAgent and ActiveData read null between ticks.
	/// </summary>
	public override BehaveResult Tick(IAgent agent, Tree sender, object data)	{
		tickActive = true;
		activeAgent = agent;
		activeData = data;
		lastTickTime = Resources.Time;
		var r = Tick0(sender);
		activeData = null;
		activeAgent = null;
		tickActive = false;
		// A Reset called from inside Tick0 only set resetRequest; the actual reset runs here, once
		// tickActive is false.
		if(resetRequest) {
			Reset(agent, sender, data);
		}
		return r;
	}
	
	/// <summary>
	/// Calling this during a tick only records the request, so the tree state is not torn down
	/// under a running Tick0.
	/// </summary>
	public override void Reset(IAgent agent, Tree sender, object data) {
		if(tickActive) {
			resetRequest = true;
			return;
		}
		resetRequest = false;
		activeAgent = agent;
		activeData = data;
		Reset0(sender);
		activeData = null;
		activeAgent = null;
		// The last-ticked markers and context are cleared only on a reset that actually runs, not
		// on a deferred one.
		lastTickedAction = BLMiliBase.ActionType.Unknown;
		lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
		activeContext = BLMiliBase.ContextType.Unknown;
	}
	
	/// <summary>
	/// Dispatch for each action id: on an init tick, an init delegate returning Failure ends the
	/// call with Failure. Any other init result falls through to the tick delegate in the same
	/// call, and with no tick delegate the agent's own Tick decides. Unknown ids are logged and
	/// fail.
	/// </summary>
	public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter)
	{
		BehaveResult r = BehaveResult.Success;
		activeID = id;
		this.init = init;
		activeStringParameter = stringParameter;
		activeFloatParameter = floatParameter;
		switch(id){
    		case (int) BLMiliBase.ActionType.IsHold:
				// A non-null init delegate that returns Success or Running does not stop the tick
				// delegate from also running on this call.
				if(init && AIFIsHold != null && AIFIsHold(sender) == BehaveResult.Failure) {
					r = BehaveResult.Failure;
				}
				else if(ATFIsHold != null){
    				r = ATFIsHold(sender);
				} else {
					// Fallback when no tick delegate is registered for this action.
					r = sender.ActiveAgent.Tick(sender);
				}
    			break;
			case (int) BLMiliBase.ActionType.IsInExitRange:
				if(init && AIFIsInExitRange != null && AIFIsInExitRange(sender) == BehaveResult.Failure) {
					r = BehaveResult.Failure;
				}
				else if(ATFIsInExitRange != null){
    				r = ATFIsInExitRange(sender);
				} else {
					r = sender.ActiveAgent.Tick(sender);
				}
    			break;
			case (int) BLMiliBase.ActionType.IsInGate:
				if(init && AIFIsInGate != null && AIFIsInGate(sender) == BehaveResult.Failure) {
					r = BehaveResult.Failure;
				}
				else if(ATFIsInGate != null){
    				r = ATFIsInGate(sender);
				} else {
					r = sender.ActiveAgent.Tick(sender);
				}
    			break;
			case (int) BLMiliBase.ActionType.Idle:
				if(init && AIFIdle != null && AIFIdle(sender) == BehaveResult.Failure) {
					r = BehaveResult.Failure;
				}
				else if(ATFIdle != null){
    				r = ATFIdle(sender);
				} else {
					r = sender.ActiveAgent.Tick(sender);
				}
    			break;
			case (int) BLMiliBase.ActionType.Move:
				if(init && AIFMove != null && AIFMove(sender) == BehaveResult.Failure) {
					r = BehaveResult.Failure;
				}
				else if(ATFMove != null){
    				r = ATFMove(sender);
				} else {
					r = sender.ActiveAgent.Tick(sender);
				}
    			break;
			case (int) BLMiliBase.ActionType.SetSupplyPos:
				if(init && AIFSetSupplyPos != null && AIFSetSupplyPos(sender) == BehaveResult.Failure) {
					r = BehaveResult.Failure;
				}
				else if(ATFSetSupplyPos != null){
    				r = ATFSetSupplyPos(sender);
				} else {
					r = sender.ActiveAgent.Tick(sender);
				}
    			break;
			case (int) BLMiliBase.ActionType.Retreat:
				if(init && AIFRetreat != null && AIFRetreat(sender) == BehaveResult.Failure) {
					r = BehaveResult.Failure;
				}
				else if(ATFRetreat != null){
    				r = ATFRetreat(sender);
				} else {
					r = sender.ActiveAgent.Tick(sender);
				}
    			break;
			default:
				Resources.LogError("Tree evaluation error: Invalid ID: " + id);
				r = BehaveResult.Failure;
			break;
		}
		// The active id and parameters are cleared after each leaf, so they are meaningful only
		// inside a delegate call.
		activeID = -1;
		activeStringParameter = string.Empty;
		activeFloatParameter = 0.0f;
		return r;
	}

	/// <summary>
	/// Runs the action's reset delegate if registered. Otherwise, and also for ids not listed, it
	/// falls through to the agent's own Reset.
	/// </summary>
	public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter)
	{
		activeID = id;
		activeStringParameter = stringParameter;
		activeFloatParameter = floatParameter;
		switch(id){
			case (int) BLMiliBase.ActionType.IsHold:
				if(ARFIsHold != null) {
    				// The early return skips clearing the string and float parameters below.
    				ARFIsHold(sender); activeID = -1; return;
				} else {
					break;
				}
    		case (int) BLMiliBase.ActionType.IsInExitRange:
				if(ARFIsInExitRange != null) {
    				ARFIsInExitRange(sender); activeID = -1; return;
				} else {
					break;
				}
    		case (int) BLMiliBase.ActionType.IsInGate:
				if(ARFIsInGate != null) {
    				ARFIsInGate(sender); activeID = -1; return;
				} else {
					break;
				}
    		case (int) BLMiliBase.ActionType.Idle:
				if(ARFIdle != null) {
    				ARFIdle(sender); activeID = -1; return;
				} else {
					break;
				}
    		case (int) BLMiliBase.ActionType.Move:
				if(ARFMove != null) {
    				ARFMove(sender); activeID = -1; return;
				} else {
					break;
				}
    		case (int) BLMiliBase.ActionType.SetSupplyPos:
				if(ARFSetSupplyPos != null) {
    				ARFSetSupplyPos(sender); activeID = -1; return;
				} else {
					break;
				}
    		case (int) BLMiliBase.ActionType.Retreat:
				if(ARFRetreat != null) {
    				ARFRetreat(sender); activeID = -1; return;
				} else {
					break;
				}
		}
		sender.ActiveAgent.Reset(sender);
		activeID = -1;
		activeStringParameter = string.Empty;
		activeFloatParameter = 0.0f;
	}
		
	/// <summary>
	/// Each of the three Set*Forward methods stores the delegate in the slot for that action id and
	/// returns false, storing nothing, for any id outside the seven actions.
	/// </summary>
	public override bool SetInitForward(int id, TickForward init) {
    	switch(id){
    		case (int) BLMiliBase.ActionType.IsHold: AIFIsHold = init; break;
			case (int) BLMiliBase.ActionType.IsInExitRange: AIFIsInExitRange = init; break;
			case (int) BLMiliBase.ActionType.IsInGate: AIFIsInGate = init; break;
			case (int) BLMiliBase.ActionType.Idle: AIFIdle = init; break;
			case (int) BLMiliBase.ActionType.Move: AIFMove = init; break;
			case (int) BLMiliBase.ActionType.SetSupplyPos: AIFSetSupplyPos = init; break;
			case (int) BLMiliBase.ActionType.Retreat: AIFRetreat = init; break;
			default: return false;
		}
		return true;
	}
	public override bool SetTickForward(int id, TickForward tick) {
    	switch(id){
    		case (int) BLMiliBase.ActionType.IsHold: ATFIsHold = tick; break;
			case (int) BLMiliBase.ActionType.IsInExitRange: ATFIsInExitRange = tick; break;
			case (int) BLMiliBase.ActionType.IsInGate: ATFIsInGate = tick; break;
			case (int) BLMiliBase.ActionType.Idle: ATFIdle = tick; break;
			case (int) BLMiliBase.ActionType.Move: ATFMove = tick; break;
			case (int) BLMiliBase.ActionType.SetSupplyPos: ATFSetSupplyPos = tick; break;
			case (int) BLMiliBase.ActionType.Retreat: ATFRetreat = tick; break;
			default: return false;
		}
		return true;
	}
	public override bool SetResetForward(int id, ResetForward reset) {
    	switch(id){
    		case (int) BLMiliBase.ActionType.IsHold: ARFIsHold = reset; break;
			case (int) BLMiliBase.ActionType.IsInExitRange: ARFIsInExitRange = reset; break;
			case (int) BLMiliBase.ActionType.IsInGate: ARFIsInGate = reset; break;
			case (int) BLMiliBase.ActionType.Idle: ARFIdle = reset; break;
			case (int) BLMiliBase.ActionType.Move: ARFMove = reset; break;
			case (int) BLMiliBase.ActionType.SetSupplyPos: ARFSetSupplyPos = reset; break;
			case (int) BLMiliBase.ActionType.Retreat: ARFRetreat = reset; break;
			default: return false;
		}
		return true;
	}
	
	private TickForward AIFIdle;
	private TickForward ATFIdle;
	private ResetForward ARFIdle;
	private TickForward AIFIsHold;
	private TickForward ATFIsHold;
	private ResetForward ARFIsHold;
	private TickForward AIFMove;
	private TickForward ATFMove;
	private ResetForward ARFMove;
	private TickForward AIFSetSupplyPos;
	private TickForward ATFSetSupplyPos;
	private ResetForward ARFSetSupplyPos;
	private TickForward AIFIsInExitRange;
	private TickForward ATFIsInExitRange;
	private ResetForward ARFIsInExitRange;
	private TickForward AIFRetreat;
	private TickForward ATFRetreat;
	private ResetForward ARFRetreat;
	private TickForward AIFIsInGate;
	private TickForward ATFIsInGate;
	private ResetForward ARFIsInGate;	
	/// <summary>
	/// For each of the seven actions, hands target, the action id and a name string to the
	/// three-argument overload; a null target binds nothing.
	/// </summary>
	public override void ReflectForwards(object target) {
		if(target != null) {
			ReflectForwards(target, (int) BLMiliBase.ActionType.Idle, "IdleAction");
			ReflectForwards(target, (int) BLMiliBase.ActionType.IsHold, "IsHoldAction");
			ReflectForwards(target, (int) BLMiliBase.ActionType.Move, "MoveAction");
			ReflectForwards(target, (int) BLMiliBase.ActionType.SetSupplyPos, "SetSupplyPosAction");
			ReflectForwards(target, (int) BLMiliBase.ActionType.IsInExitRange, "IsInExitRangeAction");
			ReflectForwards(target, (int) BLMiliBase.ActionType.Retreat, "RetreatAction");
			ReflectForwards(target, (int) BLMiliBase.ActionType.IsInGate, "IsInGateAction");
		}	
	}
	/// <summary>
	/// Every one of the 21 forward slots is passed by ref to Resources.ClearDelegate along with
	/// target.
	/// </summary>
	public override void ResetForwards(object target) {
		Resources.ClearDelegate(ref AIFIdle, target);
		Resources.ClearDelegate(ref ATFIdle, target);
		Resources.ClearDelegate(ref ARFIdle, target);
		Resources.ClearDelegate(ref AIFIsHold, target);
		Resources.ClearDelegate(ref ATFIsHold, target);
		Resources.ClearDelegate(ref ARFIsHold, target);
		Resources.ClearDelegate(ref AIFMove, target);
		Resources.ClearDelegate(ref ATFMove, target);
		Resources.ClearDelegate(ref ARFMove, target);
		Resources.ClearDelegate(ref AIFSetSupplyPos, target);
		Resources.ClearDelegate(ref ATFSetSupplyPos, target);
		Resources.ClearDelegate(ref ARFSetSupplyPos, target);
		Resources.ClearDelegate(ref AIFIsInExitRange, target);
		Resources.ClearDelegate(ref ATFIsInExitRange, target);
		Resources.ClearDelegate(ref ARFIsInExitRange, target);
		Resources.ClearDelegate(ref AIFRetreat, target);
		Resources.ClearDelegate(ref ATFRetreat, target);
		Resources.ClearDelegate(ref ARFRetreat, target);
		Resources.ClearDelegate(ref AIFIsInGate, target);
		Resources.ClearDelegate(ref ATFIsInGate, target);
		Resources.ClearDelegate(ref ARFIsInGate, target);		
	}
	
	/// <summary>
	/// Index of the sequence child to resume at; it survives Running results so the next tick
	/// continues from the same child.
	/// </summary>
	private int idx0;
	private bool rst0;
	/// <summary>
	/// Top-level sequence over IsInGate (inverted), SetSupplyPos, the exit-range branch and
	/// Retreat. Example: IsInGate returns Failure, so Tick6 gives Success, idx0 becomes 1, and
	/// Tick0 recurses into SetSupplyPos in the same tick. If that returns Running, Tick0 returns
	/// Running with idx0 still 1, and the next tick skips the gate check.
	/// </summary>
	BehaveResult Tick0(Tree sender)
	{
		rst0 = true;
		SetActiveComponent(0);
		BehaveResult r0;
		switch(idx0) {
			case 0: r0 = Tick6(sender); break;
			case 1: r0 = Tick1(sender); break;
			case 2: r0 = Tick2(sender); break;
			case 3: r0 = Tick5(sender); break;
			// An out-of-range index resets the sequence and counts as success.
			default: Reset0(sender); return BehaveResult.Success;
		}
		switch(r0)
		{
			case BehaveResult.Success:
			{
				idx0 += 1;
				if(idx0 >= 4) { Reset0(sender); return BehaveResult.Success; }
				// Every index from 0 to 3 recurses, so a Success moves straight on to the next
				// child within the same tick; the Running return below is not reached.
				if(idx0 - 1 == 0) { return Tick0(sender); }
				if(idx0 - 1 == 1) { return Tick0(sender); }
				if(idx0 - 1 == 2) { return Tick0(sender); }
				if(idx0 - 1 == 3) { return Tick0(sender); }
				return BehaveResult.Running;
			}
			// Any failing child fails the whole sequence and rewinds idx0 to 0 through Reset0.
			case BehaveResult.Failure:
				Reset0(sender);
				return BehaveResult.Failure;
			default: return BehaveResult.Running;
		}
	}
	
	/// <summary>
	/// The rst0 guard makes this a no-op unless Tick0 has run since the last reset, so repeated
	/// resets do not re-reset the leaves.
	/// </summary>
	void Reset0(Tree sender) {
		if(!rst0) { return; }
		idx0 = 0;
		Reset6(sender);
		Reset1(sender);
		Reset2(sender);
		Reset5(sender);
		rst0 = false;
	}
			
	
	private bool rst1;
	/// <summary>
	/// Passes SetSupplyPos through unchanged, resetting the leaf whenever it finishes either way.
	/// </summary>
	BehaveResult Tick1(Tree sender)
	{
		rst1 = true;
		SetActiveComponent(1);
		var r = sender.TickAgent((int) BLMiliBase.ActionType.SetSupplyPos, init1, sender, string.Empty, 0.0f);
		sender.LastTickedAction = (int) BLMiliBase.ActionType.SetSupplyPos;
		// Running clears init1 so later ticks of this run skip the init delegate; any finished
		// result arms it again.
		init1 = (r == BehaveResult.Running) ? false : true;
		if(r == BehaveResult.Success) { Reset1(sender); return BehaveResult.Success; }
		if(r == BehaveResult.Failure) { Reset1(sender); return BehaveResult.Failure; }
		return BehaveResult.Running;
	}
	
	void Reset1(Tree sender) {
		if(!rst1) { return; }
		init1 = true;
		sender.ResetAgent((int) BLMiliBase.ActionType.SetSupplyPos, sender, string.Empty, 0.0f);
		rst1 = false;
	}
			
	
	private bool rst2;
	/// <summary>
	/// Branch on the exit-range check: IsInExitRange Success makes Tick4 return Failure, and this
	/// branch resets and succeeds without touching the subtree. IsInExitRange Failure makes Tick4
	/// return Success, and the subtree result is used instead.
	/// </summary>
	BehaveResult Tick2(Tree sender)
	{
		rst2 = true;
		SetActiveComponent(2);
		switch(Tick4(sender)) {
			case BehaveResult.Failure: Reset2(sender); return BehaveResult.Success;
			case BehaveResult.Running: return BehaveResult.Running;
			// The subtree result, already swapped by Tick3, is passed on through the base Invert.
			default: return Invert(Tick3(sender));
		}
	}
	
	void Reset2(Tree sender) {
		if(!rst2) { return; }
		Reset3(sender);
		Reset4(sender);
		rst2 = false;
	}
			
	
	private bool rst3;
	/// <summary>
	/// Ticks the nested tree with the sender's current agent and data and swaps Success and
	/// Failure; Running passes through without a reset.
	/// </summary>
	BehaveResult Tick3(Tree sender)
	{
		rst3 = true;
		SetActiveComponent(3);
		var r = ref3.Tick(sender.ActiveAgent, sender, sender.ActiveData);
		switch(r)
		{
			case BehaveResult.Success: Reset3(sender); return BehaveResult.Failure;
			case BehaveResult.Failure: Reset3(sender); return BehaveResult.Success;
			default: return BehaveResult.Running;
		}
	}
	
	void Reset3(Tree sender) {
		if(!rst3) { return; }
		ref3.Reset(sender.ActiveAgent, sender, sender.ActiveData);
		rst3 = false;
	}
			
	
	private bool rst4;
	/// <summary>
	/// Inverted IsInExitRange leaf: a Success from the agent becomes Failure here and the reverse,
	/// so Tick2 reads Failure as "in range".
	/// </summary>
	BehaveResult Tick4(Tree sender)
	{
		rst4 = true;
		SetActiveComponent(4);
		var r = sender.TickAgent((int) BLMiliBase.ActionType.IsInExitRange, init4, sender, string.Empty, 0.0f);
		sender.LastTickedAction = (int) BLMiliBase.ActionType.IsInExitRange;
		init4 = (r == BehaveResult.Running) ? false : true;
		if(r == BehaveResult.Success) { Reset4(sender); return BehaveResult.Failure; }
		if(r == BehaveResult.Failure) { Reset4(sender); return BehaveResult.Success; }
		return BehaveResult.Running;
	}
	
	void Reset4(Tree sender) {
		if(!rst4) { return; }
		init4 = true;
		sender.ResetAgent((int) BLMiliBase.ActionType.IsInExitRange, sender, string.Empty, 0.0f);
		rst4 = false;
	}
			
	
	private bool rst5;
	/// <summary>
	/// Passes Retreat through unchanged; as the last sequence child, its Success lets idx0 reach 4
	/// and completes Tick0.
	/// </summary>
	BehaveResult Tick5(Tree sender)
	{
		rst5 = true;
		SetActiveComponent(5);
		var r = sender.TickAgent((int) BLMiliBase.ActionType.Retreat, init5, sender, string.Empty, 0.0f);
		sender.LastTickedAction = (int) BLMiliBase.ActionType.Retreat;
		init5 = (r == BehaveResult.Running) ? false : true;
		if(r == BehaveResult.Success) { Reset5(sender); return BehaveResult.Success; }
		if(r == BehaveResult.Failure) { Reset5(sender); return BehaveResult.Failure; }
		return BehaveResult.Running;
	}
	
	void Reset5(Tree sender) {
		if(!rst5) { return; }
		init5 = true;
		sender.ResetAgent((int) BLMiliBase.ActionType.Retreat, sender, string.Empty, 0.0f);
		rst5 = false;
	}
			
	
	private bool rst6;
	/// <summary>
	/// Inverted IsInGate leaf: the sequence proceeds only when IsInGate reports Failure. A Success
	/// here stops Tick0 with Failure.
	/// </summary>
	BehaveResult Tick6(Tree sender)
	{
		rst6 = true;
		SetActiveComponent(6);
		var r = sender.TickAgent((int) BLMiliBase.ActionType.IsInGate, init6, sender, string.Empty, 0.0f);
		sender.LastTickedAction = (int) BLMiliBase.ActionType.IsInGate;
		init6 = (r == BehaveResult.Running) ? false : true;
		if(r == BehaveResult.Success) { Reset6(sender); return BehaveResult.Failure; }
		if(r == BehaveResult.Failure) { Reset6(sender); return BehaveResult.Success; }
		return BehaveResult.Running;
	}
	
	void Reset6(Tree sender) {
		if(!rst6) { return; }
		init6 = true;
		sender.ResetAgent((int) BLMiliBase.ActionType.IsInGate, sender, string.Empty, 0.0f);
		rst6 = false;
	}		
}
