/*
 * Runs a small behaviour tree for one agent. A root selector first tries a sequence of two
 * actions, IsShowFinish (id 57) and then Show (id 87); if that sequence fails, it falls back to a
 * nested BTMiliBaseT1 tree held in ref4. Each action node reaches its logic through the sender
 * tree's TickAgent and ResetAgent. These look up per-id delegate fields, filled by reflection or
 * by the Set*Forward methods, and otherwise hand the call to the sender's active agent. Tick
 * stores the agent and data only while one evaluation runs, and Reset waits while a tick is in
 * progress. Per-node index, init and reset flags persist between ticks, so a Running node resumes
 * where it stopped.
 */
using System;
using Behave.Runtime;

/// <summary>
/// Node state lives in plain fields: idxN holds a composite's current child, initN says whether an
/// action is starting fresh, and rstN marks that a node has run since its last reset. The active*
/// fields hold meaningful values only during Tick, Reset, TickAgent or ResetAgent, and those calls
/// clear them again afterwards.
/// </summary>
public class BTMiliBaseT3 : Behave.Runtime.Tree
{
    /// <summary>
    /// Float argument of the action that TickAgent or ResetAgent is dispatching, readable through
    /// ActiveFloatParameter. TickAgent sets it back to 0 when it finishes, and both action nodes in
    /// this tree pass 0f.
    /// </summary>
    float activeFloatParameter;
    /// <summary>
    /// Agent passed to the Tick or Reset in progress. It is null outside those calls, so
    /// ActiveAgent read between ticks returns null.
    /// </summary>
    Behave.Runtime.IAgent activeAgent;
    /// <summary>
    /// Data object passed to the Tick or Reset in progress. Tick4 and Reset4 read it back through
    /// sender.ActiveData when they hand it to the nested tree.
    /// </summary>
    object activeData;
    /// <summary>
    /// SetActiveComponent sets this to ref4 while the reference node (component 4) is being
    /// evaluated, and to null for any other component.
    /// </summary>
    Behave.Runtime.Tree activeReferenceTree = null;
    /// <summary>
    /// Time taken from Resources.Time at the start of each Tick. Reset does not change it.
    /// </summary>
    float lastTickTime;
    /// <summary>
    /// Both the LastTickedAction and LastTickedDecorator setters write this shared slot, so it
    /// holds whichever id was set most recently, action or decorator alike.
    /// </summary>
    int lastTicked;
    /// <summary>
    /// Id of the node that SetActiveComponent entered most recently; it stays -1 until the first
    /// tick. It is not cleared when a tick ends, so it still names the last node reached.
    /// </summary>
    int activeComponent = -1;
    /// <summary>
    /// Action id that TickAgent or ResetAgent is dispatching, and -1 when no dispatch is in
    /// progress.
    /// </summary>
    int activeID = -1;
    /// <summary>
    /// String argument of the current dispatch. TickAgent sets it back to empty when it finishes.
    /// </summary>
    string activeStringParameter = string.Empty;
    /// <summary>
    /// True only while Tick is evaluating the root. Reset checks it and, while it is set, defers
    /// its work instead of clearing node state.
    /// </summary>
    bool tickActive = false;
    /// <summary>
    /// Set when Reset is called during a tick. Tick sees it after the root returns and then
    /// performs the reset.
    /// </summary>
    bool resetRequest = false;
    /// <summary>
    /// Context value exposed through ActiveContext. Reset returns it to Unknown.
    /// </summary>
    BLMiliBase.ContextType activeContext = BLMiliBase.ContextType.Unknown;
    /// <summary>
    /// Last action id recorded on this tree through the LastTickedAction setter. Reset returns it
    /// to Unknown.
    /// </summary>
    BLMiliBase.ActionType lastTickedAction = BLMiliBase.ActionType.Unknown;
    /// <summary>
    /// Last decorator id recorded through the LastTickedDecorator setter. Reset returns it to
    /// Unknown.
    /// </summary>
    BLMiliBase.DecoratorType lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
    /// <summary>
    /// Init flag of the action that TickAgent is dispatching, exposed through TickInit. It keeps
    /// its value after TickAgent returns.
    /// </summary>
    bool init = false;

    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFIdle;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFIdle;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFIdle;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFIsTargetCanAttack;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFIsTargetCanAttack;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFIsTargetCanAttack;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFSelectTarget;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFSelectTarget;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFSelectTarget;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFUpdateTargetPos;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFUpdateTargetPos;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFUpdateTargetPos;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFChangeTarget;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFChangeTarget;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFChangeTarget;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFIsInAttackRange;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFIsInAttackRange;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFIsInAttackRange;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFAttackCast;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFAttackCast;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFAttackCast;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFMoveToAttack;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFMoveToAttack;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFMoveToAttack;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFNeedPatrol;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFNeedPatrol;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFNeedPatrol;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFhasNextPatrolPoint;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFhasNextPatrolPoint;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFhasNextPatrolPoint;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFPatrolStayTimeOver;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFPatrolStayTimeOver;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFPatrolStayTimeOver;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFIsPatrolComplete;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFIsPatrolComplete;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFIsPatrolComplete;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFSetNextPatrolPos;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFSetNextPatrolPos;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFSetNextPatrolPos;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFSetAttacker;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFSetAttacker;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFSetAttacker;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFNeedFollow;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFNeedFollow;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFNeedFollow;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFUpdateFollowPos;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFUpdateFollowPos;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFUpdateFollowPos;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFFollowOffset;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFFollowOffset;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFFollowOffset;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFIsPatrolCompleteHide;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFIsPatrolCompleteHide;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFIsPatrolCompleteHide;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFHide;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFHide;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFHide;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFIsSelfSideNotCurrent;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFIsSelfSideNotCurrent;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFIsSelfSideNotCurrent;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFIsCurrentPatrolPosComplete;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFIsCurrentPatrolPosComplete;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFIsCurrentPatrolPosComplete;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFAttackBefore;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFAttackBefore;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFAttackBefore;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFHasAttackSkill;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFHasAttackSkill;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFHasAttackSkill;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFIsHold;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFIsHold;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFIsHold;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFMove;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFMove;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFMove;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFFollow;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFFollow;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFFollow;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFPatrol;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFPatrol;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFPatrol;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFIsShowFinish;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFIsShowFinish;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFIsShowFinish;
    /// <summary>
    /// IIF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward AIFShow;
    /// <summary>
    /// ITF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.TickForward ATFShow;
    /// <summary>
    /// IRF with return type of BehaveResult with dynamic function name
    /// </summary>
    Behave.Runtime.ResetForward ARFShow;

