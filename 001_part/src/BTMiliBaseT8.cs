/*
 * Runs a behaviour tree named "Army/InGate" as a three-step sequence: action 49 (IsInGate), then
 * action 14 (CheckHpMore, float parameter 0.99), then action 91 (UnRetreat). Tick stores the agent
 * and data, then hands control to Tick3, which picks the current step and calls that step's leaf
 * method. Each leaf calls the sender tree's TickAgent with its action id. TickAgent routes the
 * call to a forward delegate when one is registered through the Set*Forward methods or
 * ReflectForwards; otherwise it falls back to the sender's active agent. A Reset that arrives
 * during a Tick is held back and carried out once that Tick has finished.
 */
using System;
using Behave.Runtime;
public class BTMiliBaseT8 : Tree
{
  /// <summary>
  /// Index of the component being ticked (0–3, set through SetActiveComponent); -1 until the first
  /// component runs.
  /// </summary>
  private int activeComponent = -1;
  /// <summary>
  /// Holds the action id only while TickAgent or ResetAgent is running; both set it back to -1
  /// before returning.
  /// </summary>
  private int activeID = -1;
  private string activeStringParameter = string.Empty;
  private float activeFloatParameter = 0.0f;
  private IAgent activeAgent = (IAgent) null;
  private object activeData = (object) null;
  private Tree activeReferenceTree = (Tree) null;
  private float lastTickTime = 0.0f;
  /// <summary>
  /// Mirrors whichever of LastTickedAction or LastTickedDecorator was assigned most recently, so
  /// LastTicked can report either kind of id.
  /// </summary>
  private int lastTicked = -1;
  /// <summary>
  /// While true, Reset only sets resetRequest, and Tick carries out the reset after Tick3 returns.
  /// </summary>
  private bool tickActive = false;
  private bool resetRequest = false;
  /// <summary>
  /// Init flag of the latest TickAgent call, exposed through TickInit; it is not restored after the
  /// call.
  /// </summary>
  private bool init = true;
  /// <summary>
  /// Each action has three optional forwards: AIF is checked on an initial tick and can fail the
  /// action before it runs, ATF replaces the agent's Tick, and ARF replaces the agent's Reset; null
  /// means the agent handles that step.
  /// </summary>
  private TickForward AIFCheckHpMore = (TickForward) null;
  private TickForward ATFCheckHpMore = (TickForward) null;
  private ResetForward ARFCheckHpMore = (ResetForward) null;
  private TickForward AIFIsInGate = (TickForward) null;
  private TickForward ATFIsInGate = (TickForward) null;
  private ResetForward ARFIsInGate = (ResetForward) null;
  private TickForward AIFUnRetreat = (TickForward) null;
  private TickForward ATFUnRetreat = (TickForward) null;
  private ResetForward ARFUnRetreat = (ResetForward) null;
  private BLMiliBase.ContextType activeContext = BLMiliBase.ContextType.Unknown;
  private BLMiliBase.ActionType lastTickedAction = BLMiliBase.ActionType.Unknown;
  private BLMiliBase.DecoratorType lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;

  /// <summary>
  /// Calls Core.Init before Init(agent); when reflectAgent is true, forwards are then bound by name
  /// from the agent object itself.
  /// </summary>
  internal BTMiliBaseT8(IAgent agent, bool reflectAgent)
  {
    Core.Init();
    this.Init(agent);
    if (!reflectAgent)
      return;
    this.ReflectForwards((object) agent);
  }

  internal BTMiliBaseT8(IAgent agent)
    : this(agent, true)
  {
  }

  /// <summary>
  /// Skips Init and reflection entirely, so any forwards must be attached later through the
  /// Set*Forward methods or ReflectForwards.
  /// </summary>
  internal BTMiliBaseT8()
  {
    Core.Init();
  }

  public override System.Type LibraryActions
  {
    get
    {
      return typeof (BLMiliBase.ActionType);
    }
  }

