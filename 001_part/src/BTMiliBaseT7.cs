/*
 * Runs a fixed behaviour tree that picks between idling while on hold and following. Tick stores
 * the agent and data for the duration of one pass through the private Tick0 to Tick6 node methods,
 * then clears them. Leaf nodes report actions through sender.TickAgent and sender.ResetAgent, and
 * this class's own TickAgent routes action IDs 27 (Idle), 46 (IsHold) and 18 (Follow) to bound
 * forward delegates or to the agent. The root tries a sequence "IsHold then Idle" first; if that
 * fails it tries "IsHold must fail, then Follow". The idx0, rst and init fields carry progress
 * between ticks, and Reset0 clears them.
 */
using Behave.Runtime;
using System;

public class BTMiliBaseT7 : Tree
{
    private float activeFloatParameter;
    private IAgent activeAgent;
    private object activeData;
    private Tree activeReferenceTree;
    private float lastTickTime;
    private int lastTicked;
    private bool tickActive;
    private bool resetRequest;
    private bool init;
    /// <summary>
    /// Holds -1 until the first SetActiveComponent call; after that it keeps the index of the node
    /// most recently entered (0 to 6).
    /// </summary>
    private int activeComponent = -1;
    /// <summary>
    /// Set only while TickAgent or ResetAgent is dispatching, and put back to -1 when they finish,
    /// so outside a dispatch it reads -1.
    /// </summary>
    private int activeID = -1;
    private string activeStringParameter = string.Empty;
    private BLMiliBase.ContextType activeContext = BLMiliBase.ContextType.Unknown;
    /// <summary>
    /// Each action has three delegate slots: an init forward (run only on a fresh start), a tick
    /// forward and a reset forward; a null slot makes the matching dispatch fall back to the
    /// agent's own Tick or Reset.
    /// </summary>
    private TickForward AIFIdle;
    private TickForward ATFIdle;
    private ResetForward ARFIdle;
    private BLMiliBase.ActionType lastTickedAction = BLMiliBase.ActionType.Unknown;
    private TickForward AIFIsHold;
    private TickForward ATFIsHold;
    private ResetForward ARFIsHold;
    private BLMiliBase.DecoratorType lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
    private TickForward AIFFollow;
    private TickForward ATFFollow;
    private ResetForward ARFFollow;
    /// <summary>
    /// Index of the root selector's current child: 0 is the hold/idle branch, 1 is the follow
    /// branch, and reaching 2 means both failed.
    /// </summary>
    private int idx0;
    /// <summary>
    /// Init flags for the leaf nodes Tick2, Tick3, Tick5 and Tick6; true means the next TickAgent
    /// call for that leaf is a fresh start, false means it resumes a Running action.
    /// </summary>
    private bool init2 = true;
    private bool init3 = true;
    /// <summary>
    /// The rst flags mark nodes that were ticked since their last reset, so a Reset method does
    /// nothing, including no ResetAgent call, for a node that never ran.
    /// </summary>
    private bool rst0;
    private bool rst1;
    private bool rst2;
    private bool rst3;
    private bool rst4;
    private bool init5 = true;
    private bool init6 = true;
    private bool rst5;
    private bool rst6;

    public override Type LibraryActions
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

    public override int LastTickedAction
    {
        get
        {
            return (int)lastTickedAction;
        }
        set
        {
            // Writes the same value to lastTickedAction and to lastTicked, so LastTicked reports
            // whichever action or decorator was set most recently.
            lastTicked = (int)(lastTickedAction = (BLMiliBase.ActionType)value);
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
            lastTicked = (int)(lastTickedDecorator = (BLMiliBase.DecoratorType)value);
        }
    }

    public override float LastTickTime
    {
        get
        {
            return lastTickTime;
        }
    }

    public override string Name
    {
        get
        {
            return "Army/Follow";
        }
    }

    public override string ToString()
    {
        return Name;
    }

    public override int ActiveComponent
    {
        get
        {
            return activeComponent;
        }
    }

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
            return 55;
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

    internal BTMiliBaseT7(IAgent agent)
        : this(agent, true)
    {
    }

    /// <summary>
    /// With reflectAgent true, forwards are bound from the agent object right after Init; the
    /// one-argument constructor always passes true.
    /// </summary>
    internal BTMiliBaseT7(IAgent agent, bool reflectAgent)
    {
        Core.Init();
        Init(agent);
        if (reflectAgent)
        {
            ReflectForwards(agent);
        }
    }