    /// <summary>
    /// Nested tree that the fallback branch (component 4) ticks. Each BTMiliBaseT3 owns one
    /// instance, so the nested tree's progress carries across ticks until Reset4 resets it. No
    /// agent is attached to it here; Tick4 hands it the sender's active agent and data on every
    /// tick.
    /// </summary>
    BTMiliBaseT1 ref4 = new BTMiliBaseT1();

    /// <summary>
    /// Do Not Use This! Use the 'Factory.GetTree' factory function to obtain an instance of your BehaveTree.
    /// </summary>
    internal BTMiliBaseT3(Behave.Runtime.IAgent agent, bool reflectAgent)
    {
        // Runtime initialisation happens before the base tree receives the agent.
        Behave.Runtime.Core.Init();
        base.Init(agent);
        // With reflectAgent true, ReflectForwards passes the agent object to the base class's
        // lookup, together with each action's id and method name. With false, every forward stays
        // null until a Set*Forward call fills it, so every action falls back to the agent's own
        // Tick and Reset.
        if (reflectAgent)
        {
            ReflectForwards(agent);
        }
    }

    /// <summary>
    /// Equivalent to the two-argument constructor with reflectAgent set to true.
    /// </summary>
    internal BTMiliBaseT3(Behave.Runtime.IAgent agent)
        : this(agent, true)
    {
    }

    /// <summary>
    /// Do Not Use This! Use the 'Factory.GetTree' factory function to obtain an instance of your BehaveTree.
    /// </summary>
    internal BTMiliBaseT3()
    {
        // Only initialises the runtime. No agent is attached and no forwards are reflected, so
        // every action uses the agent fallback until forwards are set.
        Behave.Runtime.Core.Init();
    }

    public override System.Type LibraryActions
    {
        get
        {
            // The ids that TickAgent accepts are treated as values of this enum; the
            // LastTickedAction property casts through it.
            return typeof(BLMiliBase.ActionType);
        }
    }

    public override bool TickActive
    {
        get
        {
            // Read by Reset to decide whether to run now or defer until the current tick ends.
            return this.tickActive;
        }
    }

    public override int ActiveContext
    {
        get
        {
            // Returns the stored context as its integer value.
            return (int)this.activeContext;
        }
        set
        {
            // Any integer is cast into the enum without a range check.
            this.activeContext = (BLMiliBase.ContextType)value;
        }
    }

    public override float Frequency
    {
        get
        {
            // Fixed value of 1 reported to the runtime. Nothing in this class reads it.
            return 1f;
        }
    }

    public override int ActiveID
    {
        get
        {
            // Returns -1 unless TickAgent or ResetAgent is dispatching.
            return this.activeID;
        }
    }

    public override string ActiveStringParameter
    {
        get
        {
            // Returns an empty string outside TickAgent.
            return this.activeStringParameter;
        }
    }

    public override float ActiveFloatParameter
    {
        get
        {
            // Returns 0 outside TickAgent.
            return this.activeFloatParameter;
        }
    }

    public override Behave.Runtime.IAgent ActiveAgent
    {
        get
        {
            // Returns null outside Tick and Reset, so nodes that read sender.ActiveAgent depend on
            // the sender having an agent at that moment.
            return this.activeAgent;
        }
    }

    public override object ActiveData
    {
        get
        {
            // Returns null outside Tick and Reset.
            return this.activeData;
        }
    }

    public override int LastTicked
    {
        get
        {
            // Holds whichever action or decorator id was set last.
            return this.lastTicked;
        }
    }

    public override int LastTickedAction
    {
        get
        {
            // Returns the stored action id as an integer.
            return (int)this.lastTickedAction;
        }
        set
        {
            // Tick2 and Tick3 call this setter on the sender. Besides storing the typed action, it
            // overwrites the shared lastTicked slot. Example: after Tick3 sets 87, LastTicked
            // returns 87 until a decorator id or another action id is set.
            this.lastTickedAction = (BLMiliBase.ActionType)value;
            this.lastTicked = (int)this.lastTickedAction;
        }
    }

    public override int LastTickedDecorator
    {
        get
        {
            return (int)this.lastTickedDecorator;
        }
        set
        {
            // Same pattern as the action setter: a decorator id set here also replaces lastTicked.
            this.lastTickedDecorator = (BLMiliBase.DecoratorType)value;
            this.lastTicked = (int)this.lastTickedDecorator;
        }
    }

    public override float LastTickTime
    {
        get
        {
            // Time recorded when the most recent Tick began.
            return this.lastTickTime;
        }
    }

    public override string Name
    {
        get
        {
            // Fixed tree name that ToString also returns.
            return "Army/AutoSummon";
        }
    }

    public override string ToString()
    {
        // Uses Name, so every instance prints the same text.
        return this.Name;
    }

    public override int ActiveComponent
    {
        get
        {
            // Returns the last node id set by SetActiveComponent, or -1 before any tick.
            return this.activeComponent;
        }
    }

    public override bool TickInit
    {
        get
        {
            // True during a dispatch whose caller passed init true, which for Tick2 and Tick3
            // means the first tick after a start or reset.
            return this.init;
        }
    }

    public override Behave.Runtime.Tree ActiveReferenceTree
    {
        get
        {
            // Non-null only after the reference node became the active component.
            return this.activeReferenceTree;
        }
    }

    public override int DataSize
    {
        get
        {
            // Constant reported to the runtime. Nothing in this class reads it.
            return 591;
        }
    }

    public override bool DebugAvailable
    {
        get
        {
            // Reports that no debug data is available for this tree.
            return false;
        }
    }

    public override byte[] AssetData
    {
        get
        {
            // No serialized asset bytes are provided.
            return null;
        }
    }

    public override bool Plugged
    {
        get
        {
            // Always reports the tree as plugged.
            return true;
        }
        // Assignments are ignored, so Plugged never changes.
        set
        {
        }
    }