  public override bool TickActive
  {
    get
    {
      return this.tickActive;
    }
  }

  public override int ActiveContext
  {
    get
    {
      return (int) this.activeContext;
    }
    set
    {
      this.activeContext = (BLMiliBase.ContextType) value;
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
      return this.activeID;
    }
  }

  public override string ActiveStringParameter
  {
    get
    {
      return this.activeStringParameter;
    }
  }

  public override float ActiveFloatParameter
  {
    get
    {
      return this.activeFloatParameter;
    }
  }

  public override IAgent ActiveAgent
  {
    get
    {
      return this.activeAgent;
    }
  }

  public override object ActiveData
  {
    get
    {
      return this.activeData;
    }
  }

  public override int LastTicked
  {
    get
    {
      return this.lastTicked;
    }
  }

  public override int LastTickedAction
  {
    get
    {
      return (int) this.lastTickedAction;
    }
    set
    {
      this.lastTickedAction = (BLMiliBase.ActionType) value;
      // Assigning an action id also overwrites lastTicked, so a later decorator assignment hides
      // it again.
      this.lastTicked = (int) this.lastTickedAction;
    }
  }

  public override int LastTickedDecorator
  {
    get
    {
      return (int) this.lastTickedDecorator;
    }
    set
    {
      this.lastTickedDecorator = (BLMiliBase.DecoratorType) value;
      this.lastTicked = (int) this.lastTickedDecorator;
    }
  }

  public override float LastTickTime
  {
    get
    {
      return this.lastTickTime;
    }
  }

  public override string Name
  {
    get
    {
      return "Army/InGate";
    }
  }

  public override string ToString()
  {
    return this.Name;
  }

  public override int ActiveComponent
  {
    get
    {
      return this.activeComponent;
    }
  }

  public override bool TickInit
  {
    get
    {
      return this.init;
    }
  }

  public override Tree ActiveReferenceTree
  {
    get
    {
      return this.activeReferenceTree;
    }
  }

