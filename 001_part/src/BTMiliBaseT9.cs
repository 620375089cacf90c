/*
 * Runs a fixed behaviour tree for one agent: it first tries a branch that checks action 46
 * (IsHold) and, if that succeeds, runs action 27 (Idle); if that branch fails, it falls to a
 * branch that runs action 68 (Move) only while action 46 fails. The private TickN/ResetN pairs are
 * the tree's nodes, and the leaves call back into the sender's TickAgent and ResetAgent with
 * numeric action ids. TickAgent hands each id to a delegate registered through the Set*Forward
 * methods or, if none is registered, to sender.ActiveAgent. Node progress (idx0 and the rstN and
 * initN flags) lives in fields, so it carries over from one Tick to the next. A Reset requested
 * while a Tick is running is held back until that Tick finishes.
 */
using Behave.Runtime;

public class BTMiliBaseT9 : Tree
{
    private float activeFloatParameter;
    /// <summary>
    /// Set at the start of Tick and Reset and set back to null before they return, so ActiveAgent
    /// and ActiveData read null outside those calls.
    /// </summary>
    private IAgent activeAgent;
    private object activeData;
    private Tree activeReferenceTree;
    private float lastTickTime;
    private int lastTicked;
    /// <summary>
    /// While tickActive is true, Reset only records resetRequest; Tick then runs the real reset
    /// after its own fields are cleared.
    /// </summary>
    private bool tickActive;
    private bool resetRequest;
    /// <summary>
    /// Holds the init argument of the latest TickAgent call, exposed as TickInit; it is not cleared
    /// afterward.
    /// </summary>
    private bool init;
    /// <summary>
    /// Three delegates per action id: AIF* is the init forward, consulted only when TickAgent gets
    /// init true; ATF* is the tick forward and ARF* the reset forward, and when either is null the
    /// call goes to sender.ActiveAgent instead.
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
    /// <summary>
    /// Core.Init runs before base.Init(agent), and reflection of forwards runs last, only when
    /// reflectAgent is true; with false, any tick forwards must be set through SetTickForward or
    /// ticks go to the agent.
    /// </summary>
    internal BTMiliBaseT9(IAgent agent, bool reflectAgent)
    {
        activeComponent = -1;
        activeID = -1;
        activeStringParameter = string.Empty;
        activeContext = BLMiliBase.ContextType.Unknown;
        lastTickedAction = BLMiliBase.ActionType.Unknown;
        lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
        init2 = true;
        init3 = true;
        init5 = true;
        init6 = true;
        Core.Init();
        base.Init(agent);
        if (reflectAgent) ReflectForwards(agent);
    }

    /// <summary>
    /// Overload that always reflects forwards from the agent.
    /// </summary>
    internal BTMiliBaseT9(IAgent agent) : this(agent, true)
    {
    }
    /// <summary>
    /// Id of the node most recently entered by a TickN method, -1 before any tick; it is not
    /// cleared when a tick ends.
    /// </summary>
    private int activeComponent = -1;
    /// <summary>
    /// -1 except during TickAgent or ResetAgent, which set it to the action id being handled.
    /// </summary>
    private int activeID = -1;
    private string activeStringParameter = string.Empty;
    private BLMiliBase.ContextType activeContext = BLMiliBase.ContextType.Unknown;
    private BLMiliBase.ActionType lastTickedAction = BLMiliBase.ActionType.Unknown;
    private BLMiliBase.DecoratorType lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
    /// <summary>
    /// One init flag per action leaf (nodes 2, 3, 5, 6): true means the next TickAgent call for
    /// that leaf starts the action afresh, false means it continues an action that returned
    /// Running.
    /// </summary>
    private bool init2 = true;
    private bool init3 = true;
    private bool init5 = true;
    private bool init6 = true;

    /// <summary>
    /// Unlike the other constructors, this one skips base.Init and forward reflection.
    /// </summary>
    internal BTMiliBaseT9()
    {
        Core.Init();
    }

