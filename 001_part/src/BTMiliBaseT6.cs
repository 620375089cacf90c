/*
 * Runs a fixed behaviour tree named "Army/Dead" for one agent. Tick stores the agent and data,
 * then walks a root sequence: the IsDead action, the Dead action, then a selector. The selector
 * first tries the sequence CanResurrect, ResurrectTimer, Resurrect and, if that fails, the
 * sequence Sink, Destory. Each leaf calls back into sender.TickAgent with its action id, which
 * runs a forward delegate registered through SetInitForward, SetTickForward, SetResetForward or
 * ReflectForwards, or else the agent's own Tick. Composite nodes keep their child index and reset
 * flags in fields between calls, so a leaf that returned Running is resumed on the next Tick, and
 * a Reset requested during a Tick is deferred until that Tick ends.
 */
using Behave.Runtime;

public class BTMiliBaseT6 : Tree
{
    #region Tree members

    /// <summary>
    /// Float argument of the TickAgent or ResetAgent call in progress, exposed through
    /// ActiveFloatParameter and set back to 0 when TickAgent finishes.
    /// </summary>
    private float activeFloatParameter;
    /// <summary>
    /// Agent and data of the Tick or Reset in progress; both are nulled when it returns, so they
    /// are only meaningful while the tree is running.
    /// </summary>
    private IAgent activeAgent;
    private object activeData;
    private Tree activeReferenceTree;
    /// <summary>
    /// Resources.Time captured at the start of each Tick.
    /// </summary>
    private float lastTickTime;
    /// <summary>
    /// Holds whichever of the last action or decorator id was assigned most recently, since both
    /// setters write it.
    /// </summary>
    private int lastTicked;
    /// <summary>
    /// True only while Tick runs Tick0; Reset checks it to defer itself.
    /// </summary>
    private bool tickActive;
    /// <summary>
    /// Set when Reset is called during a Tick; Tick performs the reset once Tick0 has returned.
    /// </summary>
    private bool resetRequest;
    /// <summary>
    /// The init flag passed to the most recent TickAgent call, exposed as TickInit.
    /// </summary>
    private bool init;

    /// <summary>
    /// Each action has three optional delegates: AIF runs when init is true, ATF replaces the
    /// default agent tick, and ARF replaces the default agent reset. A null AIF skips the init
    /// step, and a null ATF or ARF falls back to the agent's Tick or Reset.
    /// </summary>
    private TickForward AIFIsDead;
    private TickForward ATFIsDead;
    private ResetForward ARFIsDead;

    private TickForward AIFDead;
    private TickForward ATFDead;
    private ResetForward ARFDead;

    private TickForward AIFCanResurrect;
    private TickForward ATFCanResurrect;
    private ResetForward ARFCanResurrect;

    private TickForward AIFResurrectTimer;
    private TickForward ATFResurrectTimer;
    private ResetForward ARFResurrectTimer;

    private TickForward AIFResurrect;
    private TickForward ATFResurrect;
    private ResetForward ARFResurrect;

    private TickForward AIFSink;
    private TickForward ATFSink;
    private ResetForward ARFSink;

    private TickForward AIFDestory;
    private TickForward ATFDestory;
    private ResetForward ARFDestory;

    /// <summary>
    /// idxN is the child index that sequence or selector node N resumes from. rstN is set whenever
    /// node N is ticked and cleared by ResetN, so a reset only reaches nodes entered since the last
    /// reset, and ResetAgent is not called for actions that never ran.
    /// </summary>
    private int idx0;
    private bool rst0;
    private bool rst1;
    private bool rst2;
    private int idx3;
    private bool rst3;
    private int idx4;
    private bool rst4;
    private bool rst5;
    private bool rst6;
    private bool rst7;
    private int idx8;
    private bool rst8;
    private bool rst9;
    private bool rst10;

    #endregion

    #region Construction / Destruction

