/*
 * Runs a fixed behaviour tree named "Start" for agents of the BLMiliBase action library, walking
 * it from the root node Tick7 through paired TickN and ResetN methods on each public Tick call.
 * Leaf nodes call sender.TickAgent with an action ID. TickAgent routes that ID to a registered
 * delegate, to a typed method on BAMiliBase_MiliBaseBehave, or to the agent's generic Tick.
 * Composite nodes keep their progress in the idx, comp and init fields, so a node that returns
 * Running resumes where it stopped on the next Tick. The rst flags record which nodes were
 * entered, so a ResetN only undoes nodes that ran, and a Reset requested during a Tick waits until
 * that Tick ends.
 */
using System;
using Behave.Runtime;

/// <summary>
/// Tree shape, outermost first. Tick7 is a sequence of the inverted GameBeginAction leaf Tick8 and
/// the selector Tick5. Tick5 first tries Tick4: the parallel Tick9 of NeedMobaStartAction and
/// inverted MobaStartFinishAction, followed by the selector Tick13. If Tick4 fails, Tick5 tries
/// Tick12: inverted NeedMobaStartAction, then IdleAction. Tick13 first tries Tick15, which is
/// inverted MobaStartBeginAction followed by IdleAction. Otherwise it tries Tick0, which runs
/// StartSkillAction, then SetMobaStartMovePosAction, then ref2.
/// </summary>
public class BTMiliBaseT15 : Tree
{
    /// <summary>
    /// Together with activeStringParameter and activeID, this is set only while TickAgent or
    /// ResetAgent is running. It goes back to its empty value when TickAgent finishes.
    /// </summary>
    private float activeFloatParameter;
    /// <summary>
    /// Set for the length of a public Tick or Reset call and cleared to null afterwards, so
    /// ActiveAgent and ActiveData read null between calls.
    /// </summary>
    private IAgent activeAgent;
    private object activeData;
    private Tree activeReferenceTree;
    /// <summary>
    /// Resources.Time captured at the start of each public Tick, before any node runs.
    /// </summary>
    private float lastTickTime;
    /// <summary>
    /// Holds whichever of lastTickedAction or lastTickedDecorator was last assigned through its
    /// property setter, stored as an int.
    /// </summary>
    private int lastTicked;
    /// <summary>
    /// True only while the public Tick is walking the tree. Reset checks it and, if it is set,
    /// defers itself through resetRequest instead of resetting nodes during the walk.
    /// </summary>
    private bool tickActive;
    /// <summary>
    /// Set by a Reset call that arrives during a Tick. The public Tick checks it after the walk and
    /// then runs the real Reset.
    /// </summary>
    private bool resetRequest;
    /// <summary>
    /// The init flag of the TickAgent call in progress, exposed through TickInit. It is not cleared
    /// when the call ends.
    /// </summary>
    private bool init;
    /// <summary>
    /// -1 until the first node is entered. After that, SetActiveComponent keeps the number of the
    /// node entered most recently, and the value stays after Tick returns.
    /// </summary>
    private int activeComponent = -1;
    /// <summary>
    /// -1 outside TickAgent and ResetAgent. Inside them it holds the action ID being dispatched.
    /// </summary>
    private int activeID = -1;
    private string activeStringParameter = string.Empty;
    private BLMiliBase.ContextType activeContext = BLMiliBase.ContextType.Unknown;
    private BLMiliBase.ActionType lastTickedAction = BLMiliBase.ActionType.Unknown;
    private BLMiliBase.DecoratorType lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
    /// <summary>
    /// Each action has three optional delegates: AIF runs as the init step when a leaf starts, ATF
    /// runs on every tick, and ARF runs on reset. A null delegate makes TickAgent and ResetAgent
    /// fall back to the typed BAMiliBase_MiliBaseBehave methods.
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
    /// <summary>
    /// Per-leaf init flags. True means the leaf's next TickAgent call passes init, so the action's
    /// init step runs. Each leaf clears its flag while its action returns Running and sets it again
    /// when the action finishes or the leaf is reset.
    /// </summary>
    private bool init1 = true;
    /// <summary>
    /// The subtree run by node 2 (Tick2). It is created by a field initializer together with this
    /// tree, so its node state lasts as long as this instance.
    /// </summary>
    private BTMiliBaseT9 ref2 = new BTMiliBaseT9(); 
    private bool init3 = true;
    private bool init6 = true;
    private bool init8 = true;
    private bool init10 = true;
    private bool init11 = true;
    private bool init14 = true;
    private bool init16 = true;
    private bool init17 = true;
    /// <summary>
    /// Which child Tick0 ticks next: 0 is StartSkillAction, 1 is SetMobaStartMovePosAction, 2 is
    /// ref2. The value is kept across Tick calls while a child returns Running.
    /// </summary>
    private int idx0;
    /// <summary>
    /// Each rstN is set when node N is entered and cleared by ResetN. ResetN does nothing while its
    /// flag is false, so a cascading reset from the root only calls ResetAgent for leaves that
    /// actually ran.
    /// </summary>
    private bool rst0;
    private bool rst1;
    private bool rst2;
    private bool rst3;
    private bool rst4;
    /// <summary>
    /// Selector position in Tick5: 0 means Tick4 and 1 means Tick12. It only moves forward on
    /// Failure and returns to 0 in Reset5.
    /// </summary>
    private int idx5;
    private bool rst5;
    private bool rst6;
    private bool rst7;
    private bool rst8;
    /// <summary>
    /// Record which children of the parallel node Tick9 have already succeeded. A finished child is
    /// not ticked again until Reset9 clears both flags.
    /// </summary>
    private bool comp9_0;
    private bool comp9_1;
    private bool rst9;
    private bool rst10;
    private bool rst11;
    private bool rst12;
    /// <summary>
    /// Selector position in Tick13: 0 means Tick15 and 1 means Tick0. It only moves forward on
    /// Failure and returns to 0 in Reset13.
    /// </summary>
    private int idx13;
    private bool rst13;
    private bool rst14;
    private bool rst15;
    private bool rst16;
    private bool rst17;

    internal BTMiliBaseT15(IAgent agent, bool reflectAgent)
    {
        // Core.Init runs before the base Init receives the agent. Forwards are read from the agent
        // afterwards, and only when reflectAgent is true.
        Core.Init();

        if (resetRequest)
        {
        }

        Init(agent);

        if (reflectAgent)
        {
            // Binds any delegate forwards the agent provides for the nine actions. Without this,
            // every action uses the typed or generic fallbacks in TickAgent.
            ReflectForwards(agent);
        }
    }

