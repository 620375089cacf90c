/*
 * Runs one fixed behaviour tree over an agent. Tick enters a nest of private TickN methods at
 * Tick58. Each leaf passes an action ID to the sender tree's TickAgent, which calls a delegate
 * bound for that ID or falls back to the agent's own Tick. Composite nodes keep their progress in
 * idxN, compN and initN fields between calls. A node that returns 0 is resumed at the same child
 * on the next Tick, while 1 or 2 ends it and runs its ResetN, which cascades down the same shape.
 * Delegates are bound per ID by ReflectForwards or the three SetXForward methods.
 */
using Behave.Runtime;

/// <summary>
/// Derives from Behave.Runtime.Tree and supplies the overrides the runtime calls on it. Throughout,
/// sender is the Tree passed into Tick or Reset. Leaves dispatch through sender.TickAgent and
/// sender.ResetAgent and write sender.LastTickedAction, so they land in this class's own TickAgent
/// and ResetAgent only when sender is this instance. The four subtree nodes tick separate Tree
/// objects created by this instance, and pass them sender's agent and data.
/// </summary>
public class BTMiliBaseT5 : Behave.Runtime.Tree {
	/// <summary>
	/// Float argument of the TickAgent or ResetAgent call being dispatched, exposed as
	/// ActiveFloatParameter. TickAgent puts it back to 0 before returning.
	/// </summary>
	private float activeFloatParameter;
	/// <summary>
	/// Set only for the span of a Tick or Reset call and nulled at the end of it. ActiveAgent is
	/// therefore non-null only while this tree is being walked, which is when the fallbacks and
	/// subtree nodes read it through sender.ActiveAgent.
	/// </summary>
	private Behave.Runtime.IAgent activeAgent;
	/// <summary>
	/// Same lifetime as activeAgent. The subtree nodes pass it on as their data argument, reading
	/// it through sender.ActiveData.
	/// </summary>
	private object activeData;
	/// <summary>
	/// Written by SetActiveComponent on entry to every node. It holds one of the four subtree
	/// objects while a subtree node was the last node entered, and null otherwise.
	/// </summary>
	private Behave.Runtime.Tree activeReferenceTree;
	/// <summary>
	/// Stamped from Behave.Runtime.Resources.Time at the start of each Tick, before any node runs.
	/// Reset does not touch it.
	/// </summary>
	private float lastTickTime;
	/// <summary>
	/// Mirrors whichever of LastTickedAction or LastTickedDecorator was written last through its
	/// setter, as a plain int.
	/// </summary>
	private int lastTicked;
	/// <summary>
	/// True only while Tick is inside Tick58. Reset checks it and defers a reset that arrives in
	/// the middle of a walk.
	/// </summary>
	private bool tickActive;
	/// <summary>
	/// Set by a Reset that came in while tickActive was true. Tick carries out the deferred Reset
	/// once the walk has ended, and the Reset itself clears the flag.
	/// </summary>
	private bool resetRequest;
	/// <summary>
	/// Copy of the init argument of the TickAgent call in progress, exposed as TickInit.
	/// </summary>
	private bool init;
	/// <summary>
	/// Each action has three slots. The AIF slot is called only on a dispatch whose init argument
	/// is true, the ATF slot on every dispatch that gets past it, and the ARF slot on reset. All
	/// stay null until ReflectForwards, SetInitForward, SetTickForward or SetResetForward fill
	/// them. A null slot makes TickAgent or ResetAgent fall back to the agent.
	/// </summary>
	private Behave.Runtime.TickForward AIFIdle;
	private Behave.Runtime.TickForward ATFIdle;
	private Behave.Runtime.ResetForward ARFIdle;
	private Behave.Runtime.TickForward AIFIsHold;
	private Behave.Runtime.TickForward ATFIsHold;
	private Behave.Runtime.ResetForward ARFIsHold;
	private Behave.Runtime.TickForward AIFMove;
	private Behave.Runtime.TickForward ATFMove;
	private Behave.Runtime.ResetForward ARFMove;
	private Behave.Runtime.TickForward AIFIsDead;
	private Behave.Runtime.TickForward ATFIsDead;
	private Behave.Runtime.ResetForward ARFIsDead;
	private Behave.Runtime.TickForward AIFDead;
	private Behave.Runtime.TickForward ATFDead;
	private Behave.Runtime.ResetForward ARFDead;
	private Behave.Runtime.TickForward AIFCanResurrect;
	private Behave.Runtime.TickForward ATFCanResurrect;
	private Behave.Runtime.ResetForward ARFCanResurrect;
	private Behave.Runtime.TickForward AIFResurrectTimer;
	private Behave.Runtime.TickForward ATFResurrectTimer;
	private Behave.Runtime.ResetForward ARFResurrectTimer;
	private Behave.Runtime.TickForward AIFResurrect;
	private Behave.Runtime.TickForward ATFResurrect;
	private Behave.Runtime.ResetForward ARFResurrect;
	private Behave.Runtime.TickForward AIFSink;
	private Behave.Runtime.TickForward ATFSink;
	private Behave.Runtime.ResetForward ARFSink;
	private Behave.Runtime.TickForward AIFDestory;
	private Behave.Runtime.TickForward ATFDestory;
	private Behave.Runtime.ResetForward ARFDestory;
	private Behave.Runtime.TickForward AIFCheckHpMore;
	private Behave.Runtime.TickForward ATFCheckHpMore;
	private Behave.Runtime.ResetForward ARFCheckHpMore;
	private Behave.Runtime.TickForward AIFIsInGate;
	private Behave.Runtime.TickForward ATFIsInGate;
	private Behave.Runtime.ResetForward ARFIsInGate;
	private Behave.Runtime.TickForward AIFUnRetreat;
	private Behave.Runtime.TickForward ATFUnRetreat;
	private Behave.Runtime.ResetForward ARFUnRetreat;
	private Behave.Runtime.TickForward AIFUpdateTargetPos;
	private Behave.Runtime.TickForward ATFUpdateTargetPos;
	private Behave.Runtime.ResetForward ARFUpdateTargetPos;
	private Behave.Runtime.TickForward AIFIsInAttackRange;
	private Behave.Runtime.TickForward ATFIsInAttackRange;
	private Behave.Runtime.ResetForward ARFIsInAttackRange;
	private Behave.Runtime.TickForward AIFAttackCast;
	private Behave.Runtime.TickForward ATFAttackCast;
	private Behave.Runtime.ResetForward ARFAttackCast;
	private Behave.Runtime.TickForward AIFAttackBefore;
	private Behave.Runtime.TickForward ATFAttackBefore;
	private Behave.Runtime.ResetForward ARFAttackBefore;
	private Behave.Runtime.TickForward AIFHasAttackSkill;
	private Behave.Runtime.TickForward ATFHasAttackSkill;
	private Behave.Runtime.ResetForward ARFHasAttackSkill;
	private Behave.Runtime.TickForward AIFIsGameEnd;
	private Behave.Runtime.TickForward ATFIsGameEnd;
	private Behave.Runtime.ResetForward ARFIsGameEnd;
	private Behave.Runtime.TickForward AIFIsBeBeatBack;
	private Behave.Runtime.TickForward ATFIsBeBeatBack;
	private Behave.Runtime.ResetForward ARFIsBeBeatBack;
	private Behave.Runtime.TickForward AIFIsBeRise;
	private Behave.Runtime.TickForward ATFIsBeRise;
	private Behave.Runtime.ResetForward ARFIsBeRise;
	private Behave.Runtime.TickForward AIFIsBeDrag;
	private Behave.Runtime.TickForward ATFIsBeDrag;
	private Behave.Runtime.ResetForward ARFIsBeDrag;
	private Behave.Runtime.TickForward AIFIsBlinking;
	private Behave.Runtime.TickForward ATFIsBlinking;
	private Behave.Runtime.ResetForward ARFIsBlinking;
	private Behave.Runtime.TickForward AIFIsBeTaunt;
	private Behave.Runtime.TickForward ATFIsBeTaunt;
	private Behave.Runtime.ResetForward ARFIsBeTaunt;
	private Behave.Runtime.TickForward AIFIsVertigo;
	private Behave.Runtime.TickForward ATFIsVertigo;
	private Behave.Runtime.ResetForward ARFIsVertigo;
	private Behave.Runtime.TickForward AIFIsBigSkillCast;
	private Behave.Runtime.TickForward ATFIsBigSkillCast;
	private Behave.Runtime.ResetForward ARFIsBigSkillCast;
	private Behave.Runtime.TickForward AIFSkill;
	private Behave.Runtime.TickForward ATFSkill;
	private Behave.Runtime.ResetForward ARFSkill;
	private Behave.Runtime.TickForward AIFBeVertigo;
	private Behave.Runtime.TickForward ATFBeVertigo;
	private Behave.Runtime.ResetForward ARFBeVertigo;
	private Behave.Runtime.TickForward AIFBeBeatBack;
	private Behave.Runtime.TickForward ATFBeBeatBack;
	private Behave.Runtime.ResetForward ARFBeBeatBack;
	private Behave.Runtime.TickForward AIFBeRise;
	private Behave.Runtime.TickForward ATFBeRise;
	private Behave.Runtime.ResetForward ARFBeRise;
	private Behave.Runtime.TickForward AIFBeDrag;
	private Behave.Runtime.TickForward ATFBeDrag;
	private Behave.Runtime.ResetForward ARFBeDrag;
	private Behave.Runtime.TickForward AIFBlinking;
	private Behave.Runtime.TickForward ATFBlinking;
	private Behave.Runtime.ResetForward ARFBlinking;
	private Behave.Runtime.TickForward AIFIsWin;
	private Behave.Runtime.TickForward ATFIsWin;
	private Behave.Runtime.ResetForward ARFIsWin;
	private Behave.Runtime.TickForward AIFWin;
	private Behave.Runtime.TickForward ATFWin;
	private Behave.Runtime.ResetForward ARFWin;
	private Behave.Runtime.TickForward AIFIsBeSlient;
	private Behave.Runtime.TickForward ATFIsBeSlient;
	private Behave.Runtime.ResetForward ARFIsBeSlient;
	private Behave.Runtime.TickForward AIFIsConcussion;
	private Behave.Runtime.TickForward ATFIsConcussion;
	private Behave.Runtime.ResetForward ARFIsConcussion;
	private Behave.Runtime.TickForward AIFConcussion;
	private Behave.Runtime.TickForward ATFConcussion;
	private Behave.Runtime.ResetForward ARFConcussion;
	private Behave.Runtime.TickForward AIFLose;
	private Behave.Runtime.TickForward ATFLose;
	private Behave.Runtime.ResetForward ARFLose;
	private Behave.Runtime.TickForward AIFIsSmallSkillCast;
	private Behave.Runtime.TickForward ATFIsSmallSkillCast;
	private Behave.Runtime.ResetForward ARFIsSmallSkillCast;
	private Behave.Runtime.TickForward AIFBigSkillCast;
	private Behave.Runtime.TickForward ATFBigSkillCast;
	private Behave.Runtime.ResetForward ARFBigSkillCast;
	private Behave.Runtime.TickForward AIFHasEnemyInViewRange;
	private Behave.Runtime.TickForward ATFHasEnemyInViewRange;
	private Behave.Runtime.ResetForward ARFHasEnemyInViewRange;
	private Behave.Runtime.TickForward AIFIsSkillAutoCast;
	private Behave.Runtime.TickForward ATFIsSkillAutoCast;
	private Behave.Runtime.ResetForward ARFIsSkillAutoCast;
	private Behave.Runtime.TickForward AIFIsAttackCast;
	private Behave.Runtime.TickForward ATFIsAttackCast;
	private Behave.Runtime.ResetForward ARFIsAttackCast;
	private Behave.Runtime.TickForward AIFAttack;
	private Behave.Runtime.TickForward ATFAttack;
	private Behave.Runtime.ResetForward ARFAttack;
	private Behave.Runtime.TickForward AIFIsChaos;
	private Behave.Runtime.TickForward ATFIsChaos;
	private Behave.Runtime.ResetForward ARFIsChaos;
	private Behave.Runtime.TickForward AIFChaosTarget;
	private Behave.Runtime.TickForward ATFChaosTarget;
	private Behave.Runtime.ResetForward ARFChaosTarget;
	/// <summary>
	/// idxN is the child position where a sequential composite resumes. It only moves forward
	/// within one run, and ResetN puts it back to 0. rstN becomes true when TickN is entered and
	/// false once ResetN has finished, so ResetN can return at once for a node untouched since its
	/// last reset.
	/// </summary>
	private int idx0;
	private bool rst0;
	private bool rst1;
	private int idx2;
	private bool rst2;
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
	private bool rst11;
	private bool rst12;
	private bool rst13;
	private int idx14;
	private bool rst14;
	private bool rst15;
	private bool rst16;
	private bool rst17;
	private int idx18;
	private bool rst18;
	private bool rst19;
	private bool rst20;
	/// <summary>
	/// compN_K records that child K of the parallel node N has already returned 1. Later passes
	/// skip that child until Reset21 clears all four flags.
	/// </summary>
	private bool comp21_0;
	private bool comp21_1;
	private bool comp21_2;
	private bool comp21_3;
	private bool rst21;
	private bool rst22;
	private bool rst23;
	private bool rst24;
	private bool rst25;
	private int idx26;
	private bool rst26;
	private int idx27;
	private bool rst27;
	private bool rst28;
	private bool rst29;
	private int idx30;
	private bool rst30;
	private bool rst31;
	private bool rst32;
	private int idx33;
	private bool rst33;
	private bool rst34;
	private bool rst35;
	private int idx36;
	private bool rst36;
	private bool rst37;
	private bool rst38;
	private bool rst39;
	private int idx40;
	private bool rst40;
	private bool rst41;
	private bool rst42;
	private bool rst43;
	private bool rst44;
	private bool rst45;
	private bool rst46;
	private bool rst47;
	private bool rst48;
	private bool rst49;
	private bool rst50;
	private int idx51;
	private bool rst51;
	private bool rst52;
	private bool rst53;
	private int idx54;
	private bool rst54;
	private bool rst55;
	private bool rst56;
	private int idx57;
	private bool rst57;
	private int idx58;
	private bool rst58;
	private bool rst59;
	private int idx60;
	private bool rst60;
	private bool rst61;
	private int idx62;
	private bool rst62;
	private bool rst63;
	private int idx64;
	private bool rst64;
	private bool rst65;
	private int idx66;
	private bool rst66;
	private bool rst67;
	private bool rst68;
	private int idx69;
	private bool rst69;
	private bool rst70;
	private bool rst71;
	private bool rst72;
	private int idx73;
	private bool rst73;
	private bool rst74;
	private int idx75;
	private bool rst75;
	private bool rst76;
	private bool rst77;
	/// <summary>
	/// Completion flags for the two children of the parallel node Tick78, cleared together by
	/// Reset78.
	/// </summary>
	private bool comp78_0;
	private bool comp78_1;
	private bool rst78;
	private int idx79;
	private bool rst79;
	private int idx80;
	private bool rst80;
	private bool rst81;
	private bool rst82;
	private bool rst83;
	private bool rst84;
	private bool rst85;
	private int idx86;
	private bool rst86;
	private bool rst87;
	private bool rst88;
	private bool rst89;
	private bool rst90;
	private bool rst91;
	private bool rst92;
	private int idx93;
	private bool rst93;
	private bool rst94;
	private bool rst95;
	private int idx96;
	private bool rst96;
	private bool rst97;
	private int idx98;
	private bool rst98;
	private bool rst99;
	private bool rst100;
	private int idx101;
	private bool rst101;
	private bool rst102;
	private bool rst103;
	private bool rst104;
	private bool rst105;
	/// <summary>
	/// Builds a tree bound to agent. It assigns the starting values for the active state, the initN
	/// flags and the four subtrees, initialises the Behave core, and hands the agent to base.Init.
	/// When reflectAgent is true, it then binds the agent's members to the action slots through
	/// ReflectForwards. The subtrees already exist before base.Init runs, and reflection happens
	/// only after base.Init.
	/// </summary>
	internal BTMiliBaseT5 (Behave.Runtime.IAgent agent, bool reflectAgent) {
		activeComponent = -1;
		activeID = -1;
		activeStringParameter = string.Empty;
		activeContext = BLMiliBase.ContextType.Unknown;
		lastTickedAction = BLMiliBase.ActionType.Unknown;
		lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
		// Every initN starts true, so the first TickAgent call of each leaf is made with init set
		// and reaches the AIF slot if one is bound.
		init5 = true;
		init6 = true;
		init7 = true;
		// The subtree for component 11 is its own BTMiliBaseT9 instance, separate from the one
		// created for component 104.
		ref11 =  new BTMiliBaseT9();
		init12 = true;
		init13 = true;
		init15 = true;
		init16 = true;
		init17 = true;
		init19 = true;
		init20 = true;
		init22 = true;
		init23 = true;
		init24 = true;
		init25 = true;
		init28 = true;
		init29 = true;
		init31 = true;
		init32 = true;
		init34 = true;
		init35 = true;
		init37 = true;
		init38 = true;
		init39 = true;
		init41 = true;
		init42 = true;
		init43 = true;
		ref44 =  new BTMiliBaseT6();
		init47 = true;
		init48 = true;
		ref49 =  new BTMiliBaseT8();
		init50 = true;
		init52 = true;
		init53 = true;
		init61 = true;
		init63 = true;
		init65 = true;
		init68 = true;
		init70 = true;
		init71 = true;
		init72 = true;
		init74 = true;
		init76 = true;
		init77 = true;
		init81 = true;
		init85 = true;
		init87 = true;
		init88 = true;
		init89 = true;
		init91 = true;
		init92 = true;
		init95 = true;
		init97 = true;
		init100 = true;
		init102 = true;
		init103 = true;
		ref104 =  new BTMiliBaseT9();
		Behave.Runtime.Core.Init();
		if ((resetRequest == true)) {
		}
		base.Init(agent);
		// With reflectAgent false no slot is bound here. Every leaf then falls back to the agent's
		// Tick and Reset until the caller binds forwards itself.
		if ((reflectAgent == true)) {
			ReflectForwards(((object)(agent)));
		}
	}
	/// <summary>
	/// Shorthand for the two-argument constructor with reflection turned on.
	/// </summary>
	internal BTMiliBaseT5 (Behave.Runtime.IAgent agent) : 
			this(agent, true) {
	}
	/// <summary>
	/// activeComponent and activeID use -1 to mean nothing entered or dispatched. activeComponent
	/// is not cleared after a walk, so afterwards it names the last node entered.
	/// </summary>
	private int activeComponent = -1;
	private int activeID = -1;
	private string activeStringParameter = string.Empty;
	/// <summary>
	/// Unknown is the starting value of these three. Reset also puts all three back to Unknown
	/// after a full reset.
	/// </summary>
	private BLMiliBase.ContextType activeContext = BLMiliBase.ContextType.Unknown;
	private BLMiliBase.ActionType lastTickedAction = BLMiliBase.ActionType.Unknown;
	private BLMiliBase.DecoratorType lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
	/// <summary>
	/// initN is the init flag passed to TickAgent for leaf N. It is true on the first call of a run
	/// and false after a call that answered 0. ResetN sets it to true again.
	/// </summary>
	private bool init5 = true;
	private bool init6 = true;
	private bool init7 = true;
	/// <summary>
	/// ref11 and ref104 are distinct BTMiliBaseT9 objects, so each keeps its own progress and reset
	/// state.
	/// </summary>
	private BTMiliBaseT9 ref11 =  new BTMiliBaseT9();
	private bool init12 = true;
	private bool init13 = true;
	private bool init15 = true;
	private bool init16 = true;
	private bool init17 = true;
	private bool init19 = true;
	private bool init20 = true;
	private bool init22 = true;
	private bool init23 = true;
	private bool init24 = true;
	private bool init25 = true;
	private bool init28 = true;
	private bool init29 = true;
	private bool init31 = true;
	private bool init32 = true;
	private bool init34 = true;
	private bool init35 = true;
	private bool init37 = true;
	private bool init38 = true;
	private bool init39 = true;
	private bool init41 = true;
	private bool init42 = true;
	private bool init43 = true;
	private BTMiliBaseT6 ref44 =  new BTMiliBaseT6();
	private bool init47 = true;
	private bool init48 = true;
	private BTMiliBaseT8 ref49 =  new BTMiliBaseT8();
	private bool init50 = true;
	private bool init52 = true;
	private bool init53 = true;
	private bool init61 = true;
	private bool init63 = true;
	private bool init65 = true;
	private bool init68 = true;
	private bool init70 = true;
	private bool init71 = true;
	private bool init72 = true;
	private bool init74 = true;
	private bool init76 = true;
	private bool init77 = true;
	private bool init81 = true;
	private bool init85 = true;
	private bool init87 = true;
	private bool init88 = true;
	private bool init89 = true;
	private bool init91 = true;
	private bool init92 = true;
	private bool init95 = true;
	private bool init97 = true;
	private bool init100 = true;
	private bool init102 = true;
	private bool init103 = true;
	private BTMiliBaseT9 ref104 =  new BTMiliBaseT9();
	/// <summary>
	/// Initialises only the Behave core. No agent is passed to base.Init and no action slot is
	/// bound by this constructor.
	/// </summary>
	internal BTMiliBaseT5 () {
		Behave.Runtime.Core.Init();
	}
	/// <summary>
	/// Names BLMiliBase.ActionType as the enum behind the action IDs. The numbers in TickAgent's
	/// cases are cast to that enum when written to LastTickedAction.
	/// </summary>
	public override System.Type LibraryActions {
		get {
			return typeof(BLMiliBase.ActionType);
		}
	}
	public override bool TickActive {
		get {
			return tickActive;
		}
	}
	/// <summary>
	/// Stored as BLMiliBase.ContextType but exchanged as int. The setter casts any int without a
	/// range check.
	/// </summary>
	public override int ActiveContext {
		get {
			return ((int)(activeContext));
		}
		set {
			activeContext = ((BLMiliBase.ContextType)(value));
		}
	}
	public override float Frequency {
		get {
			return 1f;
		}
	}
	/// <summary>
	/// Holds an action ID only during a TickAgent or ResetAgent call. Both methods set it back to
	/// -1 before returning.
	/// </summary>
	public override int ActiveID {
		get {
			return activeID;
		}
	}
	/// <summary>
	/// Every leaf in this tree passes string.Empty and 0. These two values change only when some
	/// other caller uses TickAgent or ResetAgent directly with other arguments.
	/// </summary>
	public override string ActiveStringParameter {
		get {
			return activeStringParameter;
		}
	}
	public override float ActiveFloatParameter {
		get {
			return activeFloatParameter;
		}
	}
	public override Behave.Runtime.IAgent ActiveAgent {
		get {
			return activeAgent;
		}
	}
	public override object ActiveData {
		get {
			return activeData;
		}
	}
	public override int LastTicked {
		get {
			return lastTicked;
		}
	}
	/// <summary>
	/// Each leaf writes its action ID here on sender right after TickAgent returns. The setter also
	/// copies the value into lastTicked. Example: after Tick5 runs on this instance,
	/// LastTickedAction and LastTicked both read 35.
	/// </summary>
	public override int LastTickedAction {
		get {
			return ((int)(lastTickedAction));
		}
		set {
			lastTickedAction = ((BLMiliBase.ActionType)(value));
			lastTicked = ((int)(lastTickedAction));
		}
	}
	/// <summary>
	/// Same pairing for decorators. No TickN method in this class writes it, so only code outside
	/// these nodes changes it.
	/// </summary>
	public override int LastTickedDecorator {
		get {
			return ((int)(lastTickedDecorator));
		}
		set {
			lastTickedDecorator = ((BLMiliBase.DecoratorType)(value));
			lastTicked = ((int)(lastTickedDecorator));
		}
	}
	public override float LastTickTime {
		get {
			return lastTickTime;
		}
	}
	/// <summary>
	/// Fixed name, also returned by ToString.
	/// </summary>
	public override string Name {
		get {
			return "Army/Common";
		}
	}
	public override string ToString () {
		return Name;
	}
	/// <summary>
	/// Number of the TickN method entered last. It starts at -1 and is left as it was when the walk
	/// ends.
	/// </summary>
	public override int ActiveComponent {
		get {
			return activeComponent;
		}
	}
	/// <summary>
	/// The init flag of the current or most recent TickAgent call. Unlike activeID, it is not
	/// cleared after the dispatch.
	/// </summary>
	public override bool TickInit {
		get {
			return init;
		}
	}
	public override Behave.Runtime.Tree ActiveReferenceTree {
		get {
			return activeReferenceTree;
		}
	}
	public override int DataSize {
		get {
			return 705;
		}
	}
	/// <summary>
	/// Debugging is reported as unavailable here, and AssetData supplies no bytes, returning null.
	/// </summary>
	public override bool DebugAvailable {
		get {
			return false;
		}
	}
	public override byte[] AssetData {
		get {
			return null;
		}
	}
	/// <summary>
	/// Always reports true. The setter discards the value it is given.
	/// </summary>
	public override bool Plugged {
		get {
			return true;
		}
		set {
		}
	}
	/// <summary>
	/// Called on entry to every TickN with its node number N. Only 11, 44, 49 and 104 map to a Tree
	/// object, and any other number sets activeReferenceTree to null. Example: entering Tick11 sets
	/// it to ref11, and entering Tick12 next sets it back to null.
	/// </summary>
	private void SetActiveComponent (int id) {
		activeComponent = id;
		int arg0 = ((int)(id));
		switch (arg0)
		{
		case 11:
		{
			activeReferenceTree = ref11;
			break;
		}
		case 44:
		{
			activeReferenceTree = ref44;
			break;
		}
		case 49:
		{
			activeReferenceTree = ref49;
			break;
		}
		case 104:
		{
			activeReferenceTree = ref104;
			break;
		}
		default:
		{
			activeReferenceTree = null;
			break;
		}
		}
	}
	/// <summary>
	/// Public entry for one pass over the tree. The agent and data are published in fields for the
	/// pass, so leaves and subtrees can read them back through sender. The walk starts at Tick58,
	/// and the fields are cleared again before any deferred reset runs. The result is 0 while some
	/// node is unfinished, or 1 or 2 once Tick58 has finished and reset itself.
	/// </summary>
	public override Behave.Runtime.BehaveResult Tick (Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data) {
		tickActive = true;
		activeAgent = agent;
		activeData = data;
		// Read once per pass, before any node runs, so every node in the pass sees the same
		// LastTickTime.
		lastTickTime = Behave.Runtime.Resources.Time;
		Behave.Runtime.BehaveResult result = Tick58(sender);
		// Both fields are cleared before tickActive goes false. A deferred Reset below then
		// publishes them again for its own cascade.
		activeData = null;
		activeAgent = null;
		tickActive = false;
		// A Reset made from inside the walk, for example by a bound delegate, only set
		// resetRequest. It is carried out here, after tickActive went false, so node state is not
		// cleared under the TickN methods still on the stack.
		if ((resetRequest == true)) {
			Reset(agent, sender, data);
		}
		return result;
	}
	/// <summary>
	/// Puts the whole tree back to its starting state through Reset58. That cascade reaches every
	/// node with rstN set, including the subtrees. Agent and data are published around the cascade
	/// because leaf resets call sender.ResetAgent, whose fallback uses sender.ActiveAgent, and
	/// subtree resets read sender.ActiveData.
	/// </summary>
	public override void Reset (Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data) {
		// Called during a Tick: the request is only remembered here, and Tick performs it once the
		// walk has unwound.
		if ((tickActive == true)) {
			resetRequest = true;
			return;
		}
		resetRequest = false;
		activeAgent = agent;
		activeData = data;
		Reset58(sender);
		activeData = null;
		activeAgent = null;
		// After the cascade the last-ticked action and decorator and the context return to
		// Unknown. They are assigned directly rather than through the setters, so lastTicked keeps
		// its previous value.
		lastTickedAction = BLMiliBase.ActionType.Unknown;
		lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
		activeContext = BLMiliBase.ContextType.Unknown;
	}
	/// <summary>
	/// Dispatch point for every leaf. id picks the action, and init is true on the first call of
	/// the leaf's run. For a known id the AIF slot is tried first when init is true. A 2 from it
	/// ends the call with 2, and the ATF slot is not called. Otherwise the ATF slot decides, or the
	/// agent's own Tick if that slot is null. Example: Tick5 passes 35 with init5 true; if
	/// AIFIsBigSkillCast returns 2, ATFIsBigSkillCast is skipped and Tick5 gets 2.
	/// </summary>
	public override Behave.Runtime.BehaveResult TickAgent (int id, bool init, Behave.Runtime.Tree sender, string stringParameter, float floatParameter) {
		Behave.Runtime.BehaveResult result = ((Behave.Runtime.BehaveResult)(1));
		activeID = id;
		this.init = init;
		activeStringParameter = stringParameter;
		activeFloatParameter = floatParameter;
		int arg0 = ((int)(id));
		switch (arg0)
		{
		case 27:
		{
			// The init slot is consulted only when init is true and the slot is bound. Any answer
			// from it other than 2 falls through to the tick slot in the same call, so an init
			// delegate returning 0 or 1 does not end the call.
			if (((init == true) 
						&& ((object)(AIFIdle) != null) 
						&& (AIFIdle(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIdle) != null)) {
				result = ATFIdle(sender);
			}
			else {
				// With no tick slot bound, the agent decides through sender.ActiveAgent. That
				// agent is set only while a Tick or Reset is in progress on the sender.
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 46:
		{
			if (((init == true) 
						&& ((object)(AIFIsHold) != null) 
						&& (AIFIsHold(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsHold) != null)) {
				result = ATFIsHold(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 68:
		{
			if (((init == true) 
						&& ((object)(AIFMove) != null) 
						&& (AIFMove(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFMove) != null)) {
				result = ATFMove(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 40:
		{
			if (((init == true) 
						&& ((object)(AIFIsDead) != null) 
						&& (AIFIsDead(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsDead) != null)) {
				result = ATFIsDead(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 16:
		{
			if (((init == true) 
						&& ((object)(AIFDead) != null) 
						&& (AIFDead(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFDead) != null)) {
				result = ATFDead(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 11:
		{
			if (((init == true) 
						&& ((object)(AIFCanResurrect) != null) 
						&& (AIFCanResurrect(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFCanResurrect) != null)) {
				result = ATFCanResurrect(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 79:
		{
			if (((init == true) 
						&& ((object)(AIFResurrectTimer) != null) 
						&& (AIFResurrectTimer(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFResurrectTimer) != null)) {
				result = ATFResurrectTimer(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 78:
		{
			if (((init == true) 
						&& ((object)(AIFResurrect) != null) 
						&& (AIFResurrect(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFResurrect) != null)) {
				result = ATFResurrect(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 88:
		{
			if (((init == true) 
						&& ((object)(AIFSink) != null) 
						&& (AIFSink(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFSink) != null)) {
				result = ATFSink(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 17:
		{
			if (((init == true) 
						&& ((object)(AIFDestory) != null) 
						&& (AIFDestory(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFDestory) != null)) {
				result = ATFDestory(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 14:
		{
			if (((init == true) 
						&& ((object)(AIFCheckHpMore) != null) 
						&& (AIFCheckHpMore(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFCheckHpMore) != null)) {
				result = ATFCheckHpMore(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 49:
		{
			if (((init == true) 
						&& ((object)(AIFIsInGate) != null) 
						&& (AIFIsInGate(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsInGate) != null)) {
				result = ATFIsInGate(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 91:
		{
			if (((init == true) 
						&& ((object)(AIFUnRetreat) != null) 
						&& (AIFUnRetreat(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFUnRetreat) != null)) {
				result = ATFUnRetreat(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 94:
		{
			if (((init == true) 
						&& ((object)(AIFUpdateTargetPos) != null) 
						&& (AIFUpdateTargetPos(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFUpdateTargetPos) != null)) {
				result = ATFUpdateTargetPos(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 47:
		{
			if (((init == true) 
						&& ((object)(AIFIsInAttackRange) != null) 
						&& (AIFIsInAttackRange(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsInAttackRange) != null)) {
				result = ATFIsInAttackRange(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 3:
		{
			if (((init == true) 
						&& ((object)(AIFAttackCast) != null) 
						&& (AIFAttackCast(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFAttackCast) != null)) {
				result = ATFAttackCast(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 2:
		{
			if (((init == true) 
						&& ((object)(AIFAttackBefore) != null) 
						&& (AIFAttackBefore(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFAttackBefore) != null)) {
				result = ATFAttackBefore(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 21:
		{
			if (((init == true) 
						&& ((object)(AIFHasAttackSkill) != null) 
						&& (AIFHasAttackSkill(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFHasAttackSkill) != null)) {
				result = ATFHasAttackSkill(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 41:
		{
			if (((init == true) 
						&& ((object)(AIFIsGameEnd) != null) 
						&& (AIFIsGameEnd(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsGameEnd) != null)) {
				result = ATFIsGameEnd(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 30:
		{
			if (((init == true) 
						&& ((object)(AIFIsBeBeatBack) != null) 
						&& (AIFIsBeBeatBack(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsBeBeatBack) != null)) {
				result = ATFIsBeBeatBack(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 32:
		{
			if (((init == true) 
						&& ((object)(AIFIsBeRise) != null) 
						&& (AIFIsBeRise(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsBeRise) != null)) {
				result = ATFIsBeRise(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 31:
		{
			if (((init == true) 
						&& ((object)(AIFIsBeDrag) != null) 
						&& (AIFIsBeDrag(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsBeDrag) != null)) {
				result = ATFIsBeDrag(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 36:
		{
			if (((init == true) 
						&& ((object)(AIFIsBlinking) != null) 
						&& (AIFIsBlinking(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsBlinking) != null)) {
				result = ATFIsBlinking(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 34:
		{
			if (((init == true) 
						&& ((object)(AIFIsBeTaunt) != null) 
						&& (AIFIsBeTaunt(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsBeTaunt) != null)) {
				result = ATFIsBeTaunt(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 62:
		{
			if (((init == true) 
						&& ((object)(AIFIsVertigo) != null) 
						&& (AIFIsVertigo(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsVertigo) != null)) {
				result = ATFIsVertigo(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 35:
		{
			if (((init == true) 
						&& ((object)(AIFIsBigSkillCast) != null) 
						&& (AIFIsBigSkillCast(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsBigSkillCast) != null)) {
				result = ATFIsBigSkillCast(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 89:
		{
			if (((init == true) 
						&& ((object)(AIFSkill) != null) 
						&& (AIFSkill(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFSkill) != null)) {
				result = ATFSkill(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 8:
		{
			if (((init == true) 
						&& ((object)(AIFBeVertigo) != null) 
						&& (AIFBeVertigo(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFBeVertigo) != null)) {
				result = ATFBeVertigo(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 5:
		{
			if (((init == true) 
						&& ((object)(AIFBeBeatBack) != null) 
						&& (AIFBeBeatBack(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFBeBeatBack) != null)) {
				result = ATFBeBeatBack(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 7:
		{
			if (((init == true) 
						&& ((object)(AIFBeRise) != null) 
						&& (AIFBeRise(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFBeRise) != null)) {
				result = ATFBeRise(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 6:
		{
			if (((init == true) 
						&& ((object)(AIFBeDrag) != null) 
						&& (AIFBeDrag(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFBeDrag) != null)) {
				result = ATFBeDrag(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 10:
		{
			if (((init == true) 
						&& ((object)(AIFBlinking) != null) 
						&& (AIFBlinking(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFBlinking) != null)) {
				result = ATFBlinking(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 63:
		{
			if (((init == true) 
						&& ((object)(AIFIsWin) != null) 
						&& (AIFIsWin(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsWin) != null)) {
				result = ATFIsWin(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 95:
		{
			if (((init == true) 
						&& ((object)(AIFWin) != null) 
						&& (AIFWin(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFWin) != null)) {
				result = ATFWin(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 33:
		{
			if (((init == true) 
						&& ((object)(AIFIsBeSlient) != null) 
						&& (AIFIsBeSlient(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsBeSlient) != null)) {
				result = ATFIsBeSlient(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 38:
		{
			if (((init == true) 
						&& ((object)(AIFIsConcussion) != null) 
						&& (AIFIsConcussion(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsConcussion) != null)) {
				result = ATFIsConcussion(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 15:
		{
			if (((init == true) 
						&& ((object)(AIFConcussion) != null) 
						&& (AIFConcussion(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFConcussion) != null)) {
				result = ATFConcussion(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 65:
		{
			if (((init == true) 
						&& ((object)(AIFLose) != null) 
						&& (AIFLose(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFLose) != null)) {
				result = ATFLose(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 59:
		{
			if (((init == true) 
						&& ((object)(AIFIsSmallSkillCast) != null) 
						&& (AIFIsSmallSkillCast(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsSmallSkillCast) != null)) {
				result = ATFIsSmallSkillCast(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 9:
		{
			if (((init == true) 
						&& ((object)(AIFBigSkillCast) != null) 
						&& (AIFBigSkillCast(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFBigSkillCast) != null)) {
				result = ATFBigSkillCast(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 22:
		{
			if (((init == true) 
						&& ((object)(AIFHasEnemyInViewRange) != null) 
						&& (AIFHasEnemyInViewRange(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFHasEnemyInViewRange) != null)) {
				result = ATFHasEnemyInViewRange(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 58:
		{
			if (((init == true) 
						&& ((object)(AIFIsSkillAutoCast) != null) 
						&& (AIFIsSkillAutoCast(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsSkillAutoCast) != null)) {
				result = ATFIsSkillAutoCast(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 28:
		{
			if (((init == true) 
						&& ((object)(AIFIsAttackCast) != null) 
						&& (AIFIsAttackCast(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsAttackCast) != null)) {
				result = ATFIsAttackCast(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 1:
		{
			if (((init == true) 
						&& ((object)(AIFAttack) != null) 
						&& (AIFAttack(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFAttack) != null)) {
				result = ATFAttack(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 37:
		{
			if (((init == true) 
						&& ((object)(AIFIsChaos) != null) 
						&& (AIFIsChaos(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFIsChaos) != null)) {
				result = ATFIsChaos(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		case 13:
		{
			if (((init == true) 
						&& ((object)(AIFChaosTarget) != null) 
						&& (AIFChaosTarget(sender) == ((Behave.Runtime.BehaveResult)(2))))) {
				result = ((Behave.Runtime.BehaveResult)(2));
			}
			else if (((object)(ATFChaosTarget) != null)) {
				result = ATFChaosTarget(sender);
			}
			else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		}
		// An id with no case is logged and answered with 2, so the calling leaf ends as if the
		// action had answered 2.
		default:
		{
			Behave.Runtime.Resources.LogError((("Tree evaluation error: Invalid ID: " + id)));
			result = ((Behave.Runtime.BehaveResult)(2));
			break;
		}
		}
		// activeID and both parameters return to their empty values after every dispatch. They are
		// therefore meaningful only inside a delegate or agent call made from this method.
		activeID = -1;
		activeStringParameter = string.Empty;
		activeFloatParameter = 0f;
		return result;
	}
	/// <summary>
	/// Reset counterpart of TickAgent. For a known id with a bound ARF slot, only that slot is
	/// called. Otherwise the agent's Reset is called, including for ids with no case. Unlike
	/// TickAgent, an unknown id is not logged here.
	/// </summary>
	public override void ResetAgent (int id, Behave.Runtime.Tree sender, string stringParameter, float floatParameter) {
		activeID = id;
		activeStringParameter = stringParameter;
		activeFloatParameter = floatParameter;
		int arg0 = ((int)(id));
		switch (arg0)
		{
		case 27:
		{
			// When a reset slot handles the id, the method returns here after clearing activeID
			// alone. The string and float parameters keep the values passed in.
			if (((object)(ARFIdle) != null)) {
				ARFIdle(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 46:
		{
			if (((object)(ARFIsHold) != null)) {
				ARFIsHold(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 68:
		{
			if (((object)(ARFMove) != null)) {
				ARFMove(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 40:
		{
			if (((object)(ARFIsDead) != null)) {
				ARFIsDead(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 16:
		{
			if (((object)(ARFDead) != null)) {
				ARFDead(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 11:
		{
			if (((object)(ARFCanResurrect) != null)) {
				ARFCanResurrect(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 79:
		{
			if (((object)(ARFResurrectTimer) != null)) {
				ARFResurrectTimer(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 78:
		{
			if (((object)(ARFResurrect) != null)) {
				ARFResurrect(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 88:
		{
			if (((object)(ARFSink) != null)) {
				ARFSink(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 17:
		{
			if (((object)(ARFDestory) != null)) {
				ARFDestory(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 14:
		{
			if (((object)(ARFCheckHpMore) != null)) {
				ARFCheckHpMore(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 49:
		{
			if (((object)(ARFIsInGate) != null)) {
				ARFIsInGate(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 91:
		{
			if (((object)(ARFUnRetreat) != null)) {
				ARFUnRetreat(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 94:
		{
			if (((object)(ARFUpdateTargetPos) != null)) {
				ARFUpdateTargetPos(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 47:
		{
			if (((object)(ARFIsInAttackRange) != null)) {
				ARFIsInAttackRange(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 3:
		{
			if (((object)(ARFAttackCast) != null)) {
				ARFAttackCast(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 2:
		{
			if (((object)(ARFAttackBefore) != null)) {
				ARFAttackBefore(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 21:
		{
			if (((object)(ARFHasAttackSkill) != null)) {
				ARFHasAttackSkill(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 41:
		{
			if (((object)(ARFIsGameEnd) != null)) {
				ARFIsGameEnd(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 30:
		{
			if (((object)(ARFIsBeBeatBack) != null)) {
				ARFIsBeBeatBack(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 32:
		{
			if (((object)(ARFIsBeRise) != null)) {
				ARFIsBeRise(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 31:
		{
			if (((object)(ARFIsBeDrag) != null)) {
				ARFIsBeDrag(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 36:
		{
			if (((object)(ARFIsBlinking) != null)) {
				ARFIsBlinking(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 34:
		{
			if (((object)(ARFIsBeTaunt) != null)) {
				ARFIsBeTaunt(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 62:
		{
			if (((object)(ARFIsVertigo) != null)) {
				ARFIsVertigo(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 35:
		{
			if (((object)(ARFIsBigSkillCast) != null)) {
				ARFIsBigSkillCast(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 89:
		{
			if (((object)(ARFSkill) != null)) {
				ARFSkill(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 8:
		{
			if (((object)(ARFBeVertigo) != null)) {
				ARFBeVertigo(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 5:
		{
			if (((object)(ARFBeBeatBack) != null)) {
				ARFBeBeatBack(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 7:
		{
			if (((object)(ARFBeRise) != null)) {
				ARFBeRise(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 6:
		{
			if (((object)(ARFBeDrag) != null)) {
				ARFBeDrag(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 10:
		{
			if (((object)(ARFBlinking) != null)) {
				ARFBlinking(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 63:
		{
			if (((object)(ARFIsWin) != null)) {
				ARFIsWin(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 95:
		{
			if (((object)(ARFWin) != null)) {
				ARFWin(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 33:
		{
			if (((object)(ARFIsBeSlient) != null)) {
				ARFIsBeSlient(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 38:
		{
			if (((object)(ARFIsConcussion) != null)) {
				ARFIsConcussion(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 15:
		{
			if (((object)(ARFConcussion) != null)) {
				ARFConcussion(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 65:
		{
			if (((object)(ARFLose) != null)) {
				ARFLose(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 59:
		{
			if (((object)(ARFIsSmallSkillCast) != null)) {
				ARFIsSmallSkillCast(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 9:
		{
			if (((object)(ARFBigSkillCast) != null)) {
				ARFBigSkillCast(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 22:
		{
			if (((object)(ARFHasEnemyInViewRange) != null)) {
				ARFHasEnemyInViewRange(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 58:
		{
			if (((object)(ARFIsSkillAutoCast) != null)) {
				ARFIsSkillAutoCast(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 28:
		{
			if (((object)(ARFIsAttackCast) != null)) {
				ARFIsAttackCast(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 1:
		{
			if (((object)(ARFAttack) != null)) {
				ARFAttack(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 37:
		{
			if (((object)(ARFIsChaos) != null)) {
				ARFIsChaos(sender);
				activeID = -1;
				return;
			}
			break;
		}
		case 13:
		{
			if (((object)(ARFChaosTarget) != null)) {
				ARFChaosTarget(sender);
				activeID = -1;
				return;
			}
			break;
		}
		}
		// Reached when the id has no case or its reset slot is null. The agent resets itself, and
		// all three active fields are cleared.
		sender.ActiveAgent.Reset(sender);
		activeID = -1;
		activeStringParameter = string.Empty;
		activeFloatParameter = 0f;
	}
	/// <summary>
	/// Stores init in the AIF slot for id and replaces whatever was there, so passing null unbinds
	/// it. An id without a slot returns false and changes nothing. The id-to-slot mapping matches
	/// TickAgent's cases.
	/// </summary>
	public override bool SetInitForward (int id, Behave.Runtime.TickForward init) {
		int arg0 = ((int)(id));
		switch (arg0)
		{
		case 27:
		{
			AIFIdle = init;
			break;
		}
		case 46:
		{
			AIFIsHold = init;
			break;
		}
		case 68:
		{
			AIFMove = init;
			break;
		}
		case 40:
		{
			AIFIsDead = init;
			break;
		}
		case 16:
		{
			AIFDead = init;
			break;
		}
		case 11:
		{
			AIFCanResurrect = init;
			break;
		}
		case 79:
		{
			AIFResurrectTimer = init;
			break;
		}
		case 78:
		{
			AIFResurrect = init;
			break;
		}
		case 88:
		{
			AIFSink = init;
			break;
		}
		case 17:
		{
			AIFDestory = init;
			break;
		}
		case 14:
		{
			AIFCheckHpMore = init;
			break;
		}
		case 49:
		{
			AIFIsInGate = init;
			break;
		}
		case 91:
		{
			AIFUnRetreat = init;
			break;
		}
		case 94:
		{
			AIFUpdateTargetPos = init;
			break;
		}
		case 47:
		{
			AIFIsInAttackRange = init;
			break;
		}
		case 3:
		{
			AIFAttackCast = init;
			break;
		}
		case 2:
		{
			AIFAttackBefore = init;
			break;
		}
		case 21:
		{
			AIFHasAttackSkill = init;
			break;
		}
		case 41:
		{
			AIFIsGameEnd = init;
			break;
		}
		case 30:
		{
			AIFIsBeBeatBack = init;
			break;
		}
		case 32:
		{
			AIFIsBeRise = init;
			break;
		}
		case 31:
		{
			AIFIsBeDrag = init;
			break;
		}
		case 36:
		{
			AIFIsBlinking = init;
			break;
		}
		case 34:
		{
			AIFIsBeTaunt = init;
			break;
		}
		case 62:
		{
			AIFIsVertigo = init;
			break;
		}
		case 35:
		{
			AIFIsBigSkillCast = init;
			break;
		}
		case 89:
		{
			AIFSkill = init;
			break;
		}
		case 8:
		{
			AIFBeVertigo = init;
			break;
		}
		case 5:
		{
			AIFBeBeatBack = init;
			break;
		}
		case 7:
		{
			AIFBeRise = init;
			break;
		}
		case 6:
		{
			AIFBeDrag = init;
			break;
		}
		case 10:
		{
			AIFBlinking = init;
			break;
		}
		case 63:
		{
			AIFIsWin = init;
			break;
		}
		case 95:
		{
			AIFWin = init;
			break;
		}
		case 33:
		{
			AIFIsBeSlient = init;
			break;
		}
		case 38:
		{
			AIFIsConcussion = init;
			break;
		}
		case 15:
		{
			AIFConcussion = init;
			break;
		}
		case 65:
		{
			AIFLose = init;
			break;
		}
		case 59:
		{
			AIFIsSmallSkillCast = init;
			break;
		}
		case 9:
		{
			AIFBigSkillCast = init;
			break;
		}
		case 22:
		{
			AIFHasEnemyInViewRange = init;
			break;
		}
		case 58:
		{
			AIFIsSkillAutoCast = init;
			break;
		}
		case 28:
		{
			AIFIsAttackCast = init;
			break;
		}
		case 1:
		{
			AIFAttack = init;
			break;
		}
		case 37:
		{
			AIFIsChaos = init;
			break;
		}
		case 13:
		{
			AIFChaosTarget = init;
			break;
		}
		// Nothing is stored for an id outside the table, and false lets the caller detect that.
		default:
		{
			return false;
		}
		}
		return true;
	}
	/// <summary>
	/// Same id mapping for the ATF slots. A bound tick slot replaces the agent fallback for that id
	/// on every dispatch that the init slot did not end.
	/// </summary>
	public override bool SetTickForward (int id, Behave.Runtime.TickForward tick) {
		int arg0 = ((int)(id));
		switch (arg0)
		{
		case 27:
		{
			ATFIdle = tick;
			break;
		}
		case 46:
		{
			ATFIsHold = tick;
			break;
		}
		case 68:
		{
			ATFMove = tick;
			break;
		}
		case 40:
		{
			ATFIsDead = tick;
			break;
		}
		case 16:
		{
			ATFDead = tick;
			break;
		}
		case 11:
		{
			ATFCanResurrect = tick;
			break;
		}
		case 79:
		{
			ATFResurrectTimer = tick;
			break;
		}
		case 78:
		{
			ATFResurrect = tick;
			break;
		}
		case 88:
		{
			ATFSink = tick;
			break;
		}
		case 17:
		{
			ATFDestory = tick;
			break;
		}
		case 14:
		{
			ATFCheckHpMore = tick;
			break;
		}
		case 49:
		{
			ATFIsInGate = tick;
			break;
		}
		case 91:
		{
			ATFUnRetreat = tick;
			break;
		}
		case 94:
		{
			ATFUpdateTargetPos = tick;
			break;
		}
		case 47:
		{
			ATFIsInAttackRange = tick;
			break;
		}
		case 3:
		{
			ATFAttackCast = tick;
			break;
		}
		case 2:
		{
			ATFAttackBefore = tick;
			break;
		}
		case 21:
		{
			ATFHasAttackSkill = tick;
			break;
		}
		case 41:
		{
			ATFIsGameEnd = tick;
			break;
		}
		case 30:
		{
			ATFIsBeBeatBack = tick;
			break;
		}
		case 32:
		{
			ATFIsBeRise = tick;
			break;
		}
		case 31:
		{
			ATFIsBeDrag = tick;
			break;
		}
		case 36:
		{
			ATFIsBlinking = tick;
			break;
		}
		case 34:
		{
			ATFIsBeTaunt = tick;
			break;
		}
		case 62:
		{
			ATFIsVertigo = tick;
			break;
		}
		case 35:
		{
			ATFIsBigSkillCast = tick;
			break;
		}
		case 89:
		{
			ATFSkill = tick;
			break;
		}
		case 8:
		{
			ATFBeVertigo = tick;
			break;
		}
		case 5:
		{
			ATFBeBeatBack = tick;
			break;
		}
		case 7:
		{
			ATFBeRise = tick;
			break;
		}
		case 6:
		{
			ATFBeDrag = tick;
			break;
		}
		case 10:
		{
			ATFBlinking = tick;
			break;
		}
		case 63:
		{
			ATFIsWin = tick;
			break;
		}
		case 95:
		{
			ATFWin = tick;
			break;
		}
		case 33:
		{
			ATFIsBeSlient = tick;
			break;
		}
		case 38:
		{
			ATFIsConcussion = tick;
			break;
		}
		case 15:
		{
			ATFConcussion = tick;
			break;
		}
		case 65:
		{
			ATFLose = tick;
			break;
		}
		case 59:
		{
			ATFIsSmallSkillCast = tick;
			break;
		}
		case 9:
		{
			ATFBigSkillCast = tick;
			break;
		}
		case 22:
		{
			ATFHasEnemyInViewRange = tick;
			break;
		}
		case 58:
		{
			ATFIsSkillAutoCast = tick;
			break;
		}
		case 28:
		{
			ATFIsAttackCast = tick;
			break;
		}
		case 1:
		{
			ATFAttack = tick;
			break;
		}
		case 37:
		{
			ATFIsChaos = tick;
			break;
		}
		case 13:
		{
			ATFChaosTarget = tick;
			break;
		}
		default:
		{
			return false;
		}
		}
		return true;
	}
	/// <summary>
	/// Same id mapping for the ARF slots read by ResetAgent.
	/// </summary>
	public override bool SetResetForward (int id, Behave.Runtime.ResetForward reset) {
		int arg0 = ((int)(id));
		switch (arg0)
		{
		case 27:
		{
			ARFIdle = reset;
			break;
		}
		case 46:
		{
			ARFIsHold = reset;
			break;
		}
		case 68:
		{
			ARFMove = reset;
			break;
		}
		case 40:
		{
			ARFIsDead = reset;
			break;
		}
		case 16:
		{
			ARFDead = reset;
			break;
		}
		case 11:
		{
			ARFCanResurrect = reset;
			break;
		}
		case 79:
		{
			ARFResurrectTimer = reset;
			break;
		}
		case 78:
		{
			ARFResurrect = reset;
			break;
		}
		case 88:
		{
			ARFSink = reset;
			break;
		}
		case 17:
		{
			ARFDestory = reset;
			break;
		}
		case 14:
		{
			ARFCheckHpMore = reset;
			break;
		}
		case 49:
		{
			ARFIsInGate = reset;
			break;
		}
		case 91:
		{
			ARFUnRetreat = reset;
			break;
		}
		case 94:
		{
			ARFUpdateTargetPos = reset;
			break;
		}
		case 47:
		{
			ARFIsInAttackRange = reset;
			break;
		}
		case 3:
		{
			ARFAttackCast = reset;
			break;
		}
		case 2:
		{
			ARFAttackBefore = reset;
			break;
		}
		case 21:
		{
			ARFHasAttackSkill = reset;
			break;
		}
		case 41:
		{
			ARFIsGameEnd = reset;
			break;
		}
		case 30:
		{
			ARFIsBeBeatBack = reset;
			break;
		}
		case 32:
		{
			ARFIsBeRise = reset;
			break;
		}
		case 31:
		{
			ARFIsBeDrag = reset;
			break;
		}
		case 36:
		{
			ARFIsBlinking = reset;
			break;
		}
		case 34:
		{
			ARFIsBeTaunt = reset;
			break;
		}
		case 62:
		{
			ARFIsVertigo = reset;
			break;
		}
		case 35:
		{
			ARFIsBigSkillCast = reset;
			break;
		}
		case 89:
		{
			ARFSkill = reset;
			break;
		}
		case 8:
		{
			ARFBeVertigo = reset;
			break;
		}
		case 5:
		{
			ARFBeBeatBack = reset;
			break;
		}
		case 7:
		{
			ARFBeRise = reset;
			break;
		}
		case 6:
		{
			ARFBeDrag = reset;
			break;
		}
		case 10:
		{
			ARFBlinking = reset;
			break;
		}
		case 63:
		{
			ARFIsWin = reset;
			break;
		}
		case 95:
		{
			ARFWin = reset;
			break;
		}
		case 33:
		{
			ARFIsBeSlient = reset;
			break;
		}
		case 38:
		{
			ARFIsConcussion = reset;
			break;
		}
		case 15:
		{
			ARFConcussion = reset;
			break;
		}
		case 65:
		{
			ARFLose = reset;
			break;
		}
		case 59:
		{
			ARFIsSmallSkillCast = reset;
			break;
		}
		case 9:
		{
			ARFBigSkillCast = reset;
			break;
		}
		case 22:
		{
			ARFHasEnemyInViewRange = reset;
			break;
		}
		case 58:
		{
			ARFIsSkillAutoCast = reset;
			break;
		}
		case 28:
		{
			ARFIsAttackCast = reset;
			break;
		}
		case 1:
		{
			ARFAttack = reset;
			break;
		}
		case 37:
		{
			ARFIsChaos = reset;
			break;
		}
		case 13:
		{
			ARFChaosTarget = reset;
			break;
		}
		default:
		{
			return false;
		}
		}
		return true;
	}
	/// <summary>
	/// Passes each of the 46 action IDs to the base ReflectForwards together with a member name
	/// formed from the action name followed by "Action". Which member is bound, and into which
	/// slot, is decided by that base method. A null target binds nothing.
	/// </summary>
	public override void ReflectForwards (object target) {
		if ((target != null)) {
			base.ReflectForwards(target, 27, "IdleAction");
			base.ReflectForwards(target, 46, "IsHoldAction");
			base.ReflectForwards(target, 68, "MoveAction");
			base.ReflectForwards(target, 40, "IsDeadAction");
			base.ReflectForwards(target, 16, "DeadAction");
			base.ReflectForwards(target, 11, "CanResurrectAction");
			base.ReflectForwards(target, 79, "ResurrectTimerAction");
			base.ReflectForwards(target, 78, "ResurrectAction");
			base.ReflectForwards(target, 88, "SinkAction");
			base.ReflectForwards(target, 17, "DestoryAction");
			base.ReflectForwards(target, 14, "CheckHpMoreAction");
			base.ReflectForwards(target, 49, "IsInGateAction");
			base.ReflectForwards(target, 91, "UnRetreatAction");
			base.ReflectForwards(target, 94, "UpdateTargetPosAction");
			base.ReflectForwards(target, 47, "IsInAttackRangeAction");
			base.ReflectForwards(target, 3, "AttackCastAction");
			base.ReflectForwards(target, 2, "AttackBeforeAction");
			base.ReflectForwards(target, 21, "HasAttackSkillAction");
			base.ReflectForwards(target, 41, "IsGameEndAction");
			base.ReflectForwards(target, 30, "IsBeBeatBackAction");
			base.ReflectForwards(target, 32, "IsBeRiseAction");
			base.ReflectForwards(target, 31, "IsBeDragAction");
			base.ReflectForwards(target, 36, "IsBlinkingAction");
			base.ReflectForwards(target, 34, "IsBeTauntAction");
			base.ReflectForwards(target, 62, "IsVertigoAction");
			base.ReflectForwards(target, 35, "IsBigSkillCastAction");
			base.ReflectForwards(target, 89, "SkillAction");
			base.ReflectForwards(target, 8, "BeVertigoAction");
			base.ReflectForwards(target, 5, "BeBeatBackAction");
			base.ReflectForwards(target, 7, "BeRiseAction");
			base.ReflectForwards(target, 6, "BeDragAction");
			base.ReflectForwards(target, 10, "BlinkingAction");
			base.ReflectForwards(target, 63, "IsWinAction");
			base.ReflectForwards(target, 95, "WinAction");
			base.ReflectForwards(target, 33, "IsBeSlientAction");
			base.ReflectForwards(target, 38, "IsConcussionAction");
			base.ReflectForwards(target, 15, "ConcussionAction");
			base.ReflectForwards(target, 65, "LoseAction");
			base.ReflectForwards(target, 59, "IsSmallSkillCastAction");
			base.ReflectForwards(target, 9, "BigSkillCastAction");
			base.ReflectForwards(target, 22, "HasEnemyInViewRangeAction");
			base.ReflectForwards(target, 58, "IsSkillAutoCastAction");
			base.ReflectForwards(target, 28, "IsAttackCastAction");
			base.ReflectForwards(target, 1, "AttackAction");
			base.ReflectForwards(target, 37, "IsChaosAction");
			base.ReflectForwards(target, 13, "ChaosTargetAction");
		}
	}
	/// <summary>
	/// Hands every one of the 138 slots, by reference, to Resources.ClearDelegate together with
	/// target, so each slot can be rewritten in place. The order follows the slot declarations,
	/// three per action.
	/// </summary>
	public override void ResetForwards (object target) {
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIdle, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIdle, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIdle, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsHold, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsHold, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsHold, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFMove, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFMove, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFMove, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsDead, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsDead, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsDead, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFDead, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFDead, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFDead, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFCanResurrect, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFCanResurrect, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFCanResurrect, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFResurrectTimer, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFResurrectTimer, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFResurrectTimer, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFResurrect, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFResurrect, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFResurrect, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFSink, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFSink, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFSink, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFDestory, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFDestory, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFDestory, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFCheckHpMore, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFCheckHpMore, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFCheckHpMore, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsInGate, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsInGate, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsInGate, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFUnRetreat, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFUnRetreat, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFUnRetreat, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFUpdateTargetPos, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFUpdateTargetPos, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFUpdateTargetPos, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsInAttackRange, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsInAttackRange, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsInAttackRange, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFAttackCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFAttackCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFAttackCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFAttackBefore, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFAttackBefore, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFAttackBefore, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFHasAttackSkill, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFHasAttackSkill, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFHasAttackSkill, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsGameEnd, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsGameEnd, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsGameEnd, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsBeBeatBack, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsBeBeatBack, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsBeBeatBack, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsBeRise, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsBeRise, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsBeRise, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsBeDrag, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsBeDrag, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsBeDrag, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsBlinking, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsBlinking, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsBlinking, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsBeTaunt, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsBeTaunt, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsBeTaunt, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsVertigo, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsVertigo, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsVertigo, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsBigSkillCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsBigSkillCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsBigSkillCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFSkill, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFSkill, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFSkill, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFBeVertigo, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFBeVertigo, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFBeVertigo, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFBeBeatBack, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFBeBeatBack, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFBeBeatBack, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFBeRise, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFBeRise, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFBeRise, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFBeDrag, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFBeDrag, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFBeDrag, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFBlinking, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFBlinking, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFBlinking, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsWin, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsWin, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsWin, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFWin, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFWin, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFWin, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsBeSlient, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsBeSlient, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsBeSlient, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsConcussion, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsConcussion, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsConcussion, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFConcussion, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFConcussion, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFConcussion, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFLose, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFLose, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFLose, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsSmallSkillCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsSmallSkillCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsSmallSkillCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFBigSkillCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFBigSkillCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFBigSkillCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFHasEnemyInViewRange, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFHasEnemyInViewRange, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFHasEnemyInViewRange, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsSkillAutoCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsSkillAutoCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsSkillAutoCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsAttackCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsAttackCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsAttackCast, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFAttack, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFAttack, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFAttack, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsChaos, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsChaos, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsChaos, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFChaosTarget, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFChaosTarget, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFChaosTarget, target);
	}
	/// <summary>
	/// Selector over Tick1 and Tick26. It moves to the next child only when the current one returns
	/// 2. A 1 from either ends the node with 1, and 2 from both ends it with 2. idx0 survives a 0,
	/// so a child still mid-run is resumed directly on the next pass without retrying the ones
	/// before it. Example: Tick1 returns 2, idx0 becomes 1, and the same call goes on into Tick26;
	/// if Tick26 returns 0, the next pass starts at Tick26.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick0 (Behave.Runtime.Tree sender) {
		// Raised on entry so that Reset0, called by this node or by Reset56, knows there is state
		// below to clear.
		rst0 = true;
		SetActiveComponent(0);
		Behave.Runtime.BehaveResult tres;
		switch (idx0)
		{
		case 0:
		{
			tres = Tick1(sender);
			break;
		}
		case 1:
		{
			tres = Tick26(sender);
			break;
		}
		default:
		{
			Reset0(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			idx0 = (idx0 + 1);
			if ((idx0 >= 2)) {
				Reset0(sender);
				return ((Behave.Runtime.BehaveResult)(2));
			}
			// Instead of returning, the node calls itself so that the next child is tried in the
			// same pass. The recursion is at most as deep as the number of children.
			switch ((idx0 - 1))
			{
			case 0:
			{
				return Tick0(sender);
			}
			case 1:
			{
				return Tick0(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		// A 1 from a child ends the node. Resetting first clears idx0 and both children, so the
		// next entry starts over at Tick1.
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset0(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	/// <summary>
	/// Clears the selector position and then both children, whether or not they were reached. A
	/// child whose own rst flag is clear returns at once, so the cascade stops there.
	/// </summary>
	private void Reset0 (Behave.Runtime.Tree sender) {
		if ((rst0 == false)) {
			return;
		}
		idx0 = 0;
		Reset1(sender);
		Reset26(sender);
		rst0 = false;
	}
	/// <summary>
	/// Guard then body. Tick21 runs first on every pass, and only a 1 from it lets Tick2 run. A 2
	/// ends this node with 2 after a reset, and a 0 holds the node at the guard without ticking
	/// Tick2. Tick21 resets itself after returning 1, so it is evaluated afresh on each pass while
	/// Tick2 is running. A later 2 from it resets Tick2 through Reset1 and cuts the body off.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick1 (Behave.Runtime.Tree sender) {
		rst1 = true;
		SetActiveComponent(1);
		switch (((Behave.Runtime.BehaveResult)(Tick21(sender))))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset1(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		case ((Behave.Runtime.BehaveResult)(0)):
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		default:
		{
			break;
		}
		}
		return Tick2(sender);
	}
	/// <summary>
	/// Resets the body Tick2 before the guard Tick21. When the guard fails mid-run, this is the
	/// call that stops whatever Tick2 left running, through Tick2's own reset cascade.
	/// </summary>
	private void Reset1 (Behave.Runtime.Tree sender) {
		if ((rst1 == false)) {
			return;
		}
		Reset2(sender);
		Reset21(sender);
		rst1 = false;
	}
	/// <summary>
	/// Selector over two branches. Tick3 runs its body only when action 62 (IsVertigo) answers 2.
	/// Tick18 asks action 62 again and, on a 1, runs action 8 (BeVertigo). Example: action 62
	/// answers 1, so Tick3 ends with 2, idx2 becomes 1, and Tick18 starts in the same pass with its
	/// own first call to action 62.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick2 (Behave.Runtime.Tree sender) {
		rst2 = true;
		SetActiveComponent(2);
		Behave.Runtime.BehaveResult tres;
		switch (idx2)
		{
		case 0:
		{
			tres = Tick3(sender);
			break;
		}
		case 1:
		{
			tres = Tick18(sender);
			break;
		}
		default:
		{
			Reset2(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			idx2 = (idx2 + 1);
			if ((idx2 >= 2)) {
				Reset2(sender);
				return ((Behave.Runtime.BehaveResult)(2));
			}
			switch ((idx2 - 1))
			{
			case 0:
			{
				return Tick2(sender);
			}
			case 1:
			{
				return Tick2(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset2(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset2 (Behave.Runtime.Tree sender) {
		if ((rst2 == false)) {
			return;
		}
		idx2 = 0;
		Reset3(sender);
		Reset18(sender);
		rst2 = false;
	}
	/// <summary>
	/// Guard Tick17, which is action 62 with 1 and 2 swapped, then body Tick98. Action 62 is asked
	/// on every pass before Tick98 continues.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick3 (Behave.Runtime.Tree sender) {
		rst3 = true;
		SetActiveComponent(3);
		switch (((Behave.Runtime.BehaveResult)(Tick17(sender))))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset3(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		case ((Behave.Runtime.BehaveResult)(0)):
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		default:
		{
			break;
		}
		}
		return Tick98(sender);
	}
	/// <summary>
	/// Resets the body Tick98 before the guard leaf Tick17, which sends action 62 to ResetAgent.
	/// </summary>
	private void Reset3 (Behave.Runtime.Tree sender) {
		if ((rst3 == false)) {
			return;
		}
		Reset98(sender);
		Reset17(sender);
		rst3 = false;
	}
	/// <summary>
	/// Sequence of Tick5 then Tick6, advancing only when a child returns 1. A 2 from either child
	/// resets the node and returns 2. After both have returned 1, the node resets and returns 1.
	/// Example: action 35 (IsBigSkillCast) answers 1, idx4 becomes 1, and action 89 (Skill) runs in
	/// the same pass; if it answers 0, the next pass goes straight back to action 89.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick4 (Behave.Runtime.Tree sender) {
		rst4 = true;
		SetActiveComponent(4);
		Behave.Runtime.BehaveResult tres;
		switch (idx4)
		{
		case 0:
		{
			tres = Tick5(sender);
			break;
		}
		case 1:
		{
			tres = Tick6(sender);
			break;
		}
		default:
		{
			Reset4(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			idx4 = (idx4 + 1);
			if ((idx4 >= 2)) {
				Reset4(sender);
				return ((Behave.Runtime.BehaveResult)(1));
			}
			switch ((idx4 - 1))
			{
			case 0:
			{
				return Tick4(sender);
			}
			case 1:
			{
				return Tick4(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset4(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	/// <summary>
	/// Clearing idx4 together with both leaves means the next entry starts at action 35 again, even
	/// when action 89 was the one left running.
	/// </summary>
	private void Reset4 (Behave.Runtime.Tree sender) {
		if ((rst4 == false)) {
			return;
		}
		idx4 = 0;
		Reset5(sender);
		Reset6(sender);
		rst4 = false;
	}
	/// <summary>
	/// Leaf for action 35. It dispatches through sender.TickAgent with init5 and records 35 as
	/// sender's last ticked action. The answer is passed up unchanged: 1 or 2 after Reset5, or 0
	/// with the leaf left mid-run.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick5 (Behave.Runtime.Tree sender) {
		rst5 = true;
		SetActiveComponent(5);
		Behave.Runtime.BehaveResult res_5 = sender.TickAgent(35, init5, sender, string.Empty, 0f);
		sender.LastTickedAction = 35;
		// init5 stays false only while the action answers 0. Example: answers 0, 0 and then 1
		// arrive with init true, false and false, and Reset5 then sets init5 back to true for the
		// next run.
		init5 = (res_5 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_5 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset5(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_5 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset5(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	/// <summary>
	/// Re-arms init5 and lets the action clean up through sender.ResetAgent. It runs only if Tick5
	/// was entered since the last reset, so two resets in a row reach ResetAgent once.
	/// </summary>
	private void Reset5 (Behave.Runtime.Tree sender) {
		if ((rst5 == false)) {
			return;
		}
		init5 = true;
		sender.ResetAgent(35, sender, string.Empty, 0f);
		rst5 = false;
	}
	/// <summary>
	/// Leaf for action 89 (Skill), the second step of Tick4, passed up unchanged. Its init6 is
	/// separate from init71, which Tick71 uses for the same action.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick6 (Behave.Runtime.Tree sender) {
		rst6 = true;
		SetActiveComponent(6);
		Behave.Runtime.BehaveResult res_6 = sender.TickAgent(89, init6, sender, string.Empty, 0f);
		sender.LastTickedAction = 89;
		init6 = (res_6 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_6 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset6(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_6 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset6(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset6 (Behave.Runtime.Tree sender) {
		if ((rst6 == false)) {
			return;
		}
		init6 = true;
		sender.ResetAgent(89, sender, string.Empty, 0f);
		rst6 = false;
	}
	/// <summary>
	/// Leaf for action 34 (IsBeTaunt), passed up unchanged. Tick45 goes on to Tick83 only when this
	/// leaf returns 1, so the attack branch under it needs action 34 to answer 1.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick7 (Behave.Runtime.Tree sender) {
		rst7 = true;
		SetActiveComponent(7);
		Behave.Runtime.BehaveResult res_7 = sender.TickAgent(34, init7, sender, string.Empty, 0f);
		sender.LastTickedAction = 34;
		init7 = (res_7 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_7 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset7(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_7 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset7(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset7 (Behave.Runtime.Tree sender) {
		if ((rst7 == false)) {
			return;
		}
		init7 = true;
		sender.ResetAgent(34, sender, string.Empty, 0f);
		rst7 = false;
	}
	/// <summary>
	/// Selector over Tick9 and Tick73. Tick9 runs when action 47 (IsInAttackRange) answers 2: it
	/// updates through action 94 and ticks subtree ref11. Tick73 is tried whenever Tick9 ends with
	/// 2, which includes the case where action 47 answers 1.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick8 (Behave.Runtime.Tree sender) {
		rst8 = true;
		SetActiveComponent(8);
		Behave.Runtime.BehaveResult tres;
		switch (idx8)
		{
		case 0:
		{
			tres = Tick9(sender);
			break;
		}
		case 1:
		{
			tres = Tick73(sender);
			break;
		}
		default:
		{
			Reset8(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			idx8 = (idx8 + 1);
			if ((idx8 >= 2)) {
				Reset8(sender);
				return ((Behave.Runtime.BehaveResult)(2));
			}
			switch ((idx8 - 1))
			{
			case 0:
			{
				return Tick8(sender);
			}
			case 1:
			{
				return Tick8(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset8(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset8 (Behave.Runtime.Tree sender) {
		if ((rst8 == false)) {
			return;
		}
		idx8 = 0;
		Reset9(sender);
		Reset73(sender);
		rst8 = false;
	}
	/// <summary>
	/// Guard Tick13, which is action 47 with 1 and 2 swapped, then Tick10. The range check is asked
	/// on every pass while Tick10 runs, and a change in its answer resets Tick10 and the subtree
	/// below it.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick9 (Behave.Runtime.Tree sender) {
		rst9 = true;
		SetActiveComponent(9);
		switch (((Behave.Runtime.BehaveResult)(Tick13(sender))))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset9(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		case ((Behave.Runtime.BehaveResult)(0)):
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		default:
		{
			break;
		}
		}
		return Tick10(sender);
	}
	private void Reset9 (Behave.Runtime.Tree sender) {
		if ((rst9 == false)) {
			return;
		}
		Reset10(sender);
		Reset13(sender);
		rst9 = false;
	}
	/// <summary>
	/// Guard Tick12 (action 94, UpdateTargetPos, passed up unchanged) then the subtree node Tick11.
	/// Action 94 is dispatched again on every pass while ref11 is running, and a 2 from it resets
	/// ref11.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick10 (Behave.Runtime.Tree sender) {
		rst10 = true;
		SetActiveComponent(10);
		switch (((Behave.Runtime.BehaveResult)(Tick12(sender))))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset10(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		case ((Behave.Runtime.BehaveResult)(0)):
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		default:
		{
			break;
		}
		}
		return Tick11(sender);
	}
	private void Reset10 (Behave.Runtime.Tree sender) {
		if ((rst10 == false)) {
			return;
		}
		Reset11(sender);
		Reset12(sender);
		rst10 = false;
	}
	/// <summary>
	/// Subtree node. It ticks ref11 with sender's agent and data. A 1 or 2 from ref11 is passed up
	/// after Reset11. Any other answer is passed up as 0, with ref11 left mid-run so the next pass
	/// resumes inside it.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick11 (Behave.Runtime.Tree sender) {
		rst11 = true;
		SetActiveComponent(11);
		Behave.Runtime.BehaveResult tres = ref11.Tick(sender.ActiveAgent, sender, ((object)(sender.ActiveData)));
		Behave.Runtime.BehaveResult tres_11 = tres;
		switch (((Behave.Runtime.BehaveResult)(tres_11)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset11(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset11(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	/// <summary>
	/// Resets ref11 with sender's agent and data. These are set only while sender is inside its own
	/// Tick or Reset, which holds on every path here that starts from this class's Tick or Reset.
	/// </summary>
	private void Reset11 (Behave.Runtime.Tree sender) {
		if ((rst11 == false)) {
			return;
		}
		ref11.Reset(sender.ActiveAgent, sender, ((object)(sender.ActiveData)));
		rst11 = false;
	}
	/// <summary>
	/// Leaf for action 94, passed up unchanged, acting as the guard in Tick10.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick12 (Behave.Runtime.Tree sender) {
		rst12 = true;
		SetActiveComponent(12);
		Behave.Runtime.BehaveResult res_12 = sender.TickAgent(94, init12, sender, string.Empty, 0f);
		sender.LastTickedAction = 94;
		init12 = (res_12 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_12 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset12(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_12 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset12(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset12 (Behave.Runtime.Tree sender) {
		if ((rst12 == false)) {
			return;
		}
		init12 = true;
		sender.ResetAgent(94, sender, string.Empty, 0f);
		rst12 = false;
	}
	/// <summary>
	/// Leaf for action 47 with the two finishing answers swapped. A 1 from the action becomes 2, a
	/// 2 becomes 1, and 0 stays 0. Tick9's body therefore runs only when the action answers 2.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick13 (Behave.Runtime.Tree sender) {
		rst13 = true;
		SetActiveComponent(13);
		Behave.Runtime.BehaveResult res_13 = sender.TickAgent(47, init13, sender, string.Empty, 0f);
		sender.LastTickedAction = 47;
		init13 = (res_13 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_13 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset13(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_13 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset13(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset13 (Behave.Runtime.Tree sender) {
		if ((rst13 == false)) {
			return;
		}
		init13 = true;
		sender.ResetAgent(47, sender, string.Empty, 0f);
		rst13 = false;
	}
	/// <summary>
	/// Four-step sequence: action 21 (HasAttackSkill), 47 (IsInAttackRange), 2 (AttackBefore) and 3
	/// (AttackCast), each needing 1 before the next starts. Example: actions 21 and 47 answer 1 in
	/// one pass and action 2 answers 0; idx14 stays 2, so the next pass resumes at action 2 without
	/// rechecking range or skill.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick14 (Behave.Runtime.Tree sender) {
		rst14 = true;
		SetActiveComponent(14);
		Behave.Runtime.BehaveResult tres;
		switch (idx14)
		{
		case 0:
		{
			tres = Tick74(sender);
			break;
		}
		case 1:
		{
			tres = Tick15(sender);
			break;
		}
		case 2:
		{
			tres = Tick72(sender);
			break;
		}
		case 3:
		{
			tres = Tick16(sender);
			break;
		}
		default:
		{
			Reset14(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			idx14 = (idx14 + 1);
			if ((idx14 >= 4)) {
				Reset14(sender);
				return ((Behave.Runtime.BehaveResult)(1));
			}
			switch ((idx14 - 1))
			{
			case 0:
			{
				return Tick14(sender);
			}
			case 1:
			{
				return Tick14(sender);
			}
			case 2:
			{
				return Tick14(sender);
			}
			case 3:
			{
				return Tick14(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset14(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	/// <summary>
	/// Resets all four leaves and idx14, so the next entry asks action 21 again from the start.
	/// </summary>
	private void Reset14 (Behave.Runtime.Tree sender) {
		if ((rst14 == false)) {
			return;
		}
		idx14 = 0;
		Reset74(sender);
		Reset15(sender);
		Reset72(sender);
		Reset16(sender);
		rst14 = false;
	}
	/// <summary>
	/// Leaf for action 47, passed up unchanged. It keeps its own init15, separate from init13 in
	/// Tick13, which asks the same action with swapped answers.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick15 (Behave.Runtime.Tree sender) {
		rst15 = true;
		SetActiveComponent(15);
		Behave.Runtime.BehaveResult res_15 = sender.TickAgent(47, init15, sender, string.Empty, 0f);
		sender.LastTickedAction = 47;
		init15 = (res_15 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_15 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset15(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_15 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset15(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset15 (Behave.Runtime.Tree sender) {
		if ((rst15 == false)) {
			return;
		}
		init15 = true;
		sender.ResetAgent(47, sender, string.Empty, 0f);
		rst15 = false;
	}
	/// <summary>
	/// Leaf for action 3 (AttackCast), the last step of Tick14. Its 1 completes the sequence.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick16 (Behave.Runtime.Tree sender) {
		rst16 = true;
		SetActiveComponent(16);
		Behave.Runtime.BehaveResult res_16 = sender.TickAgent(3, init16, sender, string.Empty, 0f);
		sender.LastTickedAction = 3;
		init16 = (res_16 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_16 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset16(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_16 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset16(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset16 (Behave.Runtime.Tree sender) {
		if ((rst16 == false)) {
			return;
		}
		init16 = true;
		sender.ResetAgent(3, sender, string.Empty, 0f);
		rst16 = false;
	}
	/// <summary>
	/// Leaf for action 62 with swapped answers. Tick3's body runs only while the action answers 2.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick17 (Behave.Runtime.Tree sender) {
		rst17 = true;
		SetActiveComponent(17);
		Behave.Runtime.BehaveResult res_17 = sender.TickAgent(62, init17, sender, string.Empty, 0f);
		sender.LastTickedAction = 62;
		init17 = (res_17 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_17 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset17(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_17 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset17(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset17 (Behave.Runtime.Tree sender) {
		if ((rst17 == false)) {
			return;
		}
		init17 = true;
		sender.ResetAgent(62, sender, string.Empty, 0f);
		rst17 = false;
	}
	/// <summary>
	/// Sequence of Tick19 (action 62) then Tick20 (action 8, BeVertigo), reached when Tick3 ended
	/// with 2. A 2 from action 62 here ends Tick2 with 2 as well, because Tick18 is its last child.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick18 (Behave.Runtime.Tree sender) {
		rst18 = true;
		SetActiveComponent(18);
		Behave.Runtime.BehaveResult tres;
		switch (idx18)
		{
		case 0:
		{
			tres = Tick19(sender);
			break;
		}
		case 1:
		{
			tres = Tick20(sender);
			break;
		}
		default:
		{
			Reset18(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			idx18 = (idx18 + 1);
			if ((idx18 >= 2)) {
				Reset18(sender);
				return ((Behave.Runtime.BehaveResult)(1));
			}
			switch ((idx18 - 1))
			{
			case 0:
			{
				return Tick18(sender);
			}
			case 1:
			{
				return Tick18(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset18(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset18 (Behave.Runtime.Tree sender) {
		if ((rst18 == false)) {
			return;
		}
		idx18 = 0;
		Reset19(sender);
		Reset20(sender);
		rst18 = false;
	}
	/// <summary>
	/// Leaf for action 62, passed up unchanged. Its init19 is separate from init17, so this call
	/// also arrives with init true on the first pass of Tick18.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick19 (Behave.Runtime.Tree sender) {
		rst19 = true;
		SetActiveComponent(19);
		Behave.Runtime.BehaveResult res_19 = sender.TickAgent(62, init19, sender, string.Empty, 0f);
		sender.LastTickedAction = 62;
		init19 = (res_19 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_19 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset19(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_19 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset19(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset19 (Behave.Runtime.Tree sender) {
		if ((rst19 == false)) {
			return;
		}
		init19 = true;
		sender.ResetAgent(62, sender, string.Empty, 0f);
		rst19 = false;
	}
	/// <summary>
	/// Leaf for action 8 (BeVertigo), the second step of Tick18.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick20 (Behave.Runtime.Tree sender) {
		rst20 = true;
		SetActiveComponent(20);
		Behave.Runtime.BehaveResult res_20 = sender.TickAgent(8, init20, sender, string.Empty, 0f);
		sender.LastTickedAction = 8;
		init20 = (res_20 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_20 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset20(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_20 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset20(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset20 (Behave.Runtime.Tree sender) {
		if ((rst20 == false)) {
			return;
		}
		init20 = true;
		sender.ResetAgent(8, sender, string.Empty, 0f);
		rst20 = false;
	}
	/// <summary>
	/// Parallel node. Every pass ticks each of its four children that has not yet returned 1. A 2
	/// from any child resets the node and all four children, and the node returns 2. It returns 1
	/// only when all four compN flags are set. The children are swapped-answer leaves for actions
	/// 30, 31, 36 and 38, so the node returns 1 only once each of those actions has answered 2.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick21 (Behave.Runtime.Tree sender) {
		rst21 = true;
		SetActiveComponent(21);
		// fail is collected over the whole pass, so the remaining children are still ticked after
		// one of them has returned 2.
		bool fail = false;
		if ((comp21_0 == false)) {
			Behave.Runtime.BehaveResult tres = Tick22(sender);
			if ((tres == ((Behave.Runtime.BehaveResult)(1)))) {
				comp21_0 = true;
			}
			else {
				if ((tres == ((Behave.Runtime.BehaveResult)(2)))) {
					fail = true;
				}
			}
		}
		if ((comp21_1 == false)) {
			Behave.Runtime.BehaveResult tres_0 = Tick24(sender);
			if ((tres_0 == ((Behave.Runtime.BehaveResult)(1)))) {
				comp21_1 = true;
			}
			else {
				if ((tres_0 == ((Behave.Runtime.BehaveResult)(2)))) {
					fail = true;
				}
			}
		}
		if ((comp21_2 == false)) {
			Behave.Runtime.BehaveResult tres_1 = Tick25(sender);
			if ((tres_1 == ((Behave.Runtime.BehaveResult)(1)))) {
				comp21_2 = true;
			}
			else {
				if ((tres_1 == ((Behave.Runtime.BehaveResult)(2)))) {
					fail = true;
				}
			}
		}
		if ((comp21_3 == false)) {
			Behave.Runtime.BehaveResult tres_2 = Tick50(sender);
			if ((tres_2 == ((Behave.Runtime.BehaveResult)(1)))) {
				comp21_3 = true;
			}
			else {
				if ((tres_2 == ((Behave.Runtime.BehaveResult)(2)))) {
					fail = true;
				}
			}
		}
		if ((fail == true)) {
			Reset21(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		// Reached only when no child returned 2 on this pass. Some flags set with other children
		// still answering 0 gives 0, and the flags are kept.
		if ((((comp21_0 == true) 
					&& ((comp21_1 == true) 
					&& ((comp21_2 == true) 
					&& (comp21_3 == true)))))) {
			Reset21(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	/// <summary>
	/// Clears all four completion flags before resetting the children, so the next run ticks every
	/// child again from its first call.
	/// </summary>
	private void Reset21 (Behave.Runtime.Tree sender) {
		if ((rst21 == false)) {
			return;
		}
		comp21_0 = false;
		comp21_1 = false;
		comp21_2 = false;
		comp21_3 = false;
		Reset22(sender);
		Reset24(sender);
		Reset25(sender);
		Reset50(sender);
		rst21 = false;
	}
	/// <summary>
	/// Leaf for action 30 (IsBeBeatBack) with swapped answers, the first child of the parallel node
	/// Tick21.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick22 (Behave.Runtime.Tree sender) {
		rst22 = true;
		SetActiveComponent(22);
		Behave.Runtime.BehaveResult res_22 = sender.TickAgent(30, init22, sender, string.Empty, 0f);
		sender.LastTickedAction = 30;
		init22 = (res_22 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_22 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset22(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_22 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset22(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset22 (Behave.Runtime.Tree sender) {
		if ((rst22 == false)) {
			return;
		}
		init22 = true;
		sender.ResetAgent(30, sender, string.Empty, 0f);
		rst22 = false;
	}
	/// <summary>
	/// Leaf for action 32 (IsBeRise) with swapped answers, a child of the top-level parallel
	/// Tick78. A 1 from the action therefore makes Tick59's guard fail.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick23 (Behave.Runtime.Tree sender) {
		rst23 = true;
		SetActiveComponent(23);
		Behave.Runtime.BehaveResult res_23 = sender.TickAgent(32, init23, sender, string.Empty, 0f);
		sender.LastTickedAction = 32;
		init23 = (res_23 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_23 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset23(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_23 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset23(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset23 (Behave.Runtime.Tree sender) {
		if ((rst23 == false)) {
			return;
		}
		init23 = true;
		sender.ResetAgent(32, sender, string.Empty, 0f);
		rst23 = false;
	}
	/// <summary>
	/// Leaf for action 31 (IsBeDrag) with swapped answers, the second child of Tick21.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick24 (Behave.Runtime.Tree sender) {
		rst24 = true;
		SetActiveComponent(24);
		Behave.Runtime.BehaveResult res_24 = sender.TickAgent(31, init24, sender, string.Empty, 0f);
		sender.LastTickedAction = 31;
		init24 = (res_24 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_24 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset24(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_24 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset24(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset24 (Behave.Runtime.Tree sender) {
		if ((rst24 == false)) {
			return;
		}
		init24 = true;
		sender.ResetAgent(31, sender, string.Empty, 0f);
		rst24 = false;
	}
	/// <summary>
	/// Leaf for action 36 (IsBlinking) with swapped answers, the third child of Tick21.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick25 (Behave.Runtime.Tree sender) {
		rst25 = true;
		SetActiveComponent(25);
		Behave.Runtime.BehaveResult res_25 = sender.TickAgent(36, init25, sender, string.Empty, 0f);
		sender.LastTickedAction = 36;
		init25 = (res_25 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_25 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset25(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_25 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset25(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset25 (Behave.Runtime.Tree sender) {
		if ((rst25 == false)) {
			return;
		}
		init25 = true;
		sender.ResetAgent(36, sender, string.Empty, 0f);
		rst25 = false;
	}
	/// <summary>
	/// Selector over four two-step sequences, tried after Tick1 ended with 2: actions 30 then 5, 31
	/// then 6, 36 then 10, and 38 then 15. The first sequence that finishes with 1 ends the node
	/// with 1. Example: action 30 answers 2, so Tick27 ends with 2, idx26 becomes 1, and action 31
	/// is asked in the same pass.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick26 (Behave.Runtime.Tree sender) {
		rst26 = true;
		SetActiveComponent(26);
		Behave.Runtime.BehaveResult tres;
		switch (idx26)
		{
		case 0:
		{
			tres = Tick27(sender);
			break;
		}
		case 1:
		{
			tres = Tick33(sender);
			break;
		}
		case 2:
		{
			tres = Tick36(sender);
			break;
		}
		case 3:
		{
			tres = Tick51(sender);
			break;
		}
		default:
		{
			Reset26(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			idx26 = (idx26 + 1);
			if ((idx26 >= 4)) {
				Reset26(sender);
				return ((Behave.Runtime.BehaveResult)(2));
			}
			switch ((idx26 - 1))
			{
			case 0:
			{
				return Tick26(sender);
			}
			case 1:
			{
				return Tick26(sender);
			}
			case 2:
			{
				return Tick26(sender);
			}
			case 3:
			{
				return Tick26(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset26(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	/// <summary>
	/// Resets the position and all four sequences. Only those entered since the last reset do any
	/// work.
	/// </summary>
	private void Reset26 (Behave.Runtime.Tree sender) {
		if ((rst26 == false)) {
			return;
		}
		idx26 = 0;
		Reset27(sender);
		Reset33(sender);
		Reset36(sender);
		Reset51(sender);
		rst26 = false;
	}
	/// <summary>
	/// Sequence of action 30 (IsBeBeatBack) then action 5 (BeBeatBack). A 2 from the check sends
	/// Tick26 on to its next branch.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick27 (Behave.Runtime.Tree sender) {
		rst27 = true;
		SetActiveComponent(27);
		Behave.Runtime.BehaveResult tres;
		switch (idx27)
		{
		case 0:
		{
			tres = Tick28(sender);
			break;
		}
		case 1:
		{
			tres = Tick29(sender);
			break;
		}
		default:
		{
			Reset27(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			idx27 = (idx27 + 1);
			if ((idx27 >= 2)) {
				Reset27(sender);
				return ((Behave.Runtime.BehaveResult)(1));
			}
			switch ((idx27 - 1))
			{
			case 0:
			{
				return Tick27(sender);
			}
			case 1:
			{
				return Tick27(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset27(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset27 (Behave.Runtime.Tree sender) {
		if ((rst27 == false)) {
			return;
		}
		idx27 = 0;
		Reset28(sender);
		Reset29(sender);
		rst27 = false;
	}
	/// <summary>
	/// Leaf for action 30, passed up unchanged. Tick22 asks the same action with swapped answers
	/// and its own init22.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick28 (Behave.Runtime.Tree sender) {
		rst28 = true;
		SetActiveComponent(28);
		Behave.Runtime.BehaveResult res_28 = sender.TickAgent(30, init28, sender, string.Empty, 0f);
		sender.LastTickedAction = 30;
		init28 = (res_28 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_28 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset28(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_28 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset28(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset28 (Behave.Runtime.Tree sender) {
		if ((rst28 == false)) {
			return;
		}
		init28 = true;
		sender.ResetAgent(30, sender, string.Empty, 0f);
		rst28 = false;
	}
	/// <summary>
	/// Leaf for action 5 (BeBeatBack), the second step of Tick27.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick29 (Behave.Runtime.Tree sender) {
		rst29 = true;
		SetActiveComponent(29);
		Behave.Runtime.BehaveResult res_29 = sender.TickAgent(5, init29, sender, string.Empty, 0f);
		sender.LastTickedAction = 5;
		init29 = (res_29 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_29 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset29(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_29 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset29(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset29 (Behave.Runtime.Tree sender) {
		if ((rst29 == false)) {
			return;
		}
		init29 = true;
		sender.ResetAgent(5, sender, string.Empty, 0f);
		rst29 = false;
	}
	/// <summary>
	/// Sequence of action 32 (IsBeRise) then action 7 (BeRise), the first branch of Tick79. It is
	/// reached when the top guard of Tick59 has failed.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick30 (Behave.Runtime.Tree sender) {
		rst30 = true;
		SetActiveComponent(30);
		Behave.Runtime.BehaveResult tres;
		switch (idx30)
		{
		case 0:
		{
			tres = Tick31(sender);
			break;
		}
		case 1:
		{
			tres = Tick32(sender);
			break;
		}
		default:
		{
			Reset30(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			idx30 = (idx30 + 1);
			if ((idx30 >= 2)) {
				Reset30(sender);
				return ((Behave.Runtime.BehaveResult)(1));
			}
			switch ((idx30 - 1))
			{
			case 0:
			{
				return Tick30(sender);
			}
			case 1:
			{
				return Tick30(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset30(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset30 (Behave.Runtime.Tree sender) {
		if ((rst30 == false)) {
			return;
		}
		idx30 = 0;
		Reset31(sender);
		Reset32(sender);
		rst30 = false;
	}
	/// <summary>
	/// Leaf for action 32, passed up unchanged, separate in its init flag from Tick23.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick31 (Behave.Runtime.Tree sender) {
		rst31 = true;
		SetActiveComponent(31);
		Behave.Runtime.BehaveResult res_31 = sender.TickAgent(32, init31, sender, string.Empty, 0f);
		sender.LastTickedAction = 32;
		init31 = (res_31 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_31 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset31(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_31 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset31(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset31 (Behave.Runtime.Tree sender) {
		if ((rst31 == false)) {
			return;
		}
		init31 = true;
		sender.ResetAgent(32, sender, string.Empty, 0f);
		rst31 = false;
	}
	/// <summary>
	/// Leaf for action 7 (BeRise), the second step of Tick30.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick32 (Behave.Runtime.Tree sender) {
		rst32 = true;
		SetActiveComponent(32);
		Behave.Runtime.BehaveResult res_32 = sender.TickAgent(7, init32, sender, string.Empty, 0f);
		sender.LastTickedAction = 7;
		init32 = (res_32 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_32 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset32(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_32 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset32(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset32 (Behave.Runtime.Tree sender) {
		if ((rst32 == false)) {
			return;
		}
		init32 = true;
		sender.ResetAgent(7, sender, string.Empty, 0f);
		rst32 = false;
	}
	/// <summary>
	/// Sequence of action 31 (IsBeDrag) then action 6 (BeDrag), the second branch of Tick26.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick33 (Behave.Runtime.Tree sender) {
		rst33 = true;
		SetActiveComponent(33);
		Behave.Runtime.BehaveResult tres;
		switch (idx33)
		{
		case 0:
		{
			tres = Tick34(sender);
			break;
		}
		case 1:
		{
			tres = Tick35(sender);
			break;
		}
		default:
		{
			Reset33(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			idx33 = (idx33 + 1);
			if ((idx33 >= 2)) {
				Reset33(sender);
				return ((Behave.Runtime.BehaveResult)(1));
			}
			switch ((idx33 - 1))
			{
			case 0:
			{
				return Tick33(sender);
			}
			case 1:
			{
				return Tick33(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset33(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset33 (Behave.Runtime.Tree sender) {
		if ((rst33 == false)) {
			return;
		}
		idx33 = 0;
		Reset34(sender);
		Reset35(sender);
		rst33 = false;
	}
	/// <summary>
	/// Leaf for action 31, passed up unchanged, with init34 separate from init24 used for the same
	/// action in Tick24.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick34 (Behave.Runtime.Tree sender) {
		rst34 = true;
		SetActiveComponent(34);
		Behave.Runtime.BehaveResult res_34 = sender.TickAgent(31, init34, sender, string.Empty, 0f);
		sender.LastTickedAction = 31;
		init34 = (res_34 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_34 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset34(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_34 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset34(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset34 (Behave.Runtime.Tree sender) {
		if ((rst34 == false)) {
			return;
		}
		init34 = true;
		sender.ResetAgent(31, sender, string.Empty, 0f);
		rst34 = false;
	}
	/// <summary>
	/// Leaf for action 6 (BeDrag), the second step of Tick33.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick35 (Behave.Runtime.Tree sender) {
		rst35 = true;
		SetActiveComponent(35);
		Behave.Runtime.BehaveResult res_35 = sender.TickAgent(6, init35, sender, string.Empty, 0f);
		sender.LastTickedAction = 6;
		init35 = (res_35 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_35 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset35(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_35 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset35(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset35 (Behave.Runtime.Tree sender) {
		if ((rst35 == false)) {
			return;
		}
		init35 = true;
		sender.ResetAgent(6, sender, string.Empty, 0f);
		rst35 = false;
	}
	/// <summary>
	/// Sequence of action 36 (IsBlinking) then action 10 (Blinking), the third branch of Tick26.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick36 (Behave.Runtime.Tree sender) {
		rst36 = true;
		SetActiveComponent(36);
		Behave.Runtime.BehaveResult tres;
		switch (idx36)
		{
		case 0:
		{
			tres = Tick37(sender);
			break;
		}
		case 1:
		{
			tres = Tick38(sender);
			break;
		}
		default:
		{
			Reset36(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			idx36 = (idx36 + 1);
			if ((idx36 >= 2)) {
				Reset36(sender);
				return ((Behave.Runtime.BehaveResult)(1));
			}
			switch ((idx36 - 1))
			{
			case 0:
			{
				return Tick36(sender);
			}
			case 1:
			{
				return Tick36(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset36(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset36 (Behave.Runtime.Tree sender) {
		if ((rst36 == false)) {
			return;
		}
		idx36 = 0;
		Reset37(sender);
		Reset38(sender);
		rst36 = false;
	}
	/// <summary>
	/// Leaf for action 36, passed up unchanged.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick37 (Behave.Runtime.Tree sender) {
		rst37 = true;
		SetActiveComponent(37);
		Behave.Runtime.BehaveResult res_37 = sender.TickAgent(36, init37, sender, string.Empty, 0f);
		sender.LastTickedAction = 36;
		init37 = (res_37 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_37 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset37(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_37 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset37(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset37 (Behave.Runtime.Tree sender) {
		if ((rst37 == false)) {
			return;
		}
		init37 = true;
		sender.ResetAgent(36, sender, string.Empty, 0f);
		rst37 = false;
	}
	/// <summary>
	/// Leaf for action 10 (Blinking), the second step of Tick36.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick38 (Behave.Runtime.Tree sender) {
		rst38 = true;
		SetActiveComponent(38);
		Behave.Runtime.BehaveResult res_38 = sender.TickAgent(10, init38, sender, string.Empty, 0f);
		sender.LastTickedAction = 10;
		init38 = (res_38 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_38 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset38(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_38 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset38(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset38 (Behave.Runtime.Tree sender) {
		if ((rst38 == false)) {
			return;
		}
		init38 = true;
		sender.ResetAgent(10, sender, string.Empty, 0f);
		rst38 = false;
	}
	/// <summary>
	/// Leaf for action 41 (IsGameEnd) with swapped answers, the guard of Tick55. That branch goes
	/// on only while the action answers 2.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick39 (Behave.Runtime.Tree sender) {
		rst39 = true;
		SetActiveComponent(39);
		Behave.Runtime.BehaveResult res_39 = sender.TickAgent(41, init39, sender, string.Empty, 0f);
		sender.LastTickedAction = 41;
		init39 = (res_39 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_39 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset39(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_39 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset39(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset39 (Behave.Runtime.Tree sender) {
		if ((rst39 == false)) {
			return;
		}
		init39 = true;
		sender.ResetAgent(41, sender, string.Empty, 0f);
		rst39 = false;
	}
	/// <summary>
	/// Sequence of action 63 (IsWin) then action 95 (Win), the first branch of Tick60. A 2 from
	/// action 63 sends Tick60 on to Tick62.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick40 (Behave.Runtime.Tree sender) {
		rst40 = true;
		SetActiveComponent(40);
		Behave.Runtime.BehaveResult tres;
		switch (idx40)
		{
		case 0:
		{
			tres = Tick41(sender);
			break;
		}
		case 1:
		{
			tres = Tick42(sender);
			break;
		}
		default:
		{
			Reset40(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			idx40 = (idx40 + 1);
			if ((idx40 >= 2)) {
				Reset40(sender);
				return ((Behave.Runtime.BehaveResult)(1));
			}
			switch ((idx40 - 1))
			{
			case 0:
			{
				return Tick40(sender);
			}
			case 1:
			{
				return Tick40(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset40(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset40 (Behave.Runtime.Tree sender) {
		if ((rst40 == false)) {
			return;
		}
		idx40 = 0;
		Reset41(sender);
		Reset42(sender);
		rst40 = false;
	}
	/// <summary>
	/// Leaf for action 63, passed up unchanged. Tick63 asks the same action with swapped answers
	/// and a separate init flag.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick41 (Behave.Runtime.Tree sender) {
		rst41 = true;
		SetActiveComponent(41);
		Behave.Runtime.BehaveResult res_41 = sender.TickAgent(63, init41, sender, string.Empty, 0f);
		sender.LastTickedAction = 63;
		init41 = (res_41 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_41 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset41(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_41 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset41(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset41 (Behave.Runtime.Tree sender) {
		if ((rst41 == false)) {
			return;
		}
		init41 = true;
		sender.ResetAgent(63, sender, string.Empty, 0f);
		rst41 = false;
	}
	/// <summary>
	/// Leaf for action 95 (Win), the second step of Tick40.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick42 (Behave.Runtime.Tree sender) {
		rst42 = true;
		SetActiveComponent(42);
		Behave.Runtime.BehaveResult res_42 = sender.TickAgent(95, init42, sender, string.Empty, 0f);
		sender.LastTickedAction = 95;
		init42 = (res_42 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_42 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset42(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_42 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset42(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset42 (Behave.Runtime.Tree sender) {
		if ((rst42 == false)) {
			return;
		}
		init42 = true;
		sender.ResetAgent(95, sender, string.Empty, 0f);
		rst42 = false;
	}
	/// <summary>
	/// Leaf for action 40 (IsDead) with swapped answers, the first child of the top-level parallel
	/// Tick78. A 1 from the action ends Tick78 with 2 and sends the root on to Tick79.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick43 (Behave.Runtime.Tree sender) {
		rst43 = true;
		SetActiveComponent(43);
		Behave.Runtime.BehaveResult res_43 = sender.TickAgent(40, init43, sender, string.Empty, 0f);
		sender.LastTickedAction = 40;
		init43 = (res_43 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_43 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset43(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_43 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset43(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset43 (Behave.Runtime.Tree sender) {
		if ((rst43 == false)) {
			return;
		}
		init43 = true;
		sender.ResetAgent(40, sender, string.Empty, 0f);
		rst43 = false;
	}
	/// <summary>
	/// Subtree node for ref44, a BTMiliBaseT6. It is the second branch of Tick79, reached when
	/// Tick30 ended with 2. Like Tick11, it passes 1 or 2 up after a reset and turns any other
	/// answer into 0.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick44 (Behave.Runtime.Tree sender) {
		rst44 = true;
		SetActiveComponent(44);
		Behave.Runtime.BehaveResult tres = ref44.Tick(sender.ActiveAgent, sender, ((object)(sender.ActiveData)));
		Behave.Runtime.BehaveResult tres_44 = tres;
		switch (((Behave.Runtime.BehaveResult)(tres_44)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset44(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset44(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset44 (Behave.Runtime.Tree sender) {
		if ((rst44 == false)) {
			return;
		}
		ref44.Reset(sender.ActiveAgent, sender, ((object)(sender.ActiveData)));
		rst44 = false;
	}
	/// <summary>
	/// Guard Tick7 (action 34, passed up unchanged) then Tick83. Action 34 is asked again on every
	/// pass while Tick83 runs.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick45 (Behave.Runtime.Tree sender) {
		rst45 = true;
		SetActiveComponent(45);
		switch (((Behave.Runtime.BehaveResult)(Tick7(sender))))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset45(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		case ((Behave.Runtime.BehaveResult)(0)):
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		default:
		{
			break;
		}
		}
		return Tick83(sender);
	}
	private void Reset45 (Behave.Runtime.Tree sender) {
		if ((rst45 == false)) {
			return;
		}
		Reset83(sender);
		Reset7(sender);
		rst45 = false;
	}
	/// <summary>
	/// Guard Tick47 (action 33 with swapped answers) then the sequence Tick4. It is the second
	/// branch of Tick66, reached when Tick67 ended with 2.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick46 (Behave.Runtime.Tree sender) {
		rst46 = true;
		SetActiveComponent(46);
		switch (((Behave.Runtime.BehaveResult)(Tick47(sender))))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset46(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		case ((Behave.Runtime.BehaveResult)(0)):
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		default:
		{
			break;
		}
		}
		return Tick4(sender);
	}
	private void Reset46 (Behave.Runtime.Tree sender) {
		if ((rst46 == false)) {
			return;
		}
		Reset4(sender);
		Reset47(sender);
		rst46 = false;
	}
	/// <summary>
	/// Leaf for action 33 (IsBeSlient) with swapped answers, the guard of Tick46.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick47 (Behave.Runtime.Tree sender) {
		rst47 = true;
		SetActiveComponent(47);
		Behave.Runtime.BehaveResult res_47 = sender.TickAgent(33, init47, sender, string.Empty, 0f);
		sender.LastTickedAction = 33;
		init47 = (res_47 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_47 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset47(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_47 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset47(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset47 (Behave.Runtime.Tree sender) {
		if ((rst47 == false)) {
			return;
		}
		init47 = true;
		sender.ResetAgent(33, sender, string.Empty, 0f);
		rst47 = false;
	}
	/// <summary>
	/// Leaf for action 49 (IsInGate) with swapped answers, the guard of Tick56. The main selector
	/// Tick0 runs only while the action answers 2.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick48 (Behave.Runtime.Tree sender) {
		rst48 = true;
		SetActiveComponent(48);
		Behave.Runtime.BehaveResult res_48 = sender.TickAgent(49, init48, sender, string.Empty, 0f);
		sender.LastTickedAction = 49;
		init48 = (res_48 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_48 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset48(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_48 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset48(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset48 (Behave.Runtime.Tree sender) {
		if ((rst48 == false)) {
			return;
		}
		init48 = true;
		sender.ResetAgent(49, sender, string.Empty, 0f);
		rst48 = false;
	}
	/// <summary>
	/// Subtree node for ref49, a BTMiliBaseT8. Tick57 reaches it when Tick56 ended with 2, which
	/// includes the case where action 49 answered 1.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick49 (Behave.Runtime.Tree sender) {
		rst49 = true;
		SetActiveComponent(49);
		Behave.Runtime.BehaveResult tres = ref49.Tick(sender.ActiveAgent, sender, ((object)(sender.ActiveData)));
		Behave.Runtime.BehaveResult tres_49 = tres;
		switch (((Behave.Runtime.BehaveResult)(tres_49)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset49(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset49(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset49 (Behave.Runtime.Tree sender) {
		if ((rst49 == false)) {
			return;
		}
		ref49.Reset(sender.ActiveAgent, sender, ((object)(sender.ActiveData)));
		rst49 = false;
	}
	/// <summary>
	/// Leaf for action 38 (IsConcussion) with swapped answers, the fourth child of the parallel
	/// node Tick21.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick50 (Behave.Runtime.Tree sender) {
		rst50 = true;
		SetActiveComponent(50);
		Behave.Runtime.BehaveResult res_50 = sender.TickAgent(38, init50, sender, string.Empty, 0f);
		sender.LastTickedAction = 38;
		init50 = (res_50 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_50 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset50(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_50 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset50(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset50 (Behave.Runtime.Tree sender) {
		if ((rst50 == false)) {
			return;
		}
		init50 = true;
		sender.ResetAgent(38, sender, string.Empty, 0f);
		rst50 = false;
	}
	/// <summary>
	/// Sequence of action 38 then action 15 (Concussion), the last branch of Tick26. Its 2 ends
	/// Tick26 with 2.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick51 (Behave.Runtime.Tree sender) {
		rst51 = true;
		SetActiveComponent(51);
		Behave.Runtime.BehaveResult tres;
		switch (idx51)
		{
		case 0:
		{
			tres = Tick52(sender);
			break;
		}
		case 1:
		{
			tres = Tick53(sender);
			break;
		}
		default:
		{
			Reset51(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			idx51 = (idx51 + 1);
			if ((idx51 >= 2)) {
				Reset51(sender);
				return ((Behave.Runtime.BehaveResult)(1));
			}
			switch ((idx51 - 1))
			{
			case 0:
			{
				return Tick51(sender);
			}
			case 1:
			{
				return Tick51(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset51(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset51 (Behave.Runtime.Tree sender) {
		if ((rst51 == false)) {
			return;
		}
		idx51 = 0;
		Reset52(sender);
		Reset53(sender);
		rst51 = false;
	}
	/// <summary>
	/// Leaf for action 38, passed up unchanged, with init52 separate from init50.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick52 (Behave.Runtime.Tree sender) {
		rst52 = true;
		SetActiveComponent(52);
		Behave.Runtime.BehaveResult res_52 = sender.TickAgent(38, init52, sender, string.Empty, 0f);
		sender.LastTickedAction = 38;
		init52 = (res_52 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_52 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset52(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_52 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset52(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset52 (Behave.Runtime.Tree sender) {
		if ((rst52 == false)) {
			return;
		}
		init52 = true;
		sender.ResetAgent(38, sender, string.Empty, 0f);
		rst52 = false;
	}
	/// <summary>
	/// Leaf for action 15 (Concussion), the second step of Tick51.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick53 (Behave.Runtime.Tree sender) {
		rst53 = true;
		SetActiveComponent(53);
		Behave.Runtime.BehaveResult res_53 = sender.TickAgent(15, init53, sender, string.Empty, 0f);
		sender.LastTickedAction = 15;
		init53 = (res_53 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_53 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset53(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_53 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset53(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset53 (Behave.Runtime.Tree sender) {
		if ((rst53 == false)) {
			return;
		}
		init53 = true;
		sender.ResetAgent(15, sender, string.Empty, 0f);
		rst53 = false;
	}
	/// <summary>
	/// Selector over two branches. Tick55 runs its body when action 41 (IsGameEnd) answers 2.
	/// Tick64 needs action 41 to answer 1 and then chooses between the win and lose sequences.
	/// Example: action 41 answers 1, so Tick55 ends with 2 and Tick64 starts in the same pass with
	/// its own call to action 41.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick54 (Behave.Runtime.Tree sender) {
		rst54 = true;
		SetActiveComponent(54);
		Behave.Runtime.BehaveResult tres;
		switch (idx54)
		{
		case 0:
		{
			tres = Tick55(sender);
			break;
		}
		case 1:
		{
			tres = Tick64(sender);
			break;
		}
		default:
		{
			Reset54(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			idx54 = (idx54 + 1);
			if ((idx54 >= 2)) {
				Reset54(sender);
				return ((Behave.Runtime.BehaveResult)(2));
			}
			switch ((idx54 - 1))
			{
			case 0:
			{
				return Tick54(sender);
			}
			case 1:
			{
				return Tick54(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset54(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset54 (Behave.Runtime.Tree sender) {
		if ((rst54 == false)) {
			return;
		}
		idx54 = 0;
		Reset55(sender);
		Reset64(sender);
		rst54 = false;
	}
	/// <summary>
	/// Guard Tick39 then Tick45. The game-end check is asked on every pass while Tick45 runs.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick55 (Behave.Runtime.Tree sender) {
		rst55 = true;
		SetActiveComponent(55);
		switch (((Behave.Runtime.BehaveResult)(Tick39(sender))))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset55(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		case ((Behave.Runtime.BehaveResult)(0)):
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		default:
		{
			break;
		}
		}
		return Tick45(sender);
	}
	private void Reset55 (Behave.Runtime.Tree sender) {
		if ((rst55 == false)) {
			return;
		}
		Reset45(sender);
		Reset39(sender);
		rst55 = false;
	}
	/// <summary>
	/// Guard Tick48 then the main selector Tick0. The gate check is asked on every pass, and a
	/// change in its answer resets everything running under Tick0.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick56 (Behave.Runtime.Tree sender) {
		rst56 = true;
		SetActiveComponent(56);
		switch (((Behave.Runtime.BehaveResult)(Tick48(sender))))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset56(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		case ((Behave.Runtime.BehaveResult)(0)):
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		default:
		{
			break;
		}
		}
		return Tick0(sender);
	}
	private void Reset56 (Behave.Runtime.Tree sender) {
		if ((rst56 == false)) {
			return;
		}
		Reset0(sender);
		Reset48(sender);
		rst56 = false;
	}
	/// <summary>
	/// Selector over Tick56 and the subtree node Tick49. ref49 is ticked only after Tick56 has
	/// ended with 2 on the same or an earlier pass of this run.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick57 (Behave.Runtime.Tree sender) {
		rst57 = true;
		SetActiveComponent(57);
		Behave.Runtime.BehaveResult tres;
		switch (idx57)
		{
		case 0:
		{
			tres = Tick56(sender);
			break;
		}
		case 1:
		{
			tres = Tick49(sender);
			break;
		}
		default:
		{
			Reset57(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			idx57 = (idx57 + 1);
			if ((idx57 >= 2)) {
				Reset57(sender);
				return ((Behave.Runtime.BehaveResult)(2));
			}
			switch ((idx57 - 1))
			{
			case 0:
			{
				return Tick57(sender);
			}
			case 1:
			{
				return Tick57(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset57(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset57 (Behave.Runtime.Tree sender) {
		if ((rst57 == false)) {
			return;
		}
		idx57 = 0;
		Reset56(sender);
		Reset49(sender);
		rst57 = false;
	}
	/// <summary>
	/// Top node of the walk, called only from Tick. It is a selector: Tick59 is tried while actions
	/// 40 and 32 both answer 2, and Tick79 is tried when Tick59 ends with 2. Because idx58 survives
	/// a 0, a running Tick79 is resumed directly and the guard in Tick59 is not asked again until
	/// Tick58 resets.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick58 (Behave.Runtime.Tree sender) {
		rst58 = true;
		SetActiveComponent(58);
		Behave.Runtime.BehaveResult tres;
		switch (idx58)
		{
		case 0:
		{
			tres = Tick59(sender);
			break;
		}
		case 1:
		{
			tres = Tick79(sender);
			break;
		}
		default:
		{
			Reset58(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			idx58 = (idx58 + 1);
			if ((idx58 >= 2)) {
				Reset58(sender);
				return ((Behave.Runtime.BehaveResult)(2));
			}
			switch ((idx58 - 1))
			{
			case 0:
			{
				return Tick58(sender);
			}
			case 1:
			{
				return Tick58(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset58(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	/// <summary>
	/// Root of every reset cascade. Reset calls it, and Tick58 calls it itself when it finishes.
	/// </summary>
	private void Reset58 (Behave.Runtime.Tree sender) {
		if ((rst58 == false)) {
			return;
		}
		idx58 = 0;
		Reset59(sender);
		Reset79(sender);
		rst58 = false;
	}
	/// <summary>
	/// Guard Tick78 then Tick57. Tick78 resets itself after a 1, so actions 40 and 32 are asked
	/// again on every pass before Tick57 continues. A 2 from either action resets the whole Tick57
	/// branch through Reset59.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick59 (Behave.Runtime.Tree sender) {
		rst59 = true;
		SetActiveComponent(59);
		switch (((Behave.Runtime.BehaveResult)(Tick78(sender))))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset59(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		case ((Behave.Runtime.BehaveResult)(0)):
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		default:
		{
			break;
		}
		}
		return Tick57(sender);
	}
	/// <summary>
	/// Resets the body Tick57, and with it every running action and subtree below it, before the
	/// parallel guard Tick78.
	/// </summary>
	private void Reset59 (Behave.Runtime.Tree sender) {
		if ((rst59 == false)) {
			return;
		}
		Reset57(sender);
		Reset78(sender);
		rst59 = false;
	}
	/// <summary>
	/// Selector over Tick40 (action 63 then 95) and Tick62 (action 63 with swapped answers, then
	/// 65). Tick62 runs only after Tick40 ended with 2.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick60 (Behave.Runtime.Tree sender) {
		rst60 = true;
		SetActiveComponent(60);
		Behave.Runtime.BehaveResult tres;
		switch (idx60)
		{
		case 0:
		{
			tres = Tick40(sender);
			break;
		}
		case 1:
		{
			tres = Tick62(sender);
			break;
		}
		default:
		{
			Reset60(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			idx60 = (idx60 + 1);
			if ((idx60 >= 2)) {
				Reset60(sender);
				return ((Behave.Runtime.BehaveResult)(2));
			}
			switch ((idx60 - 1))
			{
			case 0:
			{
				return Tick60(sender);
			}
			case 1:
			{
				return Tick60(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset60(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset60 (Behave.Runtime.Tree sender) {
		if ((rst60 == false)) {
			return;
		}
		idx60 = 0;
		Reset40(sender);
		Reset62(sender);
		rst60 = false;
	}
	/// <summary>
	/// Leaf for action 65 (Lose), the second step of Tick62.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick61 (Behave.Runtime.Tree sender) {
		rst61 = true;
		SetActiveComponent(61);
		Behave.Runtime.BehaveResult res_61 = sender.TickAgent(65, init61, sender, string.Empty, 0f);
		sender.LastTickedAction = 65;
		init61 = (res_61 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_61 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset61(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_61 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset61(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset61 (Behave.Runtime.Tree sender) {
		if ((rst61 == false)) {
			return;
		}
		init61 = true;
		sender.ResetAgent(65, sender, string.Empty, 0f);
		rst61 = false;
	}
	/// <summary>
	/// Sequence of action 63 with swapped answers, then action 65. Action 65 runs only when action
	/// 63 answers 2.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick62 (Behave.Runtime.Tree sender) {
		rst62 = true;
		SetActiveComponent(62);
		Behave.Runtime.BehaveResult tres;
		switch (idx62)
		{
		case 0:
		{
			tres = Tick63(sender);
			break;
		}
		case 1:
		{
			tres = Tick61(sender);
			break;
		}
		default:
		{
			Reset62(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			idx62 = (idx62 + 1);
			if ((idx62 >= 2)) {
				Reset62(sender);
				return ((Behave.Runtime.BehaveResult)(1));
			}
			switch ((idx62 - 1))
			{
			case 0:
			{
				return Tick62(sender);
			}
			case 1:
			{
				return Tick62(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset62(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset62 (Behave.Runtime.Tree sender) {
		if ((rst62 == false)) {
			return;
		}
		idx62 = 0;
		Reset63(sender);
		Reset61(sender);
		rst62 = false;
	}
	/// <summary>
	/// Leaf for action 63 with swapped answers, the first step of Tick62.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick63 (Behave.Runtime.Tree sender) {
		rst63 = true;
		SetActiveComponent(63);
		Behave.Runtime.BehaveResult res_63 = sender.TickAgent(63, init63, sender, string.Empty, 0f);
		sender.LastTickedAction = 63;
		init63 = (res_63 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_63 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset63(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_63 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset63(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset63 (Behave.Runtime.Tree sender) {
		if ((rst63 == false)) {
			return;
		}
		init63 = true;
		sender.ResetAgent(63, sender, string.Empty, 0f);
		rst63 = false;
	}
	/// <summary>
	/// Sequence of action 41 (IsGameEnd, passed up unchanged) then the selector Tick60. It is the
	/// second branch of Tick54.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick64 (Behave.Runtime.Tree sender) {
		rst64 = true;
		SetActiveComponent(64);
		Behave.Runtime.BehaveResult tres;
		switch (idx64)
		{
		case 0:
		{
			tres = Tick65(sender);
			break;
		}
		case 1:
		{
			tres = Tick60(sender);
			break;
		}
		default:
		{
			Reset64(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			idx64 = (idx64 + 1);
			if ((idx64 >= 2)) {
				Reset64(sender);
				return ((Behave.Runtime.BehaveResult)(1));
			}
			switch ((idx64 - 1))
			{
			case 0:
			{
				return Tick64(sender);
			}
			case 1:
			{
				return Tick64(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset64(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset64 (Behave.Runtime.Tree sender) {
		if ((rst64 == false)) {
			return;
		}
		idx64 = 0;
		Reset65(sender);
		Reset60(sender);
		rst64 = false;
	}
	/// <summary>
	/// Leaf for action 41, passed up unchanged, with init65 separate from init39 used by Tick39.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick65 (Behave.Runtime.Tree sender) {
		rst65 = true;
		SetActiveComponent(65);
		Behave.Runtime.BehaveResult res_65 = sender.TickAgent(41, init65, sender, string.Empty, 0f);
		sender.LastTickedAction = 41;
		init65 = (res_65 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_65 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset65(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_65 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset65(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset65 (Behave.Runtime.Tree sender) {
		if ((rst65 == false)) {
			return;
		}
		init65 = true;
		sender.ResetAgent(41, sender, string.Empty, 0f);
		rst65 = false;
	}
	/// <summary>
	/// Selector over Tick67, which runs when action 35 answers 2, and Tick46, which runs when
	/// action 33 answers 2 and then does actions 35 and 89. Example: action 35 answers 1, so Tick67
	/// ends with 2 and Tick46 starts in the same pass.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick66 (Behave.Runtime.Tree sender) {
		rst66 = true;
		SetActiveComponent(66);
		Behave.Runtime.BehaveResult tres;
		switch (idx66)
		{
		case 0:
		{
			tres = Tick67(sender);
			break;
		}
		case 1:
		{
			tres = Tick46(sender);
			break;
		}
		default:
		{
			Reset66(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			idx66 = (idx66 + 1);
			if ((idx66 >= 2)) {
				Reset66(sender);
				return ((Behave.Runtime.BehaveResult)(2));
			}
			switch ((idx66 - 1))
			{
			case 0:
			{
				return Tick66(sender);
			}
			case 1:
			{
				return Tick66(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset66(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset66 (Behave.Runtime.Tree sender) {
		if ((rst66 == false)) {
			return;
		}
		idx66 = 0;
		Reset67(sender);
		Reset46(sender);
		rst66 = false;
	}
	/// <summary>
	/// Guard Tick68 (action 35 with swapped answers) then Tick80. Action 35 is asked on every pass
	/// while Tick80 runs.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick67 (Behave.Runtime.Tree sender) {
		rst67 = true;
		SetActiveComponent(67);
		switch (((Behave.Runtime.BehaveResult)(Tick68(sender))))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset67(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		case ((Behave.Runtime.BehaveResult)(0)):
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		default:
		{
			break;
		}
		}
		return Tick80(sender);
	}
	private void Reset67 (Behave.Runtime.Tree sender) {
		if ((rst67 == false)) {
			return;
		}
		Reset80(sender);
		Reset68(sender);
		rst67 = false;
	}
	/// <summary>
	/// Leaf for action 35 with swapped answers. Tick5 asks the same action passed up unchanged,
	/// with its own init5.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick68 (Behave.Runtime.Tree sender) {
		rst68 = true;
		SetActiveComponent(68);
		Behave.Runtime.BehaveResult res_68 = sender.TickAgent(35, init68, sender, string.Empty, 0f);
		sender.LastTickedAction = 35;
		init68 = (res_68 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_68 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset68(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_68 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset68(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset68 (Behave.Runtime.Tree sender) {
		if ((rst68 == false)) {
			return;
		}
		init68 = true;
		sender.ResetAgent(35, sender, string.Empty, 0f);
		rst68 = false;
	}
	/// <summary>
	/// Sequence of action 59 (IsSmallSkillCast) then action 89 (Skill), the body of Tick90.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick69 (Behave.Runtime.Tree sender) {
		rst69 = true;
		SetActiveComponent(69);
		Behave.Runtime.BehaveResult tres;
		switch (idx69)
		{
		case 0:
		{
			tres = Tick70(sender);
			break;
		}
		case 1:
		{
			tres = Tick71(sender);
			break;
		}
		default:
		{
			Reset69(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			idx69 = (idx69 + 1);
			if ((idx69 >= 2)) {
				Reset69(sender);
				return ((Behave.Runtime.BehaveResult)(1));
			}
			switch ((idx69 - 1))
			{
			case 0:
			{
				return Tick69(sender);
			}
			case 1:
			{
				return Tick69(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset69(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset69 (Behave.Runtime.Tree sender) {
		if ((rst69 == false)) {
			return;
		}
		idx69 = 0;
		Reset70(sender);
		Reset71(sender);
		rst69 = false;
	}
	/// <summary>
	/// Leaf for action 59, passed up unchanged.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick70 (Behave.Runtime.Tree sender) {
		rst70 = true;
		SetActiveComponent(70);
		Behave.Runtime.BehaveResult res_70 = sender.TickAgent(59, init70, sender, string.Empty, 0f);
		sender.LastTickedAction = 59;
		init70 = (res_70 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_70 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset70(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_70 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset70(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset70 (Behave.Runtime.Tree sender) {
		if ((rst70 == false)) {
			return;
		}
		init70 = true;
		sender.ResetAgent(59, sender, string.Empty, 0f);
		rst70 = false;
	}
	/// <summary>
	/// Leaf for action 89 (Skill), the second step of Tick69.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick71 (Behave.Runtime.Tree sender) {
		rst71 = true;
		SetActiveComponent(71);
		Behave.Runtime.BehaveResult res_71 = sender.TickAgent(89, init71, sender, string.Empty, 0f);
		sender.LastTickedAction = 89;
		init71 = (res_71 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_71 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset71(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_71 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset71(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset71 (Behave.Runtime.Tree sender) {
		if ((rst71 == false)) {
			return;
		}
		init71 = true;
		sender.ResetAgent(89, sender, string.Empty, 0f);
		rst71 = false;
	}
	/// <summary>
	/// Leaf for action 2 (AttackBefore), the third step of Tick14.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick72 (Behave.Runtime.Tree sender) {
		rst72 = true;
		SetActiveComponent(72);
		Behave.Runtime.BehaveResult res_72 = sender.TickAgent(2, init72, sender, string.Empty, 0f);
		sender.LastTickedAction = 2;
		init72 = (res_72 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_72 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset72(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_72 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset72(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset72 (Behave.Runtime.Tree sender) {
		if ((rst72 == false)) {
			return;
		}
		init72 = true;
		sender.ResetAgent(2, sender, string.Empty, 0f);
		rst72 = false;
	}
	/// <summary>
	/// Selector over the attack sequence Tick14 and the fallback Tick75. Tick75 runs when any of
	/// the four attack steps answered 2.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick73 (Behave.Runtime.Tree sender) {
		rst73 = true;
		SetActiveComponent(73);
		Behave.Runtime.BehaveResult tres;
		switch (idx73)
		{
		case 0:
		{
			tres = Tick14(sender);
			break;
		}
		case 1:
		{
			tres = Tick75(sender);
			break;
		}
		default:
		{
			Reset73(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			idx73 = (idx73 + 1);
			if ((idx73 >= 2)) {
				Reset73(sender);
				return ((Behave.Runtime.BehaveResult)(2));
			}
			switch ((idx73 - 1))
			{
			case 0:
			{
				return Tick73(sender);
			}
			case 1:
			{
				return Tick73(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset73(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset73 (Behave.Runtime.Tree sender) {
		if ((rst73 == false)) {
			return;
		}
		idx73 = 0;
		Reset14(sender);
		Reset75(sender);
		rst73 = false;
	}
	/// <summary>
	/// Leaf for action 21 (HasAttackSkill), passed up unchanged, the first step of Tick14.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick74 (Behave.Runtime.Tree sender) {
		rst74 = true;
		SetActiveComponent(74);
		Behave.Runtime.BehaveResult res_74 = sender.TickAgent(21, init74, sender, string.Empty, 0f);
		sender.LastTickedAction = 21;
		init74 = (res_74 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_74 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset74(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_74 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset74(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset74 (Behave.Runtime.Tree sender) {
		if ((rst74 == false)) {
			return;
		}
		init74 = true;
		sender.ResetAgent(21, sender, string.Empty, 0f);
		rst74 = false;
	}
	/// <summary>
	/// Sequence of action 21 with swapped answers, then action 27 (Idle). Idle is reached only when
	/// action 21 answers 2.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick75 (Behave.Runtime.Tree sender) {
		rst75 = true;
		SetActiveComponent(75);
		Behave.Runtime.BehaveResult tres;
		switch (idx75)
		{
		case 0:
		{
			tres = Tick76(sender);
			break;
		}
		case 1:
		{
			tres = Tick77(sender);
			break;
		}
		default:
		{
			Reset75(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			idx75 = (idx75 + 1);
			if ((idx75 >= 2)) {
				Reset75(sender);
				return ((Behave.Runtime.BehaveResult)(1));
			}
			switch ((idx75 - 1))
			{
			case 0:
			{
				return Tick75(sender);
			}
			case 1:
			{
				return Tick75(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset75(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset75 (Behave.Runtime.Tree sender) {
		if ((rst75 == false)) {
			return;
		}
		idx75 = 0;
		Reset76(sender);
		Reset77(sender);
		rst75 = false;
	}
	/// <summary>
	/// Leaf for action 21 with swapped answers, using init76 separate from init74.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick76 (Behave.Runtime.Tree sender) {
		rst76 = true;
		SetActiveComponent(76);
		Behave.Runtime.BehaveResult res_76 = sender.TickAgent(21, init76, sender, string.Empty, 0f);
		sender.LastTickedAction = 21;
		init76 = (res_76 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_76 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset76(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_76 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset76(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset76 (Behave.Runtime.Tree sender) {
		if ((rst76 == false)) {
			return;
		}
		init76 = true;
		sender.ResetAgent(21, sender, string.Empty, 0f);
		rst76 = false;
	}
	/// <summary>
	/// Leaf for action 27 (Idle), the second step of Tick75.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick77 (Behave.Runtime.Tree sender) {
		rst77 = true;
		SetActiveComponent(77);
		Behave.Runtime.BehaveResult res_77 = sender.TickAgent(27, init77, sender, string.Empty, 0f);
		sender.LastTickedAction = 27;
		init77 = (res_77 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_77 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset77(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_77 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset77(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset77 (Behave.Runtime.Tree sender) {
		if ((rst77 == false)) {
			return;
		}
		init77 = true;
		sender.ResetAgent(27, sender, string.Empty, 0f);
		rst77 = false;
	}
	/// <summary>
	/// Parallel node with two children, built like Tick21: action 40 and action 32, both with
	/// swapped answers. It returns 1 only once both actions have answered 2. It returns 2 on the
	/// pass where either answers 1, after both children have been ticked on that pass.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick78 (Behave.Runtime.Tree sender) {
		rst78 = true;
		SetActiveComponent(78);
		bool fail = false;
		if ((comp78_0 == false)) {
			Behave.Runtime.BehaveResult tres = Tick43(sender);
			if ((tres == ((Behave.Runtime.BehaveResult)(1)))) {
				comp78_0 = true;
			}
			else {
				if ((tres == ((Behave.Runtime.BehaveResult)(2)))) {
					fail = true;
				}
			}
		}
		if ((comp78_1 == false)) {
			Behave.Runtime.BehaveResult tres_0 = Tick23(sender);
			if ((tres_0 == ((Behave.Runtime.BehaveResult)(1)))) {
				comp78_1 = true;
			}
			else {
				if ((tres_0 == ((Behave.Runtime.BehaveResult)(2)))) {
					fail = true;
				}
			}
		}
		if ((fail == true)) {
			Reset78(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((((comp78_0 == true) 
					&& (comp78_1 == true)))) {
			Reset78(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	/// <summary>
	/// Clears both completion flags, then resets both leaves so the actions are told to reset
	/// through ResetAgent.
	/// </summary>
	private void Reset78 (Behave.Runtime.Tree sender) {
		if ((rst78 == false)) {
			return;
		}
		comp78_0 = false;
		comp78_1 = false;
		Reset43(sender);
		Reset23(sender);
		rst78 = false;
	}
	/// <summary>
	/// Selector over Tick30 (action 32 then 7) and the subtree node Tick44. It is the fallback
	/// branch of the root, tried when Tick59 ended with 2.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick79 (Behave.Runtime.Tree sender) {
		rst79 = true;
		SetActiveComponent(79);
		Behave.Runtime.BehaveResult tres;
		switch (idx79)
		{
		case 0:
		{
			tres = Tick30(sender);
			break;
		}
		case 1:
		{
			tres = Tick44(sender);
			break;
		}
		default:
		{
			Reset79(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			idx79 = (idx79 + 1);
			if ((idx79 >= 2)) {
				Reset79(sender);
				return ((Behave.Runtime.BehaveResult)(2));
			}
			switch ((idx79 - 1))
			{
			case 0:
			{
				return Tick79(sender);
			}
			case 1:
			{
				return Tick79(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset79(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset79 (Behave.Runtime.Tree sender) {
		if ((rst79 == false)) {
			return;
		}
		idx79 = 0;
		Reset30(sender);
		Reset44(sender);
		rst79 = false;
	}
	/// <summary>
	/// Selector over Tick82, which needs action 59 to answer 2, and Tick90, which needs action 33
	/// to answer 2 and then runs actions 59 and 89.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick80 (Behave.Runtime.Tree sender) {
		rst80 = true;
		SetActiveComponent(80);
		Behave.Runtime.BehaveResult tres;
		switch (idx80)
		{
		case 0:
		{
			tres = Tick82(sender);
			break;
		}
		case 1:
		{
			tres = Tick90(sender);
			break;
		}
		default:
		{
			Reset80(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			idx80 = (idx80 + 1);
			if ((idx80 >= 2)) {
				Reset80(sender);
				return ((Behave.Runtime.BehaveResult)(2));
			}
			switch ((idx80 - 1))
			{
			case 0:
			{
				return Tick80(sender);
			}
			case 1:
			{
				return Tick80(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset80(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset80 (Behave.Runtime.Tree sender) {
		if ((rst80 == false)) {
			return;
		}
		idx80 = 0;
		Reset82(sender);
		Reset90(sender);
		rst80 = false;
	}
	/// <summary>
	/// Leaf for action 59 with swapped answers, the guard of Tick82.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick81 (Behave.Runtime.Tree sender) {
		rst81 = true;
		SetActiveComponent(81);
		Behave.Runtime.BehaveResult res_81 = sender.TickAgent(59, init81, sender, string.Empty, 0f);
		sender.LastTickedAction = 59;
		init81 = (res_81 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_81 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset81(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_81 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset81(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset81 (Behave.Runtime.Tree sender) {
		if ((rst81 == false)) {
			return;
		}
		init81 = true;
		sender.ResetAgent(59, sender, string.Empty, 0f);
		rst81 = false;
	}
	/// <summary>
	/// Guard Tick81 then Tick93. Action 59 is asked on every pass while Tick93 runs.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick82 (Behave.Runtime.Tree sender) {
		rst82 = true;
		SetActiveComponent(82);
		switch (((Behave.Runtime.BehaveResult)(Tick81(sender))))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset82(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		case ((Behave.Runtime.BehaveResult)(0)):
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		default:
		{
			break;
		}
		}
		return Tick93(sender);
	}
	private void Reset82 (Behave.Runtime.Tree sender) {
		if ((rst82 == false)) {
			return;
		}
		Reset93(sender);
		Reset81(sender);
		rst82 = false;
	}
	/// <summary>
	/// Guard Tick84 then Tick8. When Tick84 answers 0, Tick8 is not ticked on that pass even if it
	/// was mid-run.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick83 (Behave.Runtime.Tree sender) {
		rst83 = true;
		SetActiveComponent(83);
		switch (((Behave.Runtime.BehaveResult)(Tick84(sender))))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset83(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		case ((Behave.Runtime.BehaveResult)(0)):
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		default:
		{
			break;
		}
		}
		return Tick8(sender);
	}
	private void Reset83 (Behave.Runtime.Tree sender) {
		if ((rst83 == false)) {
			return;
		}
		Reset8(sender);
		Reset84(sender);
		rst83 = false;
	}
	/// <summary>
	/// Not a plain guard. If the three-step check Tick86 ends with 2, this node answers 1 without
	/// calling action 9, so Tick83 goes on to Tick8. If Tick86 ends with 1, action 9 (BigSkillCast)
	/// is ticked in the same pass, and its answer goes through Tree.Invert before Tick83 sees it.
	/// Tick86 resets itself on finishing, so its three actions are asked again on each later pass
	/// before action 9 is resumed.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick84 (Behave.Runtime.Tree sender) {
		rst84 = true;
		SetActiveComponent(84);
		switch (((Behave.Runtime.BehaveResult)(Tick86(sender))))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			// The 2 from Tick86 becomes 1 here, and Reset84 also resets action 9 if it had been
			// started on an earlier pass.
			Reset84(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		case ((Behave.Runtime.BehaveResult)(0)):
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		default:
		{
			break;
		}
		}
		// Tick85 is reached only after Tick86 returned 1 on this same pass.
		return Behave.Runtime.Tree.Invert(Tick85(sender));
	}
	/// <summary>
	/// Resets the action-9 leaf before the check sequence Tick86.
	/// </summary>
	private void Reset84 (Behave.Runtime.Tree sender) {
		if ((rst84 == false)) {
			return;
		}
		Reset85(sender);
		Reset86(sender);
		rst84 = false;
	}
	/// <summary>
	/// Leaf for action 9, passed up unchanged to Tick84. Its answer reaches Tick83 only through
	/// Tree.Invert.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick85 (Behave.Runtime.Tree sender) {
		rst85 = true;
		SetActiveComponent(85);
		Behave.Runtime.BehaveResult res_85 = sender.TickAgent(9, init85, sender, string.Empty, 0f);
		sender.LastTickedAction = 9;
		init85 = (res_85 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_85 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset85(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_85 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset85(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset85 (Behave.Runtime.Tree sender) {
		if ((rst85 == false)) {
			return;
		}
		init85 = true;
		sender.ResetAgent(9, sender, string.Empty, 0f);
		rst85 = false;
	}
	/// <summary>
	/// Three-step sequence: action 22 (HasEnemyInViewRange), action 33 with swapped answers, then
	/// action 58 (IsSkillAutoCast). Any step answering 2 ends it with 2. Example: action 22 answers
	/// 1 and action 33 answers 1, which becomes 2, so the sequence ends with 2 and Tick84 answers
	/// 1.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick86 (Behave.Runtime.Tree sender) {
		rst86 = true;
		SetActiveComponent(86);
		Behave.Runtime.BehaveResult tres;
		switch (idx86)
		{
		case 0:
		{
			tres = Tick87(sender);
			break;
		}
		case 1:
		{
			tres = Tick88(sender);
			break;
		}
		case 2:
		{
			tres = Tick89(sender);
			break;
		}
		default:
		{
			Reset86(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			idx86 = (idx86 + 1);
			if ((idx86 >= 3)) {
				Reset86(sender);
				return ((Behave.Runtime.BehaveResult)(1));
			}
			switch ((idx86 - 1))
			{
			case 0:
			{
				return Tick86(sender);
			}
			case 1:
			{
				return Tick86(sender);
			}
			case 2:
			{
				return Tick86(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset86(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset86 (Behave.Runtime.Tree sender) {
		if ((rst86 == false)) {
			return;
		}
		idx86 = 0;
		Reset87(sender);
		Reset88(sender);
		Reset89(sender);
		rst86 = false;
	}
	/// <summary>
	/// Leaf for action 22, passed up unchanged, the first step of Tick86.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick87 (Behave.Runtime.Tree sender) {
		rst87 = true;
		SetActiveComponent(87);
		Behave.Runtime.BehaveResult res_87 = sender.TickAgent(22, init87, sender, string.Empty, 0f);
		sender.LastTickedAction = 22;
		init87 = (res_87 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_87 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset87(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_87 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset87(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset87 (Behave.Runtime.Tree sender) {
		if ((rst87 == false)) {
			return;
		}
		init87 = true;
		sender.ResetAgent(22, sender, string.Empty, 0f);
		rst87 = false;
	}
	/// <summary>
	/// Leaf for action 33 with swapped answers, the second step of Tick86, with its own init88.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick88 (Behave.Runtime.Tree sender) {
		rst88 = true;
		SetActiveComponent(88);
		Behave.Runtime.BehaveResult res_88 = sender.TickAgent(33, init88, sender, string.Empty, 0f);
		sender.LastTickedAction = 33;
		init88 = (res_88 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_88 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset88(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_88 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset88(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset88 (Behave.Runtime.Tree sender) {
		if ((rst88 == false)) {
			return;
		}
		init88 = true;
		sender.ResetAgent(33, sender, string.Empty, 0f);
		rst88 = false;
	}
	/// <summary>
	/// Leaf for action 58, passed up unchanged, the last step of Tick86.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick89 (Behave.Runtime.Tree sender) {
		rst89 = true;
		SetActiveComponent(89);
		Behave.Runtime.BehaveResult res_89 = sender.TickAgent(58, init89, sender, string.Empty, 0f);
		sender.LastTickedAction = 58;
		init89 = (res_89 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_89 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset89(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_89 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset89(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset89 (Behave.Runtime.Tree sender) {
		if ((rst89 == false)) {
			return;
		}
		init89 = true;
		sender.ResetAgent(58, sender, string.Empty, 0f);
		rst89 = false;
	}
	/// <summary>
	/// Guard Tick91 (action 33 with swapped answers) then the small-skill sequence Tick69.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick90 (Behave.Runtime.Tree sender) {
		rst90 = true;
		SetActiveComponent(90);
		switch (((Behave.Runtime.BehaveResult)(Tick91(sender))))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset90(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		case ((Behave.Runtime.BehaveResult)(0)):
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		default:
		{
			break;
		}
		}
		return Tick69(sender);
	}
	private void Reset90 (Behave.Runtime.Tree sender) {
		if ((rst90 == false)) {
			return;
		}
		Reset69(sender);
		Reset91(sender);
		rst90 = false;
	}
	/// <summary>
	/// Leaf for action 33 with swapped answers. init91 is separate from init47 and init88, which
	/// are used for the same action elsewhere.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick91 (Behave.Runtime.Tree sender) {
		rst91 = true;
		SetActiveComponent(91);
		Behave.Runtime.BehaveResult res_91 = sender.TickAgent(33, init91, sender, string.Empty, 0f);
		sender.LastTickedAction = 33;
		init91 = (res_91 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_91 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset91(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_91 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset91(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset91 (Behave.Runtime.Tree sender) {
		if ((rst91 == false)) {
			return;
		}
		init91 = true;
		sender.ResetAgent(33, sender, string.Empty, 0f);
		rst91 = false;
	}
	/// <summary>
	/// Leaf for action 28 (IsAttackCast), passed up unchanged, the first step of Tick96.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick92 (Behave.Runtime.Tree sender) {
		rst92 = true;
		SetActiveComponent(92);
		Behave.Runtime.BehaveResult res_92 = sender.TickAgent(28, init92, sender, string.Empty, 0f);
		sender.LastTickedAction = 28;
		init92 = (res_92 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_92 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset92(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_92 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset92(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset92 (Behave.Runtime.Tree sender) {
		if ((rst92 == false)) {
			return;
		}
		init92 = true;
		sender.ResetAgent(28, sender, string.Empty, 0f);
		rst92 = false;
	}
	/// <summary>
	/// Selector over Tick94, which needs action 28 to answer 2, and Tick96, which needs action 28
	/// to answer 1 and then runs action 1 (Attack). Example: action 28 answers 1, so Tick95 gives
	/// 2, Tick94 ends with 2, and Tick96 starts in the same pass.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick93 (Behave.Runtime.Tree sender) {
		rst93 = true;
		SetActiveComponent(93);
		Behave.Runtime.BehaveResult tres;
		switch (idx93)
		{
		case 0:
		{
			tres = Tick94(sender);
			break;
		}
		case 1:
		{
			tres = Tick96(sender);
			break;
		}
		default:
		{
			Reset93(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			idx93 = (idx93 + 1);
			if ((idx93 >= 2)) {
				Reset93(sender);
				return ((Behave.Runtime.BehaveResult)(2));
			}
			switch ((idx93 - 1))
			{
			case 0:
			{
				return Tick93(sender);
			}
			case 1:
			{
				return Tick93(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset93(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset93 (Behave.Runtime.Tree sender) {
		if ((rst93 == false)) {
			return;
		}
		idx93 = 0;
		Reset94(sender);
		Reset96(sender);
		rst93 = false;
	}
	/// <summary>
	/// Guard Tick95 then Tick54. Action 28 is asked on every pass while Tick54 runs.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick94 (Behave.Runtime.Tree sender) {
		rst94 = true;
		SetActiveComponent(94);
		switch (((Behave.Runtime.BehaveResult)(Tick95(sender))))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset94(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		case ((Behave.Runtime.BehaveResult)(0)):
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		default:
		{
			break;
		}
		}
		return Tick54(sender);
	}
	private void Reset94 (Behave.Runtime.Tree sender) {
		if ((rst94 == false)) {
			return;
		}
		Reset54(sender);
		Reset95(sender);
		rst94 = false;
	}
	/// <summary>
	/// Leaf for action 28 with swapped answers, the guard of Tick94.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick95 (Behave.Runtime.Tree sender) {
		rst95 = true;
		SetActiveComponent(95);
		Behave.Runtime.BehaveResult res_95 = sender.TickAgent(28, init95, sender, string.Empty, 0f);
		sender.LastTickedAction = 28;
		init95 = (res_95 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_95 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset95(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_95 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset95(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset95 (Behave.Runtime.Tree sender) {
		if ((rst95 == false)) {
			return;
		}
		init95 = true;
		sender.ResetAgent(28, sender, string.Empty, 0f);
		rst95 = false;
	}
	/// <summary>
	/// Sequence of action 28 then action 1 (Attack), the last branch of Tick93.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick96 (Behave.Runtime.Tree sender) {
		rst96 = true;
		SetActiveComponent(96);
		Behave.Runtime.BehaveResult tres;
		switch (idx96)
		{
		case 0:
		{
			tres = Tick92(sender);
			break;
		}
		case 1:
		{
			tres = Tick97(sender);
			break;
		}
		default:
		{
			Reset96(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			idx96 = (idx96 + 1);
			if ((idx96 >= 2)) {
				Reset96(sender);
				return ((Behave.Runtime.BehaveResult)(1));
			}
			switch ((idx96 - 1))
			{
			case 0:
			{
				return Tick96(sender);
			}
			case 1:
			{
				return Tick96(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset96(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset96 (Behave.Runtime.Tree sender) {
		if ((rst96 == false)) {
			return;
		}
		idx96 = 0;
		Reset92(sender);
		Reset97(sender);
		rst96 = false;
	}
	/// <summary>
	/// Leaf for action 1 (Attack), the second step of Tick96.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick97 (Behave.Runtime.Tree sender) {
		rst97 = true;
		SetActiveComponent(97);
		Behave.Runtime.BehaveResult res_97 = sender.TickAgent(1, init97, sender, string.Empty, 0f);
		sender.LastTickedAction = 1;
		init97 = (res_97 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_97 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset97(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_97 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset97(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset97 (Behave.Runtime.Tree sender) {
		if ((rst97 == false)) {
			return;
		}
		init97 = true;
		sender.ResetAgent(1, sender, string.Empty, 0f);
		rst97 = false;
	}
	/// <summary>
	/// Selector over Tick99, which runs when action 37 (IsChaos) answers 2, and Tick101, which
	/// needs action 37 to answer 1 and then goes through action 13 and subtree ref104. Example:
	/// action 37 answers 1, so Tick100 gives 2, Tick99 ends with 2, and Tick101 asks action 37
	/// again in the same pass.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick98 (Behave.Runtime.Tree sender) {
		rst98 = true;
		SetActiveComponent(98);
		Behave.Runtime.BehaveResult tres;
		switch (idx98)
		{
		case 0:
		{
			tres = Tick99(sender);
			break;
		}
		case 1:
		{
			tres = Tick101(sender);
			break;
		}
		default:
		{
			Reset98(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			idx98 = (idx98 + 1);
			if ((idx98 >= 2)) {
				Reset98(sender);
				return ((Behave.Runtime.BehaveResult)(2));
			}
			switch ((idx98 - 1))
			{
			case 0:
			{
				return Tick98(sender);
			}
			case 1:
			{
				return Tick98(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset98(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset98 (Behave.Runtime.Tree sender) {
		if ((rst98 == false)) {
			return;
		}
		idx98 = 0;
		Reset99(sender);
		Reset101(sender);
		rst98 = false;
	}
	/// <summary>
	/// Guard Tick100 then Tick66. Action 37 is asked on every pass while Tick66 runs.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick99 (Behave.Runtime.Tree sender) {
		rst99 = true;
		SetActiveComponent(99);
		switch (((Behave.Runtime.BehaveResult)(Tick100(sender))))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset99(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		case ((Behave.Runtime.BehaveResult)(0)):
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		default:
		{
			break;
		}
		}
		return Tick66(sender);
	}
	private void Reset99 (Behave.Runtime.Tree sender) {
		if ((rst99 == false)) {
			return;
		}
		Reset66(sender);
		Reset100(sender);
		rst99 = false;
	}
	/// <summary>
	/// Leaf for action 37 with swapped answers, the guard of Tick99.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick100 (Behave.Runtime.Tree sender) {
		rst100 = true;
		SetActiveComponent(100);
		Behave.Runtime.BehaveResult res_100 = sender.TickAgent(37, init100, sender, string.Empty, 0f);
		sender.LastTickedAction = 37;
		init100 = (res_100 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_100 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset100(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		if ((res_100 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset100(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset100 (Behave.Runtime.Tree sender) {
		if ((rst100 == false)) {
			return;
		}
		init100 = true;
		sender.ResetAgent(37, sender, string.Empty, 0f);
		rst100 = false;
	}
	/// <summary>
	/// Sequence of action 37, passed up unchanged, then Tick105. It is the last branch of Tick98,
	/// so its 2 ends Tick98 with 2.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick101 (Behave.Runtime.Tree sender) {
		rst101 = true;
		SetActiveComponent(101);
		Behave.Runtime.BehaveResult tres;
		switch (idx101)
		{
		case 0:
		{
			tres = Tick102(sender);
			break;
		}
		case 1:
		{
			tres = Tick105(sender);
			break;
		}
		default:
		{
			Reset101(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		}
		switch (((Behave.Runtime.BehaveResult)(tres)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			idx101 = (idx101 + 1);
			if ((idx101 >= 2)) {
				Reset101(sender);
				return ((Behave.Runtime.BehaveResult)(1));
			}
			switch ((idx101 - 1))
			{
			case 0:
			{
				return Tick101(sender);
			}
			case 1:
			{
				return Tick101(sender);
			}
			default:
			{
				return ((Behave.Runtime.BehaveResult)(0));
			}
			}
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset101(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	private void Reset101 (Behave.Runtime.Tree sender) {
		if ((rst101 == false)) {
			return;
		}
		idx101 = 0;
		Reset102(sender);
		Reset105(sender);
		rst101 = false;
	}
	/// <summary>
	/// Leaf for action 37, passed up unchanged, with init102 separate from init100.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick102 (Behave.Runtime.Tree sender) {
		rst102 = true;
		SetActiveComponent(102);
		Behave.Runtime.BehaveResult res_102 = sender.TickAgent(37, init102, sender, string.Empty, 0f);
		sender.LastTickedAction = 37;
		init102 = (res_102 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_102 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset102(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_102 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset102(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset102 (Behave.Runtime.Tree sender) {
		if ((rst102 == false)) {
			return;
		}
		init102 = true;
		sender.ResetAgent(37, sender, string.Empty, 0f);
		rst102 = false;
	}
	/// <summary>
	/// Leaf for action 13 (ChaosTarget), passed up unchanged, the guard of Tick105.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick103 (Behave.Runtime.Tree sender) {
		rst103 = true;
		SetActiveComponent(103);
		Behave.Runtime.BehaveResult res_103 = sender.TickAgent(13, init103, sender, string.Empty, 0f);
		sender.LastTickedAction = 13;
		init103 = (res_103 != ((Behave.Runtime.BehaveResult)(0)));
		if ((res_103 == ((Behave.Runtime.BehaveResult)(1)))) {
			Reset103(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		if ((res_103 == ((Behave.Runtime.BehaveResult)(2)))) {
			Reset103(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		return ((Behave.Runtime.BehaveResult)(0));
	}
	private void Reset103 (Behave.Runtime.Tree sender) {
		if ((rst103 == false)) {
			return;
		}
		init103 = true;
		sender.ResetAgent(13, sender, string.Empty, 0f);
		rst103 = false;
	}
	/// <summary>
	/// Subtree node for ref104, a BTMiliBaseT9 separate from ref11. It passes 1 or 2 up after
	/// Reset104 and turns any other answer into 0 with the subtree left mid-run.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick104 (Behave.Runtime.Tree sender) {
		rst104 = true;
		SetActiveComponent(104);
		Behave.Runtime.BehaveResult tres = ref104.Tick(sender.ActiveAgent, sender, ((object)(sender.ActiveData)));
		Behave.Runtime.BehaveResult tres_104 = tres;
		switch (((Behave.Runtime.BehaveResult)(tres_104)))
		{
		case ((Behave.Runtime.BehaveResult)(1)):
		{
			Reset104(sender);
			return ((Behave.Runtime.BehaveResult)(1));
		}
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset104(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		default:
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		}
	}
	/// <summary>
	/// Resets ref104 with sender's agent and data, only if Tick104 was entered since its last
	/// reset.
	/// </summary>
	private void Reset104 (Behave.Runtime.Tree sender) {
		if ((rst104 == false)) {
			return;
		}
		ref104.Reset(sender.ActiveAgent, sender, ((object)(sender.ActiveData)));
		rst104 = false;
	}
	/// <summary>
	/// Guard Tick103 then Tick104. Action 13 is asked again on every pass while ref104 runs, and a
	/// 2 from it resets ref104.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick105 (Behave.Runtime.Tree sender) {
		rst105 = true;
		SetActiveComponent(105);
		switch (((Behave.Runtime.BehaveResult)(Tick103(sender))))
		{
		case ((Behave.Runtime.BehaveResult)(2)):
		{
			Reset105(sender);
			return ((Behave.Runtime.BehaveResult)(2));
		}
		case ((Behave.Runtime.BehaveResult)(0)):
		{
			return ((Behave.Runtime.BehaveResult)(0));
		}
		default:
		{
			break;
		}
		}
		return Tick104(sender);
	}
	/// <summary>
	/// Resets the subtree first, then the action-13 leaf.
	/// </summary>
	private void Reset105 (Behave.Runtime.Tree sender) {
		if ((rst105 == false)) {
			return;
		}
		Reset104(sender);
		Reset103(sender);
		rst105 = false;
	}
}
