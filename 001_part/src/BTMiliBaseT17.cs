/*
 * Implements a behaviour tree for the Behave runtime: Tick runs the root selector (node 15), and
 * each numbered node has a TickN/ResetN pair that returns Success, Failure or Running. Leaf nodes
 * call sender.TickAgent with an action id. That dispatches to an assigned delegate, to a method on
 * a BAMiliBase_MiliBaseBehave agent, or to the agent's generic Tick. Progress across ticks lives
 * in per-node fields: idxN for the current child, initN for whether the next leaf call runs its
 * init step, and rstN for whether the node has started since its last reset. A Reset requested
 * during a tick is deferred until that tick ends.
 */
using System;
using Behave.Runtime;

/// <summary>
/// Node layout. Root 15 selects 16 then 18. Node 16 requires "not IsWin" (17), then selector 6.
/// Node 6 tries 5 ("not IsDead" 3, then selector 2) and then 7 (IsDead 8, then Dead 4). Selector 2
/// tries 14 (IsTargetCanAttack 13, then 10 = IsInAttackRange 11 then Attack 0) and then 12 ("not
/// LockTarget" 9, then Idle 1). Node 18 runs IsWin 19, then Idle 20.
/// </summary>
public class BTMiliBaseT17: Tree
{ 
#region Fields

    // Context
    private float activeFloatParameter = 0f;
    /// <summary>
    /// Agent and data are held only for the length of a Tick or Reset call and are set back to null
    /// afterwards, so ActiveAgent and ActiveData are null between calls.
    /// </summary>
    private IAgent activeAgent = null;
    private object activeData = null;
    private Tree activeReferenceTree = null;

    // Ticking environment variables
    private float lastTickTime = 0f;
    private int lastTicked = 0;

    // Tick blocking
    private bool tickActive;
    /// <summary>
    /// Set when Reset is called while a tick is in progress; Tick checks it after the root returns
    /// and then performs the deferred reset.
    /// </summary>
    private bool resetRequest;

    /// <summary>
    /// Mirrors the init argument of the TickAgent call in progress, exposed through TickInit.
    /// </summary>
    private bool init;

    // Assignable action delegates
    private TickForward AIFIdle = null;
    /// <summary>
    /// Per-action forwards. The AIF fields are written by SetInitForward, the ATF fields by
    /// SetTickForward and the ARF fields by SetResetForward. A non-null field takes priority over
    /// the agent's own methods in TickAgent and ResetAgent.
    /// </summary>
    private TickForward ATFIdle = null;
    private ResetForward ARFIdle = null;
    private TickForward AIFIsTargetCanAttack = null;
    private TickForward ATFIsTargetCanAttack = null;
    private ResetForward ARFIsTargetCanAttack = null;
    private TickForward AIFIsInAttackRange = null;
    private TickForward ATFIsInAttackRange = null;
    private ResetForward ARFIsInAttackRange = null;
    private TickForward AIFIsDead = null;
    private TickForward ATFIsDead = null;
    private ResetForward ARFIsDead = null;
    private TickForward AIFIsWin = null;
    private TickForward ATFIsWin = null;
    private ResetForward ARFIsWin = null;
    private TickForward AIFDead = null;
    private TickForward ATFDead = null;
    private ResetForward ARFDead = null;
    private TickForward AIFAttack = null;
    private TickForward ATFAttack = null;
    private ResetForward ARFAttack = null;
    private TickForward AIFLockTarget = null;
    private TickForward ATFLockTarget = null;
    private ResetForward ARFLockTarget = null;

#endregion

#region Constructors

    /// <summary>
    /// Calls Core.Init and the base Init before anything else. Forwards are then bound from the
    /// agent by reflection only when reflectAgent is true.
    /// </summary>
    internal BTMiliBaseT17(IAgent agent, bool reflectAgent)
    {
        Core.Init();
        
        if(resetRequest) {}
        Init(agent);
        
        // Binds each action's forwards from agent through ReflectForwards, which does nothing for
        // a null agent.
        if(reflectAgent) ReflectForwards(agent);
    }

    /// <summary>
    /// A plain IAgent gets reflection binding, because TickAgent can only call the typed methods
    /// when the agent is a BAMiliBase_MiliBaseBehave.
    /// </summary>
    internal BTMiliBaseT17(IAgent agent): this(agent, true) {}
    /// <summary>
    /// A BAMiliBase_MiliBaseBehave agent skips reflection; TickAgent already falls back to its
    /// Init/Tick/Reset methods when no forward is assigned.
    /// </summary>
    internal BTMiliBaseT17(BAMiliBase_MiliBaseBehave agent): this((IAgent)agent, false) {}

#endregion

#region Node status

    /// <summary>
    /// Id of the node most recently entered; SetActiveComponent writes it at the start of every
    /// TickN, and -1 means none has run yet.
    /// </summary>
    private int activeComponent = -1;
    /// <summary>
    /// Action id of the TickAgent or ResetAgent call in progress; -1 outside those calls, so
    /// handlers can read ActiveID only while being invoked.
    /// </summary>
    private int activeID = -1;
    private string activeStringParameter = string.Empty;
    private BLMiliBase.ContextType activeContext = BLMiliBase.ContextType.Unknown;
    private BLMiliBase.ActionType lastTickedAction = BLMiliBase.ActionType.Unknown;
    private BLMiliBase.DecoratorType lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
    
    /// <summary>
    /// One flag per leaf node. True means the next TickAgent call for that leaf passes init = true,
    /// so its init handler runs before its tick handler. A Running result clears the flag, and the
    /// leaf's Reset sets it again.
    /// </summary>
    private bool init0 = true;
    private bool init1 = true;
    private bool init3 = true;
    private bool init4 = true;
    private bool init8 = true;
    private bool init9 = true;
    private bool init11 = true;
    private bool init13 = true;
    private bool init17 = true;
    private bool init19 = true;
    private bool init20 = true;