    /// <summary>
    /// The default agent path, which always reflects forwards from the agent.
    /// </summary>
    internal BTMiliBaseT15(IAgent agent) : this(agent, true)
    {
    }

    /// <summary>
    /// For the typed agent, no forwards are reflected. Unless a SetXForward call binds one later,
    /// TickAgent and ResetAgent reach the agent's InitX, TickX and ResetX methods through the typed
    /// casts.
    /// </summary>
    internal BTMiliBaseT15(BAMiliBase_MiliBaseBehave agent) : this((IAgent)agent, false)
    {
    }

    /// <summary>
    /// Only Core.Init runs. Neither Init nor ReflectForwards is called, so no agent is bound and no
    /// forwards are set until they are assigned explicitly.
    /// </summary>
    internal BTMiliBaseT15()
    {
        Core.Init();
    }

    public override Type LibraryActions { get { return typeof(BLMiliBase.ActionType); } }
    public override bool TickActive { get { return tickActive; } }
    public override int ActiveContext { get { return (int)activeContext; } set { activeContext = (BLMiliBase.ContextType)value; } }
    /// <summary>
    /// A constant 1, independent of any instance state.
    /// </summary>
    public override float Frequency { get { return 1; } }
    public override int ActiveID { get { return activeID; } }
    public override string ActiveStringParameter { get { return activeStringParameter; } }
    public override float ActiveFloatParameter { get { return activeFloatParameter; } }
    public override IAgent ActiveAgent { get { return activeAgent; } }
    public override object ActiveData { get { return activeData; } }
    public override int LastTicked { get { return lastTicked; } }
    /// <summary>
    /// Setting the last ticked action also overwrites lastTicked. Every leaf node assigns this on
    /// sender right after its TickAgent call.
    /// </summary>
    public override int LastTickedAction { get { return (int)lastTickedAction; } set { lastTickedAction = (BLMiliBase.ActionType)value; lastTicked = (int)lastTickedAction; } }
    /// <summary>
    /// Like the action setter, setting the decorator also overwrites lastTicked, so lastTicked
    /// follows whichever of the two was written last.
    /// </summary>
    public override int LastTickedDecorator { get { return (int)lastTickedDecorator; } set { lastTickedDecorator = (BLMiliBase.DecoratorType)value; lastTicked = (int)lastTickedDecorator; } }
    public override float LastTickTime { get { return lastTickTime; } }
    /// <summary>
    /// The fixed tree name, which ToString also returns.
    /// </summary>
    public override string Name { get { return "Start"; } }

    public override string ToString()
    {
        return Name;
    }

    public override int ActiveComponent { get { return activeComponent; } }
    public override bool TickInit { get { return init; } }
    /// <summary>
    /// Non-null only while node 2 is the active component; then it refers to ref2.
    /// </summary>
    public override Tree ActiveReferenceTree { get { return activeReferenceTree; } }
    public override int DataSize { get { return 155; } }
    /// <summary>
    /// Reports no debug support. AssetData is always null, and Plugged always reads true while its
    /// setter discards the value.
    /// </summary>
    public override bool DebugAvailable { get { return false; } }
    public override byte[] AssetData { get { return null; } }
    public override bool Plugged { get { return true; } set { /* Nothing */ } }

    /// <summary>
    /// Records which node is being ticked and picks the matching reference tree. Every TickN calls
    /// it first, so after an inner node returns, the value still names the deepest node entered.
    /// </summary>
    private void SetActiveComponent(int id)
    {
        activeComponent = id;

        // Only node 2 has a reference tree. Every other ID clears it, so ActiveReferenceTree is
        // non-null only while ref2's branch was the last node entered.
        switch (id)
        {
            case 2:
                activeReferenceTree = ref2;
                break;
            default:
                activeReferenceTree = null;
                break;
        }
    }

    public override BehaveResult Tick(IAgent agent, Tree sender, object data)
    {
        // tickActive is set before the walk, so a Reset call made while the walk is in progress is
        // queued instead of resetting nodes that are still on the call stack.
        tickActive = true;
        activeAgent = agent;
        activeData = data;
        // This time is captured once per Tick, so every node in one walk sees the same
        // LastTickTime.
        lastTickTime = Resources.Time;
        
        // Tick7 is the root. sender, not this, is passed down, so leaves dispatch through
        // sender.TickAgent and read sender.ActiveAgent and sender.ActiveData.
        BehaveResult result = Tick7(sender);
        
        // The agent and data are cleared before the deferred reset, and that reset sets them again
        // for its own duration.
        activeData = null;
        activeAgent = null;
        tickActive = false;
        
        if (resetRequest)
        {
            // The queued reset runs here, after tickActive has gone back to false, so Reset does
            // not queue it a second time. It still returns the result of the walk that just
            // finished.
            Reset(agent, sender, data);
        }
        
        return result;
    }
    
    /// <summary>
    /// Resets the whole tree through Reset7 with the given agent and data. Because of the rst
    /// flags, only nodes entered since their last reset call ResetAgent.
    /// </summary>
    public override void Reset(IAgent agent, Tree sender, object data)
    {
        if (tickActive)
        {
            // The request is remembered here and carried out by the public Tick once its walk
            // ends.
            resetRequest = true;
            return;
        }
        
        resetRequest = false;
        activeAgent = agent;
        activeData = data;
        
        // Reset7 cascades to Reset8 and Reset5 and, through them, to every entered node, including
        // ref2 through Reset2.
        Reset7(sender);
        
        activeData = null;
        activeAgent = null;
        // These fields are assigned directly, not through the property setters, so lastTicked
        // keeps its previous value.
        lastTickedAction = BLMiliBase.ActionType.Unknown;
        lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
        activeContext = BLMiliBase.ContextType.Unknown;
    }

