/*
 * Runs a fixed behavior tree and routes three BLMiliBase agent actions to delegates. Tick stores
 * the agent and data, runs the root selector Tick0, then clears them. The selector tries two
 * sequences in turn, and each sequence ticks leaf actions by numeric ID through sender.TickAgent.
 * TickAgent maps each ID to init, tick and reset forward delegates, set by the Set*Forward methods
 * or ReflectForwards, and falls back to the sender's ActiveAgent where a slot is empty. Per-node
 * rst flags make resets touch only nodes that ran, and a reset requested during a tick waits until
 * Tick returns.
 */
using System;
using Behave.Runtime;

public class BTMiliBaseT11 : Tree {

    /// <summary>
    /// If initializing with generic settings, this constructor will call Core.Init.
    /// It will also reflect potential forwards.
    /// </summary>
    internal BTMiliBaseT11(IAgent agent, bool reflectAgent) {
        activeComponent = -1;
        activeID = -1;
        activeStringParameter = string.Empty;
        activeContext = BLMiliBase.ContextType.Unknown;
        lastTickedAction = BLMiliBase.ActionType.Unknown;
        lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
        // Every initN flag starts true, so the first tick of leaf N passes init=true to TickAgent.
        init2 = true;
        init3 = true;
        init5 = true;
        init6 = true;

        Core.Init();

        base.Init(agent);
        // Forwards are reflected from the same agent only when reflectAgent is true; the
        // one-argument constructor below always passes true.
        if (reflectAgent) ReflectForwards(agent);

    }

    internal BTMiliBaseT11(IAgent agent) : this(agent, true) {}

    /// <summary>
    /// activeID, activeStringParameter and activeFloatParameter describe the leaf call in progress;
    /// TickAgent sets them on entry and restores -1, empty and 0 on exit.
    /// </summary>
    private int activeComponent = -1;
    private int activeID = -1;
    private float activeFloatParameter;
    private string activeStringParameter = string.Empty;
    /// <summary>
    /// activeAgent and activeData are non-null only inside Tick or Reset; both are cleared when the
    /// root call returns.
    /// </summary>
    private IAgent activeAgent;
    private object activeData;
    private BLMiliBase.ContextType activeContext = BLMiliBase.ContextType.Unknown;
    private Tree activeReferenceTree;

    private BLMiliBase.ActionType lastTickedAction = BLMiliBase.ActionType.Unknown;
    private BLMiliBase.DecoratorType lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
    private float lastTickTime;
    /// <summary>
    /// lastTicked holds, as an int, whichever of LastTickedAction or LastTickedDecorator was set
    /// most recently.
    /// </summary>
    private int lastTicked;

    /// <summary>
    /// tickActive covers the span of Tick; Reset checks it and only sets resetRequest instead of
    /// resetting mid-tick.
    /// </summary>
    private bool tickActive;
    private bool init2 = true;
    private bool init3 = true;
    private bool init5 = true;
    private bool init6 = true;
    private bool resetRequest;
    /// <summary>
    /// Holds the init argument of the current TickAgent call and is exposed as TickInit.
    /// </summary>
    private bool init;

    /// <summary>
    /// Only runs Core.Init; it neither passes an agent to base.Init nor reflects forwards.
    /// </summary>
    internal BTMiliBaseT11() {
        Core.Init();
    }