    /// <summary>
    /// Constructs the tree without an agent; only Core.Init runs, so no Init call is made and no
    /// forwards are bound.
    /// </summary>
    internal BTMiliBaseT17()
    {
        Core.Init();
    }

#endregion

#region IBehaviorTree

    public override Type LibraryActions { get{ return typeof(BLMiliBase.ActionType); } }

    public override bool TickActive { get{ return tickActive; } }
    /// <summary>
    /// Stored as the library's ContextType; Reset sets it back to Unknown.
    /// </summary>
    public override int ActiveContext { get{ return (int)activeContext; } set{ activeContext = (BLMiliBase.ContextType)value; } }

    public override float Frequency { get{ return 25.0f; } }

    public override int ActiveID { get{ return activeID; } }
    public override string ActiveStringParameter { get{ return activeStringParameter; } }
    public override float ActiveFloatParameter { get { return activeFloatParameter; } }
    public override IAgent ActiveAgent { get{ return activeAgent; } }
    public override object ActiveData { get{ return activeData; } }

    public override int LastTicked { get{ return lastTicked; } }
    /// <summary>
    /// Writing either LastTickedAction or LastTickedDecorator also updates lastTicked, so
    /// LastTicked holds whichever of the two was written last.
    /// </summary>
    public override int LastTickedAction{ get { return (int)lastTickedAction; } set { lastTickedAction = (BLMiliBase.ActionType)value; lastTicked = (int)lastTickedAction; } }
    public override int LastTickedDecorator{ get { return (int)lastTickedDecorator; } set { lastTickedDecorator = (BLMiliBase.DecoratorType)value; lastTicked = (int)lastTickedDecorator; } }
    public override float LastTickTime{ get { return lastTickTime; } }

    public override string Name { get { return "Tower"; } }

    public override string ToString()
    {
        return Name;
    }

    public override int ActiveComponent { get { return activeComponent; } }
    public override bool TickInit { get { return init; } }
    public override Tree ActiveReferenceTree { get { return activeReferenceTree; } }

    public override int DataSize { get { return 107; } }

    public override bool DebugAvailable { get { return false; } }
    public override byte[] AssetData { get { return null; } }
    
    /// <summary>
    /// The setter is empty, so the tree reports Plugged as true whatever is assigned.
    /// </summary>
    public override bool Plugged { get { return true; } set {} }
    
    /// <summary>
    /// Records the entered node. The switch has only a default case, so activeReferenceTree is
    /// always cleared to null here, for every id.
    /// </summary>
    private void SetActiveComponent(int id)
    {
        activeComponent = id;
        switch(id)
        {
            default:
            activeReferenceTree = null;
            break;
        }
    }
    
    /// <summary>
    /// Entry point for one evaluation pass. It marks the tree active, stores agent and data for
    /// handlers, stamps the time, runs the root selector, clears the context, then runs any reset
    /// that was requested during the pass.
    /// </summary>
    public override BehaveResult Tick(IAgent agent, Tree sender, object data)
    {            
        // While tickActive is true, Reset only records resetRequest. This keeps node state from
        // being cleared in the middle of the recursive TickN calls.
        tickActive = true;
        
        activeAgent = agent;
        activeData = data;
        
        // LastTickTime is taken before the root runs, so it marks the start of the pass.
        lastTickTime = Resources.Time;

        BehaveResult result = Tick15(sender);

        activeData = null;
        activeAgent = null;
        tickActive = false;
        
        // Uses the same agent, sender and data as this pass. Because tickActive is already false,
        // this Reset call runs immediately and clears resetRequest.
        if(resetRequest) Reset(agent, sender, data);
        
        return result;
    }
    
    /// <summary>
    /// Resets the whole tree from the root down. Each ResetN cascades to its children but only acts
    /// on nodes whose rstN flag shows they were entered, so leaves never started get no ResetAgent
    /// call.
    /// </summary>
    public override void Reset(IAgent agent, Tree sender, object data)
    {
        // A Reset issued from inside a handler during Tick is deferred rather than run against
        // nodes still on the call stack.
        if(tickActive) { resetRequest = true; return; }
        resetRequest = false;
        activeAgent = agent;
        activeData = data;

        // Agent and data are set beforehand so that ResetAgent handlers reached through the
        // cascade can read ActiveAgent and ActiveData.
        Reset15(sender);
                
        activeData = null;
        activeAgent = null;
        // Clears the last ticked action, decorator and context to Unknown after the cascade, so a
        // fresh pass starts with no recorded history.
        lastTickedAction = BLMiliBase.ActionType.Unknown;
        lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
        activeContext = BLMiliBase.ContextType.Unknown;
    }