  public override int DataSize
  {
    get
    {
      return 51;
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
      return (byte[]) null;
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

  /// <summary>
  /// Switching components drops any reference tree recorded for the previous component.
  /// </summary>
  private void SetActiveComponent(int id)
  {
    this.activeComponent = id;
    this.activeReferenceTree = (Tree) null;
  }

  public override BehaveResult Tick(IAgent agent, Tree sender, object data)
  {
    // Agent and data are stored before Tick3 runs so that forwards and agents can read ActiveAgent
    // and ActiveData during the tick, and they are cleared afterwards.
    this.tickActive = true;
    this.activeAgent = agent;
    this.activeData = data;
    this.lastTickTime = Resources.Time;
    BehaveResult behaveResult = this.Tick3(sender);
    this.activeData = (object) null;
    this.activeAgent = (IAgent) null;
    // tickActive must be false before the deferred Reset below runs; otherwise Reset would only
    // set resetRequest again and never reset anything.
    this.tickActive = false;
    if (this.resetRequest)
      this.Reset(agent, sender, data);
    return behaveResult;
  }

  /// <summary>
  /// When called outside a tick, it runs Reset3 with the agent and data temporarily set, then sets
  /// the last action, decorator and context to Unknown; lastTicked keeps its value.
  /// </summary>
  public override void Reset(IAgent agent, Tree sender, object data)
  {
    if (this.tickActive)
    {
      this.resetRequest = true;
    }
    else
    {
      this.resetRequest = false;
      this.activeAgent = agent;
      this.activeData = data;
      this.Reset3(sender);
      this.activeData = (object) null;
      this.activeAgent = (IAgent) null;
      this.lastTickedAction = BLMiliBase.ActionType.Unknown;
      this.lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
      this.activeContext = BLMiliBase.ContextType.Unknown;
    }
  }

  /// <summary>
  /// For a known id, a Failure from the init forward on an initial tick makes the result Failure
  /// without running the action. Otherwise the tick forward's result is returned, or the active
  /// agent's Tick result when no tick forward is set. Example: id 14 with init true, where
  /// AIFCheckHpMore returns Success and ATFCheckHpMore is null, returns
  /// sender.ActiveAgent.Tick(sender).
  /// </summary>
  public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter)
  {
    BehaveResult behaveResult = BehaveResult.Success;
    this.activeID = id;
    this.init = init;
    this.activeStringParameter = stringParameter;
    this.activeFloatParameter = floatParameter;
    switch (id)
    {
      case 14:
        if (init && this.AIFCheckHpMore != null && this.AIFCheckHpMore(sender) == BehaveResult.Failure)
        {
          behaveResult = BehaveResult.Failure;
          break;
        }
        if (this.ATFCheckHpMore != null)
        {
          behaveResult = this.ATFCheckHpMore(sender);
          break;
        }
        behaveResult = sender.ActiveAgent.Tick(sender);
        break;
      case 49:
        if (init && this.AIFIsInGate != null && this.AIFIsInGate(sender) == BehaveResult.Failure)
        {
          behaveResult = BehaveResult.Failure;
          break;
        }
        if (this.ATFIsInGate != null)
        {
          behaveResult = this.ATFIsInGate(sender);
          break;
        }
        behaveResult = sender.ActiveAgent.Tick(sender);
        break;
      case 91:
        if (init && this.AIFUnRetreat != null && this.AIFUnRetreat(sender) == BehaveResult.Failure)
        {
          behaveResult = BehaveResult.Failure;
          break;
        }
        if (this.ATFUnRetreat != null)
        {
          behaveResult = this.ATFUnRetreat(sender);
          break;
        }
        behaveResult = sender.ActiveAgent.Tick(sender);
        break;
      // Any id other than 14, 49 or 91 is logged and treated as Failure.
      default:
        Resources.LogError("Tree evaluation error: Invalid ID: " + (object) id);
        behaveResult = BehaveResult.Failure;
        break;
    }
    this.activeID = -1;
    this.activeStringParameter = string.Empty;
    this.activeFloatParameter = 0.0f;
    return behaveResult;
  }

  /// <summary>
  /// When a reset forward exists for the id, it runs in place of the agent's Reset. On that early
  /// return only activeID is cleared. Unknown ids fall through to the agent's Reset without
  /// logging.
  /// </summary>
  public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter)
  {
    this.activeID = id;
    this.activeStringParameter = stringParameter;
    this.activeFloatParameter = floatParameter;
    switch (id)
    {
      case 14:
        if (this.ARFCheckHpMore != null)
        {
          this.ARFCheckHpMore(sender);
          this.activeID = -1;
          return;
        }
        break;
      case 49:
        if (this.ARFIsInGate != null)
        {
          this.ARFIsInGate(sender);
          this.activeID = -1;
          return;
        }
        break;
      case 91:
        if (this.ARFUnRetreat != null)
        {
          this.ARFUnRetreat(sender);
          this.activeID = -1;
          return;
        }
        break;
    }
    sender.ActiveAgent.Reset(sender);
    this.activeID = -1;
    this.activeStringParameter = string.Empty;
    this.activeFloatParameter = 0.0f;
  }

  /// <summary>
  /// Returns false for any id this tree does not use, leaving every field unchanged; passing null
  /// for a known id clears that forward.
  /// </summary>
  public override bool SetInitForward(int id, TickForward init)
  {
    switch (id)
    {
      case 14:
        this.AIFCheckHpMore = init;
        return true;
      case 49:
        this.AIFIsInGate = init;
        return true;
      case 91:
        this.AIFUnRetreat = init;
        return true;
      default:
        return false;
    }
  }

  public override bool SetTickForward(int id, TickForward tick)
  {
    switch (id)
    {
      case 14:
        this.ATFCheckHpMore = tick;
        return true;
      case 49:
        this.ATFIsInGate = tick;
        return true;
      case 91:
        this.ATFUnRetreat = tick;
        return true;
      default:
        return false;
    }
  }