    public override Type LibraryActions {
        get { return typeof(BLMiliBase.ActionType); }
    }
    public override bool TickActive {
        get { return tickActive; }
    }
    public override int ActiveContext {
        get { return (int)activeContext; }
        set { activeContext = (BLMiliBase.ContextType)value; }
    }
    public override float Frequency {
        get { return 1f; }
    }
    public override int ActiveID {
        get { return activeID; }
    }
    public override string ActiveStringParameter {
        get { return activeStringParameter; }
    }
    public override float ActiveFloatParameter {
        get { return activeFloatParameter; }
    }
    public override IAgent ActiveAgent {
        get { return activeAgent; }
    }
    public override object ActiveData {
        get { return activeData; }
    }
    public override int LastTicked {
        get { return lastTicked; }
    }
    public override int LastTickedAction {
        get { return (int)lastTickedAction; }
        // Setting the last ticked action also overwrites lastTicked, so LastTicked reports that
        // ID; the decorator setter below does the same with its own value.
        set {
            lastTickedAction = (BLMiliBase.ActionType)value;
            lastTicked = (int)lastTickedAction;
        }
    }
    public override int LastTickedDecorator {
        get { return (int)lastTickedDecorator; }
        set {
            lastTickedDecorator = (BLMiliBase.DecoratorType)value;
            lastTicked = (int)lastTickedDecorator;
        }
    }
    public override float LastTickTime {
        get { return lastTickTime; }
    }
    public override string Name {
        get { return "Army/Patrol"; }
    }
    public override string ToString() { return Name; }
    public override int ActiveComponent {
        get { return activeComponent; }
    }
    public override bool TickInit {
        get { return init; }
    }
    public override Tree ActiveReferenceTree {
        get { return activeReferenceTree; }
    }
    public override int DataSize {
        get { return 55; }
    }
    public override bool DebugAvailable {
        get { return false; }
    }
    public override byte[] AssetData {
        get { return null; }
    }

    public override bool Plugged {
        get { return true; }
        // The setter ignores its value, so Plugged always reads true.
        set { }
    }

    private void SetActiveComponent(int id) {
        activeComponent = id;
        // Changing the active node drops any reference tree recorded for the previous node.
        activeReferenceTree = null;
    }

    public override BehaveResult Tick(IAgent agent, Tree sender, object data) {
        tickActive = true;
        activeAgent = agent;
        activeData = data;
        // Agent, data and tick time are set only around Tick0 so the overrides can report them
        // while leaves run.
        lastTickTime = Resources.Time;
        BehaveResult r0 = Tick0(sender);
        activeData = null;
        activeAgent = null;
        tickActive = false;
        // The reset deferred during Tick0 runs here, after tickActive is false, with the same
        // agent, sender and data.
        if (resetRequest) Reset(agent, sender, data);

        return r0;
    }
    public override void Reset(IAgent agent, Tree sender, object data) {
        // A reset requested while a tick is running, for example from inside a forward, only sets
        // resetRequest; Tick performs it after Tick0 finishes.
        if (tickActive) {
            resetRequest = true;
            return;
        }
        resetRequest = false;
        activeAgent = agent;
        activeData = data;
        Reset0(sender);
        activeData = null;
        activeAgent = null;
        // Once the nodes are reset, the last ticked action, decorator and context return to
        // Unknown.
        lastTickedAction = BLMiliBase.ActionType.Unknown;
        lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
        activeContext = BLMiliBase.ContextType.Unknown;
    }

    public override BehaveResult TickAgent(int id, bool init,
            Tree sender, string stringParameter, float floatParameter) {
        BehaveResult result = BehaveResult.Success;
        activeID = id;
        this.init = init;
        activeStringParameter = stringParameter;
        activeFloatParameter = floatParameter;
        // For each action, when init is true and an init forward is set, a Running result from it
        // is returned and the tick forward is skipped; otherwise the tick forward runs, or the
        // sender's ActiveAgent ticks if none is set. For example, with init true, AIFPatrol
        // returning Success and ATFPatrol null, the result comes from sender.ActiveAgent.Tick.
        switch ((BLMiliBase.ActionType)id) {
            case BLMiliBase.ActionType.Army_Idle:
                if (init && AIFIdle != null && AIFIdle(sender) == BehaveResult.Running) result = BehaveResult.Running;
                else if (ATFIdle != null) result = ATFIdle(sender);
                else result = sender.ActiveAgent.Tick(sender);
                break;
            case BLMiliBase.ActionType.Army_IsHold:
                if (init && AIFIsHold != null && AIFIsHold(sender) == BehaveResult.Running) result = BehaveResult.Running;
                else if (ATFIsHold != null) result = ATFIsHold(sender);
                else result = sender.ActiveAgent.Tick(sender);
                break;
            case BLMiliBase.ActionType.Army_Patrol:
                if (init && AIFPatrol != null && AIFPatrol(sender) == BehaveResult.Running) result = BehaveResult.Running;
                else if (ATFPatrol != null) result = ATFPatrol(sender);
                else result = sender.ActiveAgent.Tick(sender);
                break;
            default:
                // An ID outside the three actions logs an error and returns Failure instead of
                // throwing.
                Resources.LogError("Tree evaluation error: Invalid ID: " + id);
                result = BehaveResult.Failure;
                break;
        }
        // Clearing the active ID and parameters here means the properties report them only during
        // the call.
        activeID = -1;
        activeStringParameter = string.Empty;
        activeFloatParameter = 0f;
        return result;
    }