    /// <summary>
    /// Calls Core.Init, then the base Init with the agent, and binds forward delegates from the
    /// agent object when reflectAgent is true.
    /// </summary>
    internal BTMiliBaseT6(IAgent agent, bool reflectAgent)
        : base()
    {
        Core.Init();
        if (resetRequest)
        {
        }
        Init(agent);

        if (reflectAgent)
            ReflectForwards(agent);
    }

    /// <summary>
    /// Same as the two-argument constructor with reflection turned on.
    /// </summary>
    internal BTMiliBaseT6(IAgent agent)
        : this(agent, true)
    { }
    #endregion

    #region Data members
    /// <summary>
    /// -1 means no component or action is currently active.
    /// </summary>
    int activeComponent = -1;
    int activeID = -1;
    string activeStringParameter = string.Empty;
    BLMiliBase.ContextType activeContext = BLMiliBase.ContextType.Unknown;

    BLMiliBase.ActionType lastTickedAction = BLMiliBase.ActionType.Unknown;
    BLMiliBase.DecoratorType lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;

    /// <summary>
    /// initN is passed as the init argument of leaf N's TickAgent call. It is true before the
    /// leaf's first tick, false while the leaf keeps returning Running, and true again once the
    /// leaf finishes or is reset.
    /// </summary>
    bool init1 = true;
    bool init2 = true;
    bool init5 = true;
    bool init6 = true;
    bool init7 = true;
    bool init9 = true;
    bool init10 = true;
    #endregion

    /// <summary>
    /// Only initialises Core: no agent is attached and no forwards are bound, so until a
    /// Set*Forward method or ReflectForwards is called, TickAgent falls back to the agent's Tick
    /// for every action.
    /// </summary>
    internal BTMiliBaseT6()
        : base()
    {
        Core.Init();
    }

