/*
 * Runs one large Behave behaviour tree for an agent: Tick stores the agent, the data and the time,
 * runs the root node method Tick51, then clears the stored agent and data. Reset runs Reset51 the
 * same way, but a Reset that arrives while a tick is running is only recorded and then carried out
 * by Tick once the tick has finished. Each action or decorator name has three delegate fields, two
 * TickForward and one ResetForward, and the numbered idx, rst, init and comp fields hold node
 * state that lasts from one tick to the next. Seven nested trees are created up front.
 * SetActiveComponent picks one of them by node id and exposes it through ActiveReferenceTree.
 */
using UnityEngine;
using Behave.Runtime;

public partial class BTMiliBaseT4: Tree
{
	/// <summary>
	/// Read only through ActiveFloatParameter; the shown code never assigns it, so it keeps the
	/// float default of 0.
	/// </summary>
	private float activeFloatParameter;
	/// <summary>
	/// Holds the agent only for the length of a Tick or Reset call and is set back to null
	/// afterwards, so ActiveAgent read outside such a call returns null.
	/// </summary>
	private IAgent activeAgent;
	/// <summary>
	/// Same lifetime as activeAgent: Tick and Reset set it to the caller's data and clear it to
	/// null before they return.
	/// </summary>
	private object activeData;
	/// <summary>
	/// Set only by SetActiveComponent. It is one of the ref fields when the active component id
	/// matches a nested tree, and null for any other id.
	/// </summary>
	private Tree activeReferenceTree;

	/// <summary>
	/// Set from Behave.Runtime.Resources.Time at the start of every Tick, before the root node
	/// runs, so it holds the start time of the latest tick.
	/// </summary>
	private float lastTickTime;
	/// <summary>
	/// Holds the int of whichever was set last, LastTickedAction or LastTickedDecorator, so one
	/// getter can report the latest node of either kind.
	/// </summary>
	private int lastTicked;
	/// <summary>
	/// True only between the start and end of Tick. Reset reads it to decide whether to run at once
	/// or to wait until the tick is over.
	/// </summary>
	private bool tickActive = false;
	/// <summary>
	/// Set by a Reset that arrives during a tick. Tick checks it after its cleanup and calls Reset,
	/// which sets it back to false.
	/// </summary>
	private bool resetRequest = false;
	private bool init;
	
	/// <summary>
	/// -1 means no component is active yet. SetActiveComponent overwrites it with the node id it is
	/// given.
	/// </summary>
	private int activeComponent = -1;
	private int activeID = -1;
	/// <summary>
	/// Starts empty and is read only through ActiveStringParameter.
	/// </summary>
	private string activeStringParameter = string.Empty;
	
	/// <summary>
	/// Starts as Unknown and returns to Unknown at the end of each Reset. The ActiveContext setter
	/// casts any int straight to ContextType.
	/// </summary>
	private BLMiliBase.ContextType activeContext = BLMiliBase.ContextType.Unknown;
	
	/// <summary>
	/// These two hold the latest action and decorator separately. Both return to Unknown on Reset,
	/// and their setters also copy the value into lastTicked.
	/// </summary>
	private BLMiliBase.ActionType lastTickedAction = BLMiliBase.ActionType.Unknown;
	private BLMiliBase.DecoratorType lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
	