  public override bool SetResetForward(int id, ResetForward reset)
  {
    switch (id)
    {
      case 14:
        this.ARFCheckHpMore = reset;
        return true;
      case 49:
        this.ARFIsInGate = reset;
        return true;
      case 91:
        this.ARFUnRetreat = reset;
        return true;
      default:
        return false;
    }
  }

  /// <summary>
  /// A null target does nothing; otherwise each of the three action ids is passed with its name to
  /// the three-argument overload.
  /// </summary>
  public override void ReflectForwards(object target)
  {
    if (target == null)
      return;
    this.ReflectForwards(target, 14, "CheckHpMoreAction");
    this.ReflectForwards(target, 49, "IsInGateAction");
    this.ReflectForwards(target, 91, "UnRetreatAction");
  }

  /// <summary>
  /// Passes each of the nine forward fields by reference to Resources.ClearDelegate together with
  /// target, so that helper may change any of them.
  /// </summary>
  public override void ResetForwards(object target)
  {
    Resources.ClearDelegate<TickForward>(ref this.AIFCheckHpMore, target);
    Resources.ClearDelegate<TickForward>(ref this.ATFCheckHpMore, target);
    Resources.ClearDelegate<ResetForward>(ref this.ARFCheckHpMore, target);
    Resources.ClearDelegate<TickForward>(ref this.AIFIsInGate, target);
    Resources.ClearDelegate<TickForward>(ref this.ATFIsInGate, target);
    Resources.ClearDelegate<ResetForward>(ref this.ARFIsInGate, target);
    Resources.ClearDelegate<TickForward>(ref this.AIFUnRetreat, target);
    Resources.ClearDelegate<TickForward>(ref this.ATFUnRetreat, target);
    Resources.ClearDelegate<ResetForward>(ref this.ARFUnRetreat, target);
  }

  /// <summary>
  /// rst0 records that leaf 0 has ticked since its last reset, so Reset0 calls ResetAgent only when
  /// there is something to reset; init0 marks that the next tick starts the action afresh.
  /// </summary>
  private bool rst0 = false;
  private bool init0 = true;

  /// <summary>
  /// Ticks action 14 with float parameter 0.99. While the result is Running, init0 stays false so
  /// the next tick continues the action instead of restarting it. Success or Failure resets the
  /// leaf, which sets init0 back to true.
  /// </summary>
  private BehaveResult Tick0(Tree sender)
  {
    this.rst0 = true;
    this.SetActiveComponent(0);
    BehaveResult behaveResult = sender.TickAgent(14, this.init0, sender, string.Empty, 0.99f);
    sender.LastTickedAction = 14;
    this.init0 = behaveResult != BehaveResult.Running;
    if (behaveResult == BehaveResult.Success)
    {
      this.Reset0(sender);
      return BehaveResult.Success;
    }
    if (behaveResult != BehaveResult.Failure)
      return BehaveResult.Running;
    this.Reset0(sender);
    return BehaveResult.Failure;
  }

  private void Reset0(Tree sender)
  {
    if (!this.rst0)
      return;
    this.init0 = true;
    sender.ResetAgent(14, sender, string.Empty, 0.99f);
    this.rst0 = false;
  }

  private bool rst1 = false;
  private bool init1 = true;

  /// <summary>
  /// Same leaf pattern as Tick0, for action 91 with float parameter 0.
  /// </summary>
  private BehaveResult Tick1(Tree sender)
  {
    this.rst1 = true;
    this.SetActiveComponent(1);
    BehaveResult behaveResult = sender.TickAgent(91, this.init1, sender, string.Empty, 0.0f);
    sender.LastTickedAction = 91;
    this.init1 = behaveResult != BehaveResult.Running;
    if (behaveResult == BehaveResult.Success)
    {
      this.Reset1(sender);
      return BehaveResult.Success;
    }
    if (behaveResult != BehaveResult.Failure)
      return BehaveResult.Running;
    this.Reset1(sender);
    return BehaveResult.Failure;
  }