    internal BTMiliBaseT7()
    {
        Core.Init();
    }

    /// <summary>
    /// The switch has only a default branch, so every component index clears activeReferenceTree;
    /// no node in this tree refers to another tree.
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

    /// <summary>
    /// Agent and data are visible through ActiveAgent and ActiveData only while Tick0 runs, and
    /// tickActive marks that window for Reset.
    /// </summary>
    public override BehaveResult Tick(IAgent agent, Tree sender, object data)
    {
        tickActive = true;
        activeAgent = agent;
        activeData = data;
        lastTickTime = Resources.Time;
        BehaveResult ret = Tick0(sender);
        activeData = null;
        activeAgent = null;
        tickActive = false;
        // A Reset call that arrives during Tick0 only sets resetRequest. The reset then runs here,
        // after the tick state is cleared, so the tree is never unwound in the middle of its own
        // pass.
        if (resetRequest)
        {
            Reset(agent, sender, data);
        }
        return ret;
    }

    /// <summary>
    /// Calls Reset0, which unwinds only nodes whose rst flag is set, and then clears the
    /// last-ticked action, decorator and context.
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
        Reset0(sender);
        activeData = null;
        activeAgent = null;
        lastTickedAction = BLMiliBase.ActionType.Unknown;
        lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
        activeContext = BLMiliBase.ContextType.Unknown;
    }

    /// <summary>
    /// Dispatches one leaf action by ID. The parameters stay visible through ActiveID,
    /// ActiveStringParameter and ActiveFloatParameter during the call, and are cleared afterwards.
    /// </summary>
    public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter)
    {
        BehaveResult ret = BehaveResult.Success;
        activeID = id;
        this.init = init;
        activeStringParameter = stringParameter;
        activeFloatParameter = floatParameter;
        switch (id)
        {
            case 27:
                // On a fresh start, a Failure from the init forward ends the action at once. Any
                // other init result goes on to the tick forward, or to the agent's Tick if there
                // is no tick forward.
                if (init && AIFIdle != null && AIFIdle(sender) == BehaveResult.Failure)
                {
                    ret = BehaveResult.Failure;
                    break;
                }
                else if (ATFIdle != null)
                {
                    ret = ATFIdle(sender);
                    break;
                }
                // Reached when no tick forward is bound, so the agent's own Tick supplies the
                // result.
                ret = sender.ActiveAgent.Tick(sender);
                break;
            case 46:
                if (init && AIFIsHold != null && AIFIsHold(sender) == BehaveResult.Failure)
                {
                    ret = BehaveResult.Failure;
                    break;
                }
                else if (ATFIsHold != null)
                {
                    ret = ATFIsHold(sender);
                    break;
                }
                ret = sender.ActiveAgent.Tick(sender);
                break;
            case 18:
                if (init && AIFFollow != null && AIFFollow(sender) == BehaveResult.Failure)
                {
                    ret = BehaveResult.Failure;
                    break;
                }
                else if (ATFFollow != null)
                {
                    ret = ATFFollow(sender);
                    break;
                }
                ret = sender.ActiveAgent.Tick(sender);
                break;
            default:
                // An ID outside 27, 46 and 18 is logged and counts as Failure.
                Resources.LogError("Tree evaluation error: Invalid ID: "+id);
                ret = BehaveResult.Failure;
                break;
        }
        activeID = -1;
        activeStringParameter = string.Empty;
        activeFloatParameter = 0f;
        return ret;
    }

    /// <summary>
    /// A bound reset forward takes the place of the agent's Reset and returns early. IDs with no
    /// forward, including unknown IDs (the switch has no default), reach sender.ActiveAgent.Reset.
    /// </summary>
    public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter)
    {
        activeID = id;
        activeStringParameter = stringParameter;
        activeFloatParameter = floatParameter;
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
            case 18:
                if (ARFFollow != null)
                {
                    ARFFollow(sender);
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

    /// <summary>
    /// Returns false for unknown IDs and true after storing. Passing null empties a slot, so
    /// TickAgent falls back to the agent for that step.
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
            case 18:
                AIFFollow = init;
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
            case 18:
                ATFFollow = tick;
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
            case 18:
                ARFFollow = reset;
                break;
            default:
                return false;
        }
        return true;
    }

    /// <summary>
    /// A null target returns without doing anything; otherwise each action ID is passed to the base
    /// ReflectForwards together with its action name.
    /// </summary>
    public override void ReflectForwards(object target)
    {
        if (target == null)
        {
            return;
        }
        base.ReflectForwards(target, 27, "IdleAction");
        base.ReflectForwards(target, 46, "IsHoldAction");
        base.ReflectForwards(target, 18, "FollowAction");
    }

    /// <summary>
    /// Passes all nine forward slots, by reference and together with target, to
    /// Resources.ClearDelegate.
    /// </summary>
    public override void ResetForwards(object target)
    {
        Resources.ClearDelegate<TickForward>(ref AIFIdle, target);
        Resources.ClearDelegate<TickForward>(ref ATFIdle, target);
        Resources.ClearDelegate<ResetForward>(ref ARFIdle, target);
        Resources.ClearDelegate<TickForward>(ref AIFIsHold, target);
        Resources.ClearDelegate<TickForward>(ref ATFIsHold, target);
        Resources.ClearDelegate<ResetForward>(ref ARFIsHold, target);
        Resources.ClearDelegate<TickForward>(ref AIFFollow, target);
        Resources.ClearDelegate<TickForward>(ref ATFFollow, target);
        Resources.ClearDelegate<ResetForward>(ref ARFFollow, target);
    }

    /// <summary>
    /// Root selector: it resumes at child idx0 and succeeds as soon as one child succeeds. Any
    /// terminal result (Success, or Failure once both children are exhausted) resets the whole tree
    /// through Reset0.
    /// </summary>
    private BehaveResult Tick0(Tree sender)
    {
        rst0 = true;
        SetActiveComponent(0);
        BehaveResult behaveResult;
        switch (idx0)
        {
            case 0:
                behaveResult = Tick1(sender);
                break;
            case 1:
                behaveResult = Tick4(sender);
                break;
            default:
                Reset0(sender);
                return BehaveResult.Failure;
        }
        BehaveResult childResult = behaveResult;
        // A failed child moves on to the next one within the same tick. Example: idx0=0, Tick1
        // fails because IsHold failed, idx0 becomes 1, and the recursive Tick0 calls Tick4.
        if (childResult == BehaveResult.Failure)
        {
            idx0++;
            if (idx0 >= 2)
            {
                // Both children failed (idx0 reached 2), so the selector fails and Reset0 sets
                // idx0 back to 0 for the next tick.
                Reset0(sender);
                return BehaveResult.Failure;
            }
            switch (idx0 - 1)
            {
                case 0:
                    return Tick0(sender);
                case 1:
                    return Tick0(sender);
            }
            return BehaveResult.Running;
        }
        // Running leaves idx0 unchanged, so the next tick resumes the same child. For example,
        // while Follow runs, idx0 stays 1 and the hold branch is not tried again.
        if (childResult != BehaveResult.Success)
        {
            return BehaveResult.Running;
        }
        Reset0(sender);
        return BehaveResult.Success;
    }

    /// <summary>
    /// Tick0 sets rst0 on every tick, so after any tick this resets idx0 and both branch sequences.
    /// Each child checks its own rst flag.
    /// </summary>
    private void Reset0(Tree sender)
    {
        if (!rst0)
        {
            return;
        }
        idx0 = 0;
        Reset1(sender);
        Reset4(sender);
        rst0 = false;
    }

    /// <summary>
    /// Sequence "IsHold, then Idle". It keeps no child index, so IsHold (Tick3) is ticked again on
    /// every pass, even while Idle is Running.
    /// </summary>
    private BehaveResult Tick1(Tree sender)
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

    private void Reset1(Tree sender)
    {
        if (!rst1)
        {
            return;
        }
        Reset2(sender);
        Reset3(sender);
        rst1 = false;
    }

    /// <summary>
    /// Leaf for Idle (27). LastTickedAction is written right after the call, so during the call the
    /// tree still reports the previously ticked action.
    /// </summary>
    private BehaveResult Tick2(Tree sender)
    {
        rst2 = true;
        SetActiveComponent(2);
        BehaveResult behaveResult = sender.TickAgent(27, this.init2, sender, "", 0f);
        sender.LastTickedAction = 27;
        // Example: a Running result sets init2 to false, so the next tick skips Idle's init
        // forward; Success or Failure sets it back to true for a fresh start.
        this.init2 = (behaveResult != BehaveResult.Running);
        if (behaveResult == BehaveResult.Success)
        {
            Reset2(sender);
            return BehaveResult.Success;
        }
        if (behaveResult != BehaveResult.Failure)
        {
            return BehaveResult.Running;
        }
        Reset2(sender);
        return BehaveResult.Failure;
    }

    private void Reset2(Tree sender)
    {
        if (!rst2)
        {
            return;
        }
        this.init2 = true;
        sender.ResetAgent(27, sender, "", 0f);
        rst2 = false;
    }

    /// <summary>
    /// Leaf for IsHold (46) in the hold branch. It passes the result through unchanged, so success
    /// here lets Tick1 go on to Idle.
    /// </summary>
    private BehaveResult Tick3(Tree sender)
    {
        rst3 = true;
        SetActiveComponent(3);
        BehaveResult behaveResult = sender.TickAgent(46, this.init3, sender, "", 0f);
        sender.LastTickedAction = 46;
        this.init3 = (behaveResult != BehaveResult.Running);
        if (behaveResult == BehaveResult.Success)
        {
            Reset3(sender);
            return BehaveResult.Success;
        }
        if (behaveResult != BehaveResult.Failure)
        {
            return BehaveResult.Running;
        }
        Reset3(sender);
        return BehaveResult.Failure;
    }

    private void Reset3(Tree sender)
    {
        if (!rst3)
        {
            return;
        }
        this.init3 = true;
        sender.ResetAgent(46, sender, "", 0f);
        rst3 = false;
    }

    /// <summary>
    /// Sequence "not IsHold, then Follow". Like Tick1, it re-checks the condition on every tick
    /// before Follow.
    /// </summary>
    private BehaveResult Tick4(Tree sender)
    {
        rst4 = true;
        SetActiveComponent(4);
        switch (Tick5(sender))
        {
            case BehaveResult.Failure:
                Reset4(sender);
                return BehaveResult.Failure;
            case BehaveResult.Running:
                return BehaveResult.Running;
        }
        return Tick6(sender);
    }

    private void Reset4(Tree sender)
    {
        if (!rst4)
        {
            return;
        }
        // Follow is reset before the IsHold leaf, which is the reverse of the order in which Tick4
        // ticks them.
        Reset6(sender);
        Reset5(sender);
        rst4 = false;
    }

    /// <summary>
    /// Inverts IsHold: Success becomes Failure and Failure becomes Success, while Running passes
    /// through. So Follow runs only when the unit is not on hold.
    /// </summary>
    private BehaveResult Tick5(Tree sender)
    {
        rst5 = true;
        SetActiveComponent(5);
        BehaveResult behaveResult = sender.TickAgent(46, this.init5, sender, "", 0f);
        // IsHold uses action ID 46 in both branches, but this leaf keeps its own init5 and rst5
        // flags, separate from Tick3's.
        sender.LastTickedAction = 46;
        this.init5 = (behaveResult != BehaveResult.Running);
        if (behaveResult == BehaveResult.Success)
        {
            Reset5(sender);
            return BehaveResult.Failure;
        }
        if (behaveResult != BehaveResult.Failure)
        {
            return BehaveResult.Running;
        }
        Reset5(sender);
        return BehaveResult.Success;
    }

    private void Reset5(Tree sender)
    {
        if (!rst5)
        {
            return;
        }
        this.init5 = true;
        sender.ResetAgent(46, sender, "", 0f);
        rst5 = false;
    }

    /// <summary>
    /// Leaf for Follow (18). Its result becomes the result of Tick4, and through Tick0 the result
    /// of the whole tree.
    /// </summary>
    private BehaveResult Tick6(Tree sender)
    {
        rst6 = true;
        SetActiveComponent(6);
        BehaveResult behaveResult = sender.TickAgent(18, this.init6, sender, "", 0f);
        sender.LastTickedAction = 18;
        this.init6 = (behaveResult != BehaveResult.Running);
        if (behaveResult == BehaveResult.Success)
        {
            Reset6(sender);
            return BehaveResult.Success;
        }
        if (behaveResult != BehaveResult.Failure)
        {
            return BehaveResult.Running;
        }
        Reset6(sender);
        return BehaveResult.Failure;
    }

    /// <summary>
    /// Sets init6 back to true and asks the agent side to reset Follow. This only happens when
    /// Tick6 has run since its last reset.
    /// </summary>
    private void Reset6(Tree sender)
    {
        if (!rst6)
        {
            return;
        }
        this.init6 = true;
        sender.ResetAgent(18, sender, "", 0f);
        rst6 = false;
    }

}