	/// <summary>
	/// The delegate fields come in groups of three per action or decorator name: two TickForward
	/// and one ResetForward. ReflectForwards is called on them only when the constructor is told to
	/// reflect the agent.
	/// </summary>
	private TickForward AIFHasItemTarget;
	private TickForward ATFHasItemTarget;
	private ResetForward ARFHasItemTarget;
	private TickForward AIFCheckHpMore;
	private TickForward ATFCheckHpMore;
	private ResetForward ARFCheckHpMore;
	private TickForward AIFHasItemOnPath;
	private TickForward ATFHasItemOnPath;
	private ResetForward ARFHasItemOnPath;
	private TickForward AIFSetItemPos;
	private TickForward ATFSetItemPos;
	private ResetForward ARFSetItemPos;
	private TickForward AIFIdle;
	private TickForward ATFIdle;
	private ResetForward ARFIdle;
	private TickForward AIFIsTargetCanAttack;
	private TickForward ATFIsTargetCanAttack;
	private ResetForward ARFIsTargetCanAttack;
	private TickForward AIFSelectTarget;
	private TickForward ATFSelectTarget;
	private ResetForward ARFSelectTarget;
	private TickForward AIFUpdateTargetPos;
	private TickForward ATFUpdateTargetPos;
	private ResetForward ARFUpdateTargetPos;
	private TickForward AIFChangeTarget;
	private TickForward ATFChangeTarget;
	private ResetForward ARFChangeTarget;
	private TickForward AIFIsInAttackRange;
	private TickForward ATFIsInAttackRange;
	private ResetForward ARFIsInAttackRange;
	private TickForward AIFAttackCast;
	private TickForward ATFAttackCast;
	private ResetForward ARFAttackCast;
	private TickForward AIFMoveToAttack;
	private TickForward ATFMoveToAttack;
	private ResetForward ARFMoveToAttack;
	private TickForward AIFNeedPatrol;
	private TickForward ATFNeedPatrol;
	private ResetForward ARFNeedPatrol;
	private TickForward AIFhasNextPatrolPoint;
	private TickForward ATFhasNextPatrolPoint;
	private ResetForward ARFhasNextPatrolPoint;
	private TickForward AIFPatrolStayTimeOver;
	private TickForward ATFPatrolStayTimeOver;
	private ResetForward ARFPatrolStayTimeOver;
	private TickForward AIFIsPatrolComplete;
	private TickForward ATFIsPatrolComplete;
	private ResetForward ARFIsPatrolComplete;
	private TickForward AIFSetNextPatrolPos;
	private TickForward ATFSetNextPatrolPos;
	private ResetForward ARFSetNextPatrolPos;
	private TickForward AIFSetAttacker;
	private TickForward ATFSetAttacker;
	private ResetForward ARFSetAttacker;
	private TickForward AIFNeedFollow;
	private TickForward ATFNeedFollow;
	private ResetForward ARFNeedFollow;
	private TickForward AIFUpdateFollowPos;
	private TickForward ATFUpdateFollowPos;
	private ResetForward ARFUpdateFollowPos;
	private TickForward AIFFollowOffset;
	private TickForward ATFFollowOffset;
	private ResetForward ARFFollowOffset;
	private TickForward AIFIsPatrolCompleteHide;
	private TickForward ATFIsPatrolCompleteHide;
	private ResetForward ARFIsPatrolCompleteHide;
	private TickForward AIFHide;
	private TickForward ATFHide;
	private ResetForward ARFHide;
	private TickForward AIFIsSelfSideNotCurrent;
	private TickForward ATFIsSelfSideNotCurrent;
	private ResetForward ARFIsSelfSideNotCurrent;
	private TickForward AIFIsCurrentPatrolPosComplete;
	private TickForward ATFIsCurrentPatrolPosComplete;
	private ResetForward ARFIsCurrentPatrolPosComplete;
	private TickForward AIFAttackBefore;
	private TickForward ATFAttackBefore;
	private ResetForward ARFAttackBefore;
	private TickForward AIFHasAttackSkill;
	private TickForward ATFHasAttackSkill;
	private ResetForward ARFHasAttackSkill;
	private TickForward AIFIsHasMoveOrder;
	private TickForward ATFIsHasMoveOrder;
	private ResetForward ARFIsHasMoveOrder;
	private TickForward AIFUpdateMovePos;
	private TickForward ATFUpdateMovePos;
	private ResetForward ARFUpdateMovePos;
	private TickForward AIFMoveOrderComplete;
	private TickForward ATFMoveOrderComplete;
	private ResetForward ARFMoveOrderComplete;
	private TickForward AIFIsHasAttackOrder;
	private TickForward ATFIsHasAttackOrder;
	private ResetForward ARFIsHasAttackOrder;
	private TickForward AIFAttackOrderComplete;
	private TickForward ATFAttackOrderComplete;
	private ResetForward ARFAttackOrderComplete;
	private TickForward AIFIsNotAutoToAuto;
	private TickForward ATFIsNotAutoToAuto;
	private ResetForward ARFIsNotAutoToAuto;
	private TickForward AIFNotAutoToAutoTimer;
	private TickForward ATFNotAutoToAutoTimer;
	private ResetForward ARFNotAutoToAutoTimer;
	private TickForward AIFIsMoBa;
	private TickForward ATFIsMoBa;
	private ResetForward ARFIsMoBa;
	private TickForward AIFIsHasRetreatOrder;
	private TickForward ATFIsHasRetreatOrder;
	private ResetForward ARFIsHasRetreatOrder;
	private TickForward AIFIsHasMoveAttackOrder;
	private TickForward ATFIsHasMoveAttackOrder;
	private ResetForward ARFIsHasMoveAttackOrder;
	private TickForward AIFMoveAttackOrderComplete;
	private TickForward ATFMoveAttackOrderComplete;
	private ResetForward ARFMoveAttackOrderComplete;
	private TickForward AIFIsInGate;
	private TickForward ATFIsInGate;
	private ResetForward ARFIsInGate;
	private TickForward AIFIsDead;
	private TickForward ATFIsDead;
	private ResetForward ARFIsDead;
	private TickForward AIFIsGameEnd;
	private TickForward ATFIsGameEnd;
	private ResetForward ARFIsGameEnd;
	private TickForward AIFIsBeBeatBack;
	private TickForward ATFIsBeBeatBack;
	private ResetForward ARFIsBeBeatBack;
	private TickForward AIFIsBeRise;
	private TickForward ATFIsBeRise;
	private ResetForward ARFIsBeRise;
	private TickForward AIFIsBeDrag;
	private TickForward ATFIsBeDrag;
	private ResetForward ARFIsBeDrag;
	private TickForward AIFIsBlinking;
	private TickForward ATFIsBlinking;
	private ResetForward ARFIsBlinking;
	private TickForward AIFIsBeTaunt;
	private TickForward ATFIsBeTaunt;
	private ResetForward ARFIsBeTaunt;
	private TickForward AIFIsVertigo;
	private TickForward ATFIsVertigo;
	private ResetForward ARFIsVertigo;
	private TickForward AIFIsBigSkillCast;
	private TickForward ATFIsBigSkillCast;
	private ResetForward ARFIsBigSkillCast;
	private TickForward AIFSkill;
	private TickForward ATFSkill;
	private ResetForward ARFSkill;
	private TickForward AIFBeVertigo;
	private TickForward ATFBeVertigo;
	private ResetForward ARFBeVertigo;
	private TickForward AIFBeBeatBack;
	private TickForward ATFBeBeatBack;
	private ResetForward ARFBeBeatBack;
	private TickForward AIFBeRise;
	private TickForward ATFBeRise;
	private ResetForward ARFBeRise;
	private TickForward AIFBeDrag;
	private TickForward ATFBeDrag;
	private ResetForward ARFBeDrag;
	private TickForward AIFBlinking;
	private TickForward ATFBlinking;
	private ResetForward ARFBlinking;
	private TickForward AIFIsWin;
	private TickForward ATFIsWin;
	private ResetForward ARFIsWin;
	private TickForward AIFWin;
	private TickForward ATFWin;
	private ResetForward ARFWin;
	private TickForward AIFIsBeSlient;
	private TickForward ATFIsBeSlient;
	private ResetForward ARFIsBeSlient;
	private TickForward AIFIsConcussion;
	private TickForward ATFIsConcussion;
	private ResetForward ARFIsConcussion;
	private TickForward AIFConcussion;
	private TickForward ATFConcussion;
	private ResetForward ARFConcussion;
	private TickForward AIFLose;
	private TickForward ATFLose;
	private ResetForward ARFLose;
	private TickForward AIFIsSmallSkillCast;
	private TickForward ATFIsSmallSkillCast;
	private ResetForward ARFIsSmallSkillCast;
	private TickForward AIFBigSkillCast;
	private TickForward ATFBigSkillCast;
	private ResetForward ARFBigSkillCast;
	private TickForward AIFHasEnemyInViewRange;
	private TickForward ATFHasEnemyInViewRange;
	private ResetForward ARFHasEnemyInViewRange;
	private TickForward AIFIsSkillAutoCast;
	private TickForward ATFIsSkillAutoCast;
	private ResetForward ARFIsSkillAutoCast;
	private TickForward AIFIsAttackCast;
	private TickForward ATFIsAttackCast;
	private ResetForward ARFIsAttackCast;
	private TickForward AIFAttack;
	private TickForward ATFAttack;
	private ResetForward ARFAttack;
	private TickForward AIFIsChaos;
	private TickForward ATFIsChaos;
	private ResetForward ARFIsChaos;
	private TickForward AIFChaosTarget;
	private TickForward ATFChaosTarget;
	private ResetForward ARFChaosTarget;
	private TickForward AIFIsShowFinish;
	private TickForward ATFIsShowFinish;
	private ResetForward ARFIsShowFinish;
	private TickForward AIFShow;
	private TickForward ATFShow;
	private ResetForward ARFShow;
	private TickForward AIFSetMobaStartMovePos;
	private TickForward ATFSetMobaStartMovePos;
	private ResetForward ARFSetMobaStartMovePos;
	private TickForward AIFNeedMobaStart;
	private TickForward ATFNeedMobaStart;
	private ResetForward ARFNeedMobaStart;
	private TickForward AIFGameBegin;
	private TickForward ATFGameBegin;
	private ResetForward ARFGameBegin;
	private TickForward AIFMobaStartFinish;
	private TickForward ATFMobaStartFinish;
	private ResetForward ARFMobaStartFinish;
	private TickForward AIFMobaStartBegin;
	private TickForward ATFMobaStartBegin;
	private ResetForward ARFMobaStartBegin;
	private TickForward AIFStartSkill;
	private TickForward ATFStartSkill;
	private ResetForward ARFStartSkill;
	private TickForward AIFSetSupplyPos;
	private TickForward ATFSetSupplyPos;
	private ResetForward ARFSetSupplyPos;
	private TickForward AIFIsInExitRange;
	private TickForward ATFIsInExitRange;
	private ResetForward ARFIsInExitRange;
	private TickForward AIFRetreat;
	private TickForward ATFRetreat;
	private ResetForward ARFRetreat;
	private TickForward AIFIsHold;
	private TickForward ATFIsHold;
	private ResetForward ARFIsHold;
	private TickForward AIFMove;
	private TickForward ATFMove;
	private ResetForward ARFMove;
	private TickForward AIFFollow;
	private TickForward ATFFollow;
	private ResetForward ARFFollow;
	private TickForward AIFPatrol;
	private TickForward ATFPatrol;
	private ResetForward ARFPatrol;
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
	private TickForward AIFUnRetreat;
	private TickForward ATFUnRetreat;
	private ResetForward ARFUnRetreat;
	private TickForward AIFIsAuto;
	private TickForward ATFIsAuto;
	private ResetForward ARFIsAuto;
	private TickForward AIFIsSummon;
	private TickForward ATFIsSummon;
	private ResetForward ARFIsSummon;
	private TickForward AIFIsNPC;
	private TickForward ATFIsNPC;
	private ResetForward ARFIsNPC;
	private TickForward AIFIsLifeTimeOut;
	private TickForward ATFIsLifeTimeOut;
	private ResetForward ARFIsLifeTimeOut;
	/// <summary>
	/// The numbered fields hold node state that lasts between ticks and is shared by the numbered
	/// node methods: idxN are ints and rstN, initN and compN_M are flags. Every initN that is given
	/// a value starts as true.
	/// </summary>
	private int idx0;
	private bool rst0;
	private bool rst1;
	private bool rst2;
	private bool init1 = true;
	private bool init2 = true;
	/// <summary>
	/// Eleven flags, comp3_0 to comp3_10, share the suffix 3, so one node keeps a separate flag for
	/// each of eleven positions.
	/// </summary>
	private bool comp3_0;
	private bool comp3_1;
	private bool comp3_2;
	private bool comp3_3;
	private bool comp3_4;
	private bool comp3_5;
	private bool comp3_6;
	private bool comp3_7;
	private bool comp3_8;
	private bool comp3_9;
	private bool comp3_10;
	private bool rst3;
	private bool rst4;
	private bool rst5;
	private bool rst6;
	private bool rst7;
	private bool rst8;
	private bool rst9;
	private bool rst10;
	private bool rst11;
	private bool init4 = true;
	private bool init5 = true;
	private bool init6 = true;
	private bool init7 = true;
	private bool init8 = true;
	private bool init9 = true;
	private bool init10 = true;
	private int idx12;
	private bool rst12;
	private bool rst13;
	private bool rst14;
	private bool rst15;
	private bool rst16;
	private int idx17;
	private bool rst17;
	private bool rst18;
	private bool rst19;
	private bool rst20;
	private bool rst21;
	private bool rst22;
	private int idx23;
	private bool rst23;
	private bool rst24;
	private bool rst25;
	private int idx26;
	private bool rst26;
	private bool rst27;
	private bool rst28;
	private bool rst29;
	private bool rst30;
	private int idx31;
	private bool rst31;
	private bool rst32;
	private bool rst33;
	private bool rst34;
	private int idx35;
	private bool rst35;
	private bool rst36;
	private bool rst37;
	private bool rst38;
	private bool rst39;
	private int idx40;
	private bool rst40;
	private int idx41;
	private bool rst41;
	private int idx42;
	private bool rst42;
	private bool rst43;
	private int idx44;
	private bool rst44;
	private int idx45;
	private bool rst45;
	private bool rst46;
	private bool rst47;
	private bool rst48;
	private bool rst49;
	private bool rst50;
	private int idx51;
	private bool rst51;
	private int idx52;
	private bool rst52;
	private bool rst53;
	/// <summary>
	/// Each nested tree is created when this tree is created, so every tree reference below exists
	/// before any tick. SetActiveComponent maps node ids 13, 14, 15, 18, 27, 33 and 39 to these
	/// fields.
	/// </summary>
	private BTMiliBaseT0 ref13 = new BTMiliBaseT0();
	private BTMiliBaseT1 ref14 = new BTMiliBaseT1();
	private BTMiliBaseT10 ref15 = new BTMiliBaseT10();
	private bool init16 = true;
	private BTMiliBaseT5 ref18 = new BTMiliBaseT5();
	private bool init20 = true;
	private bool init21 = true;
	private bool init24 = true;
	private bool init25 = true;
	private BTMiliBaseT3 ref27 = new BTMiliBaseT3();
	private bool init28 = true;
	private bool init30 = true;
	private bool init32 = true;
	private BTMiliBaseT15 ref33 = new BTMiliBaseT15();
	private bool init34 = true;
	private bool init36 = true;
	private bool init37 = true;
	private bool init38 = true;
	private BTMiliBaseT2 ref39 = new BTMiliBaseT2();
	private bool init43 = true;
	private bool init46 = true;
	private bool init48 = true;
	private bool init50 = true;
	private bool init53 = true;