  private void Reset1(Tree sender)
  {
    if (!this.rst1)
      return;
    this.init1 = true;
    sender.ResetAgent(91, sender, string.Empty, 0.0f);
    this.rst1 = false;
  }

  private bool rst2 = false;
  private bool init2 = true;

  /// <summary>
  /// Same leaf pattern as Tick0, for action 49 with float parameter 0; this is the first step of
  /// the sequence.
  /// </summary>
  private BehaveResult Tick2(Tree sender)
  {
    this.rst2 = true;
    this.SetActiveComponent(2);
    BehaveResult behaveResult = sender.TickAgent(49, this.init2, sender, string.Empty, 0.0f);
    sender.LastTickedAction = 49;
    this.init2 = behaveResult != BehaveResult.Running;
    if (behaveResult == BehaveResult.Success)
    {
      this.Reset2(sender);
      return BehaveResult.Success;
    }
    if (behaveResult != BehaveResult.Failure)
      return BehaveResult.Running;
    this.Reset2(sender);
    return BehaveResult.Failure;
  }

  private void Reset2(Tree sender)
  {
    if (!this.rst2)
      return;
    this.init2 = true;
    sender.ResetAgent(49, sender, string.Empty, 0.0f);
    this.rst2 = false;
  }

  /// <summary>
  /// Position in the sequence: 0 runs Tick2 (49), 1 runs Tick0 (14), 2 runs Tick1 (91), and any
  /// value of 3 or more counts as finished.
  /// </summary>
  private int idx3 = 0;
  private bool rst3 = false;

  /// <summary>
  /// Works as a sequence. Trace: with idx3 0, Tick2 returns Success, idx3 becomes 1, and the
  /// recursive call ticks Tick0 within the same Tick. If Tick0 returns Running, Running is returned
  /// and the next Tick resumes at idx3 1. If any step fails, the whole sequence resets and returns
  /// Failure. After Tick1 succeeds, idx3 reaches 3, the sequence resets and returns Success.
  /// </summary>
  private BehaveResult Tick3(Tree sender)
  {
    this.rst3 = true;
    this.SetActiveComponent(3);
    BehaveResult behaveResult;
    switch (this.idx3)
    {
      case 0:
        behaveResult = this.Tick2(sender);
        break;
      case 1:
        behaveResult = this.Tick0(sender);
        break;
      case 2:
        behaveResult = this.Tick1(sender);
        break;
      // An out-of-range index resets the sequence and reports Success without ticking any leaf.
      default:
        this.Reset3(sender);
        return BehaveResult.Success;
    }
    switch (behaveResult)
    {
      case BehaveResult.Success:
        ++this.idx3;
        if (this.idx3 < 3)
        {
          // Every branch recurses the same way, so each successful step leads straight into the
          // next one in the same call.
          switch (this.idx3 - 1)
          {
            case 0:
              return this.Tick3(sender);
            case 1:
              return this.Tick3(sender);
            case 2:
              return this.Tick3(sender);
          }
        }
        else
        {
          this.Reset3(sender);
          return BehaveResult.Success;
        }
        break;
      case BehaveResult.Failure:
        this.Reset3(sender);
        return BehaveResult.Failure;
    }
    return BehaveResult.Running;
  }

  /// <summary>
  /// Sets idx3 back to 0 and resets the three leaves in sequence order; each leaf's own rst flag
  /// skips leaves that have not ticked since their last reset.
  /// </summary>
  private void Reset3(Tree sender)
  {
    if (!this.rst3)
      return;
    this.idx3 = 0;
    this.Reset2(sender);
    this.Reset0(sender);
    this.Reset1(sender);
    this.rst3 = false;
  }
}
