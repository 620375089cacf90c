/*
 * Behavior tree named "Army/NotAutoCore", built on the Behave runtime's Tree base class. Each Tick
 * call runs one pass from Tick8, and for that span it holds the agent, data and tick time in
 * fields so node code and the Active* properties can read them; it clears them afterwards. Reset
 * walks the tree through Reset8 in the same way, but a Reset that arrives while a tick is running
 * is only flagged, and it runs once Tick returns. Numbered fields hold per-node state, and
 * SetActiveComponent maps selected node ids to the tree instances exposed through
 * ActiveReferenceTree.
 */
using System; // BTMiliBaseT10.cs
using Behave.Runtime;
using Resources = Behave.Runtime.Resources;

public partial class BTMiliBaseT10 : Tree
{
  float activeFloatParameter;
  /// <summary>
  /// Non-null only during a Tick or Reset call; both methods null it again before returning, so
  /// ActiveAgent reads null between calls.
  /// </summary>
  IAgent activeAgent;
  object activeData;
  Tree activeReferenceTree;
  float lastTickTime;
  int lastTicked;
  /// <summary>
  /// True only while Tick is executing; Reset reads it to decide whether to run now or defer.
  /// </summary>
  bool tickActive;
  /// <summary>
  /// Set by a Reset that arrives mid-tick; Tick checks it after clearing tickActive and runs the
  /// deferred reset then.
  /// </summary>
  bool resetRequest;
  bool init;
  /// <summary>
  /// Delegates come in groups of three per named node: two TickForward fields (the AIF and ATF
  /// prefixes) and one ResetForward field (the ARF prefix).
  /// </summary>
  TickForward AIFIdle;
  TickForward ATFIdle;
  ResetForward ARFIdle;
  TickForward AIFIsHold;
  TickForward ATFIsHold;
  ResetForward ARFIsHold;
  TickForward AIFMove;
  TickForward ATFMove;
  ResetForward ARFMove;
  TickForward AIFSetSupplyPos;
  TickForward ATFSetSupplyPos;
  ResetForward ARFSetSupplyPos;
  TickForward AIFIsInExitRange;
  TickForward ATFIsInExitRange;
  ResetForward ARFIsInExitRange;
  TickForward AIFRetreat;
  TickForward ATFRetreat;
  ResetForward ARFRetreat;
  TickForward AIFIsInGate;
  TickForward ATFIsInGate;
  ResetForward ARFIsInGate;
  TickForward AIFIsTargetCanAttack;
  TickForward ATFIsTargetCanAttack;
  ResetForward ARFIsTargetCanAttack;
  TickForward AIFSelectTarget;
  TickForward ATFSelectTarget;
  ResetForward ARFSelectTarget;
  TickForward AIFUpdateTargetPos;
  TickForward ATFUpdateTargetPos;
  ResetForward ARFUpdateTargetPos;
  TickForward AIFChangeTarget;
  TickForward ATFChangeTarget;
  ResetForward ARFChangeTarget;
  TickForward AIFIsInAttackRange;
  TickForward ATFIsInAttackRange;
  ResetForward ARFIsInAttackRange;
  TickForward AIFAttackCast;
  TickForward ATFAttackCast;
  ResetForward ARFAttackCast;
  TickForward AIFMoveToAttack;
  TickForward ATFMoveToAttack;
  ResetForward ARFMoveToAttack;
  TickForward AIFNeedPatrol;
  TickForward ATFNeedPatrol;
  ResetForward ARFNeedPatrol;
  TickForward AIFhasNextPatrolPoint;
  TickForward ATFhasNextPatrolPoint;
  ResetForward ARFhasNextPatrolPoint;
  TickForward AIFPatrolStayTimeOver;
  TickForward ATFPatrolStayTimeOver;
  ResetForward ARFPatrolStayTimeOver;
  TickForward AIFIsPatrolComplete;
  TickForward ATFIsPatrolComplete;
  ResetForward ARFIsPatrolComplete;
  TickForward AIFSetNextPatrolPos;
  TickForward ATFSetNextPatrolPos;
  ResetForward ARFSetNextPatrolPos;
  TickForward AIFSetAttacker;
  TickForward ATFSetAttacker;
  ResetForward ARFSetAttacker;
  TickForward AIFNeedFollow;
  TickForward ATFNeedFollow;
  ResetForward ARFNeedFollow;
  TickForward AIFUpdateFollowPos;
  TickForward ATFUpdateFollowPos;
  ResetForward ARFUpdateFollowPos;
  TickForward AIFFollowOffset;
  TickForward ATFFollowOffset;
  ResetForward ARFFollowOffset;
  TickForward AIFIsPatrolCompleteHide;
  TickForward ATFIsPatrolCompleteHide;
  ResetForward ARFIsPatrolCompleteHide;
  TickForward AIFHide;
  TickForward ATFHide;
  ResetForward ARFHide;
  TickForward AIFIsSelfSideNotCurrent;
  TickForward ATFIsSelfSideNotCurrent;
  ResetForward ARFIsSelfSideNotCurrent;
  TickForward AIFIsCurrentPatrolPosComplete;
  TickForward ATFIsCurrentPatrolPosComplete;
  ResetForward ARFIsCurrentPatrolPosComplete;
  TickForward AIFAttackBefore;
  TickForward ATFAttackBefore;
  ResetForward ARFAttackBefore;
  TickForward AIFHasAttackSkill;
  TickForward ATFHasAttackSkill;
  ResetForward ARFHasAttackSkill;
  TickForward AIFHasItemTarget;
  TickForward ATFHasItemTarget;
  ResetForward ARFHasItemTarget;
  TickForward AIFCheckHpMore;
  TickForward ATFCheckHpMore;
  ResetForward ARFCheckHpMore;
  TickForward AIFHasItemOnPath;
  TickForward ATFHasItemOnPath;
  ResetForward ARFHasItemOnPath;
  TickForward AIFSetItemPos;
  TickForward ATFSetItemPos;
  ResetForward ARFSetItemPos;
  TickForward AIFFollow;
  TickForward ATFFollow;
  ResetForward ARFFollow;
  TickForward AIFPatrol;
  TickForward ATFPatrol;
  ResetForward ARFPatrol;
  TickForward AIFIsHasMoveOrder;
  TickForward ATFIsHasMoveOrder;
  ResetForward ARFIsHasMoveOrder;
  TickForward AIFUpdateMovePos;
  TickForward ATFUpdateMovePos;
  ResetForward ARFUpdateMovePos;
  TickForward AIFMoveOrderComplete;
  TickForward ATFMoveOrderComplete;
  ResetForward ARFMoveOrderComplete;
  TickForward AIFIsHasAttackOrder;
  TickForward ATFIsHasAttackOrder;
  ResetForward ARFIsHasAttackOrder;
  TickForward AIFAttackOrderComplete;
  TickForward ATFAttackOrderComplete;
  ResetForward ARFAttackOrderComplete;
  TickForward AIFIsNotAutoToAuto;
  TickForward ATFIsNotAutoToAuto;
  ResetForward ARFIsNotAutoToAuto;
  TickForward AIFNotAutoToAutoTimer;
  TickForward ATFNotAutoToAutoTimer;
  ResetForward ARFNotAutoToAutoTimer;
  TickForward AIFIsMoBa;
  TickForward ATFIsMoBa;
  ResetForward ARFIsMoBa;
  TickForward AIFIsHasRetreatOrder;
  TickForward ATFIsHasRetreatOrder;
  ResetForward ARFIsHasRetreatOrder;
  TickForward AIFIsHasMoveAttackOrder;
  TickForward ATFIsHasMoveAttackOrder;
  ResetForward ARFIsHasMoveAttackOrder;
  TickForward AIFMoveAttackOrderComplete;
  TickForward ATFMoveAttackOrderComplete;
  ResetForward ARFMoveAttackOrderComplete;
  /// <summary>
  /// Numbered state fields: the idx ones are ints and the rst ones are bools, numbered on the same
  /// scheme as the init and ref fields below.
  /// </summary>
  int idx0;
  bool rst0;
  int idx1;
  bool rst1;
  bool rst2;
  bool rst3;
  int idx4;
  bool rst4;
  bool rst5;
  bool rst6;
  bool rst7;
  int idx8;
  bool rst8;
  bool rst9;
  bool rst10;
  int idx11;
  bool rst11;
  bool rst12;
  bool rst13;
  bool rst14;
  bool rst15;
  bool rst16;
  bool rst17;
  bool rst18;
  int idx19;
  bool rst19;
  bool rst20;
  bool rst21;
  bool rst22;
  bool rst23;
  int idx24;
  bool rst24;
  bool rst25;
  bool rst26;
  int idx27;
  bool rst27;
  bool rst28;
  int idx29;
  bool rst29;
  bool rst30;
  bool rst31;
  bool rst32;
  bool comp33_0;
  bool comp33_1;
  bool rst33;
  int idx34;
  bool rst34;
  bool rst35;
  int idx36;
  bool rst36;
  bool rst37;
  bool rst38;
  bool rst39;
  bool rst40;
  bool rst41;
  bool rst42;
  bool rst43;
  bool rst44;
  bool rst45;
  bool rst46;
  bool rst47;
  int idx48;
  bool rst48;
  bool rst49;
  bool rst50;
  int idx51;
  bool rst51;
  bool rst52;
  bool rst53;
  bool rst54;
  int idx55;
  bool rst55;
  bool rst56;
  bool rst57;
  int idx58;
  bool rst58;
  bool rst59;
  bool rst60;
  int idx61;
  bool rst61;
  bool rst62;
  bool rst63;
  bool rst64;
  bool rst65;
  bool rst66;
  bool rst67;
  bool rst68;
  bool rst69;
  bool rst70;
  bool rst71;
  bool rst72;
  bool rst73;
  bool rst74;
  bool rst75;
  