	/// <summary>
	/// Calls Core.Init, then Init(agent), and reflects the agent's forwards only when reflectAgent
	/// is true. Init always runs before ReflectForwards.
	/// </summary>
	internal BTMiliBaseT4(IAgent agent, bool reflectAgent)
	{
		Core.Init();
		Init(agent);
		if (reflectAgent)
		{
			ReflectForwards(agent as object);
		}
	}
	/// <summary>
	/// Passes true, so a plain IAgent always has its forwards reflected.
	/// </summary>
	internal BTMiliBaseT4(IAgent agent): this(agent, true)
	{
	}
	/// <summary>
	/// A BAMiliBase_MiliBaseBehave agent goes through the main constructor with reflectAgent false,
	/// so it gets Init but no ReflectForwards call.
	/// </summary>
	internal BTMiliBaseT4(BAMiliBase_MiliBaseBehave agent): this(agent as IAgent, false)
	{
	}
	/// <summary>
	/// Calls only Core.Init: no agent is bound and no forwards are reflected. The nested ref fields
	/// above are still created by their initializers.
	/// </summary>
	internal BTMiliBaseT4()
	{
		Core.Init();
	}
	/// <summary>
	/// Tells the runtime that action ids in this tree are BLMiliBase.ActionType values.
	/// </summary>
	public override System.Type LibraryActions{get{return typeof(BLMiliBase.ActionType);}}
	public override bool TickActive{get{return tickActive;}}
	/// <summary>
	/// The getter casts the enum to int and the setter casts back, so an int with no named
	/// ContextType member is still stored as is.
	/// </summary>
	public override int ActiveContext{get{return (int) activeContext; }set{activeContext = (BLMiliBase.ContextType) value;} }
	/// <summary>
	/// Fixed at 25 and never changes from one instance to another.
	/// </summary>
	public override float Frequency { get { return 25f; } }
	public override int ActiveID{get{return activeID;}}
	public override string ActiveStringParameter{get{return activeStringParameter;}}
	public override float ActiveFloatParameter{get{return activeFloatParameter;}}
	public override IAgent ActiveAgent { get { return activeAgent; } }
	public override object ActiveData { get { return activeData; } }
	public override int LastTicked
	{
		get
		{
			return lastTicked;
		}
	}
	/// <summary>
	/// Setting the action also overwrites lastTicked. For example, set an action and then a
	/// decorator, and LastTicked returns the decorator's int while LastTickedAction still returns
	/// the action's.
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
	/// Works the same way as LastTickedAction, so whichever of the two setters ran last decides
	/// LastTicked.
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
	public override float LastTickTime{get{return lastTickTime;}}
	/// <summary>
	/// ToString returns this same fixed name, so logs and the debugger show "Army/Behave" for every
	/// instance.
	/// </summary>
	public override string Name{get{return "Army/Behave";}}
	public override string ToString(){return Name;}
	public override int ActiveComponent{get{return activeComponent;}}
	/// <summary>
	/// Exposes init. The shown code never writes it, so it stays false unless a node method sets
	/// it.
	/// </summary>
	public override bool TickInit { get { return init; } }
	public override Tree ActiveReferenceTree { get { return activeReferenceTree; } }
	/// <summary>
	/// A fixed size value reported to the runtime; nothing in the shown code computes it.
	/// </summary>
	public override int DataSize { get { return 5744; } }
	/// <summary>
	/// With DebugAvailable false and AssetData null, this tree offers no debug data and no
	/// serialized asset.
	/// </summary>
	public override bool DebugAvailable { get { return false; } }
	public override byte[] AssetData { get { return null; } }
	/// <summary>
	/// Always reports true, and the setter ignores the value, so the tree cannot be unplugged
	/// through this property.
	/// </summary>
	public override bool Plugged { get { return true; } set {} }
	/// <summary>
	/// Records the node id and picks the matching nested tree. For example, SetActiveComponent(27)
	/// makes ActiveReferenceTree ref27, and SetActiveComponent(16) makes it null.
	/// </summary>
	private void SetActiveComponent(int id)
	{
		activeComponent = id;
		switch(id)
		{
			case 13: activeReferenceTree=ref13;break;
			case 14: activeReferenceTree=ref14;break;
			case 15: activeReferenceTree=ref15;break;
			case 18: activeReferenceTree=ref18;break;
			case 27: activeReferenceTree=ref27;break;
			case 33: activeReferenceTree=ref33;break;
			case 39: activeReferenceTree=ref39;break;
			default: activeReferenceTree=null;break;
		}
	}
	/// <summary>
	/// The order matters. tickActive is set to false before the deferred-reset check, because Reset
	/// returns early while tickActive is true and a reset requested during the tick would otherwise
	/// never run.
	/// </summary>
	public override BehaveResult Tick(IAgent agent, Tree sender, object data)
	{
		tickActive = true;
		activeAgent = agent;
		activeData = data;
		// The time is taken before the root node runs, so every node in this tick sees the same
		// LastTickTime.
		lastTickTime = Behave.Runtime.Resources.Time;
		// Node 51 is the root. Its result is kept in re and returned only after the cleanup and
		// any deferred reset.
		var re = Tick51(sender);
		activeData = null;
		activeAgent = null;
		tickActive = false;
		// A Reset requested by a node during Tick51 runs here, after the tick's state has been
		// cleared. It receives the same agent, sender and data as the tick.
		if(resetRequest)
		{
			Reset(agent, sender, data);
		}
		return re;
	}
	/// <summary>
	/// Resets the whole tree from node 51. Called during a tick, it only records the request and
	/// returns; Tick then carries it out.
	/// </summary>
	public override void Reset(IAgent agent, Tree sender, object data)
	{
		// Resetting halfway through a tick would change node state while the tick still depends on
		// it, so the reset waits until the tick ends.
		if(tickActive)
		{
			resetRequest = true;
			return;
		}
		// The flag is cleared before Reset51 runs, so a Reset triggered from inside Reset51 is not
		// turned into another deferred request.
		resetRequest = false;
		activeAgent = agent;
		activeData = data;
		// Reset51 runs with the agent and data in place, so node reset code can read ActiveAgent
		// and ActiveData. Both are cleared right after.
		Reset51(sender);
		activeData = null;
		activeAgent = null;
		// After a reset the last action, the last decorator and the context read as Unknown until
		// the next tick sets them.
		lastTickedAction = BLMiliBase.ActionType.Unknown;
		lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
		activeContext = BLMiliBase.ContextType.Unknown;
	}
}