    public override void ResetAgent(int id, Tree sender,
            string stringParameter, float floatParameter) {
        activeID = id;
        activeStringParameter = stringParameter;
        activeFloatParameter = floatParameter;
        // A set reset forward handles the reset and returns early; without one, the case breaks
        // out and the sender's ActiveAgent is reset instead.
        switch ((BLMiliBase.ActionType)id) {
            case BLMiliBase.ActionType.Army_Idle:
                if (ARFIdle != null) {
                    ARFIdle(sender);
                    activeID = -1;
                    return;
                }
                break;
            case BLMiliBase.ActionType.Army_IsHold:
                if (ARFIsHold != null) {
                    ARFIsHold(sender);
                    activeID = -1;
                    return;
                }
                break;
            case BLMiliBase.ActionType.Army_Patrol:
                if (ARFPatrol != null) {
                    ARFPatrol(sender);
                    activeID = -1;
                    return;
                }
                break;
        }
        sender.ActiveAgent.Reset(sender);
        activeID = -1;
        activeStringParameter = string.Empty;
        activeFloatParameter = 0f;
    }

    public override bool SetInitForward(int id, TickForward init) {
        // Returns false for any ID other than the three actions and leaves every slot unchanged;
        // assigning null empties a slot, which TickAgent then treats as absent.
        switch ((BLMiliBase.ActionType)id) {
            case BLMiliBase.ActionType.Army_Idle:
                AIFIdle = init;
                break;
            case BLMiliBase.ActionType.Army_IsHold:
                AIFIsHold = init;
                break;
            case BLMiliBase.ActionType.Army_Patrol:
                AIFPatrol = init;
                break;
            default:
                return false;
        }
        return true;
    }

    public override bool SetTickForward(int id, TickForward tick) {
        switch ((BLMiliBase.ActionType)id) {
            case BLMiliBase.ActionType.Army_Idle:
                ATFIdle = tick;
                break;
            case BLMiliBase.ActionType.Army_IsHold:
                ATFIsHold = tick;
                break;
            case BLMiliBase.ActionType.Army_Patrol:
                ATFPatrol = tick;
                break;
            default:
                return false;
        }
        return true;
    }

    public override bool SetResetForward(int id, ResetForward reset) {
        switch ((BLMiliBase.ActionType)id) {
            case BLMiliBase.ActionType.Army_Idle:
                ARFIdle = reset;
                break;
            case BLMiliBase.ActionType.Army_IsHold:
                ARFIsHold = reset;
                break;
            case BLMiliBase.ActionType.Army_Patrol:
                ARFPatrol = reset;
                break;
            default:
                return false;
        }
        return true;
    }

    public override void ReflectForwards(object target) {
        // Hands each action's ID and method name to the three-argument overload; a null target
        // does nothing.
        if (target == null) return;
        int id; string name;
        id = (int)BLMiliBase.ActionType.Army_Idle;
        name = "IdleAction";
        ReflectForwards(target, id, name);
        id = (int)BLMiliBase.ActionType.Army_IsHold;
        name = "IsHoldAction";
        ReflectForwards(target, id, name);
        id = (int)BLMiliBase.ActionType.Army_Patrol;
        name = "PatrolAction";
        ReflectForwards(target, id, name);
    }