  /// <summary>
  /// Sets every tracking field back to its start value, then initializes the runtime core before
  /// calling base.Init with the agent. ReflectForwards runs only when reflectAgent is true.
  /// </summary>
  internal BTMiliBaseT10(Behave.Runtime.IAgent agent, bool reflectAgent)
  {
    activeComponent = -1;
    activeID = -1;
    activeStringParameter = string.Empty;
    activeContext = BLMiliBase.ContextType.Unknown;
    lastTickedAction = BLMiliBase.ActionType.Unknown;
    lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
    
    
    // These init flags and ref trees already have field initializers; the assignments here run
    // after them, so the ref fields end up holding the instances created in this body.
    init2 = true;
    init3 = true;
    init5 = true;
    init6 = true;
    init10 = true;
    init14 = true;
    init15 = true;
    init16 = true;
    init17 = true;
    ref21 = new BTMiliBaseT9();
    ref22 = new BTMiliBaseT9();
    init25 = true;
    init26 = true;
    init28 = true;
    init31 = true;
    init32 = true;
    init35 = true;
    init38 = true;
    init39 = true;
    init40 = true;
    init42 = true;
    ref43 = new BTMiliBaseT12();
    ref44 = new BTMiliBaseT1();
    ref45 = new BTMiliBaseT0();
    init47 = true;
    init50 = true;
    ref52 = new BTMiliBaseT9();
    init53 = true;
    init54 = true;
    init57 = true;
    init60 = true;
    init62 = true;
    init63 = true;
    init64 = true;
    init65 = true;
    init66 = true;
    ref68 = new BTMiliBaseT9();
    init70 = true;
    init73 = true;
    init74 = true;
    init75 = true;
    // Core.Init comes before base.Init, so the runtime is set up before the tree registers the
    // agent.
    Behave.Runtime.Core.Init();
    base.Init(agent);
    if(reflectAgent)
    {
      ReflectForwards(agent);
    }
  }
  
