/// <summary>
/// Runs a fixed behaviour tree: if the IsDead action does not succeed it ticks the Skill action,
/// and if IsDead succeeds it ticks CanResurrect, ResurrectTimer and Resurrect in that order. Tick
/// enters at Tick0, a selector whose two children, Tick2 and Tick3, are sequences. Each leaf calls
/// back into sender.TickAgent with a numeric action id, which runs a forward delegate if one was
/// set, else a typed method on BAMiliBase_MiliBaseBehave, else the agent's generic Tick. Child
/// indices, per-leaf init flags and per-node reset flags are kept in fields between calls, so a
/// node that returns Running resumes on the next tick. A Reset that arrives during a tick is held
/// back until the tick has finished.
/// </summary>
public class BTMiliBaseT16 : Behave.Runtime.Tree
{
  /// <summary>
  /// Set by SetActiveComponent to the number of the node most recently entered during Tick; it is
  /// not cleared when the tick ends.
  /// </summary>
  int activeComponent = -1;
  int activeID = -1;
  string activeStringParameter = string.Empty;
  float activeFloatParameter;
  Behave.Runtime.IAgent activeAgent;
  object activeData;
  BLMiliBase.ContextType activeContext = BLMiliBase.ContextType.Unknown;
  BLMiliBase.ActionType lastTickedAction = BLMiliBase.ActionType.Unknown;
  BLMiliBase.DecoratorType lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
  Behave.Runtime.Tree activeReferenceTree;
  /// <summary>
  /// Holds Resources.Time from the start of the latest Tick call.
  /// </summary>
  float lastTickTime;
  int lastTicked;
  /// <summary>
  /// True only while Tick0 is running; Reset checks it to decide whether to defer.
  /// </summary>
  bool tickActive;
  /// <summary>
  /// Set by a Reset that arrives mid-tick; Tick checks it after Tick0 returns and performs the
  /// reset then.
  /// </summary>
  bool resetRequest;
  /// <summary>
  /// Stores the init argument of the latest TickAgent call, exposed through TickInit.
  /// </summary>
  bool init = false;
  /// <summary>
  /// Optional per-action delegates. AIF ones run once when an action starts, ATF ones run on every
  /// tick of it, ARF ones replace the reset call; each one that is null makes the dispatch fall
  /// back to the agent.
  /// </summary>
  Behave.Runtime.TickForward AIFIsDead;
  Behave.Runtime.TickForward ATFIsDead;
  Behave.Runtime.ResetForward ARFIsDead;
  Behave.Runtime.TickForward AIFSkill;
  Behave.Runtime.TickForward ATFSkill;
  Behave.Runtime.ResetForward ARFSkill;
  Behave.Runtime.TickForward AIFCanResurrect;
  Behave.Runtime.TickForward ATFCanResurrect;
  Behave.Runtime.ResetForward ARFCanResurrect;
  Behave.Runtime.TickForward AIFResurrectTimer;
  Behave.Runtime.TickForward ATFResurrectTimer;
  Behave.Runtime.ResetForward ARFResurrectTimer;
  Behave.Runtime.TickForward AIFResurrect;
  Behave.Runtime.TickForward ATFResurrect;
  Behave.Runtime.ResetForward ARFResurrect;
  /// <summary>
  /// Init flag of each leaf node, passed to TickAgent. It stays false while the leaf returns
  /// Running, so the action's init step runs only when the leaf starts fresh.
  /// </summary>
  bool init1 = true;
  bool init4 = true;
  bool init5 = true;
  bool init7 = true;
  bool init8 = true;
  bool init9 = true;
  /// <summary>
  /// idx0 is the selector child being tried (0 = Tick2, 1 = Tick3). Each rstN flag is set when node
  /// N is ticked and cleared by its reset, so ResetN does work only for nodes entered since their
  /// last reset.
  /// </summary>
  int idx0; bool rst0 = false;
  bool rst1 = false;
  bool rst2 = false;
  bool rst3 = false;
  bool rst4 = false;
  bool rst5 = false;
  /// <summary>
  /// idx6 is the current child of the Tick6 sequence: 0 = Tick7, 1 = Tick8, 2 = Tick5.
  /// </summary>
  int idx6; bool rst6 = false;
  bool rst7 = false;
  bool rst8 = false;
  bool rst9 = false;