    #region Tree implementation
    public override System.Type LibraryActions { get { return typeof(BLMiliBase.ActionType); } }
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
        get { return 1.000000f; }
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
    /// <summary>
    /// Assigning the action id also updates LastTicked; each leaf sets this after its TickAgent
    /// call.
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
    /// Also writes LastTicked, so LastTicked reports whichever of action or decorator was set last.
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
        get { return lastTickTime; }
    }
    public override string Name
    {
        get { return ("Army/Dead"); }
    }
    public override string ToString() { return Name; }
    public override int ActiveComponent
    {
        get { return activeComponent; }
    }
    public override bool TickInit { get { return init; } }
    public override Tree ActiveReferenceTree
    {
        get { return activeReferenceTree; }
    }
    public override int DataSize { get { return 86; } }
    public override bool DebugAvailable { get { return false; } }
    public override byte[] AssetData { get { return null; } }
    public override bool Plugged
    {
        set { }
        get { return true; }
    }

    /// <summary>
    /// Records the node index being ticked for ActiveComponent; no id maps to a reference tree, so
    /// activeReferenceTree is set to null.
    /// </summary>
    private void SetActiveComponent(int id)
    {
        activeComponent = id;
        Tree reference = null;
        switch (id)
        {
            default:
                break;
        }
        activeReferenceTree = reference;
    }


    /// <summary>
    /// Sets the active agent, data and timestamp, runs the root once, then clears them. A Reset
    /// that arrived while Tick0 was running only set resetRequest; it is carried out here after the
    /// state is cleared, so the root is never reset in the middle of its own traversal.
    /// </summary>
    public override BehaveResult Tick(IAgent agent, Tree sender, object data)
    {
        tickActive = true;
        activeAgent = agent;
        activeData = data;
        lastTickTime = Resources.Time;
        var result = Tick0(sender);

        activeData = null;
        activeAgent = null;
        tickActive = false;
        if (resetRequest)
            Reset(agent, sender, data);

        return result;
    }

    /// <summary>
    /// Deferred rather than run if a Tick is in progress. Otherwise Reset0 unwinds every node
    /// entered since the last reset, calling ResetAgent for each leaf that was active, and the
    /// last-ticked and context values return to Unknown.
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
    /// Dispatches an action id to its delegates. Example for id 16 with init true: if AIFDead
    /// returns Running, the result is Running and ATFDead is not called this time. Any other
    /// AIFDead result is discarded, and ATFDead, or sender.ActiveAgent.Tick when it is null,
    /// supplies the result. Unknown ids log an error and give Failure.
    /// </summary>
    public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter)
    {
        var result = BehaveResult.Success;
        activeID = id;
        this.init = init;
        activeStringParameter = stringParameter;
        activeFloatParameter = floatParameter;
        switch (id)
        {
            case 16: //Army/Dead/DeadAction
				if (init && AIFDead != null)
				{
					if (AIFDead(sender) == BehaveResult.Running)
					{
						result = BehaveResult.Running;
						break;
					}
				}
				if (ATFDead != null)
					result = ATFDead(sender);
				else
					result = sender.ActiveAgent.Tick(sender);
				break;
			case 79: //Army/Dead/ResurrectTimerAction
				if (init && AIFResurrectTimer != null)
				{
					if (AIFResurrectTimer(sender) == BehaveResult.Running)
					{
						result = BehaveResult.Running;
						break;
					}
				}
				if (ATFResurrectTimer != null)
					result = ATFResurrectTimer(sender);
				else
					result = sender.ActiveAgent.Tick(sender);
				break;
			case 78: //Army/Dead/ResurrectAction
				if (init && AIFResurrect != null)
				{
					if (AIFResurrect(sender) == BehaveResult.Running)
					{
						result = BehaveResult.Running;
						break;
					}
				}
				if (ATFResurrect != null)
					result = ATFResurrect(sender);
				else
					result = sender.ActiveAgent.Tick(sender);
				break;
			case 17: //Army/Dead/DestoryAction
				if (init && AIFDestory != null)
				{
					if (AIFDestory(sender) == BehaveResult.Running)
					{
						result = BehaveResult.Running;
						break;
					}
				}
				if (ATFDestory != null)
					result = ATFDestory(sender);
				else
					result = sender.ActiveAgent.Tick(sender);
				break;
			case 40: //Army/Dead/IsDeadAction
				if (init && AIFIsDead != null)
				{
					if (AIFIsDead(sender) == BehaveResult.Running)
					{
						result = BehaveResult.Running;
						break;
					}
				}
				if (ATFIsDead != null)
					result = ATFIsDead(sender);
				else
					result = sender.ActiveAgent.Tick(sender);
				break;
			case 11: //Army/Dead/CanResurrectAction
				if (init && AIFCanResurrect != null)
				{
					if (AIFCanResurrect(sender) == BehaveResult.Running)
					{
						result = BehaveResult.Running;
						break;
					}
				}
				if (ATFCanResurrect != null)
					result = ATFCanResurrect(sender);
				else
					result = sender.ActiveAgent.Tick(sender);
				break;
			case 88: //Army/Dead/SinkAction
				if (init && AIFSink != null)
				{
					if (AIFSink(sender) == BehaveResult.Running)
					{
						result = BehaveResult.Running;
						break;
					}
				}
				if (ATFSink != null)
					result = ATFSink(sender);
				else
					result = sender.ActiveAgent.Tick(sender);
				break;
		default:
			Resources.LogError("Tree evaluation error: Invalid ID: " + id);
			result = BehaveResult.Failure;
			break;
		}
		// The active id and parameters are only valid for the duration of the call.
		activeID = -1;
        activeStringParameter = string.Empty;
		activeFloatParameter = 0.0f;
		return result;
    }
    /// <summary>
    /// Runs the action's reset delegate if one is set, otherwise sender.ActiveAgent.Reset. Unlike
    /// TickAgent, an id without a case falls through to the agent reset without logging.
    /// </summary>
    public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter)
    {
        activeID = id;
        activeStringParameter = stringParameter;
        activeFloatParameter = floatParameter;
        switch (id)
        {
            case 16: //Army/Dead/DeadAction
				if (ARFDead != null)
				{
					ARFDead(sender);
					// This path returns after clearing only activeID; the string and float
					// parameters keep their values until the next call.
					activeID = -1;
					return;
				}
				break;
			case 79: //Army/Dead/ResurrectTimerAction
				if (ARFResurrectTimer != null)
				{
					ARFResurrectTimer(sender);
					activeID = -1;
					return;
				}
				break;
			case 78: //Army/Dead/ResurrectAction
				if (ARFResurrect != null)
				{
					ARFResurrect(sender);
					activeID = -1;
					return;
				}
				break;
			case 17: //Army/Dead/DestoryAction
				if (ARFDestory != null)
				{
					ARFDestory(sender);
					activeID = -1;
					return;
				}
				break;
			case 40: //Army/Dead/IsDeadAction
				if (ARFIsDead != null)
				{
					ARFIsDead(sender);
					activeID = -1;
					return;
				}
				break;
			case 11: //Army/Dead/CanResurrectAction
				if (ARFCanResurrect != null)
				{
					ARFCanResurrect(sender);
					activeID = -1;
					return;
				}
				break;
			case 88: //Army/Dead/SinkAction
				if (ARFSink != null)
				{
					ARFSink(sender);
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
    /// Stores the delegate and returns true for the seven known action ids, and returns false for
    /// any other id. Passing null clears the slot, so TickAgent skips the init step.
    /// </summary>
    public override bool SetInitForward(int id, TickForward init)
    {
        switch (id)
        {
            case 16: //Army/Dead/DeadAction
				AIFDead = init;
				return true;
			case 79: //Army/Dead/ResurrectTimerAction
				AIFResurrectTimer = init;
				return true;
			case 78: //Army/Dead/ResurrectAction
				AIFResurrect = init;
				return true;
			case 17: //Army/Dead/DestoryAction
				AIFDestory = init;
				return true;
			case 40: //Army/Dead/IsDeadAction
				AIFIsDead = init;
				return true;
			case 11: //Army/Dead/CanResurrectAction
				AIFCanResurrect = init;
				return true;
			case 88: //Army/Dead/SinkAction
				AIFSink = init;
				return true;
		default:
			break;
		}
		return false;
    }
    /// <summary>
    /// Same id mapping as SetInitForward; a null tick delegate makes TickAgent fall back to the
    /// agent's Tick.
    /// </summary>
    public override bool SetTickForward(int id, TickForward tick)
    {
        switch(id)
        {
            case 16: //Army/Dead/DeadAction
				ATFDead = tick;
				break;
			case 79: //Army/Dead/ResurrectTimerAction
				ATFResurrectTimer = tick;
				break;
			case 78: //Army/Dead/ResurrectAction
				ATFResurrect = tick;
				break;
			case 17: //Army/Dead/DestoryAction
				ATFDestory = tick;
				break;
			case 40: //Army/Dead/IsDeadAction
				ATFIsDead = tick;
				break;
			case 11: //Army/Dead/CanResurrectAction
				ATFCanResurrect = tick;
				break;
			case 88: //Army/Dead/SinkAction
				ATFSink = tick;
				break;
        default:
            return false;
    }
    return true;
    }
    /// <summary>
    /// Same id mapping; a null reset delegate makes ResetAgent fall back to the agent's Reset.
    /// </summary>
    public override bool SetResetForward(int id, ResetForward reset)
    {
        switch (id)
        {
            case 16: //Army/Dead/DeadAction
			ARFDead = reset;
			break;
		case 79: //Army/Dead/ResurrectTimerAction
			ARFResurrectTimer = reset;
			break;
		case 78: //Army/Dead/ResurrectAction
			ARFResurrect = reset;
			break;
		case 17: //Army/Dead/DestoryAction
			ARFDestory = reset;
			break;
		case 40: //Army/Dead/IsDeadAction
			ARFIsDead = reset;
			break;
		case 11: //Army/Dead/CanResurrectAction
			ARFCanResurrect = reset;
			break;
		case 88: //Army/Dead/SinkAction
			ARFSink = reset;
			break;
		default:
			return false;
	}
	return true;
    }
    /// <summary>
    /// Hands each action id with its name to the base ReflectForwards overload; a null target binds
    /// nothing.
    /// </summary>
    public override void ReflectForwards(object target)
    {
        if (target == null)
            return;

        ReflectForwards(target, 40, "IsDeadAction"); //Army/Dead/IsDeadAction
		ReflectForwards(target, 16, "DeadAction"); //Army/Dead/DeadAction
		ReflectForwards(target, 11, "CanResurrectAction"); //Army/Dead/CanResurrectAction
		ReflectForwards(target, 79, "ResurrectTimerAction"); //Army/Dead/ResurrectTimerAction
		ReflectForwards(target, 78, "ResurrectAction"); //Army/Dead/ResurrectAction
		ReflectForwards(target, 88, "SinkAction"); //Army/Dead/SinkAction
		ReflectForwards(target, 17, "DestoryAction"); //Army/Dead/DestoryAction
    }
    /// <summary>
    /// Passes each of the 21 forward fields by reference, together with target, to
    /// Resources.ClearDelegate, covering init, tick and reset for all seven actions.
    /// </summary>
    public override void ResetForwards(object target)
    {
        Resources.ClearDelegate<TickForward>(ref AIFIsDead, target);
		Resources.ClearDelegate<TickForward>(ref ATFIsDead, target);
		Resources.ClearDelegate<ResetForward>(ref ARFIsDead, target);
		Resources.ClearDelegate<TickForward>(ref AIFDead, target);
		Resources.ClearDelegate<TickForward>(ref ATFDead, target);
		Resources.ClearDelegate<ResetForward>(ref ARFDead, target);
		Resources.ClearDelegate<TickForward>(ref AIFCanResurrect, target);
		Resources.ClearDelegate<TickForward>(ref ATFCanResurrect, target);
		Resources.ClearDelegate<ResetForward>(ref ARFCanResurrect, target);
		Resources.ClearDelegate<TickForward>(ref AIFResurrectTimer, target);
		Resources.ClearDelegate<TickForward>(ref ATFResurrectTimer, target);
		Resources.ClearDelegate<ResetForward>(ref ARFResurrectTimer, target);
		Resources.ClearDelegate<TickForward>(ref AIFResurrect, target);
		Resources.ClearDelegate<TickForward>(ref ATFResurrect, target);
		Resources.ClearDelegate<ResetForward>(ref ARFResurrect, target);
		Resources.ClearDelegate<TickForward>(ref AIFSink, target);
		Resources.ClearDelegate<TickForward>(ref ATFSink, target);
		Resources.ClearDelegate<ResetForward>(ref ARFSink, target);
		Resources.ClearDelegate<TickForward>(ref AIFDestory, target);
		Resources.ClearDelegate<TickForward>(ref ATFDestory, target);
		Resources.ClearDelegate<ResetForward>(ref ARFDestory, target);
    }

    #endregion


    #region Tree Code
    /// <summary>
    /// Root sequence: IsDead (Tick1), Dead (Tick2), then the selector (Tick3). A Success moves idx0
    /// on and recurses, so the next child runs in the same Tick. Running returns with idx0 kept, so
    /// the next Tick resumes at that child. Example: IsDead succeeds, idx0 becomes 1, and the
    /// recursive call ticks Dead, which returns Running; the next Tick starts at Dead. A Failure
    /// from any child resets the whole sequence and fails.
    /// </summary>
    BehaveResult Tick0(Tree sender)
    {
        rst0 = true;
        SetActiveComponent(0);
        var result = BehaveResult.Running;
        switch (idx0)
        {
            case 0: result = Tick1(sender); break;
            case 1: result = Tick2(sender); break;
            case 2: result = Tick3(sender); break;
            // An idx0 past the last child is treated as a finished sequence.
            default:
                Reset0(sender);
                return BehaveResult.Success;
        }
        switch (result)
        {
            case BehaveResult.Success:
                idx0++;
                if (idx0 >= 3) 
                {
                    Reset0(sender);
                    return BehaveResult.Success;
                }
                else
                {
                    // idx0 - 1 is 0 or 1 here, and each value leads to the recursive call that
                    // ticks the next child.
                    switch (idx0 - 1)
                    {
                        case 0: return Tick0(sender);
                        case 1: return Tick0(sender);
                        case 2: return Tick0(sender);
                    }
                }
                return BehaveResult.Running;
            case BehaveResult.Failure:
                Reset0(sender);
                return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Does nothing unless the sequence was ticked since its last reset. Otherwise it rewinds to
    /// the first child and resets all three children, each of which also checks its own flag.
    /// </summary>
    void Reset0(Tree sender)
    {
        if (!rst0)
            return;
        idx0 = 0;
        Reset1(sender);
        Reset2(sender);
        Reset3(sender);
        rst0 = false;
    }
    /// <summary>
    /// Leaf for action 40: ticks it through sender.TickAgent with init1, records it as the last
    /// ticked action, and resets itself on Success or Failure so that the next entry starts with
    /// init true. Running keeps rst1 set, so a later Reset1 still calls ResetAgent for the
    /// unfinished action.
    /// </summary>
    BehaveResult Tick1(Tree sender)
    {
        rst1 = true;
        SetActiveComponent(1);
        var result = sender.TickAgent(40, init1, sender, string.Empty, 0.000000f);
        sender.LastTickedAction = 40;
        // After Success or Failure, Reset1 sets this back to true; it only stays false when the
        // result is Running.
        init1 = result == BehaveResult.Running ? false : true;
        if (result == BehaveResult.Success)
        {
            Reset1(sender);
            return BehaveResult.Success;
        }
        else if (result == BehaveResult.Failure)
        {
            Reset1(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Calls ResetAgent for action 40 only if the leaf was ticked since its last reset.
    /// </summary>
    void Reset1(Tree sender)
    {
        if (!rst1)
            return;
        init1 = true;
        sender.ResetAgent(40, sender, string.Empty, 0.000000f);
        rst1 = false;
    }
    /// <summary>
    /// Same leaf pattern for action 16, which runs once action 40 has succeeded.
    /// </summary>
    BehaveResult Tick2(Tree sender)
    {
        rst2 = true;
        SetActiveComponent(2);
        var result = sender.TickAgent(16, init2, sender, string.Empty, 0.000000f);
        sender.LastTickedAction = 16;
        init2 = result == BehaveResult.Running ? false : true;
        if (result == BehaveResult.Success)
        {
            Reset2(sender);
            return BehaveResult.Success;
        }
        else if (result == BehaveResult.Failure)
        {
            Reset2(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Guarded reset for action 16, the same as Reset1.
    /// </summary>
    void Reset2(Tree sender)
    {
        if (!rst2)
            return;
        init2 = true;
        sender.ResetAgent(16, sender, string.Empty, 0.000000f);
        rst2 = false;
    }
    /// <summary>
    /// Selector: tries the resurrect sequence (Tick4) first and moves to the second sequence
    /// (Tick8) only when it fails. Example: CanResurrect fails, so Tick4 fails, idx3 becomes 1, and
    /// the recursive call ticks Tick8 in the same Tick. If Tick8 also fails, idx3 reaches 2 and the
    /// selector fails. A Success from either child ends the selector with Success.
    /// </summary>
    BehaveResult Tick3(Tree sender)
    {
        rst3 = true;
        SetActiveComponent(3);
        var result = BehaveResult.Running;
        switch (idx3)
        {
            case 0: result = Tick4(sender); break;
            case 1: result = Tick8(sender); break;
            // An idx3 past the last child counts as every child having failed.
            default:
                Reset3(sender);
                return BehaveResult.Failure;
        }
        switch (result)
        {
            case BehaveResult.Failure:
                idx3++;
                if (idx3 >= 2) 
                {
                    Reset3(sender);
                    return BehaveResult.Failure;
                }
                else
                {
                    // Only idx3 - 1 == 0 can occur here, since idx3 >= 2 has already returned
                    // above.
                    switch (idx3 - 1)
                    {
                        case 0: return Tick3(sender);
                    }
                }
                return BehaveResult.Running;
            case BehaveResult.Success:
                Reset3(sender);
                return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Skipped unless the selector was ticked since the last reset; otherwise rewinds to the first
    /// child and resets both children.
    /// </summary>
    void Reset3(Tree sender)
    {
        if (!rst3)
            return;
        idx3 = 0;
        Reset4(sender);
        Reset8(sender);
        rst3 = false;
    }
    /// <summary>
    /// Sequence of action 11, then 79, then 78, following the same advance, recurse and resume
    /// rules as Tick0. A Failure from this sequence sends the selector on to Tick8.
    /// </summary>
    BehaveResult Tick4(Tree sender)
    {
        rst4 = true;
        SetActiveComponent(4);
        var result = BehaveResult.Running;
        switch (idx4)
        {
            case 0: result = Tick5(sender); break;
            case 1: result = Tick6(sender); break;
            case 2: result = Tick7(sender); break;
            default:
                Reset4(sender);
                return BehaveResult.Success;
        }
        switch (result)
        {
            case BehaveResult.Success:
                idx4++;
                if (idx4 >= 3) 
                {
                    Reset4(sender);
                    return BehaveResult.Success;
                }
                else
                {
                    switch (idx4 - 1)
                    {
                        case 0: return Tick4(sender);
                        case 1: return Tick4(sender);
                        case 2: return Tick4(sender);
                    }
                }
                return BehaveResult.Running;
            case BehaveResult.Failure:
                Reset4(sender);
                return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Rewinds to action 11 and resets all three leaves, but only if this sequence was entered.
    /// </summary>
    void Reset4(Tree sender)
    {
        if (!rst4)
            return;
        idx4 = 0;
        Reset5(sender);
        Reset6(sender);
        Reset7(sender);
        rst4 = false;
    }
    /// <summary>
    /// Leaf for action 11; a Failure here fails Tick4 at once, so actions 79 and 78 are not ticked.
    /// </summary>
    BehaveResult Tick5(Tree sender)
    {
        rst5 = true;
        SetActiveComponent(5);
        var result = sender.TickAgent(11, init5, sender, string.Empty, 0.000000f);
        sender.LastTickedAction = 11;
        init5 = result == BehaveResult.Running ? false : true;
        if (result == BehaveResult.Success)
        {
            Reset5(sender);
            return BehaveResult.Success;
        }
        else if (result == BehaveResult.Failure)
        {
            Reset5(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Guarded reset for action 11.
    /// </summary>
    void Reset5(Tree sender)
    {
        if (!rst5)
            return;
        init5 = true;
        sender.ResetAgent(11, sender, string.Empty, 0.000000f);
        rst5 = false;
    }
    /// <summary>
    /// Leaf for action 79; while it returns Running, the sequence stays on this child across Ticks.
    /// </summary>
    BehaveResult Tick6(Tree sender)
    {
        rst6 = true;
        SetActiveComponent(6);
        var result = sender.TickAgent(79, init6, sender, string.Empty, 0.000000f);
        sender.LastTickedAction = 79;
        init6 = result == BehaveResult.Running ? false : true;
        if (result == BehaveResult.Success)
        {
            Reset6(sender);
            return BehaveResult.Success;
        }
        else if (result == BehaveResult.Failure)
        {
            Reset6(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Guarded reset for action 79.
    /// </summary>
    void Reset6(Tree sender)
    {
        if (!rst6)
            return;
        init6 = true;
        sender.ResetAgent(79, sender, string.Empty, 0.000000f);
        rst6 = false;
    }
    /// <summary>
    /// Leaf for action 78, the last step of the resurrect sequence. Its Success makes Tick4, Tick3
    /// and then Tick0 succeed, which resets the whole tree through Reset0.
    /// </summary>
    BehaveResult Tick7(Tree sender)
    {
        rst7 = true;
        SetActiveComponent(7);
        var result = sender.TickAgent(78, init7, sender, string.Empty, 0.000000f);
        sender.LastTickedAction = 78;
        init7 = result == BehaveResult.Running ? false : true;
        if (result == BehaveResult.Success)
        {
            Reset7(sender);
            return BehaveResult.Success;
        }
        else if (result == BehaveResult.Failure)
        {
            Reset7(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Guarded reset for action 78.
    /// </summary>
    void Reset7(Tree sender)
    {
        if (!rst7)
            return;
        init7 = true;
        sender.ResetAgent(78, sender, string.Empty, 0.000000f);
        rst7 = false;
    }
    /// <summary>
    /// Sequence of action 88, then action 17; it is reached only after the resurrect sequence
    /// fails.
    /// </summary>
    BehaveResult Tick8(Tree sender)
    {
        rst8 = true;
        SetActiveComponent(8);
        var result = BehaveResult.Running;
        switch (idx8)
        {
            case 0: result = Tick9(sender); break;
            case 1: result = Tick10(sender); break;
            // An idx8 past the last child counts as a completed sequence.
            default:
                Reset8(sender);
                return BehaveResult.Success;
        }
        switch (result)
        {
            case BehaveResult.Success:
                idx8++;
                if (idx8 >= 2) 
                {
                    Reset8(sender);
                    return BehaveResult.Success;
                }
                else
                {
                    // Recurses so that action 17 runs in the same Tick in which action 88
                    // succeeded.
                    switch (idx8 - 1)
                    {
                        case 0: return Tick8(sender);
                        case 1: return Tick8(sender);
                    }
                }
                return BehaveResult.Running;
            case BehaveResult.Failure:
                Reset8(sender);
                return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Rewinds to action 88 and resets both leaves, but only if this sequence was entered.
    /// </summary>
    void Reset8(Tree sender)
    {
        if (!rst8)
            return;
        idx8 = 0;
        Reset9(sender);
        Reset10(sender);
        rst8 = false;
    }
    /// <summary>
    /// Leaf for action 88; a Failure fails Tick8 and therefore the selector, so action 17 is
    /// skipped.
    /// </summary>
    BehaveResult Tick9(Tree sender)
    {
        rst9 = true;
        SetActiveComponent(9);
        var result = sender.TickAgent(88, init9, sender, string.Empty, 0.000000f);
        sender.LastTickedAction = 88;
        init9 = result == BehaveResult.Running ? false : true;
        if (result == BehaveResult.Success)
        {
            Reset9(sender);
            return BehaveResult.Success;
        }
        else if (result == BehaveResult.Failure)
        {
            Reset9(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Guarded reset for action 88.
    /// </summary>
    void Reset9(Tree sender)
    {
        if (!rst9)
            return;
        init9 = true;
        sender.ResetAgent(88, sender, string.Empty, 0.000000f);
        rst9 = false;
    }
    /// <summary>
    /// Leaf for action 17, the last step of the second sequence. Its Success completes the tree and
    /// resets every node through Reset0.
    /// </summary>
    BehaveResult Tick10(Tree sender)
    {
        rst10 = true;
        SetActiveComponent(10);
        var result = sender.TickAgent(17, init10, sender, string.Empty, 0.000000f);
        sender.LastTickedAction = 17;
        init10 = result == BehaveResult.Running ? false : true;
        if (result == BehaveResult.Success)
        {
            Reset10(sender);
            return BehaveResult.Success;
        }
        else if (result == BehaveResult.Failure)
        {
            Reset10(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Guarded reset for action 17, the same pattern as the other leaves.
    /// </summary>
    void Reset10(Tree sender)
    {
        if (!rst10)
            return;
        init10 = true;
        sender.ResetAgent(17, sender, string.Empty, 0.000000f);
        rst10 = false;
    }
    #endregion
}