  /// <summary>
  /// A plain IAgent always goes through ReflectForwards.
  /// </summary>
  internal BTMiliBaseT10(Behave.Runtime.IAgent agent) : this(agent, true)
  {
  }
  
  /// <summary>
  /// The BAMiliBase_MiliBaseBehave overload passes false, so ReflectForwards is skipped for that
  /// agent type.
  /// </summary>
  internal BTMiliBaseT10(BAMiliBase_MiliBaseBehave agent) : this((Behave.Runtime.IAgent)agent, false)
  {
  }
  
  /// <summary>
  /// Initial values match the ones the main constructor assigns, so the parameterless constructor,
  /// which sets none of them, still starts from the same state.
  /// </summary>
  int activeComponent = -1;
  int activeID = -1;
  string activeStringParameter = string.Empty;
  BLMiliBase.ContextType activeContext = BLMiliBase.ContextType.Unknown;
  BLMiliBase.ActionType lastTickedAction = BLMiliBase.ActionType.Unknown;
  BLMiliBase.DecoratorType lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
  bool init2 = true;
  bool init3 = true;
  bool init5 = true;
  bool init6 = true;
  bool init10 = true;
  bool init14 = true;
  bool init15 = true;
  bool init16 = true;
  bool init17 = true;
  /// <summary>
  /// Tree instances returned by ActiveReferenceTree once SetActiveComponent selects ids 21, 22, 43,
  /// 44, 45, 52 or 68.
  /// </summary>
  BTMiliBaseT9 ref21 = new BTMiliBaseT9();
  BTMiliBaseT9 ref22 = new BTMiliBaseT9();
  bool init25 = true;
  bool init26 = true;
  bool init28 = true;
  bool init31 = true;
  bool init32 = true;
  bool init35 = true;
  bool init38 = true;
  bool init39 = true;
  bool init40 = true;
  bool init42 = true;
  BTMiliBaseT12 ref43 = new BTMiliBaseT12();
  BTMiliBaseT1 ref44 = new BTMiliBaseT1();
  BTMiliBaseT0 ref45 = new BTMiliBaseT0();
  bool init47 = true;
  bool init50 = true;
  BTMiliBaseT9 ref52 = new BTMiliBaseT9();
  bool init53 = true;
  bool init54 = true;
  bool init57 = true;
  bool init60 = true;
  bool init62 = true;
  bool init63 = true;
  bool init64 = true;
  bool init65 = true;
  bool init66 = true;
  BTMiliBaseT9 ref68 = new BTMiliBaseT9();
  bool init70 = true;
  bool init73 = true;
  bool init74 = true;
  bool init75 = true;
  