    public override System.Type LibraryActions
    {
        get { return typeof(BLMiliBase.ActionType); }
    }
    public override bool TickActive
    {
        get { return tickActive; }
    }
    public override int ActiveContext
    {
        get { return (int)activeContext; }
        set { activeContext = (BLMiliBase.ContextType)value; }
    }
    public override float Frequency
    {
        get { return 1.00f; }
    }
    public override int ActiveID
    {
        get { return activeID; }
    }
    public override string ActiveStringParameter
    {
        get { return activeStringParameter; }
    }
    public override float ActiveFloatParameter
    {
        get { return activeFloatParameter; }
    }
    public override IAgent ActiveAgent
    {
        get { return activeAgent; }
    }
    public override object ActiveData
    {
        get { return activeData; }
    }
    public override int LastTicked
    {
        get { return lastTicked; }
    }
    public override int LastTickedAction
    {
        get { return (int)lastTickedAction; }
        // Writing the action also updates lastTicked, so LastTicked reports whichever of action or
        // decorator was written most recently.
        set { lastTickedAction = (BLMiliBase.ActionType)value; lastTicked = (int)lastTickedAction; }
    }
    public override int LastTickedDecorator
    {
        get { return (int)lastTickedDecorator; }
        set { lastTickedDecorator = (BLMiliBase.DecoratorType)value; lastTicked = (int)lastTickedDecorator; }
    }
    public override float LastTickTime
    {
        get { return lastTickTime; }
    }
    public override string Name
    {
        get { return "Army/Move"; }
    }
    public override string ToString()
    {
        return Name;
    }