    public override void ResetForwards(object target) {
        // Passes each of the nine forward fields by reference to Resources.ClearDelegate with the
        // target, three per action.
        Resources.ClearDelegate<TickForward>(ref AIFIdle, target);
        Resources.ClearDelegate<TickForward>(ref ATFIdle, target);
        Resources.ClearDelegate<ResetForward>(ref ARFIdle, target);
        Resources.ClearDelegate<TickForward>(ref AIFIsHold, target);
        Resources.ClearDelegate<TickForward>(ref ATFIsHold, target);
        Resources.ClearDelegate<ResetForward>(ref ARFIsHold, target);
        Resources.ClearDelegate<TickForward>(ref AIFPatrol, target);
        Resources.ClearDelegate<TickForward>(ref ATFPatrol, target);
        Resources.ClearDelegate<ResetForward>(ref ARFPatrol, target);
    }

    /// <summary>
    /// AIF slots are called only when TickAgent gets init true, ATF slots for the tick itself and
    /// ARF slots by ResetAgent.
    /// </summary>
    private TickForward AIFIdle;
    private TickForward ATFIdle;
    private ResetForward ARFIdle;
    private TickForward AIFIsHold;
    private TickForward ATFIsHold;
    private ResetForward ARFIsHold;
    private TickForward AIFPatrol;
    private TickForward ATFPatrol;
    private ResetForward ARFPatrol;

    #region Private Behaviors

    /// <summary>
    /// idx0 is the root selector's current child, 0 or 1; each rstN is set when node N ticks and
    /// cleared when it resets, so ResetN skips nodes that never ran.
    /// </summary>
    private int idx0;
    private bool rst0;

    private bool rst1;

    private bool rst2;

    private bool rst3;

    private bool rst4;

    private bool rst5;

    private bool rst6;
        private BehaveResult Tick0(Tree sender)
    {
        rst0 = true;
        SetActiveComponent(0);
        // Resumes the child at idx0, so a child that returned Running is ticked again next time
        // instead of restarting from child 0; an index past both children resets and fails.
        BehaveResult result0;switch (idx0) {
        case 0: result0 = Tick1(sender); break;
        case 1: result0 = Tick4(sender); break;
        default: Reset0(sender);
            return BehaveResult.Failure;
    }
        BehaveResult r0 = result0;switch (r0) {
        case BehaveResult.Failure:
            // On Failure the next child is tried in the same tick by recursion: child 0 fails,
            // idx0 becomes 1 and Tick4 runs; if that also fails, idx0 reaches 2 and the selector
            // resets and fails.
            idx0++;
            if (idx0 >= 2) {
                Reset0(sender);
                return BehaveResult.Failure;
            } else {
                return Tick0(sender);
            }
        case BehaveResult.Success:
            // Success resets the subtree so the next tick starts again at child 0, while Running
            // keeps idx0.
            Reset0(sender);
            return BehaveResult.Success;
        default:
            return BehaveResult.Running;
    }
    }

    private void Reset0(Tree sender)
    {
        if (!rst0) return;
        idx0 = 0;
        Reset1(sender);
        Reset4(sender);
        rst0 = false;
    }

    private BehaveResult Tick1(Tree sender)
    {
        rst1 = true;
        SetActiveComponent(1);
        // Node 3 (action 46) must succeed before node 2 (action 27) runs. No position is stored,
        // so while node 2 is Running each tick re-ticks node 3 first, and a later failure of node
        // 3 also resets node 2 through Reset1.
        switch(Tick3(sender)) {
        case BehaveResult.Failure:
            Reset1(sender);
            return BehaveResult.Failure;
        case BehaveResult.Running:
            return BehaveResult.Running;
        // Node 2 resets itself when it finishes, so its result is returned directly.
        default: return Tick2(sender);
    }
    }

    private void Reset1(Tree sender)
    {
        if (!rst1) return;
        Reset2(sender);
        Reset3(sender);
        rst1 = false;
    }

    private BehaveResult Tick2(Tree sender)
    {
        rst2 = true;
        SetActiveComponent(2);
        BehaveResult result2 = sender.TickAgent(27, init2, sender, string.Empty, 0f);
        sender.LastTickedAction = 27;
        // Init stays false while the action keeps returning Running and turns true again once it
        // finishes, so the init forward runs once per run.
        init2 = (result2 == BehaveResult.Running) ? false : true;
        switch (result2) {
        case BehaveResult.Success: Reset2(sender); return BehaveResult.Success;
        case BehaveResult.Failure: Reset2(sender); return BehaveResult.Failure;
        default: return BehaveResult.Running;
        }
    }