  /// <summary>
  /// Calls Core.Init before base.Init(agent). When reflectAgent is true, forward delegates are
  /// bound from the agent object through ReflectForwards.
  /// </summary>
  internal BTMiliBaseT16(Behave.Runtime.IAgent agent, bool reflectAgent)
  {
    Behave.Runtime.Core.Init();
    base.Init(agent);
    if (reflectAgent)
    {
      ReflectForwards(agent);
    }
  }

  internal BTMiliBaseT16(Behave.Runtime.IAgent agent) : this(agent, true) {}

  /// <summary>
  /// Passes false, so no forwards are reflected; TickAgent and ResetAgent then reach this agent
  /// type through their typed-cast branches.
  /// </summary>
  internal BTMiliBaseT16(BAMiliBase_MiliBaseBehave agent) : this(agent, false) {}

  /// <summary>
  /// Only runs Core.Init; base.Init is not called and no agent is bound.
  /// </summary>
  internal BTMiliBaseT16()
  {
    Behave.Runtime.Core.Init();
  }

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

  public override int ActiveContext
  {
    get
    {
      return (int) activeContext;
    }
    set
    {
      activeContext = (BLMiliBase.ContextType) value;
    }
  }

  public override float Frequency
  {
    get
    {
      return 25;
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
      return (int) lastTickedAction;
    }
    set
    {
      // lastTicked mirrors whichever of LastTickedAction or LastTickedDecorator was set most
      // recently.
      lastTickedAction = (BLMiliBase.ActionType) value;
      lastTicked = (int) lastTickedAction;
    }
  }