    /// <summary>
    /// Runs one action for the given id and returns its result. If init is true, the init step runs
    /// first: the AIF delegate if assigned, otherwise the agent's InitXAction method when the agent
    /// is a BAMiliBase_MiliBaseBehave, otherwise nothing. The tick step then uses the ATF delegate,
    /// the agent's TickXAction method, or the agent's generic Tick, in that order.
    /// </summary>
    public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter)
    {
        BehaveResult result = BehaveResult.Success;
        // The id and both parameters are published for the length of this call only; they are
        // cleared before returning.
        activeID = id;
        this.init = init;
        activeStringParameter = stringParameter;
        activeFloatParameter = floatParameter;

        switch(id)
        {
            // Every case below follows the same pattern, with only the action and its delegates
            // changing.
            case (int)BLMiliBase.ActionType.IsTargetCanAttack:
                if(init)
                {
                    // A Failure from the init step breaks out of the switch with Failure, so the
                    // tick step is skipped. Any other init result falls through to the tick step.
                    if(AIFIsTargetCanAttack != null) { if(AIFIsTargetCanAttack(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; } }
                    else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave){ if(((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsTargetCanAttackAction(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; } }
                }

                // The tick step's result replaces the default Success and becomes the result of
                // this call.
                if(ATFIsTargetCanAttack != null) result = ATFIsTargetCanAttack(sender);
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsTargetCanAttackAction(sender);
                else result = sender.ActiveAgent.Tick(sender);

                break;
            case (int)BLMiliBase.ActionType.Idle:
                if(init)
                {
                    if(AIFIdle != null) { if(AIFIdle(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; } }
                    else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave){ if(((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIdleAction(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; } }
                }

                if(ATFIdle != null) result = ATFIdle(sender);
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIdleAction(sender);
                else result = sender.ActiveAgent.Tick(sender);

                break;
            case (int)BLMiliBase.ActionType.IsInAttackRange:
                if(init)
                {
                    if(AIFIsInAttackRange != null) { if(AIFIsInAttackRange(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; } }
                    else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave){ if(((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsInAttackRangeAction(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; } }
                }

                if(ATFIsInAttackRange != null) result = ATFIsInAttackRange(sender);
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsInAttackRangeAction(sender);
                else result = sender.ActiveAgent.Tick(sender);

                break;
            case (int)BLMiliBase.ActionType.IsDead:
                if(init)
                {
                    if(AIFIsDead != null) { if(AIFIsDead(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; } }
                    else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave){ if(((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsDeadAction(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; } }
                }

                if(ATFIsDead != null) result = ATFIsDead(sender);
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsDeadAction(sender);
                else result = sender.ActiveAgent.Tick(sender);

                break;
            case (int)BLMiliBase.ActionType.IsWin:
                if(init)
                {
                    if(AIFIsWin != null) { if(AIFIsWin(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; } }
                    else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave){ if(((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsWinAction(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; } }
                }

                if(ATFIsWin != null) result = ATFIsWin(sender);
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsWinAction(sender);
                else result = sender.ActiveAgent.Tick(sender);

                break;
            case (int)BLMiliBase.ActionType.Dead:
                if(init)
                {
                    if(AIFDead != null) { if(AIFDead(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; } }
                    else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave){ if(((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitDeadAction(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; } }
                }

                if(ATFDead != null) result = ATFDead(sender);
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickDeadAction(sender);
                else result = sender.ActiveAgent.Tick(sender);

                break;
            case (int)BLMiliBase.ActionType.Attack:
                if(init)
                {
                    if(AIFAttack != null) { if(AIFAttack(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; } }
                    else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave){ if(((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitAttackAction(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; } }
                }

                if(ATFAttack != null) result = ATFAttack(sender);
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickAttackAction(sender);
                else result = sender.ActiveAgent.Tick(sender);

                break;
            case (int)BLMiliBase.ActionType.LockTarget:
                if(init)
                {
                    if(AIFLockTarget != null) { if(AIFLockTarget(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; } }
                    else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave){ if(((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitLockTargetAction(sender) == BehaveResult.Failure) { result = BehaveResult.Failure; break; } }
                }

                if(ATFLockTarget != null) result = ATFLockTarget(sender);
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickLockTargetAction(sender);
                else result = sender.ActiveAgent.Tick(sender);

                break;
            // An id that matches no action is logged through Resources.LogError and reported as
            // Failure.
            default:
                Resources.LogError("Tree evaluation error: Invalid ID: " + id);
                result = BehaveResult.Failure;
                break;
        }
        
        // Clears the published id and parameters, so ActiveID reads -1 and the string parameter
        // reads empty between calls.
        activeID = -1;
        activeStringParameter = string.Empty;
        activeFloatParameter = 0f;
        
        return result;
    }

    /// <summary>
    /// Resets one action by id. If an ARF delegate is assigned, only that delegate runs, and the
    /// method returns right away after clearing ActiveID. Otherwise a BAMiliBase_MiliBaseBehave
    /// agent gets its ResetXAction call, and the agent's generic Reset always follows.
    /// </summary>
    public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter)
    {
        activeID = id;
        activeStringParameter = stringParameter;
        activeFloatParameter = floatParameter;

        switch(id)
        {
            case (int)BLMiliBase.ActionType.IsTargetCanAttack:
                // Taking this early return means sender.ActiveAgent.Reset further down is not
                // called for this action.
                if(ARFIsTargetCanAttack != null) { ARFIsTargetCanAttack(sender); activeID = -1; return; }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsTargetCanAttackAction(sender);
                break;
            case (int)BLMiliBase.ActionType.Idle:
                if(ARFIdle != null) { ARFIdle(sender); activeID = -1; return; }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIdleAction(sender);
                break;
            case (int)BLMiliBase.ActionType.IsInAttackRange:
                if(ARFIsInAttackRange != null) { ARFIsInAttackRange(sender); activeID = -1; return; }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsInAttackRangeAction(sender);
                break;
            case (int)BLMiliBase.ActionType.IsDead:
                if(ARFIsDead != null) { ARFIsDead(sender); activeID = -1; return; }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsDeadAction(sender);
                break;
            case (int)BLMiliBase.ActionType.IsWin:
                if(ARFIsWin != null) { ARFIsWin(sender); activeID = -1; return; }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsWinAction(sender);
                break;
            case (int)BLMiliBase.ActionType.Dead:
                if(ARFDead != null) { ARFDead(sender); activeID = -1; return; }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetDeadAction(sender);
                break;
            case (int)BLMiliBase.ActionType.Attack:
                if(ARFAttack != null) { ARFAttack(sender); activeID = -1; return; }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetAttackAction(sender);
                break;
            case (int)BLMiliBase.ActionType.LockTarget:
                if(ARFLockTarget != null) { ARFLockTarget(sender); activeID = -1; return; }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave) ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetLockTargetAction(sender);
                break;
        }
        
        // Reached for every id that has no ARF delegate, including ids that match no case.
        sender.ActiveAgent.Reset(sender);
        activeID = -1;
        activeStringParameter = string.Empty;
        activeFloatParameter = 0f;
    }

    /// <summary>
    /// Stores an init forward for one action id and returns true. An unknown id leaves every field
    /// unchanged and returns false. Passing null makes TickAgent fall back to the agent's typed
    /// init method.
    /// </summary>
    public override bool SetInitForward(int id, TickForward init)
    {
        switch(id)
        {
            case (int)BLMiliBase.ActionType.IsTargetCanAttack: AIFIsTargetCanAttack = init; break;
            case (int)BLMiliBase.ActionType.Idle: AIFIdle = init; break;
            case (int)BLMiliBase.ActionType.IsInAttackRange: AIFIsInAttackRange = init; break;
            case (int)BLMiliBase.ActionType.IsDead: AIFIsDead = init; break;
            case (int)BLMiliBase.ActionType.IsWin: AIFIsWin = init; break;
            case (int)BLMiliBase.ActionType.Dead: AIFDead = init; break;
            case (int)BLMiliBase.ActionType.Attack: AIFAttack = init; break;
            case (int)BLMiliBase.ActionType.LockTarget: AIFLockTarget = init; break;
            default: return false;
        }
        
        return true;
    }
    
    /// <summary>
    /// Same pattern as SetInitForward, for the ATF tick forwards.
    /// </summary>
    public override bool SetTickForward(int id, TickForward tick)
    {
        switch(id)
        {
            case (int)BLMiliBase.ActionType.IsTargetCanAttack: ATFIsTargetCanAttack = tick; break;
            case (int)BLMiliBase.ActionType.Idle: ATFIdle = tick; break;
            case (int)BLMiliBase.ActionType.IsInAttackRange: ATFIsInAttackRange = tick; break;
            case (int)BLMiliBase.ActionType.IsDead: ATFIsDead = tick; break;
            case (int)BLMiliBase.ActionType.IsWin: ATFIsWin = tick; break;
            case (int)BLMiliBase.ActionType.Dead: ATFDead = tick; break;
            case (int)BLMiliBase.ActionType.Attack: ATFAttack = tick; break;
            case (int)BLMiliBase.ActionType.LockTarget: ATFLockTarget = tick; break;
            default: return false;
        }
        
        return true;
    }
    
    /// <summary>
    /// Same pattern as SetInitForward, for the ARF reset forwards.
    /// </summary>
    public override bool SetResetForward(int id, ResetForward reset)
    {
        switch(id)
        {
            case (int)BLMiliBase.ActionType.IsTargetCanAttack: ARFIsTargetCanAttack = reset; break;
            case (int)BLMiliBase.ActionType.Idle: ARFIdle = reset; break;
            case (int)BLMiliBase.ActionType.IsInAttackRange: ARFIsInAttackRange = reset; break;
            case (int)BLMiliBase.ActionType.IsDead: ARFIsDead = reset; break;
            case (int)BLMiliBase.ActionType.IsWin: ARFIsWin = reset; break;
            case (int)BLMiliBase.ActionType.Dead: ARFDead = reset; break;
            case (int)BLMiliBase.ActionType.Attack: ARFAttack = reset; break;
            case (int)BLMiliBase.ActionType.LockTarget: ARFLockTarget = reset; break;
            default: return false;
        }
        
        return true;
    }
    
    /// <summary>
    /// Asks the base Tree to bind each action's forwards from target, pairing each action id with
    /// its method-name suffix. A null target is ignored.
    /// </summary>
    public override void ReflectForwards(object target)
    {
        if(target != null)
        {
            base.ReflectForwards(target, (int)BLMiliBase.ActionType.Idle, "IdleAction");
            base.ReflectForwards(target, (int)BLMiliBase.ActionType.IsTargetCanAttack, "IsTargetCanAttackAction");
            base.ReflectForwards(target, (int)BLMiliBase.ActionType.IsInAttackRange, "IsInAttackRangeAction");
            base.ReflectForwards(target, (int)BLMiliBase.ActionType.IsDead, "IsDeadAction");
            base.ReflectForwards(target, (int)BLMiliBase.ActionType.IsWin, "IsWinAction");
            base.ReflectForwards(target, (int)BLMiliBase.ActionType.Dead, "DeadAction");
            base.ReflectForwards(target, (int)BLMiliBase.ActionType.Attack, "AttackAction");
            base.ReflectForwards(target, (int)BLMiliBase.ActionType.LockTarget, "LockTargetAction");
        }
    }

    /// <summary>
    /// Passes every delegate field, three for each of the eight actions, by reference to
    /// Resources.ClearDelegate together with target.
    /// </summary>
    public override void ResetForwards(object target)
    {
        Resources.ClearDelegate(ref AIFIdle, target);
        Resources.ClearDelegate(ref ATFIdle, target);
        Resources.ClearDelegate(ref ARFIdle, target);
        Resources.ClearDelegate(ref AIFIsTargetCanAttack, target);
        Resources.ClearDelegate(ref ATFIsTargetCanAttack, target);
        Resources.ClearDelegate(ref ARFIsTargetCanAttack, target);
        Resources.ClearDelegate(ref AIFIsInAttackRange, target);
        Resources.ClearDelegate(ref ATFIsInAttackRange, target);
        Resources.ClearDelegate(ref ARFIsInAttackRange, target);
        Resources.ClearDelegate(ref AIFIsDead, target);
        Resources.ClearDelegate(ref ATFIsDead, target);
        Resources.ClearDelegate(ref ARFIsDead, target);
        Resources.ClearDelegate(ref AIFIsWin, target);
        Resources.ClearDelegate(ref ATFIsWin, target);
        Resources.ClearDelegate(ref ARFIsWin, target);
        Resources.ClearDelegate(ref AIFDead, target);
        Resources.ClearDelegate(ref ATFDead, target);
        Resources.ClearDelegate(ref ARFDead, target);
        Resources.ClearDelegate(ref AIFAttack, target);
        Resources.ClearDelegate(ref ATFAttack, target);
        Resources.ClearDelegate(ref ARFAttack, target);
        Resources.ClearDelegate(ref AIFLockTarget, target);
        Resources.ClearDelegate(ref ATFLockTarget, target);
        Resources.ClearDelegate(ref ARFLockTarget, target);
    }
    
#endregion

#region Tick implementation

    /// <summary>
    /// True from the first TickN call until ResetN runs. ResetN returns immediately while its flag
    /// is false, so a node that never started sends no ResetAgent call.
    /// </summary>
    private bool rst0 = false;
    /// <summary>
    /// Leaf that runs the Attack action through the sender's TickAgent and passes its result
    /// straight through. Success and Failure both reset the leaf, so the next entry starts with
    /// init again; Running keeps its state.
    /// </summary>
    private BehaveResult Tick0(Tree sender) // action
    {
        rst0 = true;
        SetActiveComponent(0);

        // init0 is true on the first call, so the init step runs; after a Running result it is
        // false and only the tick step runs.
        BehaveResult tickResult = sender.TickAgent((int)BLMiliBase.ActionType.Attack, init0, sender, string.Empty, 0f);
        // Records the action on the sender; through the setter this also updates LastTicked.
        sender.LastTickedAction = (int)BLMiliBase.ActionType.Attack;
        
        // Example: the first call passes init0 = true and Attack returns Running, so init0 becomes
        // false. The next call passes false and skips init; Success then resets init0 to true
        // through Reset0.
        init0 = !(tickResult == BehaveResult.Running);
        
        if(tickResult == BehaveResult.Success)
        {
            Reset0(sender);
            return BehaveResult.Success;
        }
        
        if(tickResult == BehaveResult.Failure)
        {
            Reset0(sender);
            return BehaveResult.Failure;
        }

        return BehaveResult.Running;
    }
    /// <summary>
    /// Sets init0 back to true and forwards the reset to the sender's ResetAgent for Attack. This
    /// only happens when Tick0 has run since the last reset.
    /// </summary>
    private void Reset0(Tree sender)
    {
        if(!rst0) return;
        init0 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.Attack, sender, string.Empty, 0f);
        rst0 = false;
    }
    private bool rst1 = false;
    /// <summary>
    /// Leaf for the Idle action, with the same pattern as Tick0: Success and Failure pass through
    /// and reset, while Running keeps init1 false.
    /// </summary>
    private BehaveResult Tick1(Tree sender) // action
    {
        rst1 = true;
        SetActiveComponent(1);

        BehaveResult tickResult = sender.TickAgent((int)BLMiliBase.ActionType.Idle, init1, sender, string.Empty, 0f);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.Idle;
        
        init1 = !(tickResult == BehaveResult.Running);
        
        if(tickResult == BehaveResult.Success)
        {
            Reset1(sender);
            return BehaveResult.Success;
        }
        
        if(tickResult == BehaveResult.Failure)
        {
            Reset1(sender);
            return BehaveResult.Failure;
        }

        return BehaveResult.Running;
    }
    private void Reset1(Tree sender)
    {
        if(!rst1) return;
        init1 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.Idle, sender, string.Empty, 0f);
        rst1 = false;
    }
    /// <summary>
    /// Index of the child selector 2 is on: 0 for node 14, 1 for node 12. It persists across ticks
    /// while a child is Running, so the next pass resumes that child.
    /// </summary>
    private int idx2 = 0;
    private bool rst2 = false;
    /// <summary>
    /// Selector: it succeeds with the first child that succeeds and moves to the next child on
    /// Failure. It fails once both children have failed.
    /// </summary>
    private BehaveResult Tick2(Tree sender) // selector
    {
        rst2 = true;
        SetActiveComponent(2);

        BehaveResult tickResult;
        switch(idx2)
        {
            case 0: tickResult = Tick14(sender); break;
            case 1: tickResult = Tick12(sender); break;
            // Any index of 2 or more means the children are exhausted; the node resets and fails.
            default: Reset2(sender); return BehaveResult.Failure;
        }
        switch(tickResult)
        {
            case BehaveResult.Failure:
                // Example: idx2 is 0 and node 14 fails, so idx2 becomes 1. Since 1 is below 2,
                // Tick2 calls itself and runs node 12 within the same pass.
                idx2++;
                if(idx2 >= 2) { Reset2(sender); return BehaveResult.Failure; }
                // Both branches recurse into Tick2, which now reads the incremented idx2 and ticks
                // the next child.
                switch(idx2 - 1)
                {
                    case 0: return Tick2(sender);
                    case 1: return Tick2(sender);
                }
                break;
            case BehaveResult.Success: Reset2(sender); return BehaveResult.Success;
        }
        // A Running child leaves idx2 unchanged, so the next pass resumes at that child rather
        // than retrying earlier ones.
        return BehaveResult.Running;
    }
    /// <summary>
    /// Returns the index to the first child and cascades the reset into both children. Each child
    /// ignores the reset unless it was entered.
    /// </summary>
    private void Reset2(Tree sender)
    {
        if(!rst2) return;
        idx2 = 0;
        Reset14(sender);
        Reset12(sender);
        rst2 = false;
    }
    private bool rst3 = false;
    /// <summary>
    /// Inverted condition on IsDead: the action's Failure becomes Success and its Success becomes
    /// Failure. Running passes through with init3 cleared.
    /// </summary>
    private BehaveResult Tick3(Tree sender) // condition
    {
        rst3 = true;
        SetActiveComponent(3);
        
        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.IsDead, init3, sender, string.Empty, 0f);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.IsDead;
        
        init3 = !(result == BehaveResult.Running);
        
        if(result == BehaveResult.Failure)
        {
            Reset3(sender);
            return BehaveResult.Success;
        }
        
        if(result == BehaveResult.Success)
        {
            Reset3(sender);
            return BehaveResult.Failure;
        }
        
        return BehaveResult.Running;
    }
    private void Reset3(Tree sender)
    {
        if(!rst3) return;
        init3 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.IsDead, sender, string.Empty, 0f);
        rst3 = false;
    }
    private bool rst4 = false;
    /// <summary>
    /// Condition on the Dead action with results passed through unchanged. It is the second step of
    /// sequence 7, so it runs only after IsDead has succeeded there.
    /// </summary>
    private BehaveResult Tick4(Tree sender) // condition
    {
        rst4 = true;
        SetActiveComponent(4);

        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.Dead, init4, sender, string.Empty, 0f);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.Dead;
        
        init4 = !(result == BehaveResult.Running);
        
        if(result == BehaveResult.Failure)
        {
            Reset4(sender);
            return BehaveResult.Failure;
        }
        
        if(result == BehaveResult.Success)
        {
            Reset4(sender);
            return BehaveResult.Success;
        }
        
        return BehaveResult.Running;
    }
    private void Reset4(Tree sender)
    {
        if(!rst4) return;
        init4 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.Dead, sender, string.Empty, 0f);
        rst4 = false;
    }
    private bool rst5 = false;
    /// <summary>
    /// Two-step sequence without an index. It checks "not IsDead" (node 3) on every pass before
    /// ticking selector 2. A Running selector 2 therefore has the condition rechecked on the next
    /// pass.
    /// </summary>
    private BehaveResult Tick5(Tree sender) // sequence
    {
        rst5 = true;
        SetActiveComponent(5);
        
        switch(Tick3(sender))
        {
            case BehaveResult.Failure:
            Reset5(sender);
            return BehaveResult.Failure;
            case BehaveResult.Running:
            return BehaveResult.Running;
            case BehaveResult.Success:
            default:
            // With the condition passed, the result of selector 2 is returned as it is, Success,
            // Failure or Running.
            return Tick2(sender);
        }
    }
    /// <summary>
    /// Cascades into selector 2 and condition 3; each of them resets only if it was entered.
    /// </summary>
    private void Reset5(Tree sender)
    {
        if(!rst5) return;
        Reset2(sender);
        Reset3(sender);
        rst5 = false;
    }
    private int idx6 = 0;
    private bool rst6 = false;
    /// <summary>
    /// Selector between node 5 (the alive branch) and node 7 (IsDead then Dead), with the same
    /// index logic as Tick2.
    /// </summary>
    private BehaveResult Tick6(Tree sender) // selector
    {
        rst6 = true;
        SetActiveComponent(6);

        BehaveResult tickResult;
        switch(idx6)
        {
            case 0: tickResult = Tick5(sender); break;
            case 1: tickResult = Tick7(sender); break;
            default: Reset6(sender); return BehaveResult.Failure;
        }
        switch(tickResult)
        {
            case BehaveResult.Failure:
                idx6++;
                if(idx6 >= 2) { Reset6(sender); return BehaveResult.Failure; }
                switch(idx6 - 1)
                {
                    case 0: return Tick6(sender);
                    case 1: return Tick6(sender);
                }
                break;
            case BehaveResult.Success: Reset6(sender); return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    private void Reset6(Tree sender)
    {
        if(!rst6) return;
        idx6 = 0;
        Reset5(sender);
        Reset7(sender);
        rst6 = false;
    }
    private int idx7 = 0;
    private bool rst7 = false;
    /// <summary>
    /// Indexed sequence: it runs IsDead (node 8), then Dead (node 4), and succeeds only if both
    /// succeed. idx7 records the step, so a Running Dead step is resumed next pass without
    /// rechecking IsDead.
    /// </summary>
    private BehaveResult Tick7(Tree sender) // sequence
    {
        rst7 = true;
        SetActiveComponent(7);

        BehaveResult tickResult;
        switch(idx7)
        {
            case 0: tickResult = Tick8(sender); break;
            case 1: tickResult = Tick4(sender); break;
            // An index past the last child means every step succeeded, so the node resets and
            // succeeds.
            default: Reset7(sender); return BehaveResult.Success;
        }
        switch(tickResult)
        {
            case BehaveResult.Success:
                // Example: IsDead succeeds with idx7 at 0, so idx7 becomes 1. Since 1 is below 2,
                // Tick7 recurses and ticks Dead in the same pass.
                idx7++;
                if(idx7 >= 2) { Reset7(sender); return BehaveResult.Success; }
                switch(idx7 - 1)
                {
                    case 0: return Tick7(sender);
                    case 1: return Tick7(sender);
                }
                break;
            case BehaveResult.Failure: Reset7(sender); return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    private void Reset7(Tree sender)
    {
        if(!rst7) return;
        idx7 = 0;
        Reset8(sender);
        Reset4(sender);
        rst7 = false;
    }
    private bool rst8 = false;
    /// <summary>
    /// Non-inverted condition on IsDead. Unlike node 3, a Success here is reported as Success,
    /// letting sequence 7 proceed to Dead.
    /// </summary>
    private BehaveResult Tick8(Tree sender) // condition
    {
        rst8 = true;
        SetActiveComponent(8);
        
        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.IsDead, init8, sender, string.Empty, 0f);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.IsDead;
        
        init8 = !(result == BehaveResult.Running);
        
        if(result == BehaveResult.Failure)
        {
            Reset8(sender);
            return BehaveResult.Failure;
        }
        
        if(result == BehaveResult.Success)
        {
            Reset8(sender);
            return BehaveResult.Success;
        }
        
        return BehaveResult.Running;
    }
    private void Reset8(Tree sender)
    {
        if(!rst8) return;
        init8 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.IsDead, sender, string.Empty, 0f);
        rst8 = false;
    }
    private bool rst9 = false;
    /// <summary>
    /// Inverted condition on LockTarget. A LockTarget Failure lets sequence 12 go on to Idle, while
    /// a Success makes sequence 12 fail.
    /// </summary>
    private BehaveResult Tick9(Tree sender) // condition
    {
        rst9 = true;
        SetActiveComponent(9);
        
        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.LockTarget, init9, sender, string.Empty, 0f);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.LockTarget;
        
        init9 = !(result == BehaveResult.Running);
        
        if(result == BehaveResult.Failure)
        {
            Reset9(sender);
            return BehaveResult.Success;
        }
        
        if(result == BehaveResult.Success)
        {
            Reset9(sender);
            return BehaveResult.Failure;
        }
        
        return BehaveResult.Running;
    }
    private void Reset9(Tree sender)
    {
        if(!rst9) return;
        init9 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.LockTarget, sender, string.Empty, 0f);
        rst9 = false;
    }
    private bool rst10 = false;
    /// <summary>
    /// Sequence that requires IsInAttackRange (node 11) on every pass before the Attack action
    /// (node 0) runs. A Running Attack still has range rechecked on the next pass.
    /// </summary>
    private BehaveResult Tick10(Tree sender) // sequence
    {
        rst10 = true;
        SetActiveComponent(10);
        
        switch(Tick11(sender))
        {
            case BehaveResult.Failure:
            Reset10(sender);
            return BehaveResult.Failure;
            case BehaveResult.Running:
            return BehaveResult.Running;
            case BehaveResult.Success:
            default:
            return Tick0(sender);
        }
    }
    private void Reset10(Tree sender)
    {
        if(!rst10) return;
        Reset0(sender);
        Reset11(sender);
        rst10 = false;
    }
    private bool rst11 = false;
    /// <summary>
    /// Condition on IsInAttackRange with results passed through unchanged.
    /// </summary>
    private BehaveResult Tick11(Tree sender) // condition
    {
        rst11 = true;
        SetActiveComponent(11);
        
        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.IsInAttackRange, init11, sender, string.Empty, 0f);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.IsInAttackRange;
        
        init11 = !(result == BehaveResult.Running);
        
        if(result == BehaveResult.Failure)
        {
            Reset11(sender);
            return BehaveResult.Failure;
        }
        
        if(result == BehaveResult.Success)
        {
            Reset11(sender);
            return BehaveResult.Success;
        }
        
        return BehaveResult.Running;
    }
    private void Reset11(Tree sender)
    {
        if(!rst11) return;
        init11 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.IsInAttackRange, sender, string.Empty, 0f);
        rst11 = false;
    }
    private bool rst12 = false;
    /// <summary>
    /// Sequence: "not LockTarget" (node 9) is checked on every pass, then the Idle action (node 1)
    /// runs. This is the fallback branch of selector 2 when the attack branch fails.
    /// </summary>
    private BehaveResult Tick12(Tree sender) // sequence
    {
        rst12 = true;
        SetActiveComponent(12);
        
        switch(Tick9(sender))
        {
            case BehaveResult.Failure:
            Reset12(sender);
            return BehaveResult.Failure;
            case BehaveResult.Running:
            return BehaveResult.Running;
            case BehaveResult.Success:
            default:
            return Tick1(sender);
        }
    }
    private void Reset12(Tree sender)
    {
        if(!rst12) return;
        Reset1(sender);
        Reset9(sender);
        rst12 = false;
    }
    private bool rst13 = false;
    /// <summary>
    /// Condition on IsTargetCanAttack with results passed through; the gate of the attack branch.
    /// </summary>
    private BehaveResult Tick13(Tree sender) // condition
    {
        rst13 = true;
        SetActiveComponent(13);
        
        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.IsTargetCanAttack, init13, sender, string.Empty, 0f);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.IsTargetCanAttack;
        
        init13 = !(result == BehaveResult.Running);
        
        if(result == BehaveResult.Failure)
        {
            Reset13(sender);
            return BehaveResult.Failure;
        }
        
        if(result == BehaveResult.Success)
        {
            Reset13(sender);
            return BehaveResult.Success;
        }
        
        return BehaveResult.Running;
    }
    private void Reset13(Tree sender)
    {
        if(!rst13) return;
        init13 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.IsTargetCanAttack, sender, string.Empty, 0f);
        rst13 = false;
    }
    private bool rst14 = false;
    /// <summary>
    /// Sequence: IsTargetCanAttack (node 13), then sequence 10 (range check and Attack). Both are
    /// re-evaluated on each pass until Success or Failure.
    /// </summary>
    private BehaveResult Tick14(Tree sender) // sequence
    {
        rst14 = true;
        SetActiveComponent(14);
        
        switch(Tick13(sender))
        {
            case BehaveResult.Failure:
            Reset14(sender);
            return BehaveResult.Failure;
            case BehaveResult.Running:
            return BehaveResult.Running;
            case BehaveResult.Success:
            default:
            return Tick10(sender);
        }
    }
    private void Reset14(Tree sender)
    {
        if(!rst14) return;
        Reset10(sender);
        Reset13(sender);
        rst14 = false;
    }
    private int idx15 = 0;
    private bool rst15 = false;
    /// <summary>
    /// Root selector. It tries node 16 (play while not won) first, then node 18 (won, then Idle). A
    /// Failure of 16 advances idx15 and ticks 18 in the same pass.
    /// </summary>
    private BehaveResult Tick15(Tree sender) // selector
    {
        rst15 = true;
        SetActiveComponent(15);

        BehaveResult tickResult;
        switch(idx15)
        {
            case 0: tickResult = Tick16(sender); break;
            case 1: tickResult = Tick18(sender); break;
            default: Reset15(sender); return BehaveResult.Failure;
        }
        switch(tickResult)
        {
            case BehaveResult.Failure:
                // Example: IsWin succeeds, so node 17 fails and node 16 fails; idx15 goes from 0
                // to 1 and Tick15 recurses into node 18. If 18 then returns Running, idx15 stays 1
                // and the next pass goes straight to 18.
                idx15++;
                if(idx15 >= 2) { Reset15(sender); return BehaveResult.Failure; }
                switch(idx15 - 1)
                {
                    case 0: return Tick15(sender);
                    case 1: return Tick15(sender);
                }
                break;
            case BehaveResult.Success: Reset15(sender); return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Called by Reset on the whole tree; cascades through every entered node and returns the root
    /// to its first child.
    /// </summary>
    private void Reset15(Tree sender)
    {
        if(!rst15) return;
        idx15 = 0;
        Reset16(sender);
        Reset18(sender);
        rst15 = false;
    }
    private bool rst16 = false;
    /// <summary>
    /// Sequence: "not IsWin" (node 17) is checked on every pass, then selector 6 runs. A win
    /// detected later makes node 16 fail even while selector 6 is Running.
    /// </summary>
    private BehaveResult Tick16(Tree sender) // sequence
    {
        rst16 = true;
        SetActiveComponent(16);
        
        switch(Tick17(sender))
        {
            case BehaveResult.Failure:
            Reset16(sender);
            return BehaveResult.Failure;
            case BehaveResult.Running:
            return BehaveResult.Running;
            case BehaveResult.Success:
            default:
            return Tick6(sender);
        }
    }
    private void Reset16(Tree sender)
    {
        if(!rst16) return;
        Reset6(sender);
        Reset17(sender);
        rst16 = false;
    }
    private bool rst17 = false;
    /// <summary>
    /// Inverted condition on IsWin: the action's Failure becomes Success, letting node 16 continue.
    /// </summary>
    private BehaveResult Tick17(Tree sender) // condition
    {
        rst17 = true;
        SetActiveComponent(17);
        
        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.IsWin, init17, sender, string.Empty, 0f);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.IsWin;
        
        init17 = !(result == BehaveResult.Running);
        
        if(result == BehaveResult.Failure)
        {
            Reset17(sender);
            return BehaveResult.Success;
        }
        
        if(result == BehaveResult.Success)
        {
            Reset17(sender);
            return BehaveResult.Failure;
        }
        
        return BehaveResult.Running;
    }
    private void Reset17(Tree sender)
    {
        if(!rst17) return;
        init17 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.IsWin, sender, string.Empty, 0f);
        rst17 = false;
    }
    private int idx18 = 0;
    private bool rst18 = false;
    /// <summary>
    /// Indexed sequence: IsWin (node 19), then Idle (node 20), with the same index logic as Tick7.
    /// A Running Idle is resumed without rechecking IsWin.
    /// </summary>
    private BehaveResult Tick18(Tree sender) // sequence
    {
        rst18 = true;
        SetActiveComponent(18);

        BehaveResult tickResult;
        switch(idx18)
        {
            case 0: tickResult = Tick19(sender); break;
            case 1: tickResult = Tick20(sender); break;
            default: Reset18(sender); return BehaveResult.Success;
        }
        switch(tickResult)
        {
            case BehaveResult.Success:
                idx18++;
                if(idx18 >= 2) { Reset18(sender); return BehaveResult.Success; }
                switch(idx18 - 1)
                {
                    case 0: return Tick18(sender);
                    case 1: return Tick18(sender);
                }
                break;
            case BehaveResult.Failure: Reset18(sender); return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    private void Reset18(Tree sender)
    {
        if(!rst18) return;
        idx18 = 0;
        Reset19(sender);
        Reset20(sender);
        rst18 = false;
    }
    private bool rst19 = false;
    /// <summary>
    /// Condition on IsWin with results passed through unchanged; it uses its own init19 flag,
    /// separate from node 17.
    /// </summary>
    private BehaveResult Tick19(Tree sender) // condition
    {
        rst19 = true;
        SetActiveComponent(19);
        
        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.IsWin, init19, sender, string.Empty, 0f);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.IsWin;
        
        init19 = !(result == BehaveResult.Running);
        
        if(result == BehaveResult.Failure)
        {
            Reset19(sender);
            return BehaveResult.Failure;
        }
        
        if(result == BehaveResult.Success)
        {
            Reset19(sender);
            return BehaveResult.Success;
        }
        
        return BehaveResult.Running;
    }
    private void Reset19(Tree sender)
    {
        if(!rst19) return;
        init19 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.IsWin, sender, string.Empty, 0f);
        rst19 = false;
    }
    private bool rst20 = false;
    /// <summary>
    /// Condition on the Idle action with results passed through. It uses init20, so its init state
    /// is tracked apart from the Idle leaf in node 1.
    /// </summary>
    private BehaveResult Tick20(Tree sender) // condition
    {
        rst20 = true;
        SetActiveComponent(20);
        
        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.Idle, init20, sender, string.Empty, 0f);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.Idle;
        
        init20 = !(result == BehaveResult.Running);
        
        if(result == BehaveResult.Failure)
        {
            Reset20(sender);
            return BehaveResult.Failure;
        }
        
        if(result == BehaveResult.Success)
        {
            Reset20(sender);
            return BehaveResult.Success;
        }
        
        return BehaveResult.Running;
    }
    /// <summary>
    /// Sets init20 back to true and forwards the reset to the sender's ResetAgent for Idle. This
    /// only happens when node 20 has been entered since its last reset.
    /// </summary>
    private void Reset20(Tree sender)
    {
        if(!rst20) return;
        init20 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.Idle, sender, string.Empty, 0f);
        rst20 = false;
    }
#endregion
}