    public override int ActiveComponent
    {
        get { return activeComponent; }
    }
    public override bool TickInit
    {
        get { return init; }
    }
    public override Tree ActiveReferenceTree
    {
        get { return activeReferenceTree; }
    }
    /// <summary>
    /// The switch has only a default case, so every id leaves activeReferenceTree null.
    /// </summary>
    private void SetActiveComponent(int id)
    {
        activeComponent = id;
        switch (id)
        {
            default:
                activeReferenceTree = null;
                break;
        }
    }
    public override int DataSize
    {
        get { return 55; }
    }
    public override bool DebugAvailable
    {
        get { return false; }
    }
    public override byte[] AssetData
    {
        get { return null; }
    }
    public override bool Plugged
    {
        get { return true; }
        set { }
    }
    /// <summary>
    /// Example: if code reached from Tick0 calls Reset on this tree, Reset sees tickActive, sets
    /// resetRequest and returns; after Tick0 has produced its result and the fields are cleared,
    /// the Reset below does the real work, and the earlier result is still returned.
    /// </summary>
    public override BehaveResult Tick(IAgent agent, Tree sender, object data)
    {
        tickActive = true;
        activeAgent = agent;
        activeData = data;
        lastTickTime = Resources.Time;
        BehaveResult result = Tick0(sender);
        activeData = null;
        activeAgent = null;
        tickActive = false;
        if (resetRequest) Reset(agent, sender, data);
        return result;
    }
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
        // Reset0 walks the node resets, which call ResetAgent only for leaves ticked since their
        // last reset; the last-ticked action, decorator and context go back to Unknown only after
        // that.
        Reset0(sender);
        activeData = null;
        activeAgent = null;
        lastTickedAction = BLMiliBase.ActionType.Unknown;
        lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
        activeContext = BLMiliBase.ContextType.Unknown;
    }
    /// <summary>
    /// For ids 27, 46 and 68, only a Failure from the init forward stops the call; any other result
    /// goes on to the tick forward in the same call, and with no tick forward the call goes to
    /// sender.ActiveAgent.Tick. Example: id 68, init true, AIFMove returning Success and ATFMove
    /// null ends in sender.ActiveAgent.Tick(sender). Any other id logs an error and fails.
    /// </summary>
    public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter)
    {
        BehaveResult result = BehaveResult.Success;
        activeID = id;
        this.init = init;
        activeStringParameter = stringParameter;
        activeFloatParameter = floatParameter;
        switch (id)
        {
            case 27:
                if (init && AIFIdle != null && AIFIdle(sender) == BehaveResult.Failure)
                {
                    result = BehaveResult.Failure;
                }
                else if (ATFIdle != null)
                {
                    result = ATFIdle(sender);
                }
                else
                {
                    result = sender.ActiveAgent.Tick(sender);
                }
                break;
            case 46:
                if (init && AIFIsHold != null && AIFIsHold(sender) == BehaveResult.Failure)
                {
                    result = BehaveResult.Failure;
                }
                else if (ATFIsHold != null)
                {
                    result = ATFIsHold(sender);
                }
                else
                {
                    result = sender.ActiveAgent.Tick(sender);
                }
                break;
            case 68:
                if (init && AIFMove != null && AIFMove(sender) == BehaveResult.Failure)
                {
                    result = BehaveResult.Failure;
                }
                else if (ATFMove != null)
                {
                    result = ATFMove(sender);
                }
                else
                {
                    result = sender.ActiveAgent.Tick(sender);
                }
                break;
            default:
                Resources.LogError("Tree evaluation error: Invalid ID: " + id);
                result = BehaveResult.Failure;
                break;
        }
        // The per-call parameters are cleared, so they can only be read while the call is being
        // handled.
        activeID = -1;
        activeStringParameter = string.Empty;
        activeFloatParameter = 0.0f;
        return result;
    }
    /// <summary>
    /// A registered reset forward replaces the agent reset and returns at once, clearing only
    /// activeID; ids without a forward, and ids other than 27, 46 and 68, go to
    /// sender.ActiveAgent.Reset.
    /// </summary>
    public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter)
    {
        activeID = id;
        this.activeStringParameter = stringParameter;
        this.activeFloatParameter = floatParameter;
        switch (id)
        {
            case 27:
                if (ARFIdle != null)
                {
                    ARFIdle(sender);
                    activeID = -1;
                    return;
                }
                break;
            case 46:
                if (ARFIsHold != null)
                {
                    ARFIsHold(sender);
                    activeID = -1;
                    return;
                }
                break;
            case 68:
                if (ARFMove != null)
                {
                    ARFMove(sender);
                    activeID = -1;
                    return;
                }
                break;
        }
        sender.ActiveAgent.Reset(sender);
        activeID = -1;
        activeStringParameter = string.Empty;
        activeFloatParameter = 0.0f;
    }
    /// <summary>
    /// Returns false and stores nothing for an unknown id; passing null for a known id removes its
    /// forward.
    /// </summary>
    public override bool SetInitForward(int id, TickForward init)
    {
        switch (id)
        {
            case 27:
                AIFIdle = init;
                break;
            case 46:
                AIFIsHold = init;
                break;
            case 68:
                AIFMove = init;
                break;
            default:
                return false;
        }
        return true;
    }
    public override bool SetTickForward(int id, TickForward tick)
    {
        switch (id)
        {
            case 27:
                ATFIdle = tick;
                break;
            case 46:
                ATFIsHold = tick;
                break;
            case 68:
                ATFMove = tick;
                break;
            default:
                return false;
        }
        return true;
    }
    public override bool SetResetForward(int id, ResetForward reset)
    {
        switch (id)
        {
            case 27:
                ARFIdle = reset;
                break;
            case 46:
                ARFIsHold = reset;
                break;
            case 68:
                ARFMove = reset;
                break;
            default:
                return false;
        }
        return true;
    }
    /// <summary>
    /// Does nothing for a null target; otherwise it passes each action id with its method name to
    /// the base class.
    /// </summary>
    public override void ReflectForwards(object target)
    {
        if (target != null)
        {
            base.ReflectForwards(target, 27, "IdleAction");
            base.ReflectForwards(target, 46, "IsHoldAction");
            base.ReflectForwards(target, 68, "MoveAction");

        }
    }
    /// <summary>
    /// Passes each of the nine forward fields by reference to Resources.ClearDelegate together with
    /// target.
    /// </summary>
    public override void ResetForwards(object target)
    {
        Resources.ClearDelegate<TickForward>(ref AIFIdle, target);
        Resources.ClearDelegate<TickForward>(ref ATFIdle, target);
        Resources.ClearDelegate<ResetForward>(ref ARFIdle, target);
        Resources.ClearDelegate<TickForward>(ref AIFIsHold, target);
        Resources.ClearDelegate<TickForward>(ref ATFIsHold, target);
        Resources.ClearDelegate<ResetForward>(ref ARFIsHold, target);
        Resources.ClearDelegate<TickForward>(ref AIFMove, target);
        Resources.ClearDelegate<TickForward>(ref ATFMove, target);
        Resources.ClearDelegate<ResetForward>(ref ARFMove, target);
    }
    /// <summary>
    /// Index of the selector child to tick next: 0 is the hold branch (Tick1) and 1 the move branch
    /// (Tick4). It is kept between ticks while a child is Running, so that child resumes without
    /// the earlier child being tried again.
    /// </summary>
    int idx0 = 0;
    /// <summary>
    /// Each rstN flag marks that node N was ticked since its last reset; ResetN returns early when
    /// the flag is false, so resets reach only leaves that were actually started.
    /// </summary>
    private bool rst0 = false;
    /// <summary>
    /// Node 0 is a selector. When child idx0 fails, the index moves on and Tick0 calls itself so
    /// the next child runs in the same tick; once both children have failed (idx0 reaches 2), the
    /// node resets and fails. Success resets the node, and Running keeps idx0 for the next tick.
    /// </summary>
    BehaveResult Tick0(Tree sender)
    {
        rst0 = true;
        SetActiveComponent(0);
        BehaveResult result;
        switch (idx0)
        {
            case 0:
                result = Tick1(sender);
                break;
            case 1:
                result = Tick4(sender);
                break;
            // Reached only if idx0 is outside 0..1 on entry; the node resets and fails.
            default:
                Reset0(sender);
                return BehaveResult.Failure;
        }
        // Trace: on the first tick IsHold fails, Tick1 fails, idx0 becomes 1 and the recursive
        // call runs Tick4; Tick6 turns the failure into Success and Move returns Running. On the
        // second tick Tick4 runs directly; if IsHold now succeeds, Tick6 fails, Reset4 resets the
        // running Move, idx0 reaches 2 and the tree fails.
        switch (result)
        {
            case BehaveResult.Failure:
                idx0++;
                if (idx0 >= 2)
                {
                    Reset0(sender);
                    return BehaveResult.Failure;
                }
                switch (idx0 - 1)
                {
                    case 0:
                        return Tick0(sender);
                    case 1:
                        return Tick0(sender);
                    default:
                        return BehaveResult.Running;
                }
            case BehaveResult.Success:
                Reset0(sender);
                return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    void Reset0(Tree sender)
    {
        if (!rst0) return;
        // Clearing idx0 makes the next tick start again from the hold branch.
        idx0 = 0;
        Reset1(sender); Reset4(sender);
        rst0 = false;
    }
    private bool rst1 = false;
    /// <summary>
    /// Node 1 is a sequence with no stored index: the IsHold check (Tick3) is ticked on every call,
    /// even while Idle is Running, and Idle (Tick2) runs only after the check succeeds in that same
    /// call. A failing check resets the node, which also resets a running Idle.
    /// </summary>
    BehaveResult Tick1(Tree sender)
    {
        rst1 = true;
        SetActiveComponent(1);
        switch (Tick3(sender))
        {
            case BehaveResult.Failure:
                Reset1(sender);
                return BehaveResult.Failure;
            case BehaveResult.Running:
                return BehaveResult.Running;
        }
        return Tick2(sender);
    }
    void Reset1(Tree sender)
    {
        if (!rst1) return;
        Reset2(sender); Reset3(sender);
        rst1 = false;
    }
    private bool rst2 = false;
    /// <summary>
    /// Leaf for action 27. init2 turns false while the action reports Running, so later ticks
    /// continue it; Success or Failure resets the leaf, which sets init2 back to true and calls
    /// ResetAgent(27).
    /// </summary>
    BehaveResult Tick2(Tree sender)
    {
        rst2 = true;
        SetActiveComponent(2);
        BehaveResult result_2 = sender.TickAgent(27, init2, sender, string.Empty, 0.0f);
        sender.LastTickedAction = 27;
        init2 = !(result_2 == BehaveResult.Running);
        if (result_2 == BehaveResult.Success)
        {
            Reset2(sender);
            return BehaveResult.Success;
        }
        if (result_2 == BehaveResult.Failure)
        {
            Reset2(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    void Reset2(Tree sender)
    {
        if (!rst2) return;
        init2 = true;
        sender.ResetAgent(27, sender, string.Empty, 0.0f);
        rst2 = false;
    }
    private bool rst3 = false;
    /// <summary>
    /// Leaf for action 46 in the hold branch, following the same pattern as Tick2.
    /// </summary>
    BehaveResult Tick3(Tree sender)
    {
        rst3 = true;
        SetActiveComponent(3);
        BehaveResult result_3 = sender.TickAgent(46, init3, sender, string.Empty, 0.0f);
        sender.LastTickedAction = 46;
        init3 = !(result_3 == BehaveResult.Running);
        if (result_3 == BehaveResult.Success)
        {
            Reset3(sender);
            return BehaveResult.Success;
        }
        if (result_3 == BehaveResult.Failure)
        {
            Reset3(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    void Reset3(Tree sender)
    {
        if (!rst3) return;
        init3 = true;
        sender.ResetAgent(46, sender, string.Empty, 0.0f);
        rst3 = false;
    }
    private bool rst4 = false;
    /// <summary>
    /// Node 4 is a sequence like node 1: the inverted IsHold check (Tick6) runs first on every
    /// call, and Move (Tick5) runs only once it passes.
    /// </summary>
    BehaveResult Tick4(Tree sender)
    {
        rst4 = true;
        SetActiveComponent(4);
        switch (Tick6(sender))
        {
            case BehaveResult.Failure:
                Reset4(sender);
                return BehaveResult.Failure;
            case BehaveResult.Running:
                return BehaveResult.Running;
        }
        return Tick5(sender);
    }
    void Reset4(Tree sender)
    {
        if (!rst4) return;
        Reset5(sender); Reset6(sender);
        rst4 = false;
    }
    private bool rst5 = false;
    /// <summary>
    /// Leaf for action 68, following the same pattern as Tick2.
    /// </summary>
    BehaveResult Tick5(Tree sender)
    {
        rst5 = true;
        SetActiveComponent(5);
        BehaveResult result_5 = sender.TickAgent(68, init5, sender, string.Empty, 0.0f);
        sender.LastTickedAction = 68;
        init5 = !(result_5 == BehaveResult.Running);
        if (result_5 == BehaveResult.Success)
        {
            Reset5(sender);
            return BehaveResult.Success;
        }
        if (result_5 == BehaveResult.Failure)
        {
            Reset5(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    void Reset5(Tree sender)
    {
        if (!rst5) return;
        init5 = true;
        sender.ResetAgent(68, sender, string.Empty, 0.0f);
        rst5 = false;
    }
    private bool rst6 = false;
    /// <summary>
    /// Leaf for action 46 with its result inverted: Success becomes Failure and Failure becomes
    /// Success, so the move branch goes on only while the hold check fails; Running passes through.
    /// It shares the action id with Tick3 but has its own init and rst flags.
    /// </summary>
    BehaveResult Tick6(Tree sender)
    {
        rst6 = true;
        SetActiveComponent(6);
        BehaveResult result_6 = sender.TickAgent(46, init6, sender, string.Empty, 0.0f);
        sender.LastTickedAction = 46;
        init6 = !(result_6 == BehaveResult.Running);
        if (result_6 == BehaveResult.Success)
        {
            Reset6(sender);
            return BehaveResult.Failure;
        }
        if (result_6 == BehaveResult.Failure)
        {
            Reset6(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    void Reset6(Tree sender)
    {
        if (!rst6) return;
        init6 = true;
        sender.ResetAgent(46, sender, string.Empty, 0.0f);
        rst6 = false;
    }
}