  public override int LastTickedDecorator
  {
    get
    {
      return (int) lastTickedDecorator;
    }
    set
    {
      lastTickedDecorator = (BLMiliBase.DecoratorType) value;
      lastTicked = (int) lastTickedDecorator;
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
      return "Supply";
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

  public override Behave.Runtime.Tree ActiveReferenceTree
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
      return 70;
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

  /// <summary>
  /// Entering a node also clears activeReferenceTree.
  /// </summary>
  void SetActiveComponent(int id)
  {
    activeComponent = id;
    activeReferenceTree = null;
  }

  /// <summary>
  /// Publishes agent, data and time for the duration of the tick, runs the root node, then clears
  /// agent and data again. A reset requested while Tick0 ran is applied only after tickActive is
  /// false; otherwise Reset would just set the request again.
  /// </summary>
  public override Behave.Runtime.BehaveResult Tick(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    tickActive = true;
    activeAgent = agent;
    activeData = data;
    lastTickTime = Behave.Runtime.Resources.Time;
    Behave.Runtime.BehaveResult ___res = Tick0(sender);
    activeData = null;
    activeAgent = null;
    tickActive = false;
    if (resetRequest)
    {
      Reset(agent, sender, data);
    }
    return ___res;
  }

  /// <summary>
  /// Called while a tick is running, this only records the request, and Tick carries it out
  /// afterwards. Otherwise it resets the whole tree through Reset0 and returns the last-ticked
  /// markers and context to Unknown.
  /// </summary>
  public override void Reset(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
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
  /// Runs one leaf action by id. When init is true, the action's init step runs first, and a
  /// Failure there ends the call with Failure without ticking. The tick step tries the ATF delegate
  /// first, then the typed agent method, then the agent's generic Tick. The active id and
  /// parameters are visible through the properties only during this call.
  /// </summary>
  public override Behave.Runtime.BehaveResult TickAgent(int id, bool init, Behave.Runtime.Tree sender, string stringParameter, float floatParameter)
  { 
    Behave.Runtime.BehaveResult result = Behave.Runtime.BehaveResult.Success;
    activeID = id;
    // The init parameter hides the field, so this.init is needed to store it for TickInit.
    this.init = init;
    activeStringParameter = stringParameter;
    activeFloatParameter = floatParameter;
    switch (id) 
    {
      case 40:
        // Example: a leaf ticked first with init true and an AIFIsDead returning Failure gives
        // Failure, and ATFIsDead is never called.
        if (init)
        {
          if (AIFIsDead != null)
          {
            if (AIFIsDead(sender) == Behave.Runtime.BehaveResult.Failure)
            {
              result = Behave.Runtime.BehaveResult.Failure;
              break;
            }
          }
          else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsDeadAction(sender) == Behave.Runtime.BehaveResult.Failure)
          {
            result = Behave.Runtime.BehaveResult.Failure;
            break;
          }
        }
        if (ATFIsDead != null)
        {
          result = ATFIsDead(sender);
        }
        else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
        {
          result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsDeadAction(sender);
        }
        else
        {
          // Used when no tick delegate is set and the agent is not BAMiliBase_MiliBaseBehave.
          result = sender.ActiveAgent.Tick(sender);
        }
        break;
      case 89:
        if (init)
        {
          if (AIFSkill != null)
          {
            if (AIFSkill(sender) == Behave.Runtime.BehaveResult.Failure)
            {
              result = Behave.Runtime.BehaveResult.Failure;
              break;
            }
          }
          else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitSkillAction(sender) == Behave.Runtime.BehaveResult.Failure)
          {
            result = Behave.Runtime.BehaveResult.Failure;
            break;
          }
        }
        if (ATFSkill != null)
        {
          result = ATFSkill(sender);
        }
        else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
        {
          result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickSkillAction(sender);
        }
        else
        {
          result = sender.ActiveAgent.Tick(sender);
        }
        break;
      case 11:
        if (init)
        {
          if (AIFCanResurrect != null)
          {
            if (AIFCanResurrect(sender) == Behave.Runtime.BehaveResult.Failure)
            {
              result = Behave.Runtime.BehaveResult.Failure;
              break;
            }
          }
          else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitCanResurrectAction(sender) == Behave.Runtime.BehaveResult.Failure)
          {
            result = Behave.Runtime.BehaveResult.Failure;
            break;
          }
        }
        if (ATFCanResurrect != null)
        {
          result = ATFCanResurrect(sender);
        }
        else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
        {
          result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickCanResurrectAction(sender);
        }
        else
        {
          result = sender.ActiveAgent.Tick(sender);
        }
        break;
      case 79:
        if (init)
        {
          if (AIFResurrectTimer != null)
          {
            if (AIFResurrectTimer(sender) == Behave.Runtime.BehaveResult.Failure)
            {
              result = Behave.Runtime.BehaveResult.Failure;
              break;
            }
          }
          else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitResurrectTimerAction(sender) == Behave.Runtime.BehaveResult.Failure)
          {
            result = Behave.Runtime.BehaveResult.Failure;
            break;
          }
        }
        if (ATFResurrectTimer != null)
        {
          result = ATFResurrectTimer(sender);
        }
        else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
        {
          result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickResurrectTimerAction(sender);
        }
        else
        {
          result = sender.ActiveAgent.Tick(sender);
        }
        break;
      case 78:
        if (init)
        {
          if (AIFResurrect != null)
          {
            if (AIFResurrect(sender) == Behave.Runtime.BehaveResult.Failure)
            {
              result = Behave.Runtime.BehaveResult.Failure;
              break;
            }
          }
          else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitResurrectAction(sender) == Behave.Runtime.BehaveResult.Failure)
          {
            result = Behave.Runtime.BehaveResult.Failure;
            break;
          }
        }
        if (ATFResurrect != null)
        {
          result = ATFResurrect(sender);
        }
        else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
        {
          result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickResurrectAction(sender);
        }
        else
        {
          result = sender.ActiveAgent.Tick(sender);
        }
        break;
      // Any id other than 40, 89, 11, 79 or 78 is logged and fails.
      default:
        Behave.Runtime.Resources.LogError("Tree evaluation error: Invalid ID: " + id, new object[0]);
        result = Behave.Runtime.BehaveResult.Failure;
        break;
    }
    // The active id and parameters are reset after every dispatch, including the failure paths
    // that break out of the switch.
    activeID = -1;
    activeStringParameter = string.Empty;
    activeFloatParameter = 0;
    return result;
  }

  /// <summary>
  /// Resets one leaf action by id. If an ARF delegate is set, it alone runs and the method returns
  /// early, skipping the generic agent Reset. Otherwise the typed Reset method runs when the agent
  /// is BAMiliBase_MiliBaseBehave, and the agent's generic Reset always follows; an unknown id goes
  /// straight to the generic Reset.
  /// </summary>
  public override void ResetAgent(int id, Behave.Runtime.Tree sender, string stringParameter, float floatParameter)
  { 
    activeID = id;
    activeStringParameter = stringParameter;
    activeFloatParameter = floatParameter;
    switch (id) 
    {
      case 40:
        if (ARFIsDead != null)
        { 
          ARFIsDead(sender);
          activeID = -1;
          return;
        }
        else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
        {
          ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsDeadAction(sender);
        }
        break;
      case 89:
        if (ARFSkill != null)
        { 
          ARFSkill(sender);
          activeID = -1;
          return;
        }
        else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
        {
          ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetSkillAction(sender);
        }
        break;
      case 11:
        if (ARFCanResurrect != null)
        { 
          ARFCanResurrect(sender);
          activeID = -1;
          return;
        }
        else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
        {
          ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetCanResurrectAction(sender);
        }
        break;
      case 79:
        if (ARFResurrectTimer != null)
        { 
          ARFResurrectTimer(sender);
          activeID = -1;
          return;
        }
        else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
        {
          ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetResurrectTimerAction(sender);
        }
        break;
      case 78:
        if (ARFResurrect != null)
        { 
          ARFResurrect(sender);
          activeID = -1;
          return;
        }
        else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
        {
          ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetResurrectAction(sender);
        }
        break;
    }
    // Reached when no reset delegate handled the id, and after a typed reset as well.
    sender.ActiveAgent.Reset(sender);
    activeID = -1;
    activeStringParameter = string.Empty;
    activeFloatParameter = 0;
  }

  /// <summary>
  /// Returns false for an id this tree does not use, so callers can tell whether the delegate was
  /// stored; SetTickForward and SetResetForward follow the same rule.
  /// </summary>
  public override bool SetInitForward(int id, Behave.Runtime.TickForward init)
  { 
    switch (id) 
    {
      case 40:
        AIFIsDead = init;
        break;
      case 89:
        AIFSkill = init;
        break;
      case 11:
        AIFCanResurrect = init;
        break;
      case 79:
        AIFResurrectTimer = init;
        break;
      case 78:
        AIFResurrect = init;
        break;
      default:
        return false;
    }
    return true;
  }

  public override bool SetTickForward(int id, Behave.Runtime.TickForward tick)
  { 
    switch (id) 
    {
      case 40:
        ATFIsDead = tick;
        break;
      case 89:
        ATFSkill = tick;
        break;
      case 11:
        ATFCanResurrect = tick;
        break;
      case 79:
        ATFResurrectTimer = tick;
        break;
      case 78:
        ATFResurrect = tick;
        break;
      default:
        return false;
    }
    return true;
  }

  public override bool SetResetForward(int id, Behave.Runtime.ResetForward reset)
  { 
    switch (id) 
    {
      case 40:
        ARFIsDead = reset;
        break;
      case 89:
        ARFSkill = reset;
        break;
      case 11:
        ARFCanResurrect = reset;
        break;
      case 79:
        ARFResurrectTimer = reset;
        break;
      case 78:
        ARFResurrect = reset;
        break;
      default:
        return false;
    }
    return true;
  }

  /// <summary>
  /// Passes each of the five action ids with its action name to the base overload; a null target
  /// binds nothing.
  /// </summary>
  public override void ReflectForwards(object target)
  {
    if (target != null)
    {
      base.ReflectForwards(target, 40, "IsDeadAction");
      base.ReflectForwards(target, 89, "SkillAction");
      base.ReflectForwards(target, 11, "CanResurrectAction");
      base.ReflectForwards(target, 79, "ResurrectTimerAction");
      base.ReflectForwards(target, 78, "ResurrectAction");
    }
  }

  /// <summary>
  /// Hands every one of the fifteen delegate fields by reference to ClearDelegate with the same
  /// target.
  /// </summary>
  public override void ResetForwards(object target)
  {
    Behave.Runtime.Resources.ClearDelegate(ref AIFIsDead, target);
    Behave.Runtime.Resources.ClearDelegate(ref ATFIsDead, target);
    Behave.Runtime.Resources.ClearDelegate(ref ARFIsDead, target);
    Behave.Runtime.Resources.ClearDelegate(ref AIFSkill, target);
    Behave.Runtime.Resources.ClearDelegate(ref ATFSkill, target);
    Behave.Runtime.Resources.ClearDelegate(ref ARFSkill, target);
    Behave.Runtime.Resources.ClearDelegate(ref AIFCanResurrect, target);
    Behave.Runtime.Resources.ClearDelegate(ref ATFCanResurrect, target);
    Behave.Runtime.Resources.ClearDelegate(ref ARFCanResurrect, target);
    Behave.Runtime.Resources.ClearDelegate(ref AIFResurrectTimer, target);
    Behave.Runtime.Resources.ClearDelegate(ref ATFResurrectTimer, target);
    Behave.Runtime.Resources.ClearDelegate(ref ARFResurrectTimer, target);
    Behave.Runtime.Resources.ClearDelegate(ref AIFResurrect, target);
    Behave.Runtime.Resources.ClearDelegate(ref ATFResurrect, target);
    Behave.Runtime.Resources.ClearDelegate(ref ARFResurrect, target);
  }

  /// <summary>
  /// Root selector: it tries Tick2, and if that fails it tries Tick3. The first Success resets the
  /// subtree and returns Success. A Running child leaves idx0 where it is, so the next tick resumes
  /// that child directly.
  /// </summary>
  Behave.Runtime.BehaveResult Tick0(Behave.Runtime.Tree sender)
  {
    rst0 = true;
    SetActiveComponent(0);
    Behave.Runtime.BehaveResult ___res = Behave.Runtime.BehaveResult.Failure;
    // An index past the children means the selector is exhausted, so it resets and fails.
    switch(idx0)
    {
      case 0:
        ___res = Tick2(sender);
        break;
      case 1:
        ___res = Tick3(sender);
        break;
      default:
        Reset0(sender);
        return Behave.Runtime.BehaveResult.Failure;
    }
    switch (___res)
    {
      case Behave.Runtime.BehaveResult.Failure:
        // After a failure the index advances and the method calls itself at once, so the next
        // child runs in the same tick. Example: Tick2 fails, idx0 becomes 1, and Tick3 is tried
        // now; if it also fails, idx0 becomes 2 and the result is Failure.
        idx0++;
        if (idx0 >= 2)
        {
          Reset0(sender);
          return Behave.Runtime.BehaveResult.Failure;
        }
        switch ((idx0 - 1))
        {
          case 0:
            return Tick0(sender);
          case 1:
            return Tick0(sender);
        }
        return Behave.Runtime.BehaveResult.Running;
      // A successful child resets the whole selector, so the next tick starts again at Tick2.
      case Behave.Runtime.BehaveResult.Success:
        Reset0(sender);
        return Behave.Runtime.BehaveResult.Success;
    }
    return Behave.Runtime.BehaveResult.Running;
  }

  /// <summary>
  /// The rst0 guard makes repeated resets cheap: children are reset only once after being ticked.
  /// </summary>
  void Reset0(Behave.Runtime.Tree sender)
  {
    if (!rst0)
    {
      return;
    }
    idx0 = 0;
    Reset2(sender);
    Reset3(sender);
    rst0 = false;
  }

  /// <summary>
  /// Inverted IsDead leaf: an action Success becomes Failure and a Failure becomes Success, while
  /// Running passes through unchanged.
  /// </summary>
  Behave.Runtime.BehaveResult Tick1(Behave.Runtime.Tree sender)
  {
    rst1 = true;
    SetActiveComponent(1);
    Behave.Runtime.BehaveResult ___res = sender.TickAgent(40, init1, sender, string.Empty, 0);
    sender.LastTickedAction = 40;
    // init1 stays false while Running so the next tick continues the action without
    // re-initialising it.
    init1 = (___res != Behave.Runtime.BehaveResult.Running);
    if (___res == Behave.Runtime.BehaveResult.Success)
    {
      Reset1(sender);
      return Behave.Runtime.BehaveResult.Failure;
    }
    if (___res == Behave.Runtime.BehaveResult.Failure)
    {
      Reset1(sender);
      return Behave.Runtime.BehaveResult.Success;
    }
    return Behave.Runtime.BehaveResult.Running;
  }

  /// <summary>
  /// Restores the init flag and resets action 40 through the sender; the same pattern is used by
  /// Reset4, Reset5, Reset7, Reset8 and Reset9.
  /// </summary>
  void Reset1(Behave.Runtime.Tree sender)
  {
    if (!rst1)
    {
      return;
    }
    init1 = true;
    sender.ResetAgent(40, sender, string.Empty, 0);
    rst1 = false;
  }

  /// <summary>
  /// Sequence of inverted IsDead then Skill. IsDead is re-evaluated on every tick, even while Skill
  /// is Running, because Tick2 keeps no child index.
  /// </summary>
  Behave.Runtime.BehaveResult Tick2(Behave.Runtime.Tree sender)
  {
    rst2 = true;
    SetActiveComponent(2);
    switch (Tick1(sender))
    {
      case Behave.Runtime.BehaveResult.Failure:
        Reset2(sender);
        return Behave.Runtime.BehaveResult.Failure;
      case Behave.Runtime.BehaveResult.Running:
        return Behave.Runtime.BehaveResult.Running;
    }
    // Reached only when Tick1 succeeded, that is when the IsDead action failed; the Skill result
    // becomes this node's result.
    return Tick9(sender);
  }

  void Reset2(Behave.Runtime.Tree sender)
  {
    if (!rst2)
    {
      return;
    }
    Reset9(sender);
    Reset1(sender);
    rst2 = false;
  }

  /// <summary>
  /// Sequence of IsDead (not inverted) then the Tick6 resurrection sequence. Example: IsDead fails,
  /// Tick3 fails, and Tick0 reports Failure after both branches.
  /// </summary>
  Behave.Runtime.BehaveResult Tick3(Behave.Runtime.Tree sender)
  {
    rst3 = true;
    SetActiveComponent(3);
    switch (Tick4(sender))
    {
      case Behave.Runtime.BehaveResult.Failure:
        Reset3(sender);
        return Behave.Runtime.BehaveResult.Failure;
      case Behave.Runtime.BehaveResult.Running:
        return Behave.Runtime.BehaveResult.Running;
    }
    // Reached only when IsDead succeeded.
    return Tick6(sender);
  }

  void Reset3(Behave.Runtime.Tree sender)
  {
    if (!rst3)
    {
      return;
    }
    Reset6(sender);
    Reset4(sender);
    rst3 = false;
  }

  /// <summary>
  /// Plain leaf for action 40. It passes the action result through and resets itself on Success or
  /// Failure so the next run re-initialises.
  /// </summary>
  Behave.Runtime.BehaveResult Tick4(Behave.Runtime.Tree sender)
  {
    rst4 = true;
    SetActiveComponent(4);
    Behave.Runtime.BehaveResult ___res = sender.TickAgent(40, init4, sender, string.Empty, 0);
    sender.LastTickedAction = 40;
    init4 = (___res != Behave.Runtime.BehaveResult.Running);
    if (___res == Behave.Runtime.BehaveResult.Success)
    {
      Reset4(sender);
      return Behave.Runtime.BehaveResult.Success;
    }
    if (___res == Behave.Runtime.BehaveResult.Failure)
    {
      Reset4(sender);
      return Behave.Runtime.BehaveResult.Failure;
    }
    return Behave.Runtime.BehaveResult.Running;
  }

  void Reset4(Behave.Runtime.Tree sender)
  {
    if (!rst4)
    {
      return;
    }
    init4 = true;
    sender.ResetAgent(40, sender, string.Empty, 0);
    rst4 = false;
  }

  /// <summary>
  /// Leaf for action 78, the last step of the Tick6 sequence.
  /// </summary>
  Behave.Runtime.BehaveResult Tick5(Behave.Runtime.Tree sender)
  {
    rst5 = true;
    SetActiveComponent(5);
    Behave.Runtime.BehaveResult ___res = sender.TickAgent(78, init5, sender, string.Empty, 0);
    sender.LastTickedAction = 78;
    init5 = (___res != Behave.Runtime.BehaveResult.Running);
    if (___res == Behave.Runtime.BehaveResult.Success)
    {
      Reset5(sender);
      return Behave.Runtime.BehaveResult.Success;
    }
    if (___res == Behave.Runtime.BehaveResult.Failure)
    {
      Reset5(sender);
      return Behave.Runtime.BehaveResult.Failure;
    }
    return Behave.Runtime.BehaveResult.Running;
  }

  void Reset5(Behave.Runtime.Tree sender)
  {
    if (!rst5)
    {
      return;
    }
    init5 = true;
    sender.ResetAgent(78, sender, string.Empty, 0);
    rst5 = false;
  }

  /// <summary>
  /// Sequence over CanResurrect, ResurrectTimer and Resurrect. A Success moves idx6 on and runs the
  /// next child in the same tick. A Failure resets and fails the sequence. A Running child keeps
  /// idx6, so the next tick resumes at that step instead of re-checking earlier ones.
  /// </summary>
  Behave.Runtime.BehaveResult Tick6(Behave.Runtime.Tree sender)
  {
    rst6 = true;
    SetActiveComponent(6);
    Behave.Runtime.BehaveResult ___res = Behave.Runtime.BehaveResult.Success;
    switch(idx6)
    {
      case 0:
        ___res = Tick7(sender);
        break;
      case 1:
        ___res = Tick8(sender);
        break;
      case 2:
        ___res = Tick5(sender);
        break;
      default:
        Reset6(sender);
        return Behave.Runtime.BehaveResult.Success;
    }
    switch (___res)
    {
      case Behave.Runtime.BehaveResult.Success:
        idx6++;
        // Example: Resurrect succeeds at idx6 = 2, idx6 becomes 3, and the sequence resets and
        // returns Success.
        if (idx6 >= 3)
        {
          Reset6(sender);
          return Behave.Runtime.BehaveResult.Success;
        }
        switch ((idx6 - 1))
        {
          case 0:
            return Tick6(sender);
          case 1:
            return Tick6(sender);
          case 2:
            return Tick6(sender);
        }
        return Behave.Runtime.BehaveResult.Running;
      case Behave.Runtime.BehaveResult.Failure:
        Reset6(sender);
        return Behave.Runtime.BehaveResult.Failure;
    }
    return Behave.Runtime.BehaveResult.Running;
  }

  /// <summary>
  /// Resets the three children in the order Tick7, Tick8, Tick5, each only if its own rst flag is
  /// set.
  /// </summary>
  void Reset6(Behave.Runtime.Tree sender)
  {
    if (!rst6)
    {
      return;
    }
    idx6 = 0;
    Reset7(sender);
    Reset8(sender);
    Reset5(sender);
    rst6 = false;
  }

  /// <summary>
  /// Leaf for action 11, the first step of the resurrection sequence; a Failure here fails Tick6
  /// before the timer is ticked.
  /// </summary>
  Behave.Runtime.BehaveResult Tick7(Behave.Runtime.Tree sender)
  {
    rst7 = true;
    SetActiveComponent(7);
    Behave.Runtime.BehaveResult ___res = sender.TickAgent(11, init7, sender, string.Empty, 0);
    sender.LastTickedAction = 11;
    init7 = (___res != Behave.Runtime.BehaveResult.Running);
    if (___res == Behave.Runtime.BehaveResult.Success)
    {
      Reset7(sender);
      return Behave.Runtime.BehaveResult.Success;
    }
    if (___res == Behave.Runtime.BehaveResult.Failure)
    {
      Reset7(sender);
      return Behave.Runtime.BehaveResult.Failure;
    }
    return Behave.Runtime.BehaveResult.Running;
  }

  void Reset7(Behave.Runtime.Tree sender)
  {
    if (!rst7)
    {
      return;
    }
    init7 = true;
    sender.ResetAgent(11, sender, string.Empty, 0);
    rst7 = false;
  }

  /// <summary>
  /// Leaf for action 79. While it returns Running, Tick6 keeps idx6 at 1 and re-enters here on
  /// later ticks.
  /// </summary>
  Behave.Runtime.BehaveResult Tick8(Behave.Runtime.Tree sender)
  {
    rst8 = true;
    SetActiveComponent(8);
    Behave.Runtime.BehaveResult ___res = sender.TickAgent(79, init8, sender, string.Empty, 0);
    sender.LastTickedAction = 79;
    init8 = (___res != Behave.Runtime.BehaveResult.Running);
    if (___res == Behave.Runtime.BehaveResult.Success)
    {
      Reset8(sender);
      return Behave.Runtime.BehaveResult.Success;
    }
    if (___res == Behave.Runtime.BehaveResult.Failure)
    {
      Reset8(sender);
      return Behave.Runtime.BehaveResult.Failure;
    }
    return Behave.Runtime.BehaveResult.Running;
  }

  void Reset8(Behave.Runtime.Tree sender)
  {
    if (!rst8)
    {
      return;
    }
    init8 = true;
    sender.ResetAgent(79, sender, string.Empty, 0);
    rst8 = false;
  }

  /// <summary>
  /// Leaf for action 89, reached only through Tick2 after the inverted IsDead check succeeds.
  /// </summary>
  Behave.Runtime.BehaveResult Tick9(Behave.Runtime.Tree sender)
  {
    rst9 = true;
    SetActiveComponent(9);
    Behave.Runtime.BehaveResult ___res = sender.TickAgent(89, init9, sender, string.Empty, 0);
    sender.LastTickedAction = 89;
    init9 = (___res != Behave.Runtime.BehaveResult.Running);
    if (___res == Behave.Runtime.BehaveResult.Success)
    {
      Reset9(sender);
      return Behave.Runtime.BehaveResult.Success;
    }
    if (___res == Behave.Runtime.BehaveResult.Failure)
    {
      Reset9(sender);
      return Behave.Runtime.BehaveResult.Failure;
    }
    return Behave.Runtime.BehaveResult.Running;
  }

  void Reset9(Behave.Runtime.Tree sender)
  {
    if (!rst9)
    {
      return;
    }
    init9 = true;
    sender.ResetAgent(89, sender, string.Empty, 0);
    rst9 = false;
  }
}