    private void Reset2(Tree sender)
    {
        if (!rst2) return;
        init2 = true;
        // Resetting re-arms init2 and resets action 27 through the sender's ResetAgent.
        sender.ResetAgent(27, sender, string.Empty, 0f);
        rst2 = false;
    }

    private BehaveResult Tick3(Tree sender)
    {
        rst3 = true;
        SetActiveComponent(3);
        // Same leaf pattern as Tick2 for action 46 with its own init3 flag; node 5 ticks the same
        // ID but keeps a separate flag.
        BehaveResult result3 = sender.TickAgent(46, init3, sender, string.Empty, 0f);
        sender.LastTickedAction = 46;
        init3 = (result3 == BehaveResult.Running) ? false : true;
        switch (result3) {
        case BehaveResult.Success: Reset3(sender); return BehaveResult.Success;
        case BehaveResult.Failure: Reset3(sender); return BehaveResult.Failure;
        default: return BehaveResult.Running;
        }
    }

    private void Reset3(Tree sender)
    {
        if (!rst3) return;
        init3 = true;
        sender.ResetAgent(46, sender, string.Empty, 0f);
        rst3 = false;
    }

    private BehaveResult Tick4(Tree sender)
    {
        rst4 = true;
        SetActiveComponent(4);
        // Node 5 must succeed, which means action 46 must fail, before node 6 (action 76) runs.
        switch(Tick5(sender)) {
        case BehaveResult.Failure:
            Reset4(sender);
            return BehaveResult.Failure;
        case BehaveResult.Running:
            return BehaveResult.Running;
        default: return Tick6(sender);
    }
    }

    private void Reset4(Tree sender)
    {
        if (!rst4) return;
        Reset6(sender);
        Reset5(sender);
        rst4 = false;
    }

    private BehaveResult Tick5(Tree sender)
    {
        rst5 = true;
        SetActiveComponent(5);
        BehaveResult result5 = sender.TickAgent(46, init5, sender, string.Empty, 0f);
        sender.LastTickedAction = 46;
        init5 = (result5 == BehaveResult.Running) ? false : true;
        switch (result5) {
        // Inverts action 46, so Failure becomes Success and Success becomes Failure, while Running
        // passes through; if action 46 fails, Tick4 goes on to node 6.
        case BehaveResult.Failure: Reset5(sender); return BehaveResult.Success;
        case BehaveResult.Success: Reset5(sender); return BehaveResult.Failure;
        default: return BehaveResult.Running;
        }
    }

    private void Reset5(Tree sender)
    {
        if (!rst5) return;
        init5 = true;
        // Node 3 also resets action 46, so a full reset after both nodes ran calls ResetAgent(46)
        // twice.
        sender.ResetAgent(46, sender, string.Empty, 0f);
        rst5 = false;
    }

    private BehaveResult Tick6(Tree sender)
    {
        rst6 = true;
        SetActiveComponent(6);
        // Last leaf of the second sequence; its result becomes Tick4's result and, on success, the
        // root's result.
        BehaveResult result6 = sender.TickAgent(76, init6, sender, string.Empty, 0f);
        sender.LastTickedAction = 76;
        init6 = (result6 == BehaveResult.Running) ? false : true;
        switch (result6) {
        case BehaveResult.Success: Reset6(sender); return BehaveResult.Success;
        case BehaveResult.Failure: Reset6(sender); return BehaveResult.Failure;
        default: return BehaveResult.Running;
        }
    }

    private void Reset6(Tree sender)
    {
        if (!rst6) return;
        init6 = true;
        // As with the other leaves, the reset goes through the sender, so a set ARF delegate or
        // the agent handles it.
        sender.ResetAgent(76, sender, string.Empty, 0f);
        rst6 = false;
    }
#endregion
}