    /// <summary>
    /// Records which node is being evaluated. Only for the reference node 4 does it expose ref4
    /// through ActiveReferenceTree. Example: a tick that runs Tick0, Tick1 and Tick2 and stops
    /// there leaves activeComponent at 2 and activeReferenceTree null. A tick that falls through to
    /// Tick4 leaves 4 and ref4.
    /// </summary>
    void SetActiveComponent(int id)
    {
        this.activeComponent = id;
        switch (id)
        {
            case 4:
                this.activeReferenceTree = this.ref4;
                break;
            default:
                this.activeReferenceTree = null;
                break;
        }
    }

    /// <summary>
    /// Performs one evaluation of the root. The agent, data and time are stored so nodes can read
    /// them, the root runs, and the stored values are cleared. The root receives the sender
    /// argument, not this instance, so action dispatch and the nested tree use the sender's
    /// TickAgent, ActiveAgent and ActiveData.
    /// </summary>
    public override Behave.Runtime.BehaveResult Tick(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
    {
        // The tick is marked as in progress before any node runs, so a Reset triggered from inside
        // an action is deferred instead of clearing node state in the middle of the evaluation.
        this.tickActive = true;
        this.activeAgent = agent;
        this.activeData = data;
        // Frequency is not consulted here; the time is simply recorded for LastTickTime.
        this.lastTickTime = Behave.Runtime.Resources.Time;
        BehaveResult state = this.Tick0(sender);
        // Agent and data are cleared once the root returns, so they are not kept between ticks.
        this.activeData = null;
        this.activeAgent = null;
        this.tickActive = false;
        // A Reset requested during the root's evaluation runs here, after tickActive is false,
        // with the same agent, sender and data. The result already computed is still returned.
        // Example: an action that calls Reset while the tree is Running still yields Running, and
        // the next tick starts at the first child.
        if (this.resetRequest)
        {
            this.Reset(agent, sender, data);
        }
        return state;
    }

    /// <summary>
    /// Clears all node state: selector and sequence indices, action init flags, the nested tree,
    /// and the tracking fields. Node resets that run inside the root during a tick call Reset0
    /// directly and are not deferred; only this public entry checks tickActive.
    /// </summary>
    public override void Reset(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
    {
        // Inside a tick, only a flag is set and Tick performs the reset when the evaluation
        // finishes. Several calls during one tick still produce a single reset.
        if (this.tickActive)
        {
            this.resetRequest = true;
            return;
        }
        // The request flag is cleared before resetting, so a request already handled by Tick does
        // not repeat.
        this.resetRequest = false;
        // Agent and data are stored while Reset0 runs, so this tree's ActiveAgent and ActiveData
        // return them to nodes that reset through it, as Reset4 does.
        this.activeAgent = agent;
        this.activeData = data;
        this.Reset0(sender);
        // Agent and data are cleared again so they do not outlive the reset.
        this.activeData = null;
        this.activeAgent = null;
        // After node state is cleared, the last-ticked action, the last-ticked decorator and the
        // context return to Unknown.
        this.lastTickedAction = BLMiliBase.ActionType.Unknown;
        this.lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
        this.activeContext = BLMiliBase.ContextType.Unknown;
    }

    /// <summary>
    /// Runs the action named by id in up to three steps: an init forward checked only when init is
    /// true, then a tick forward, then the sender's active agent. Only a Failure from the init
    /// forward stops dispatch; Success or Running falls through to the tick step. Example: id 57
    /// with init true, AIFIsShowFinish returning Success and ATFIsShowFinish null returns whatever
    /// sender.ActiveAgent.Tick(sender) returns.
    /// </summary>
    public override Behave.Runtime.BehaveResult TickAgent(int id, bool init, Behave.Runtime.Tree sender, string stringParameter, float floatParameter)
    {
        // Starting value; every listed case and the default case overwrite it.
        Behave.Runtime.BehaveResult state = Behave.Runtime.BehaveResult.Success;
        // The id, init flag and arguments are exposed through ActiveID, TickInit,
        // ActiveStringParameter and ActiveFloatParameter while the forwards or the agent run, so
        // they can tell which action and arguments they serve.
        this.activeID = id;
        this.init = init;
        this.activeStringParameter = stringParameter;
        this.activeFloatParameter = floatParameter;
        switch (id)
        {
            // Every case repeats the same three-step pattern for one action id. The ids match
            // those that ReflectForwards and the Set*Forward methods register.
            case 27:
                // The init forward is consulted only on a fresh start. When init is false, as on
                // the ticks after a Running result in Tick2 or Tick3, it is skipped entirely.
                if (init && AIFIdle != null && AIFIdle(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                // A bound tick forward replaces the agent call for this id; its result is returned
                // unchanged.
                if (ATFIdle != null)
                {
                    state = ATFIdle(sender);
                    break;
                }
                // With no tick forward bound, the sender's agent decides the result.
                // sender.ActiveAgent is dereferenced here, so it has to be set for any id that
                // lacks a tick forward.
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 61:
                if (init && AIFIsTargetCanAttack != null && AIFIsTargetCanAttack(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFIsTargetCanAttack != null)
                {
                    state = ATFIsTargetCanAttack(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 81:
                if (init && AIFSelectTarget != null && AIFSelectTarget(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFSelectTarget != null)
                {
                    state = ATFSelectTarget(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 94:
                if (init && AIFUpdateTargetPos != null && AIFUpdateTargetPos(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFUpdateTargetPos != null)
                {
                    state = ATFUpdateTargetPos(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 12:
                if (init && AIFChangeTarget != null && AIFChangeTarget(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFChangeTarget != null)
                {
                    state = ATFChangeTarget(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 47:
                if (init && AIFIsInAttackRange != null && AIFIsInAttackRange(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFIsInAttackRange != null)
                {
                    state = ATFIsInAttackRange(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 3:
                if (init && AIFAttackCast != null && AIFAttackCast(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFAttackCast != null)
                {
                    state = ATFAttackCast(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 71:
                if (init && AIFMoveToAttack != null && AIFMoveToAttack(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFMoveToAttack != null)
                {
                    state = ATFMoveToAttack(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 74:
                if (init && AIFNeedPatrol != null && AIFNeedPatrol(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFNeedPatrol != null)
                {
                    state = ATFNeedPatrol(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 25:
                if (init && AIFhasNextPatrolPoint != null && AIFhasNextPatrolPoint(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFhasNextPatrolPoint != null)
                {
                    state = ATFhasNextPatrolPoint(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 77:
                if (init && AIFPatrolStayTimeOver != null && AIFPatrolStayTimeOver(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFPatrolStayTimeOver != null)
                {
                    state = ATFPatrolStayTimeOver(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 54:
                if (init && AIFIsPatrolComplete != null && AIFIsPatrolComplete(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFIsPatrolComplete != null)
                {
                    state = ATFIsPatrolComplete(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 85:
                if (init && AIFSetNextPatrolPos != null && AIFSetNextPatrolPos(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFSetNextPatrolPos != null)
                {
                    state = ATFSetNextPatrolPos(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 82:
                if (init && AIFSetAttacker != null && AIFSetAttacker(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFSetAttacker != null)
                {
                    state = ATFSetAttacker(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 72:
                if (init && AIFNeedFollow != null && AIFNeedFollow(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFNeedFollow != null)
                {
                    state = ATFNeedFollow(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 92:
                if (init && AIFUpdateFollowPos != null && AIFUpdateFollowPos(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFUpdateFollowPos != null)
                {
                    state = ATFUpdateFollowPos(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 19:
                if (init && AIFFollowOffset != null && AIFFollowOffset(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFFollowOffset != null)
                {
                    state = ATFFollowOffset(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 55:
                if (init && AIFIsPatrolCompleteHide != null && AIFIsPatrolCompleteHide(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFIsPatrolCompleteHide != null)
                {
                    state = ATFIsPatrolCompleteHide(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 26:
                if (init && AIFHide != null && AIFHide(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFHide != null)
                {
                    state = ATFHide(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 56:
                if (init && AIFIsSelfSideNotCurrent != null && AIFIsSelfSideNotCurrent(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFIsSelfSideNotCurrent != null)
                {
                    state = ATFIsSelfSideNotCurrent(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 39:
                if (init && AIFIsCurrentPatrolPosComplete != null && AIFIsCurrentPatrolPosComplete(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFIsCurrentPatrolPosComplete != null)
                {
                    state = ATFIsCurrentPatrolPosComplete(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 2:
                if (init && AIFAttackBefore != null && AIFAttackBefore(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFAttackBefore != null)
                {
                    state = ATFAttackBefore(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 21:
                if (init && AIFHasAttackSkill != null && AIFHasAttackSkill(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFHasAttackSkill != null)
                {
                    state = ATFHasAttackSkill(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 46:
                if (init && AIFIsHold != null && AIFIsHold(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFIsHold != null)
                {
                    state = ATFIsHold(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 68:
                if (init && AIFMove != null && AIFMove(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFMove != null)
                {
                    state = ATFMove(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 18:
                if (init && AIFFollow != null && AIFFollow(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFFollow != null)
                {
                    state = ATFFollow(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            case 76:
                if (init && AIFPatrol != null && AIFPatrol(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFPatrol != null)
                {
                    state = ATFPatrol(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            // Id 57 is the action that Tick2 dispatches. Its init forward runs only when Tick2
            // passes init2 as true.
            case 57:
                if (init && AIFIsShowFinish != null && AIFIsShowFinish(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFIsShowFinish != null)
                {
                    state = ATFIsShowFinish(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            // Id 87 is the action that Tick3 dispatches, as the second step of the show sequence.
            case 87:
                if (init && AIFShow != null && AIFShow(sender) == Behave.Runtime.BehaveResult.Failure)
                {
                    state = Behave.Runtime.BehaveResult.Failure;
                    break;
                }
                if (ATFShow != null)
                {
                    state = ATFShow(sender);
                    break;
                }
                state = sender.ActiveAgent.Tick(sender);
                break;
            // An id without a case logs an error and fails, leaving every forward and every other
            // action untouched.
            default:
                Behave.Runtime.Resources.LogError("Tree evaluation error: Invalid ID: " + id);
                state = Behave.Runtime.BehaveResult.Failure;
                break;
        }
        // The dispatch context is cleared on every path after the action returns, so ActiveID
        // reads -1 between dispatches. The init field is left as it was.
        this.activeID = -1;
        this.activeStringParameter = string.Empty;
        this.activeFloatParameter = 0f;
        return state;
    }

    /// <summary>
    /// Resets the action named by id through its reset forward if one is bound, and otherwise
    /// through sender.ActiveAgent.Reset. The switch has no default case, so an unknown id also
    /// reaches the agent fallback, and no error is logged, unlike in TickAgent.
    /// </summary>
    public override void ResetAgent(int id, Behave.Runtime.Tree sender, string stringParameter, float floatParameter)
    {
        this.activeID = id;
        this.activeStringParameter = stringParameter;
        this.activeFloatParameter = floatParameter;
        switch (id)
        {
            case 27:
                // A bound reset forward replaces the agent reset entirely, so the agent is not
                // reset for this id.
                if (ARFIdle != null)
                {
                    ARFIdle(sender);
                    // activeID returns to -1 before the early return.
                    this.activeID = -1;
                    return;
                }
                break;
            case 61:
                if (ARFIsTargetCanAttack != null)
                {
                    ARFIsTargetCanAttack(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 81:
                if (ARFSelectTarget != null)
                {
                    ARFSelectTarget(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 94:
                if (ARFUpdateTargetPos != null)
                {
                    ARFUpdateTargetPos(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 12:
                if (ARFChangeTarget != null)
                {
                    ARFChangeTarget(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 47:
                if (ARFIsInAttackRange != null)
                {
                    ARFIsInAttackRange(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 3:
                if (ARFAttackCast != null)
                {
                    ARFAttackCast(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 71:
                if (ARFMoveToAttack != null)
                {
                    ARFMoveToAttack(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 74:
                if (ARFNeedPatrol != null)
                {
                    ARFNeedPatrol(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 25:
                if (ARFhasNextPatrolPoint != null)
                {
                    ARFhasNextPatrolPoint(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 77:
                if (ARFPatrolStayTimeOver != null)
                {
                    ARFPatrolStayTimeOver(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 54:
                if (ARFIsPatrolComplete != null)
                {
                    ARFIsPatrolComplete(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 85:
                if (ARFSetNextPatrolPos != null)
                {
                    ARFSetNextPatrolPos(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 82:
                if (ARFSetAttacker != null)
                {
                    ARFSetAttacker(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 72:
                if (ARFNeedFollow != null)
                {
                    ARFNeedFollow(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 92:
                if (ARFUpdateFollowPos != null)
                {
                    ARFUpdateFollowPos(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 19:
                if (ARFFollowOffset != null)
                {
                    ARFFollowOffset(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 55:
                if (ARFIsPatrolCompleteHide != null)
                {
                    ARFIsPatrolCompleteHide(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 26:
                if (ARFHide != null)
                {
                    ARFHide(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 56:
                if (ARFIsSelfSideNotCurrent != null)
                {
                    ARFIsSelfSideNotCurrent(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 39:
                if (ARFIsCurrentPatrolPosComplete != null)
                {
                    ARFIsCurrentPatrolPosComplete(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 2:
                if (ARFAttackBefore != null)
                {
                    ARFAttackBefore(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 21:
                if (ARFHasAttackSkill != null)
                {
                    ARFHasAttackSkill(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 46:
                if (ARFIsHold != null)
                {
                    ARFIsHold(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 68:
                if (ARFMove != null)
                {
                    ARFMove(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 18:
                if (ARFFollow != null)
                {
                    ARFFollow(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 76:
                if (ARFPatrol != null)
                {
                    ARFPatrol(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 57:
                if (ARFIsShowFinish != null)
                {
                    ARFIsShowFinish(sender);
                    this.activeID = -1;
                    return;
                }
                break;
            case 87:
                if (ARFShow != null)
                {
                    ARFShow(sender);
                    this.activeID = -1;
                    return;
                }
                break;
        }
        // Reached when the id has no bound reset forward or is not one of the listed ids.
        sender.ActiveAgent.Reset(sender);
        this.activeID = -1;
        this.activeStringParameter = string.Empty;
        this.activeFloatParameter = 0f;
    }

    /// <summary>
    /// Stores init as the fresh-start check for the action with this id, replacing any earlier
    /// delegate. Passing null removes it, after which TickAgent skips the init step for that id.
    /// For an id this tree does not list, nothing is stored and false is returned.
    /// </summary>
    public override bool SetInitForward(int id, Behave.Runtime.TickForward init)
    {
        switch (id)
        {
            case 27:
                this.AIFIdle = init;
                break;
            case 61:
                this.AIFIsTargetCanAttack = init;
                break;
            case 81:
                this.AIFSelectTarget = init;
                break;
            case 94:
                this.AIFUpdateTargetPos = init;
                break;
            case 12:
                this.AIFChangeTarget = init;
                break;
            case 47:
                this.AIFIsInAttackRange = init;
                break;
            case 3:
                this.AIFAttackCast = init;
                break;
            case 71:
                this.AIFMoveToAttack = init;
                break;
            case 74:
                this.AIFNeedPatrol = init;
                break;
            case 25:
                this.AIFhasNextPatrolPoint = init;
                break;
            case 77:
                this.AIFPatrolStayTimeOver = init;
                break;
            case 54:
                this.AIFIsPatrolComplete = init;
                break;
            case 85:
                this.AIFSetNextPatrolPos = init;
                break;
            case 82:
                this.AIFSetAttacker = init;
                break;
            case 72:
                this.AIFNeedFollow = init;
                break;
            case 92:
                this.AIFUpdateFollowPos = init;
                break;
            case 19:
                this.AIFFollowOffset = init;
                break;
            case 55:
                this.AIFIsPatrolCompleteHide = init;
                break;
            case 26:
                this.AIFHide = init;
                break;
            case 56:
                this.AIFIsSelfSideNotCurrent = init;
                break;
            case 39:
                this.AIFIsCurrentPatrolPosComplete = init;
                break;
            case 2:
                this.AIFAttackBefore = init;
                break;
            case 21:
                this.AIFHasAttackSkill = init;
                break;
            case 46:
                this.AIFIsHold = init;
                break;
            case 68:
                this.AIFMove = init;
                break;
            case 18:
                this.AIFFollow = init;
                break;
            case 76:
                this.AIFPatrol = init;
                break;
            case 57:
                this.AIFIsShowFinish = init;
                break;
            case 87:
                this.AIFShow = init;
                break;
            default:
                return false;
        }
        return true;
    }

    /// <summary>
    /// Same id-to-field mapping as SetInitForward, for the per-tick delegate. A null value sends
    /// that id back to sender.ActiveAgent.Tick.
    /// </summary>
    public override bool SetTickForward(int id, Behave.Runtime.TickForward tick)
    {
        switch (id)
        {
            case 27:
                this.ATFIdle = tick;
                break;
            case 61:
                this.ATFIsTargetCanAttack = tick;
                break;
            case 81:
                this.ATFSelectTarget = tick;
                break;
            case 94:
                this.ATFUpdateTargetPos = tick;
                break;
            case 12:
                this.ATFChangeTarget = tick;
                break;
            case 47:
                this.ATFIsInAttackRange = tick;
                break;
            case 3:
                this.ATFAttackCast = tick;
                break;
            case 71:
                this.ATFMoveToAttack = tick;
                break;
            case 74:
                this.ATFNeedPatrol = tick;
                break;
            case 25:
                this.ATFhasNextPatrolPoint = tick;
                break;
            case 77:
                this.ATFPatrolStayTimeOver = tick;
                break;
            case 54:
                this.ATFIsPatrolComplete = tick;
                break;
            case 85:
                this.ATFSetNextPatrolPos = tick;
                break;
            case 82:
                this.ATFSetAttacker = tick;
                break;
            case 72:
                this.ATFNeedFollow = tick;
                break;
            case 92:
                this.ATFUpdateFollowPos = tick;
                break;
            case 19:
                this.ATFFollowOffset = tick;
                break;
            case 55:
                this.ATFIsPatrolCompleteHide = tick;
                break;
            case 26:
                this.ATFHide = tick;
                break;
            case 56:
                this.ATFIsSelfSideNotCurrent = tick;
                break;
            case 39:
                this.ATFIsCurrentPatrolPosComplete = tick;
                break;
            case 2:
                this.ATFAttackBefore = tick;
                break;
            case 21:
                this.ATFHasAttackSkill = tick;
                break;
            case 46:
                this.ATFIsHold = tick;
                break;
            case 68:
                this.ATFMove = tick;
                break;
            case 18:
                this.ATFFollow = tick;
                break;
            case 76:
                this.ATFPatrol = tick;
                break;
            case 57:
                this.ATFIsShowFinish = tick;
                break;
            case 87:
                this.ATFShow = tick;
                break;
            default:
                return false;
        }
        return true;
    }

    /// <summary>
    /// Same id mapping for reset delegates. With none stored for an id, ResetAgent calls
    /// sender.ActiveAgent.Reset instead.
    /// </summary>
    public override bool SetResetForward(int id, Behave.Runtime.ResetForward reset)
    {
        switch (id)
        {
            case 27:
                this.ARFIdle = reset;
                break;
            case 61:
                this.ARFIsTargetCanAttack = reset;
                break;
            case 81:
                this.ARFSelectTarget = reset;
                break;
            case 94:
                this.ARFUpdateTargetPos = reset;
                break;
            case 12:
                this.ARFChangeTarget = reset;
                break;
            case 47:
                this.ARFIsInAttackRange = reset;
                break;
            case 3:
                this.ARFAttackCast = reset;
                break;
            case 71:
                this.ARFMoveToAttack = reset;
                break;
            case 74:
                this.ARFNeedPatrol = reset;
                break;
            case 25:
                this.ARFhasNextPatrolPoint = reset;
                break;
            case 77:
                this.ARFPatrolStayTimeOver = reset;
                break;
            case 54:
                this.ARFIsPatrolComplete = reset;
                break;
            case 85:
                this.ARFSetNextPatrolPos = reset;
                break;
            case 82:
                this.ARFSetAttacker = reset;
                break;
            case 72:
                this.ARFNeedFollow = reset;
                break;
            case 92:
                this.ARFUpdateFollowPos = reset;
                break;
            case 19:
                this.ARFFollowOffset = reset;
                break;
            case 55:
                this.ARFIsPatrolCompleteHide = reset;
                break;
            case 26:
                this.ARFHide = reset;
                break;
            case 56:
                this.ARFIsSelfSideNotCurrent = reset;
                break;
            case 39:
                this.ARFIsCurrentPatrolPosComplete = reset;
                break;
            case 2:
                this.ARFAttackBefore = reset;
                break;
            case 21:
                this.ARFHasAttackSkill = reset;
                break;
            case 46:
                this.ARFIsHold = reset;
                break;
            case 68:
                this.ARFMove = reset;
                break;
            case 18:
                this.ARFFollow = reset;
                break;
            case 76:
                this.ARFPatrol = reset;
                break;
            case 57:
                this.ARFIsShowFinish = reset;
                break;
            case 87:
                this.ARFShow = reset;
                break;
            default:
                return false;
        }
        return true;
    }

    /// <summary>
    /// For a non-null target, hands each action id and its method name to the base class. The ids
    /// pair with the same names that the Set*Forward switches pair with fields, for example 57 with
    /// IsShowFinish.
    /// </summary>
    public override void ReflectForwards(object target)
    {
        // A null target leaves every forward as it was.
        if (target != null)
        {
            base.ReflectForwards(target, 27, "IdleAction");
            base.ReflectForwards(target, 61, "IsTargetCanAttackAction");
            base.ReflectForwards(target, 81, "SelectTargetAction");
            base.ReflectForwards(target, 94, "UpdateTargetPosAction");
            base.ReflectForwards(target, 12, "ChangeTargetAction");
            base.ReflectForwards(target, 47, "IsInAttackRangeAction");
            base.ReflectForwards(target, 3, "AttackCastAction");
            base.ReflectForwards(target, 71, "MoveToAttackAction");
            base.ReflectForwards(target, 74, "NeedPatrolAction");
            base.ReflectForwards(target, 25, "hasNextPatrolPointAction");
            base.ReflectForwards(target, 77, "PatrolStayTimeOverAction");
            base.ReflectForwards(target, 54, "IsPatrolCompleteAction");
            base.ReflectForwards(target, 85, "SetNextPatrolPosAction");
            base.ReflectForwards(target, 82, "SetAttackerAction");
            base.ReflectForwards(target, 72, "NeedFollowAction");
            base.ReflectForwards(target, 92, "UpdateFollowPosAction");
            base.ReflectForwards(target, 19, "FollowOffsetAction");
            base.ReflectForwards(target, 55, "IsPatrolCompleteHideAction");
            base.ReflectForwards(target, 26, "HideAction");
            base.ReflectForwards(target, 56, "IsSelfSideNotCurrentAction");
            base.ReflectForwards(target, 39, "IsCurrentPatrolPosCompleteAction");
            base.ReflectForwards(target, 2, "AttackBeforeAction");
            base.ReflectForwards(target, 21, "HasAttackSkillAction");
            base.ReflectForwards(target, 46, "IsHoldAction");
            base.ReflectForwards(target, 68, "MoveAction");
            base.ReflectForwards(target, 18, "FollowAction");
            base.ReflectForwards(target, 76, "PatrolAction");
            base.ReflectForwards(target, 57, "IsShowFinishAction");
            base.ReflectForwards(target, 87, "ShowAction");
        }
    }

    /// <summary>
    /// Passes every init, tick and reset forward field by reference to Resources.ClearDelegate
    /// together with target, so that helper can overwrite each field in place. Fields it leaves
    /// alone keep their delegates.
    /// </summary>
    public override void ResetForwards(object target)
    {
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFIdle, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFIdle, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFIdle, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFIsTargetCanAttack, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFIsTargetCanAttack, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFIsTargetCanAttack, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFSelectTarget, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFSelectTarget, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFSelectTarget, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFUpdateTargetPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFUpdateTargetPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFUpdateTargetPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFChangeTarget, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFChangeTarget, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFChangeTarget, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFIsInAttackRange, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFIsInAttackRange, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFIsInAttackRange, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFAttackCast, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFAttackCast, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFAttackCast, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFMoveToAttack, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFMoveToAttack, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFMoveToAttack, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFNeedPatrol, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFNeedPatrol, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFNeedPatrol, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFhasNextPatrolPoint, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFhasNextPatrolPoint, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFhasNextPatrolPoint, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFPatrolStayTimeOver, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFPatrolStayTimeOver, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFPatrolStayTimeOver, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFIsPatrolComplete, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFIsPatrolComplete, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFIsPatrolComplete, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFSetNextPatrolPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFSetNextPatrolPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFSetNextPatrolPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFSetAttacker, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFSetAttacker, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFSetAttacker, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFNeedFollow, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFNeedFollow, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFNeedFollow, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFUpdateFollowPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFUpdateFollowPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFUpdateFollowPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFFollowOffset, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFFollowOffset, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFFollowOffset, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFIsPatrolCompleteHide, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFIsPatrolCompleteHide, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFIsPatrolCompleteHide, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFHide, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFHide, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFHide, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFIsSelfSideNotCurrent, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFIsSelfSideNotCurrent, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFIsSelfSideNotCurrent, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFIsCurrentPatrolPosComplete, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFIsCurrentPatrolPosComplete, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFIsCurrentPatrolPosComplete, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFAttackBefore, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFAttackBefore, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFAttackBefore, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFHasAttackSkill, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFHasAttackSkill, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFHasAttackSkill, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFIsHold, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFIsHold, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFIsHold, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFMove, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFMove, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFMove, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFFollow, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFFollow, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFFollow, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFPatrol, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFPatrol, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFPatrol, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFIsShowFinish, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFIsShowFinish, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFIsShowFinish, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFShow, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFShow, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFShow, target);
    }

    /*
    RootSelector
    */
    int idx0;
    /// <summary>
    /// idx0, declared above, is the selector's current child: 0 for the show sequence and 1 for the
    /// nested tree. rst0 becomes true once the root has run since its last reset. While it is
    /// false, Reset0 returns at once, so resetting a tree that never ran reaches neither ResetAgent
    /// nor ref4.
    /// </summary>
    bool rst0 = false;
    /// <summary>
    /// Root selector. It tries its children in order, Tick1 at idx0 0 and then Tick4 at idx0 1,
    /// returns the first Success, and fails only when both children fail. On Running, idx0 is kept,
    /// so the next tick resumes at the same child without re-checking earlier ones. Example: Tick1
    /// fails, idx0 becomes 1, Tick0 recurses in the same tick and runs Tick4. If Tick4 returns
    /// Running, the following tick goes straight to Tick4.
    /// </summary>
    BehaveResult Tick0(Behave.Runtime.Tree sender)
    {
        // The root is marked before its children run, so a later Reset0 clears idx0 and the
        // children.
        this.rst0 = true;
        this.SetActiveComponent(0);
        BehaveResult result;
        switch (this.idx0)
        {
            // An idx0 outside 0 to 1 resets the selector and fails.
            default:
            this.Reset0(sender);
            return BehaveResult.Failure;
            case 0:
                result = this.Tick1(sender);
                break;
            case 1:
                result = this.Tick4(sender);
                break;
        }
        // The selector's outcome depends only on the child result, read here.
        switch (result)
        {
            // Any result other than Success or Failure counts as Running, and idx0 is kept for the
            // next tick.
            default:
                return BehaveResult.Running;
            case BehaveResult.Failure:
                // On Failure, the selector moves to the next child.
                this.idx0++;
                if (this.idx0 >= 2)
                {
                    // Both children have failed. The selector resets, so the next tick starts
                    // again at the show sequence, and reports Failure.
                    this.Reset0(sender);
                    return BehaveResult.Failure;
                }
                // Recursion evaluates the next child within the same tick instead of waiting for
                // the next Tick call.
                switch (this.idx0)
                {
                    case 1:
                        return this.Tick0(sender);
                    case 2:
                        return this.Tick0(sender);
                    default:
                        return BehaveResult.Running;
                }
            case BehaveResult.Success:
                // A successful child ends the selector. State is reset, so the next tick starts
                // again at the first child.
                this.Reset0(sender);
                return BehaveResult.Success;
        }
    }

    /// <summary>
    /// Resets the root and then both children, in child order. Each child reset does nothing unless
    /// that child ran since its own last reset.
    /// </summary>
    void Reset0(Behave.Runtime.Tree sender)
    {
        if (this.rst0 == false)
        {
            return;
        }
        // idx0 returns to 0 so the next tick tries the show sequence first.
        this.idx0 = 0;
        this.Reset1(sender);
        this.Reset4(sender);
        // The flag is cleared last, after the children reset, so a second Reset0 before the next
        // tick returns early.
        this.rst0 = false;
    }

    /// <summary>
    /// Position in the show sequence: 0 checks IsShowFinish through Tick2, and 1 runs Show through
    /// Tick3.
    /// </summary>
    int idx1;
    bool rst1 = false;
    /// <summary>
    /// Sequence that runs its children in order and succeeds only when both succeed; the first
    /// Failure resets it and fails. Example: Tick2 returns Success, idx1 becomes 1, and Tick3 runs
    /// in the same tick. If Tick3 returns Running, the next tick enters Tick1 with idx1 at 1 and
    /// goes straight to Tick3 without repeating the IsShowFinish check.
    /// </summary>
    BehaveResult Tick1(Behave.Runtime.Tree sender)
    {
        this.rst1 = true;
        this.SetActiveComponent(1);
        BehaveResult result;
        switch (this.idx1)
        {
            // An idx1 outside 0 to 1 resets the sequence and reports Success, unlike the root
            // selector's out-of-range Failure.
            default:
            this.Reset1(sender);
            return BehaveResult.Success;
            case 0:
                result = this.Tick2(sender);
                break;
            case 1:
                result = this.Tick3(sender);
                break;
        }
        switch (result)
        {
            // A Running child keeps idx1, so the next tick resumes at that child.
            default:
                return BehaveResult.Running;
            case BehaveResult.Success:
                // Success advances the sequence. After the second child, idx1 reaches 2 and the
                // whole sequence succeeds.
                this.idx1++;
                if (this.idx1 >= 2)
                {
                    // Both steps have succeeded. Resetting here makes the next tick start again at
                    // IsShowFinish.
                    this.Reset1(sender);
                    return BehaveResult.Success;
                }
                switch (this.idx1)
                {
                    case 1:
                        // Recursion starts the next step within the same tick.
                        return this.Tick1(sender);
                    case 2:
                        return this.Tick1(sender);
                    default:
                        return BehaveResult.Running;
                }
            // A failing child fails the sequence and resets it, and the root selector then moves
            // on to the nested tree.
            case BehaveResult.Failure:
                this.Reset1(sender);
                return BehaveResult.Failure;
        }
    }

    /// <summary>
    /// Resets the sequence index and both action nodes, guarded by rst1 in the same way as the
    /// root.
    /// </summary>
    void Reset1(Behave.Runtime.Tree sender)
    {
        if (this.rst1 == false)
        {
            return;
        }
        // idx1 returns to 0 so the sequence starts at IsShowFinish next time.
        this.idx1 = 0;
        this.Reset2(sender);
        this.Reset3(sender);
        this.rst1 = false;
    }

    /*
    IsShowFinish
    */
    bool init2 = true;
    /// <summary>
    /// init2, declared above, says whether action 57 is starting fresh. It is passed to TickAgent
    /// so the init forward runs only on the first tick after a start or reset. rst2 marks that
    /// Tick2 has run since its last reset.
    /// </summary>
    bool rst2 = false;
    /// <summary>
    /// Leaf for action 57. It dispatches the action through the sender tree's TickAgent and maps
    /// the result onto this node, resetting the node whenever the action finishes.
    /// </summary>
    BehaveResult Tick2(Behave.Runtime.Tree sender)
    {
        this.rst2 = true;
        this.SetActiveComponent(2);
        // The sender tree, not this instance, receives the dispatch, so the forwards and the agent
        // consulted are the sender's. The action gets an empty string and 0 as arguments.
        BehaveResult result = sender.TickAgent(57, this.init2, sender, string.Empty, 0f);
        // Records 57 on the sender as its last ticked action. The setter also writes the sender's
        // lastTicked.
        sender.LastTickedAction = 57;
        // Only Running clears init2. Example: Running on one tick makes the next call pass init
        // false, so the init forward is skipped. Success or Failure sets it back to true, and so
        // does Reset2.
        this.init2 = result == BehaveResult.Running ? false : true;
        switch (result)
        {
            // A Running action keeps the node live with init2 false, and no reset happens.
            default:
            return BehaveResult.Running;
            case BehaveResult.Success:
            // A finished action resets the node. Because rst2 is true at this point, that reset
            // also calls ResetAgent for 57.
            this.Reset2(sender);
            return BehaveResult.Success;
            case BehaveResult.Failure:
            this.Reset2(sender);
            return BehaveResult.Failure;
        }
    }

    /// <summary>
    /// Resets action 57 only if Tick2 ran since the last reset; otherwise ResetAgent is not called.
    /// </summary>
    void Reset2(Behave.Runtime.Tree sender)
    {
        if (this.rst2 == false)
        {
            return;
        }
        // init2 is restored first, so the next tick passes init true even if the action was
        // interrupted while Running.
        this.init2 = true;
        // The reset goes through the sender tree, so the matching reset forward or the sender's
        // agent handles it.
        sender.ResetAgent(57, sender, string.Empty, 0f);
        this.rst2 = false;
    }

    /// <summary>
    /// Reference node. It ticks the nested BTMiliBaseT1 with the sender's current agent and data,
    /// returns the nested tree's result, and resets the nested tree once that result is Success or
    /// Failure.
    /// </summary>
    BehaveResult Tick4(Behave.Runtime.Tree sender)
    {
        this.rst4 = true;
        this.SetActiveComponent(4);
        // The sender's agent and data are read here, so they have to be set on the sender during
        // the tick. Tick sets them on this tree before the root runs.
        BehaveResult result = this.ref4.Tick(sender.ActiveAgent, sender, sender.ActiveData);
        switch (result)
        {
            default:
            // Running leaves ref4 untouched, so its own progress continues on the next tick.
            return BehaveResult.Running;
            case BehaveResult.Success:
            // A finished nested tree is reset through Reset4, since rst4 was set at the start of
            // this node.
            this.Reset4(sender);
            return BehaveResult.Success;
            case BehaveResult.Failure:
            this.Reset4(sender);
            return BehaveResult.Failure;
        }
    }

    /// <summary>
    /// Becomes true after Tick4 runs. It guards Reset4, so ref4 is reset only if it was ticked
    /// since its last reset.
    /// </summary>
    bool rst4 = false;
    void Reset4(Behave.Runtime.Tree sender)
    {
        if (this.rst4 == false)
        {
            return;
        }
        // Resetting ref4 uses the sender's active agent and data. Reset stores them on this tree
        // before Reset0 runs, and Tick stores them before a finished Tick4 reaches this line.
        this.ref4.Reset(sender.ActiveAgent, sender, sender.ActiveData);
        this.rst4 = false;
    }

    /*
    Show
    */
    bool init3 = true;
    /// <summary>
    /// init3, declared above, plays the role of init2 for action 87, and rst3 marks that Tick3 has
    /// run since its last reset.
    /// </summary>
    bool rst3 = false;
    /// <summary>
    /// Leaf for action 87, the second step of the show sequence. It uses the same dispatch, init
    /// and reset handling as Tick2.
    /// </summary>
    BehaveResult Tick3(Behave.Runtime.Tree sender)
    {
        this.rst3 = true;
        this.SetActiveComponent(3);
        // The dispatch goes to the sender's TickAgent with id 87, the current init3, an empty
        // string and 0.
        BehaveResult result = sender.TickAgent(87, this.init3, sender, string.Empty, 0f);
        // Records 87 on the sender, which also replaces the sender's lastTicked.
        sender.LastTickedAction = 87;
        // Only Running clears init3, so a Show that spans several ticks gets init true only on its
        // first tick.
        this.init3 = result == BehaveResult.Running ? false : true;
        switch (result)
        {
            // While Show is Running, the sequence and the root both report Running, and idx1 stays
            // at 1.
            default:
            return BehaveResult.Running;
            case BehaveResult.Success:
            // A finished Show resets its node, which calls ResetAgent for 87 because rst3 is true.
            this.Reset3(sender);
            return BehaveResult.Success;
            case BehaveResult.Failure:
            this.Reset3(sender);
            return BehaveResult.Failure;
        }
    }

    /// <summary>
    /// Resets action 87 only if Tick3 ran since the last reset.
    /// </summary>
    void Reset3(Behave.Runtime.Tree sender)
    {
        if (this.rst3 == false)
        {
            return;
        }
        // init3 is restored so the next Show starts with init true.
        this.init3 = true;
        // The reset goes through the sender tree, so the reset forward bound for 87, or else the
        // sender's agent, handles it.
        sender.ResetAgent(87, sender, string.Empty, 0f);
        this.rst3 = false;
    }



}