    /// <summary>
    /// Dispatches one action ID for a leaf node. It runs the init step when init is true, then the
    /// tick step, and returns that step's result. The ID and parameters are exposed through the
    /// Active properties during the call and cleared afterwards.
    /// </summary>
    public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter)
    {
        // Success is only a starting value. Every listed ID assigns the result of its init or tick
        // step, and an unknown ID becomes Failure.
        BehaveResult result = BehaveResult.Success;
        
        activeID = id;
        this.init = init;
        activeStringParameter = stringParameter;
        activeFloatParameter = floatParameter;
        
        switch (id)
        {
            // All nine cases follow this pattern. When init is true, the init forward runs;
            // without one, the typed InitX method runs if the agent is a
            // BAMiliBase_MiliBaseBehave. A Running init returns Running at once and skips the tick
            // step for this call, and any other init result is discarded. The tick step then uses
            // the tick forward, else the typed TickX method, else the agent's generic Tick.
            case (int)BLMiliBase.ActionType.IdleAction:
            {
                if (init)
                {
                    if (AIFIdle != null)
                    {
                        // For example, if Tick1 passes init1 as true and the init forward returns
                        // Running, this call returns Running. Tick1 then sets init1 to false, so
                        // the next call skips the init step and goes straight to the tick step.
                        if (AIFIdle(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                    else
                    {
                        // The type test comes before the cast. For any other agent type, the init
                        // step is skipped without a result and the tick step follows.
                        if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIdleAction(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                }
                
                if (ATFIdle != null)
                {
                    result = ATFIdle(sender);
                    break;
                }
                else
                {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIdleAction(sender);
                        break;
                    }
                }

                // Reached only when no tick forward is set and the agent is not a
                // BAMiliBase_MiliBaseBehave.
                result = sender.ActiveAgent.Tick(sender);
                break;
            }
            // Same init-then-tick routing as IdleAction, using the IsHold forwards and typed
            // methods.
            case (int)BLMiliBase.ActionType.IsHoldAction:
            {
                if (init)
                {
                    if (AIFIsHold != null)
                    {
                        if (AIFIsHold(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                    else
                    {
                        if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsHoldAction(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                }
                
                if (ATFIsHold != null)
                {
                    result = ATFIsHold(sender);
                    break;
                }
                else
                {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsHoldAction(sender);
                        break;
                    }
                }

                result = sender.ActiveAgent.Tick(sender);
                break;
            }
            // Same routing for MoveAction, using the Move forwards and typed methods.
            case (int)BLMiliBase.ActionType.MoveAction:
            {
                if (init)
                {
                    if (AIFMove != null)
                    {
                        if (AIFMove(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                    else
                    {
                        if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitMoveAction(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                }
                
                if (ATFMove != null)
                {
                    result = ATFMove(sender);
                    break;
                }
                else
                {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickMoveAction(sender);
                        break;
                    }
                }

                result = sender.ActiveAgent.Tick(sender);
                break;
            }
            // Same routing for SetMobaStartMovePosAction, which Tick1 ticks.
            case (int)BLMiliBase.ActionType.SetMobaStartMovePosAction:
            {
                if (init)
                {
                    if (AIFSetMobaStartMovePos != null)
                    {
                        if (AIFSetMobaStartMovePos(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                    else
                    {
                        if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitSetMobaStartMovePosAction(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                }
                
                if (ATFSetMobaStartMovePos != null)
                {
                    result = ATFSetMobaStartMovePos(sender);
                    break;
                }
                else
                {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickSetMobaStartMovePosAction(sender);
                        break;
                    }
                }

                result = sender.ActiveAgent.Tick(sender);
                break;
            }
            // Same routing for NeedMobaStartAction, which both Tick3 and Tick11 tick, each with
            // its own init flag.
            case (int)BLMiliBase.ActionType.NeedMobaStartAction:
            {
                if (init)
                {
                    if (AIFNeedMobaStart != null)
                    {
                        if (AIFNeedMobaStart(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                    else
                    {
                        if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitNeedMobaStartAction(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                }
                
                if (ATFNeedMobaStart != null)
                {
                    result = ATFNeedMobaStart(sender);
                    break;
                }
                else
                {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickNeedMobaStartAction(sender);
                        break;
                    }
                }

                result = sender.ActiveAgent.Tick(sender);
                break;
            }
            // Same routing for GameBeginAction, which the root's first child Tick8 ticks on every
            // public Tick.
            case (int)BLMiliBase.ActionType.GameBeginAction:
            {
                if (init)
                {
                    if (AIFGameBegin != null)
                    {
                        if (AIFGameBegin(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                    else
                    {
                        if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitGameBeginAction(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                }
                
                if (ATFGameBegin != null)
                {
                    result = ATFGameBegin(sender);
                    break;
                }
                else
                {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickGameBeginAction(sender);
                        break;
                    }
                }

                result = sender.ActiveAgent.Tick(sender);
                break;
            }
            // Same routing for MobaStartFinishAction, which Tick10 ticks inside the parallel node.
            case (int)BLMiliBase.ActionType.MobaStartFinishAction:
            {
                if (init)
                {
                    if (AIFMobaStartFinish != null)
                    {
                        if (AIFMobaStartFinish(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                    else
                    {
                        if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitMobaStartFinishAction(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                }
                
                if (ATFMobaStartFinish != null)
                {
                    result = ATFMobaStartFinish(sender);
                    break;
                }
                else
                {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickMobaStartFinishAction(sender);
                        break;
                    }
                }

                result = sender.ActiveAgent.Tick(sender);
                break;
            }
            // Same routing for MobaStartBeginAction, which Tick16 ticks.
            case (int)BLMiliBase.ActionType.MobaStartBeginAction:
            {
                if (init)
                {
                    if (AIFMobaStartBegin != null)
                    {
                        if (AIFMobaStartBegin(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                    else
                    {
                        if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitMobaStartBeginAction(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                }
                
                if (ATFMobaStartBegin != null)
                {
                    result = ATFMobaStartBegin(sender);
                    break;
                }
                else
                {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickMobaStartBeginAction(sender);
                        break;
                    }
                }

                result = sender.ActiveAgent.Tick(sender);
                break;
            }
            // Same routing for StartSkillAction, the first child of the sequence Tick0.
            case (int)BLMiliBase.ActionType.StartSkillAction:
            {
                if (init)
                {
                    if (AIFStartSkill != null)
                    {
                        if (AIFStartSkill(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                    else
                    {
                        if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitStartSkillAction(sender) == BehaveResult.Running)
                        {
                            result = BehaveResult.Running;
                            break;
                        }
                    }
                }
                
                if (ATFStartSkill != null)
                {
                    result = ATFStartSkill(sender);
                    break;
                }
                else
                {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickStartSkillAction(sender);
                        break;
                    }
                }

                result = sender.ActiveAgent.Tick(sender);
                break;
            }
            default:
            {
                // An ID outside the nine actions is logged and reported as Failure. The node that
                // sent it then resets as it would after any failed action.
                Resources.LogError("Tree evaluation error: Invalid ID: " + id);
                result = BehaveResult.Failure;
                break;
            }
        }

        // Every case leaves the switch through break, so this cleanup always runs. The Active ID
        // and parameters therefore only hold their values for code called from inside the switch.
        activeID = -1;
        activeStringParameter = string.Empty;
        activeFloatParameter = 0;

        return result;
    }

    /// <summary>
    /// Resets one action for a leaf. A registered reset forward replaces both the typed and the
    /// generic reset. Without a forward, the typed ResetX runs and is followed by the agent's
    /// generic Reset.
    /// </summary>
    public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter)
    {
        activeID = id;
        activeStringParameter = stringParameter;
        activeFloatParameter = floatParameter;

        switch (id)
        {
            case (int)BLMiliBase.ActionType.IdleAction:
            {
                // With a reset forward, only the forward runs and the method returns early. The
                // typed ResetX and the agent's generic Reset are skipped, and only activeID is
                // cleared on this path.
                if (ARFIdle != null)
                {
                    ARFIdle(sender);
                    activeID = -1;
                    
                    return;
                }
                else
                {
                    // Without a forward, the typed ResetX runs and the break leads to the generic
                    // Reset below, so a typed agent receives both calls.
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIdleAction(sender);
                        break;
                    }
                }
                
                break;
            }
            case (int)BLMiliBase.ActionType.IsHoldAction:
            {
                if (ARFIsHold != null)
                {
                    ARFIsHold(sender);
                    activeID = -1;
                    
                    return;
                }
                else
                {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsHoldAction(sender);
                        break;
                    }
                }
                
                break;
            }
            case (int)BLMiliBase.ActionType.MoveAction:
            {
                if (ARFMove != null)
                {
                    ARFMove(sender);
                    activeID = -1;
                    
                    return;
                }
                else
                {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetMoveAction(sender);
                        break;
                    }
                }
                
                break;
            }
            case (int)BLMiliBase.ActionType.SetMobaStartMovePosAction:
            {
                if (ARFSetMobaStartMovePos != null)
                {
                    ARFSetMobaStartMovePos(sender);
                    activeID = -1;
                    
                    return;
                }
                else
                {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetSetMobaStartMovePosAction(sender);
                        break;
                    }
                }
                
                break;
            }
            case (int)BLMiliBase.ActionType.NeedMobaStartAction:
            {
                if (ARFNeedMobaStart != null)
                {
                    ARFNeedMobaStart(sender);
                    activeID = -1;
                    
                    return;
                }
                else
                {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetNeedMobaStartAction(sender);
                        break;
                    }
                }
                
                break;
            }
            case (int)BLMiliBase.ActionType.GameBeginAction:
            {
                if (ARFGameBegin != null)
                {
                    ARFGameBegin(sender);
                    activeID = -1;
                    
                    return;
                }
                else
                {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetGameBeginAction(sender);
                        break;
                    }
                }
                
                break;
            }
            case (int)BLMiliBase.ActionType.MobaStartFinishAction:
            {
                if (ARFMobaStartFinish != null)
                {
                    ARFMobaStartFinish(sender);
                    activeID = -1;
                    
                    return;
                }
                else
                {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetMobaStartFinishAction(sender);
                        break;
                    }
                }
                
                break;
            }
            case (int)BLMiliBase.ActionType.MobaStartBeginAction:
            {
                if (ARFMobaStartBegin != null)
                {
                    ARFMobaStartBegin(sender);
                    activeID = -1;
                    
                    return;
                }
                else
                {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetMobaStartBeginAction(sender);
                        break;
                    }
                }
                
                break;
            }
            case (int)BLMiliBase.ActionType.StartSkillAction:
            {
                if (ARFStartSkill != null)
                {
                    ARFStartSkill(sender);
                    activeID = -1;
                    
                    return;
                }
                else
                {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                    {
                        ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetStartSkillAction(sender);
                        break;
                    }
                }
                
                break;
            }
        }

        // Runs for every ID without a reset forward, including IDs that no case lists, since the
        // switch has no default.
        sender.ActiveAgent.Reset(sender);
        activeID = -1;
        activeStringParameter = string.Empty;
        activeFloatParameter = 0;
    }

    /// <summary>
    /// Stores the init delegate for one of the nine action IDs and returns true. Any other ID
    /// stores nothing and returns false. Passing null removes the forward, so TickAgent uses the
    /// typed InitX method again.
    /// </summary>
    public override bool SetInitForward(int id, TickForward init)
    {
        switch (id)
        {
            case (int)BLMiliBase.ActionType.IdleAction:
            {
                AIFIdle = init;
                return true;
            }
            case (int)BLMiliBase.ActionType.IsHoldAction:
            {
                AIFIsHold = init;
                return true;
            }
            case (int)BLMiliBase.ActionType.MoveAction:
            {
                AIFMove = init;
                return true;
            }
            case (int)BLMiliBase.ActionType.SetMobaStartMovePosAction:
            {
                AIFSetMobaStartMovePos = init;
                return true;
            }
            case (int)BLMiliBase.ActionType.NeedMobaStartAction:
            {
                AIFNeedMobaStart = init;
                return true;
            }
            case (int)BLMiliBase.ActionType.GameBeginAction:
            {
                AIFGameBegin = init;
                return true;
            }
            case (int)BLMiliBase.ActionType.MobaStartFinishAction:
            {
                AIFMobaStartFinish = init;
                return true;
            }
            case (int)BLMiliBase.ActionType.MobaStartBeginAction:
            {
                AIFMobaStartBegin = init;
                return true;
            }
            case (int)BLMiliBase.ActionType.StartSkillAction:
            {
                AIFStartSkill = init;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same ID mapping as SetInitForward, but for the per-tick delegate that TickAgent prefers over
    /// TickX and the agent's generic Tick.
    /// </summary>
    public override bool SetTickForward(int id, TickForward tick)
    {
        switch (id)
        {
            case (int)BLMiliBase.ActionType.IdleAction:
            {
                ATFIdle = tick;
                return true;
            }
            case (int)BLMiliBase.ActionType.IsHoldAction:
            {
                ATFIsHold = tick;
                return true;
            }
            case (int)BLMiliBase.ActionType.MoveAction:
            {
                ATFMove = tick;
                return true;
            }
            case (int)BLMiliBase.ActionType.SetMobaStartMovePosAction:
            {
                ATFSetMobaStartMovePos = tick;
                return true;
            }
            case (int)BLMiliBase.ActionType.NeedMobaStartAction:
            {
                ATFNeedMobaStart = tick;
                return true;
            }
            case (int)BLMiliBase.ActionType.GameBeginAction:
            {
                ATFGameBegin = tick;
                return true;
            }
            case (int)BLMiliBase.ActionType.MobaStartFinishAction:
            {
                ATFMobaStartFinish = tick;
                return true;
            }
            case (int)BLMiliBase.ActionType.MobaStartBeginAction:
            {
                ATFMobaStartBegin = tick;
                return true;
            }
            case (int)BLMiliBase.ActionType.StartSkillAction:
            {
                ATFStartSkill = tick;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same ID mapping for the reset delegate. Once one is set, ResetAgent no longer calls the
    /// agent's generic Reset for that action.
    /// </summary>
    public override bool SetResetForward(int id, ResetForward reset)
    {
        switch (id)
        {
            case (int)BLMiliBase.ActionType.IdleAction:
            {
                ARFIdle = reset;
                return true;
            }
            case (int)BLMiliBase.ActionType.IsHoldAction:
            {
                ARFIsHold = reset;
                return true;
            }
            case (int)BLMiliBase.ActionType.MoveAction:
            {
                ARFMove = reset;
                return true;
            }
            case (int)BLMiliBase.ActionType.SetMobaStartMovePosAction:
            {
                ARFSetMobaStartMovePos = reset;
                return true;
            }
            case (int)BLMiliBase.ActionType.NeedMobaStartAction:
            {
                ARFNeedMobaStart = reset;
                return true;
            }
            case (int)BLMiliBase.ActionType.GameBeginAction:
            {
                ARFGameBegin = reset;
                return true;
            }
            case (int)BLMiliBase.ActionType.MobaStartFinishAction:
            {
                ARFMobaStartFinish = reset;
                return true;
            }
            case (int)BLMiliBase.ActionType.MobaStartBeginAction:
            {
                ARFMobaStartBegin = reset;
                return true;
            }
            case (int)BLMiliBase.ActionType.StartSkillAction:
            {
                ARFStartSkill = reset;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns at once for a null target. Otherwise it passes each of the nine action IDs, with its
    /// action name, to the base overload.
    /// </summary>
    public override void ReflectForwards(object target)
    {
        if (target == null)
        {
            return;
        }
        
        base.ReflectForwards(target, (int)BLMiliBase.ActionType.IdleAction, "IdleAction");
        base.ReflectForwards(target, (int)BLMiliBase.ActionType.IsHoldAction, "IsHoldAction");
        base.ReflectForwards(target, (int)BLMiliBase.ActionType.MoveAction, "MoveAction");
        base.ReflectForwards(target, (int)BLMiliBase.ActionType.SetMobaStartMovePosAction, "SetMobaStartMovePosAction");
        base.ReflectForwards(target, (int)BLMiliBase.ActionType.NeedMobaStartAction, "NeedMobaStartAction");
        base.ReflectForwards(target, (int)BLMiliBase.ActionType.GameBeginAction, "GameBeginAction");
        base.ReflectForwards(target, (int)BLMiliBase.ActionType.MobaStartFinishAction, "MobaStartFinishAction");
        base.ReflectForwards(target, (int)BLMiliBase.ActionType.MobaStartBeginAction, "MobaStartBeginAction");
        base.ReflectForwards(target, (int)BLMiliBase.ActionType.StartSkillAction, "StartSkillAction");
    }

    /// <summary>
    /// Hands all 27 delegate fields, three for each of the nine actions, to Resources.ClearDelegate
    /// by reference together with target.
    /// </summary>
    public override void ResetForwards(object target)
    {
        Resources.ClearDelegate(ref AIFIdle, target);
        Resources.ClearDelegate(ref ATFIdle, target);
        Resources.ClearDelegate(ref ARFIdle, target);
        Resources.ClearDelegate(ref AIFIsHold, target);
        Resources.ClearDelegate(ref ATFIsHold, target);
        Resources.ClearDelegate(ref ARFIsHold, target);
        Resources.ClearDelegate(ref AIFMove, target);
        Resources.ClearDelegate(ref ATFMove, target);
        Resources.ClearDelegate(ref ARFMove, target);
        Resources.ClearDelegate(ref AIFSetMobaStartMovePos, target);
        Resources.ClearDelegate(ref ATFSetMobaStartMovePos, target);
        Resources.ClearDelegate(ref ARFSetMobaStartMovePos, target);
        Resources.ClearDelegate(ref AIFNeedMobaStart, target);
        Resources.ClearDelegate(ref ATFNeedMobaStart, target);
        Resources.ClearDelegate(ref ARFNeedMobaStart, target);
        Resources.ClearDelegate(ref AIFGameBegin, target);
        Resources.ClearDelegate(ref ATFGameBegin, target);
        Resources.ClearDelegate(ref ARFGameBegin, target);
        Resources.ClearDelegate(ref AIFMobaStartFinish, target);
        Resources.ClearDelegate(ref ATFMobaStartFinish, target);
        Resources.ClearDelegate(ref ARFMobaStartFinish, target);
        Resources.ClearDelegate(ref AIFMobaStartBegin, target);
        Resources.ClearDelegate(ref ATFMobaStartBegin, target);
        Resources.ClearDelegate(ref ARFMobaStartBegin, target);
        Resources.ClearDelegate(ref AIFStartSkill, target);
        Resources.ClearDelegate(ref ATFStartSkill, target);
        Resources.ClearDelegate(ref ARFStartSkill, target);
    }

    /// <summary>
    /// Sequence with memory over StartSkillAction, SetMobaStartMovePosAction and ref2. Success
    /// moves to the next child in the same call, Failure resets and fails, and Running keeps idx0
    /// for the next Tick.
    /// </summary>
    private BehaveResult Tick0(Tree sender)
    {
        rst0 = true;
        SetActiveComponent(0);

        BehaveResult result;

        // For example, with idx0 at 0, StartSkillAction succeeds and idx0 becomes 1, so Tick0
        // recurses into SetMobaStartMovePosAction in the same Tick. If that returns Running, the
        // next Tick resumes at idx0 1 without running StartSkillAction again.
        switch (idx0)
        {
            case 0:
            {
                result = Tick17(sender);
                break;
            }
            case 1:
            {
                result = Tick1(sender);
                break;
            }
            case 2:
            {
                result = Tick2(sender);
                break;
            }
            // An index past the last child counts as a finished sequence: the node resets and
            // reports Success.
            default:
            {
                Reset0(sender);
                return BehaveResult.Success;
            }
        }

        switch (result)
        {
            case BehaveResult.Success:
            {
                idx0++;

                // After the third child succeeds, idx0 is 3, so the node resets idx0 to 0 and
                // reports Success.
                if (idx0 >= 3)
                {
                    Reset0(sender);
                    return BehaveResult.Success;
                }
                else if (idx0 == 1)
                {
                    // The recursion ticks the next child right away instead of waiting for another
                    // public Tick.
                    return Tick0(sender);
                }
                else if (idx0 == 2)
                {
                    return Tick0(sender);
                }
                else if (idx0 == 3)
                {
                    return Tick0(sender);
                }
                else
                {
                    return BehaveResult.Running;
                }
            }
            case BehaveResult.Failure:
            {
                // Any failing child fails the whole sequence. Reset0 returns idx0 to 0 and resets
                // the children that ran.
                Reset0(sender);
                return BehaveResult.Failure;
            }
            default:
            {
                // While a child is Running, idx0 stays put, and rst0 stays set so a later Reset0
                // can clean up.
                return BehaveResult.Running;
            }
        }
    }

    /// <summary>
    /// Returns idx0 to 0 and resets all three children. Each child reset does nothing unless that
    /// child ran since its last reset.
    /// </summary>
    private void Reset0(Tree sender)
    {
        if (!rst0)
        {
            return;
        }
        
        idx0 = 0;
        
        Reset17(sender);
        Reset1(sender);
        Reset2(sender);
        
        rst0 = false;
    }

    /// <summary>
    /// Leaf for SetMobaStartMovePosAction. It passes init1, records the action as sender's last
    /// ticked action, and returns the action's result unchanged. The leaf resets itself when the
    /// action finishes, which calls ResetAgent for the action.
    /// </summary>
    private BehaveResult Tick1(Tree sender)
    {
        rst1 = true;
        SetActiveComponent(1);
        
        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.SetMobaStartMovePosAction, init1, sender, string.Empty, 0);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.SetMobaStartMovePosAction;
        // init1 stays false only while the action returns Running, so later calls skip the init
        // step. For example, Running then Success gives init values true, false, and then true
        // again for the next run.
        init1 = result != BehaveResult.Running;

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

    private void Reset1(Tree sender)
    {
        if (!rst1)
        {
            return;
        }
        
        init1 = true;
        // ResetAgent is routed through sender, the same tree whose TickAgent ran the action, so
        // the matching reset forward or ResetX is used.
        sender.ResetAgent((int)BLMiliBase.ActionType.SetMobaStartMovePosAction, sender, string.Empty, 0);
        
        rst1 = false;
    }

    /// <summary>
    /// Runs the subtree ref2 with the sender's agent and data and passes sender on, so ref2's
    /// leaves dispatch through the same sender as this tree's leaves.
    /// </summary>
    private BehaveResult Tick2(Tree sender)
    {
        rst2 = true;
        SetActiveComponent(2);
        
        BehaveResult result = ref2.Tick(sender.ActiveAgent, sender, sender.ActiveData);
        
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

    private void Reset2(Tree sender)
    {
        if (!rst2)
        {
            return;
        }
        
        // Called only if node 2 was entered since its last reset, so ref2 receives a Reset only
        // after it has been ticked.
        ref2.Reset(sender.ActiveAgent, sender, sender.ActiveData);
        
        rst2 = false;
    }

    /// <summary>
    /// Leaf for NeedMobaStartAction, not inverted: its Success is the first half of what the
    /// parallel node Tick9 needs.
    /// </summary>
    private BehaveResult Tick3(Tree sender)
    {
        rst3 = true;
        SetActiveComponent(3);
        
        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.NeedMobaStartAction, init3, sender, string.Empty, 0);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.NeedMobaStartAction;
        init3 = result != BehaveResult.Running;

        if (result == BehaveResult.Success)
        {
            Reset3(sender);
            return BehaveResult.Success;
        }
        else if (result == BehaveResult.Failure)
        {
            Reset3(sender);
            return BehaveResult.Failure;
        }
        
        return BehaveResult.Running;
    }

    private void Reset3(Tree sender)
    {
        if (!rst3)
        {
            return;
        }
        
        init3 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.NeedMobaStartAction, sender, string.Empty, 0);
        
        rst3 = false;
    }

    /// <summary>
    /// Sequence: the parallel node Tick9 must succeed before the selector Tick13 runs. Tick9 resets
    /// itself after it succeeds, so it is evaluated from scratch on every Tick, even while Tick13
    /// is Running.
    /// </summary>
    private BehaveResult Tick4(Tree sender)
    {
        rst4 = true;
        SetActiveComponent(4);
        
        switch (Tick9(sender))
        {
            case BehaveResult.Failure:
            {
                Reset4(sender);
                return BehaveResult.Failure;
            }
            case BehaveResult.Running:
            {
                return BehaveResult.Running;
            }
            default:
            {
                // On Success, Tick13's result is passed up as is. Tick4 does not reset itself
                // here; Tick13 resets itself when it finishes.
                return Tick13(sender);
            }
        }
    }

    /// <summary>
    /// Resets the selector Tick13 and then the parallel node Tick9. Each does nothing unless it
    /// ran.
    /// </summary>
    private void Reset4(Tree sender)
    {
        if (!rst4)
        {
            return;
        }
        
        Reset13(sender);
        Reset9(sender);
        
        rst4 = false;
    }

    /// <summary>
    /// Selector with memory over Tick4 and Tick12. Failure moves on to the next child in the same
    /// call, the first Success resets the node and succeeds, and Running keeps idx5.
    /// </summary>
    private BehaveResult Tick5(Tree sender)
    {
        rst5 = true;
        SetActiveComponent(5);

        BehaveResult result;
        
        // For example, Tick4 fails, idx5 becomes 1, and Tick12 runs in the same call. If Tick12
        // then returns Running, later Ticks start at Tick12 and skip Tick4 until Reset5 runs.
        switch (idx5)
        {
            case 0:
            {
                result = Tick4(sender);
                break;
            }
            case 1:
            {
                result = Tick12(sender);
                break;
            }
            default:
            {
                // An index past the last child means every option was used up, so the node fails.
                Reset5(sender);
                return BehaveResult.Failure;
            }
        }

        switch (result)
        {
            case BehaveResult.Failure:
            {
                idx5++;
                
                // Both children have failed, so the selector resets and fails.
                if (idx5 >= 2)
                {
                    Reset5(sender);
                    return BehaveResult.Failure;
                }
                else if (idx5 == 1)
                {
                    return Tick5(sender);
                }
                else
                {
                    return BehaveResult.Running;
                }
            }
            case BehaveResult.Success:
            {
                Reset5(sender);
                return BehaveResult.Success;
            }
            default:
            {
                return BehaveResult.Running;
            }
        }
    }

    /// <summary>
    /// Returns idx5 to 0 and resets both options. Only the branches that ran call their ResetAgent.
    /// </summary>
    private void Reset5(Tree sender)
    {
        if (!rst5)
        {
            return;
        }
        
        idx5 = 0;
        
        Reset4(sender);
        Reset12(sender);
        
        rst5 = false;
    }

    /// <summary>
    /// IdleAction leaf, the second step of Tick12. It has its own init6 flag, separate from the
    /// IdleAction leaf Tick14.
    /// </summary>
    private BehaveResult Tick6(Tree sender)
    {
        rst6 = true;
        SetActiveComponent(6);
        
        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.IdleAction, init6, sender, string.Empty, 0);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.IdleAction;
        init6 = result != BehaveResult.Running;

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

    private void Reset6(Tree sender)
    {
        if (!rst6)
        {
            return;
        }
        
        init6 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.IdleAction, sender, string.Empty, 0);
        
        rst6 = false;
    }

    /// <summary>
    /// Root sequence. The inverted GameBeginAction check Tick8 runs on every Tick, and Tick5 runs
    /// only when Tick8 succeeds, meaning the action failed. If GameBeginAction ever succeeds, Tick7
    /// fails, and Reset7 resets whatever part of Tick5 was Running.
    /// </summary>
    private BehaveResult Tick7(Tree sender)
    {
        rst7 = true;
        SetActiveComponent(7);

        switch (Tick8(sender))
        {
            case BehaveResult.Failure:
            {
                Reset7(sender);
                return BehaveResult.Failure;
            }
            case BehaveResult.Running:
            {
                return BehaveResult.Running;
            }
            default:
            {
                // Tick5's result is passed up as is. Tick5 resets itself when it finishes, so
                // Tick7 does not reset here.
                return Tick5(sender);
            }
        }
    }

    /// <summary>
    /// Resets Tick5's branch first and then the GameBeginAction leaf. Both are skipped if they did
    /// not run.
    /// </summary>
    private void Reset7(Tree sender)
    {
        if (!rst7)
        {
            return;
        }
        
        Reset5(sender);
        Reset8(sender);
        
        rst7 = false;
    }

    /// <summary>
    /// Inverter around GameBeginAction: Failure becomes Success, Success becomes Failure, and
    /// Running passes through. Either finish resets the leaf, which sets init8 to true, so the
    /// action's init step runs again on the next Tick.
    /// </summary>
    private BehaveResult Tick8(Tree sender)
    {
        rst8 = true;
        SetActiveComponent(8);
        
        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.GameBeginAction, init8, sender, string.Empty, 0);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.GameBeginAction;
        init8 = result != BehaveResult.Running;

        if (result == BehaveResult.Failure)
        {
            Reset8(sender);
            return BehaveResult.Success;
        }
        else if (result == BehaveResult.Success)
        {
            Reset8(sender);
            return BehaveResult.Failure;
        }
        
        return BehaveResult.Running;
    }

    private void Reset8(Tree sender)
    {
        if (!rst8)
        {
            return;
        }
        
        init8 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.GameBeginAction, sender, string.Empty, 0);
        
        rst8 = false;
    }

    /// <summary>
    /// Parallel node over Tick3 and Tick10. It succeeds once both children have succeeded, fails as
    /// soon as either fails, and otherwise returns Running. Both children are ticked in the same
    /// call.
    /// </summary>
    private BehaveResult Tick9(Tree sender)
    {
        rst9 = true;
        SetActiveComponent(9);
        
        bool failure = false;
        
        // For example, Tick3 succeeds and sets comp9_0, while Tick10 returns Running, so the node
        // returns Running. On the next Tick only Tick10 is ticked, and when it succeeds both flags
        // are set and the node succeeds.
        if (!comp9_0)
        {
            BehaveResult result = Tick3(sender);

            if (result == BehaveResult.Success)
            {
                comp9_0 = true;
            }
            else if (result == BehaveResult.Failure)
            {
                failure = true;
            }
        }
        
        if (!comp9_1)
        {
            BehaveResult result = Tick10(sender);

            if (result == BehaveResult.Success)
            {
                comp9_1 = true;
            }
            else if (result == BehaveResult.Failure)
            {
                failure = true;
            }
        }
        
        // Failure wins over completion. A child that failed is reported even if the other child
        // has already succeeded, and Reset9 clears both completion flags.
        if (failure)
        {
            Reset9(sender);
            return BehaveResult.Failure;
        }
        else if (comp9_0 && comp9_1)
        {
            Reset9(sender);
            return BehaveResult.Success;
        }
        
        // At least one child is still running and none has failed. The completion flags stay set
        // for the next call.
        return BehaveResult.Running;
    }

    /// <summary>
    /// Clears both completion flags and resets both leaves. A leaf that already finished was reset
    /// when it finished, so its rst flag makes its reset do nothing here.
    /// </summary>
    private void Reset9(Tree sender)
    {
        if (!rst9)
        {
            return;
        }
        
        comp9_0 = false;
        comp9_1 = false;
        
        Reset3(sender);
        Reset10(sender);
        
        rst9 = false;
    }

    /// <summary>
    /// Inverted MobaStartFinishAction. The parallel node counts this child as done only when the
    /// action returns Failure.
    /// </summary>
    private BehaveResult Tick10(Tree sender)
    {
        rst10 = true;
        SetActiveComponent(10);
        
        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.MobaStartFinishAction, init10, sender, string.Empty, 0);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.MobaStartFinishAction;
        init10 = result != BehaveResult.Running;

        if (result == BehaveResult.Failure)
        {
            Reset10(sender);
            return BehaveResult.Success;
        }
        else if (result == BehaveResult.Success)
        {
            Reset10(sender);
            return BehaveResult.Failure;
        }
        
        return BehaveResult.Running;
    }

    private void Reset10(Tree sender)
    {
        if (!rst10)
        {
            return;
        }
        
        init10 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.MobaStartFinishAction, sender, string.Empty, 0);
        
        rst10 = false;
    }

    /// <summary>
    /// Inverted NeedMobaStartAction, the first step of Tick12. It ticks the same action as Tick3
    /// but keeps its own init11 and rst11 flags.
    /// </summary>
    private BehaveResult Tick11(Tree sender)
    {
        rst11 = true;
        SetActiveComponent(11);
        
        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.NeedMobaStartAction, init11, sender, string.Empty, 0);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.NeedMobaStartAction;
        init11 = result != BehaveResult.Running;

        if (result == BehaveResult.Failure)
        {
            Reset11(sender);
            return BehaveResult.Success;
        }
        else if (result == BehaveResult.Success)
        {
            Reset11(sender);
            return BehaveResult.Failure;
        }
        
        return BehaveResult.Running;
    }

    private void Reset11(Tree sender)
    {
        if (!rst11)
        {
            return;
        }
        
        init11 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.NeedMobaStartAction, sender, string.Empty, 0);
        
        rst11 = false;
    }

    /// <summary>
    /// Sequence: the inverted NeedMobaStartAction check Tick11 must succeed before IdleAction in
    /// Tick6 runs. Tick11 is ticked again on every call while Tick6 is Running.
    /// </summary>
    private BehaveResult Tick12(Tree sender)
    {
        rst12 = true;
        SetActiveComponent(12);
        
        switch (Tick11(sender))
        {
            case BehaveResult.Failure:
            {
                Reset12(sender);
                return BehaveResult.Failure;
            }
            case BehaveResult.Running:
            {
                return BehaveResult.Running;
            }
            default:
            {
                return Tick6(sender);
            }
        }
    }

    /// <summary>
    /// Resets IdleAction and then the inverted check. Each is skipped if it did not run.
    /// </summary>
    private void Reset12(Tree sender)
    {
        if (!rst12)
        {
            return;
        }
        
        Reset6(sender);
        Reset11(sender);
        
        rst12 = false;
    }

    /// <summary>
    /// Selector with memory over Tick15 and Tick0, with the same Failure-advances logic as Tick5.
    /// </summary>
    private BehaveResult Tick13(Tree sender)
    {
        rst13 = true;
        SetActiveComponent(13);

        BehaveResult result;
        
        // For example, Tick15 fails because MobaStartBeginAction succeeded, so idx13 becomes 1 and
        // Tick0 starts in the same call. Later Ticks go straight to Tick0 until Reset13.
        switch (idx13)
        {
            case 0:
            {
                result = Tick15(sender);
                break;
            }
            case 1:
            {
                result = Tick0(sender);
                break;
            }
            default:
            {
                Reset13(sender);
                return BehaveResult.Failure;
            }
        }

        switch (result)
        {
            case BehaveResult.Failure:
            {
                idx13++;
                
                // Both Tick15 and Tick0 have failed, so the selector resets and fails, which makes
                // Tick4 fail.
                if (idx13 >= 2)
                {
                    Reset13(sender);
                    return BehaveResult.Failure;
                }
                else if (idx13 == 1)
                {
                    return Tick13(sender);
                }
                else if (idx13 == 2)
                {
                    return Tick13(sender);
                }
                else
                {
                    return BehaveResult.Running;
                }
            }
            case BehaveResult.Success:
            {
                Reset13(sender);
                return BehaveResult.Success;
            }
            default:
            {
                return BehaveResult.Running;
            }
        }
    }

    /// <summary>
    /// Returns idx13 to 0 and resets both branches. Reset0 also reaches ref2 through Reset2 if the
    /// ref2 branch ran.
    /// </summary>
    private void Reset13(Tree sender)
    {
        if (!rst13)
        {
            return;
        }
        
        idx13 = 0;
        
        Reset15(sender);
        Reset0(sender);
        
        rst13 = false;
    }

    /// <summary>
    /// IdleAction leaf, the second step of Tick15. Its init14 flag is separate from Tick6's.
    /// </summary>
    private BehaveResult Tick14(Tree sender)
    {
        rst14 = true;
        SetActiveComponent(14);
        
        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.IdleAction, init14, sender, string.Empty, 0);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.IdleAction;
        init14 = result != BehaveResult.Running;

        if (result == BehaveResult.Success)
        {
            Reset14(sender);
            return BehaveResult.Success;
        }
        else if (result == BehaveResult.Failure)
        {
            Reset14(sender);
            return BehaveResult.Failure;
        }
        
        return BehaveResult.Running;
    }

    private void Reset14(Tree sender)
    {
        if (!rst14)
        {
            return;
        }
        
        init14 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.IdleAction, sender, string.Empty, 0);
        
        rst14 = false;
    }

    /// <summary>
    /// Sequence: the inverted MobaStartBeginAction check Tick16 must succeed before IdleAction in
    /// Tick14 runs. Tick16 is ticked again on every call while Tick14 is Running.
    /// </summary>
    private BehaveResult Tick15(Tree sender)
    {
        rst15 = true;
        SetActiveComponent(15);
        
        switch (Tick16(sender))
        {
            case BehaveResult.Failure:
            {
                Reset15(sender);
                return BehaveResult.Failure;
            }
            case BehaveResult.Running:
            {
                return BehaveResult.Running;
            }
            default:
            {
                return Tick14(sender);
            }
        }
    }

    private void Reset15(Tree sender)
    {
        if (!rst15)
        {
            return;
        }
        
        Reset14(sender);
        Reset16(sender);
        
        rst15 = false;
    }

    /// <summary>
    /// Inverted MobaStartBeginAction. The action's Failure lets Tick15 continue to IdleAction,
    /// while its Success fails Tick15 and moves the selector Tick13 on to Tick0.
    /// </summary>
    private BehaveResult Tick16(Tree sender)
    {
        rst16 = true;
        SetActiveComponent(16);
        
        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.MobaStartBeginAction, init16, sender, string.Empty, 0);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.MobaStartBeginAction;
        init16 = result != BehaveResult.Running;

        if (result == BehaveResult.Failure)
        {
            Reset16(sender);
            return BehaveResult.Success;
        }
        else if (result == BehaveResult.Success)
        {
            Reset16(sender);
            return BehaveResult.Failure;
        }
        
        return BehaveResult.Running;
    }

    private void Reset16(Tree sender)
    {
        if (!rst16)
        {
            return;
        }
        
        init16 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.MobaStartBeginAction, sender, string.Empty, 0);
        
        rst16 = false;
    }

    /// <summary>
    /// StartSkillAction leaf, the first child of the sequence Tick0. Its Success moves Tick0 on to
    /// SetMobaStartMovePosAction.
    /// </summary>
    private BehaveResult Tick17(Tree sender)
    {
        rst17 = true;
        SetActiveComponent(17);
        
        BehaveResult result = sender.TickAgent((int)BLMiliBase.ActionType.StartSkillAction, init17, sender, string.Empty, 0);
        sender.LastTickedAction = (int)BLMiliBase.ActionType.StartSkillAction;
        init17 = result != BehaveResult.Running;

        if (result == BehaveResult.Success)
        {
            Reset17(sender);
            return BehaveResult.Success;
        }
        else if (result == BehaveResult.Failure)
        {
            Reset17(sender);
            return BehaveResult.Failure;
        }
        
        return BehaveResult.Running;
    }

    /// <summary>
    /// Sets init17 back to true, so the next run of StartSkillAction starts with its init step, and
    /// calls ResetAgent for the action through sender.
    /// </summary>
    private void Reset17(Tree sender)
    {
        if (!rst17)
        {
            return;
        }
        
        init17 = true;
        sender.ResetAgent((int)BLMiliBase.ActionType.StartSkillAction, sender, string.Empty, 0);
        
        rst17 = false;
    }
}