  /// <summary>
  /// Only initializes the runtime core. base.Init is not called and no agent is bound, but field
  /// initializers still run, so the init flags and ref trees are populated.
  /// </summary>
  internal BTMiliBaseT10()
  {
    Behave.Runtime.Core.Init();
  }
  
  public override Type LibraryActions
  {
    get { return typeof(BLMiliBase.ActionType); }
  }
  
  public override bool TickActive
  {
    get { return tickActive; }
  }
  
  /// <summary>
  /// The setter casts any int to ContextType without a range check.
  /// </summary>
  public override int ActiveContext
  {
    get { return (int)activeContext; }
    set { activeContext = (BLMiliBase.ContextType)value; }
  }
  
  /// <summary>
  /// A constant 1, whatever the agent or state.
  /// </summary>
  public override float Frequency
  {
    get { return 1f; }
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
  /// Setting the action also overwrites lastTicked, so LastTicked reports the int of whichever
  /// action or decorator was set most recently.
  /// </summary>
  public override int LastTickedAction
  {
    get { return (int)lastTickedAction; }
    set
    {
      lastTickedAction = (BLMiliBase.ActionType)value;
      lastTicked = (int)lastTickedAction;
    }
  }
  
  /// <summary>
  /// The decorator setter updates lastTicked too. For example, setting an action and then a
  /// decorator leaves LastTicked equal to the decorator's value.
  /// </summary>
  public override int LastTickedDecorator
  {
    get { return (int)lastTickedDecorator; }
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
    get { return "Army/NotAutoCore"; }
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
  
  public override int DataSize
  {
    get { return 1965; }
  }
  
  public override bool DebugAvailable
  {
    get { return false; }
  }
  
  public override byte[] AssetData
  {
    get { return null; }
  }
  
  /// <summary>
  /// Always reports true; the setter discards the value.
  /// </summary>
  public override bool Plugged
  {
    get { return true; }
    set { }
  }
  
  /// <summary>
  /// activeComponent takes every id passed in, but only seven ids map to a tree. For example, id 43
  /// makes ActiveReferenceTree return ref43, while id 5 makes it null.
  /// </summary>
  void SetActiveComponent(int id)
  {
    activeComponent = id;
    switch(id)
    {
      case 21:
        activeReferenceTree = ref21;
        break;
      case 22:
        activeReferenceTree = ref22;
        break;
      case 43:
        activeReferenceTree = ref43;
        break;
      case 44:
        activeReferenceTree = ref44;
        break;
      case 45:
        activeReferenceTree = ref45;
        break;
      case 52:
        activeReferenceTree = ref52;
        break;
      case 68:
        activeReferenceTree = ref68;
        break;
      // Any id outside the listed seven clears the reference, so ActiveReferenceTree never points
      // at a stale tree.
      default:
        activeReferenceTree = null;
        break;
    }
  }
  
  /// <summary>
  /// Brackets the pass with tickActive and the agent/data fields, then returns Tick8's result
  /// unchanged.
  /// </summary>
  public override BehaveResult Tick(IAgent agent, Tree sender, object data)
  {
    tickActive = true;
    activeAgent = agent;
    activeData = data;
    // Records when the tick began; LastTickTime returns this value until the next Tick.
    lastTickTime = Resources.Time;
    BehaveResult result = Tick8(sender);
    activeData = null;
    activeAgent = null;
    // tickActive must be false before the deferred Reset below runs; otherwise Reset would only
    // set resetRequest again and return.
    tickActive = false;
    // Handles a Reset requested during Tick8. It runs with the same agent, sender and data, and
    // Tick8's result is still returned afterwards.
    if(resetRequest)
    {
      Reset(agent, sender, data);
    }
    return result;
  }
  
  /// <summary>
  /// Runs Reset8 with the agent and data bound, then returns the last action, decorator and context
  /// to Unknown.
  /// </summary>
  public override void Reset(IAgent agent, Tree sender, object data)
  {
    // A call made during a tick is recorded and skipped here; Tick performs it once its pass ends.
    if(tickActive)
    {
      resetRequest = true;
      return;
    }
    resetRequest = false;
    activeAgent = agent;
    activeData = data;
    Reset8(sender);
    activeData = null;
    activeAgent = null;
    // These fields are assigned directly rather than through the LastTickedAction and
    // LastTickedDecorator setters, so lastTicked keeps its previous value after a reset.
    lastTickedAction = BLMiliBase.ActionType.Unknown;
    lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
    activeContext = BLMiliBase.ContextType.Unknown;
  }
}
