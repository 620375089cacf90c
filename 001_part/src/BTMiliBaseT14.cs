/*
 * Runs a fixed behaviour tree for one agent. The root selector's first child is a sequence of an
 * inverted IsDead check and a nested sequence of GameBegin then Idle. Its second child is a
 * sequence of IsDead then Dead. Tick and Reset drive the private TickN and ResetN node pairs, and
 * the leaves call sender.TickAgent and sender.ResetAgent to reach the forward delegates, the
 * BAMiliBase_MiliBaseBehave hooks or the agent's own Tick and Reset. The idxN, initN and rstN
 * fields carry each node's progress between ticks. A Reset arriving while a tick runs is held
 * until Tick returns.
 */
using System;
using Behave.Runtime;

/// <summary>
/// Gate tree, built by BLMiliBase.InstantiateTree for TreeType.Gate (BItemGateBehave).
/// </summary>
public class BTMiliBaseT14 : Tree {

    /// <summary>
    /// Core.Init runs first, then the base Init with the agent, then ReflectForwards only when
    /// reflectAgent is true. With it false, all twelve forward fields stay null and TickAgent uses
    /// the typed hooks or the agent's own Tick.
    /// </summary>
    internal BTMiliBaseT14(IAgent agent, bool reflectAgent) {
        Core.Init();
        base.Init(agent);
        if (reflectAgent) {
            ReflectForwards(agent);
        }
    }
    /// <summary>
    /// An argument statically typed as IAgent lands here and gets ReflectForwards. One statically
    /// typed as BAMiliBase_MiliBaseBehave binds to the more specific overload instead.
    /// </summary>
    internal BTMiliBaseT14(IAgent agent):this(agent,true) {}
    // A typed agent is called directly in TickAgent and ResetAgent, so nothing is reflected.
    internal BTMiliBaseT14(BAMiliBase_MiliBaseBehave agent):this(agent,false) {}
    /// <summary>
    /// No agent reaches the base Init here. Forwards are only set later through the SetInitForward,
    /// SetTickForward and SetResetForward methods.
    /// </summary>
    internal BTMiliBaseT14() {
        Core.Init();
    }
    /// <summary>
    /// Written by SetActiveComponent on each node entry, and -1 until the first tick.
    /// </summary>
    private int activeComponent=-1;
    /// <summary>
    /// These three fields are only meaningful during a TickAgent or ResetAgent call and are put
    /// back to -1, empty and zero at its end.
    /// </summary>
    private int activeID=-1;
    private string activeStringParameter=string.Empty;
    private float activeFloatParameter;
    /// <summary>
    /// Set for the length of Tick or Reset and null otherwise; ActiveAgent and ActiveData read
    /// them.
    /// </summary>
    private IAgent activeAgent=null;
    private object activeData=null;
    private Tree activeReferenceTree=null;
    private BLMiliBase.ContextType activeContext=BLMiliBase.ContextType.Unknown;
    private float lastTickTime;
    private int lastTicked=0;
    private BLMiliBase.ActionType lastTickedAction=BLMiliBase.ActionType.Unknown;
    private BLMiliBase.DecoratorType lastTickedDecorator=BLMiliBase.DecoratorType.Unknown;
    /// <summary>
    /// tickActive marks that Tick0 is running; resetRequest records a Reset that arrived meanwhile.
    /// </summary>
    private bool tickActive=false;
    private bool resetRequest=false;
    /// <summary>
    /// The init flag of the last TickAgent call, exposed as TickInit and left as is after the call.
    /// </summary>
    private bool init=false;
    /// <summary>
    /// Per action, the AIF field runs when the leaf starts the action, the ATF field on each tick
    /// and the ARF field on reset. A null field falls back to the typed agent.
    /// </summary>
    private TickForward AIFIsDead=null;
    private TickForward ATFIsDead=null;
    private ResetForward ARFIsDead=null;
    private TickForward AIFGameBegin=null;
    private TickForward ATFGameBegin=null;
    private ResetForward ARFGameBegin=null;
    private TickForward AIFIdle=null;
    private TickForward ATFIdle=null;
    private ResetForward ARFIdle=null;
    private TickForward AIFDead=null;
    private TickForward ATFDead=null;
    private ResetForward ARFDead=null;
    /// <summary>
    /// Numbered like the TickN nodes. idxN is a child cursor, initN means the next leaf call runs
    /// the init step, and rstN means the node has run since its last reset. Tick1 and Tick3 are
    /// sequences without a cursor, so they have only an rst flag.
    /// </summary>
    private int idx0=0;
    private bool rst0=false;
    private bool rst1=false;
    private bool init2=true;
    private bool rst2=false;
    private bool rst3=false;
    private bool init4=true;
    private bool rst4=false;
    private bool init5=true;
    private bool rst5=false;
    private int idx6=0;
    private bool rst6=false;
    private bool init7=true;
    private bool rst7=false;
    private bool init8=true;
    private bool rst8=false;

    public override Type LibraryActions { get { return typeof(BLMiliBase.ActionType); }}
    public override bool TickActive { get { return tickActive;} }
    public override int ActiveContext {get{return (int)activeContext;}set{activeContext=(BLMiliBase.ContextType)value;}}
    public override float Frequency {get{return 25;}}
    public override int ActiveID {get{return activeID;}}
    public override string ActiveStringParameter {get{return activeStringParameter;}}
    public override float ActiveFloatParameter {get{return activeFloatParameter;}}
    public override IAgent ActiveAgent {get{return activeAgent;}}
    public override object ActiveData {get{return activeData;}}
    public override int LastTicked {get{return lastTicked;}}
    /// <summary>
    /// Assigning also rewrites lastTicked, so LastTicked follows whichever of this or
    /// LastTickedDecorator was set last.
    /// </summary>
    public override int LastTickedAction {
        get {
            return (int)lastTickedAction;
        }
        set {
            lastTickedAction=(BLMiliBase.ActionType)value;
            lastTicked=(int)lastTickedAction;
        }
    }
    public override int LastTickedDecorator {
        get {
            return (int)lastTickedDecorator;
        }
        set {
            lastTickedDecorator=(BLMiliBase.DecoratorType)value;
            lastTicked=(int)lastTickedDecorator;
        }
    }
    public override float LastTickTime {get{return lastTickTime;}}
    public override string Name { get { return "Gate"; }}
    public override string ToString() { return Name;}
    public override int ActiveComponent {get{return activeComponent;}}
    public override bool TickInit {get{return init;}}
    public override Tree ActiveReferenceTree {get{return activeReferenceTree;}}
    public override int DataSize { get {return 66; }}
    public override bool DebugAvailable {get{return false;}}
    public override byte[] AssetData {get{return null;}}
    /// <summary>
    /// Always true; any assigned value is ignored.
    /// </summary>
    public override bool Plugged {
        get {
            return true;
        }
        set {
            return;
        }
    }

    /// <summary>
    /// Each node calls this as it is entered, so ActiveComponent ends on the last node reached. The
    /// reference tree field is only ever cleared in this class.
    /// </summary>
    private void SetActiveComponent(int id) {
        activeComponent=id;
        activeReferenceTree=null;
    }

    /// <summary>
    /// Publishes the agent and data, stamps the time from Resources.Time, runs the root and clears
    /// the agent and data again before any held Reset runs.
    /// </summary>
    public override BehaveResult Tick(IAgent agent, Tree sender, object data) {
        tickActive=true;
        activeAgent=agent;
        activeData=data;
        lastTickTime=Resources.Time;
        BehaveResult result=Tick0(sender);
        activeData=null;
        activeAgent=null;
        tickActive=false;
        // A Reset called during the tick was only recorded; it runs now that the tick is over.
        if (resetRequest) {
            // tickActive is already false, so this Reset executes instead of being held once more,
            // using this tick's agent, sender and data.
            Reset(agent,sender,data);
        }
        return result;
    }

    /// <summary>
    /// Outside a tick, this resets every node from the root and then clears the last action,
    /// decorator and context.
    /// </summary>
    public override void Reset(IAgent agent, Tree sender, object data) {
        if (tickActive) {
            resetRequest=true;
            return;
        }
        resetRequest=false;
        // Leaf resets reach the agent through sender.ActiveAgent, so with this tree as sender the
        // agent must be in place before Reset0 and stays until it returns.
        activeAgent=agent;
        activeData=data;
        Reset0(sender);
        activeData=null;
        activeAgent=null;
        lastTickedAction=BLMiliBase.ActionType.Unknown;
        lastTickedDecorator=BLMiliBase.DecoratorType.Unknown;
        activeContext=BLMiliBase.ContextType.Unknown;
    }

    /// <summary>
    /// Runs one leaf for action id. When init is true the init step runs first and only its Failure
    /// ends the call early. The tick step then sets the result. If neither a forward nor the typed
    /// class applies, the agent's own Tick decides.
    /// </summary>
    public override BehaveResult TickAgent(int id,bool init, Tree sender, string stringParameter, float floatParameter){
        // Each case path assigns result before its break, so this value is never returned
        // unchanged.
        BehaveResult result=BehaveResult.Success;
        activeID=id;
        // Kept in the field so TickInit can report it while the call runs.
        this.init=init;
        activeStringParameter=stringParameter;
        activeFloatParameter=floatParameter;
        switch (id) {
            case (int)BLMiliBase.ActionType.IsDead:
                // A forward set for the action comes first, then the typed agent's hook.
                if (init) {
                    if (AIFIsDead!=null) {
                        // Success or Running from the init step does not stop the call; the tick
                        // step still runs in the same call.
                        if (AIFIsDead.Invoke(sender)==BehaveResult.Failure) {result=BehaveResult.Failure; break;}
                    } else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
                        if (((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsDeadAction(sender)==BehaveResult.Failure) {result=BehaveResult.Failure; break;}
                    }
                }
                if (ATFIsDead!=null) {
                    result=ATFIsDead.Invoke(sender);
                    break;
                } else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
                    result=((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsDeadAction(sender);
                    break;
                }
                // Only an agent that is not BAMiliBase_MiliBaseBehave and has no tick forward
                // reaches this. It had no init call unless an init forward existed.
                result=sender.ActiveAgent.Tick(sender);
                break;
            // GameBegin, Idle and Dead follow the same routing as IsDead, each through its own
            // three forward fields and typed hooks.
            case (int)BLMiliBase.ActionType.GameBegin:
                // A forward set for the action comes first, then the typed agent's hook.
                if (init) {
                    if (AIFGameBegin!=null) {
                        if (AIFGameBegin.Invoke(sender)==BehaveResult.Failure) {result=BehaveResult.Failure; break;}
                    } else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
                        if (((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitGameBeginAction(sender)==BehaveResult.Failure) {result=BehaveResult.Failure; break;}
                    }
                }
                if (ATFGameBegin!=null) {
                    result=ATFGameBegin.Invoke(sender);
                    break;
                } else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
                    result=((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickGameBeginAction(sender);
                    break;
                }
                result=sender.ActiveAgent.Tick(sender);
                break;
            case (int)BLMiliBase.ActionType.Idle:
                // A forward set for the action comes first, then the typed agent's hook.
                if (init) {
                    if (AIFIdle!=null) {
                        if (AIFIdle.Invoke(sender)==BehaveResult.Failure) {result=BehaveResult.Failure; break;}
                    } else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
                        if (((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIdleAction(sender)==BehaveResult.Failure) {result=BehaveResult.Failure; break;}
                    }
                }
                if (ATFIdle!=null) {
                    result=ATFIdle.Invoke(sender);
                    break;
                } else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
                    result=((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIdleAction(sender);
                    break;
                }
                result=sender.ActiveAgent.Tick(sender);
                break;
            case (int)BLMiliBase.ActionType.Dead:
                // A forward set for the action comes first, then the typed agent's hook.
                if (init) {
                    if (AIFDead!=null) {
                        if (AIFDead.Invoke(sender)==BehaveResult.Failure) {result=BehaveResult.Failure; break;}
                    } else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
                        if (((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitDeadAction(sender)==BehaveResult.Failure) {result=BehaveResult.Failure; break;}
                    }
                }
                if (ATFDead!=null) {
                    result=ATFDead.Invoke(sender);
                    break;
                } else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
                    result=((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickDeadAction(sender);
                    break;
                }
                result=sender.ActiveAgent.Tick(sender);
                break;
            default:
                // An id outside the four actions is logged and fails, and the parent node handles
                // it like any Failure.
                Resources.LogError("Tree evaluation error: Invalid ID: "+id);
                result=BehaveResult.Failure;
                break;
        }
        // Restored after every leaf so these properties read -1, empty and zero between calls.
        activeID=-1;
        activeStringParameter=string.Empty;
        activeFloatParameter=0f;
        return result;
    }

    /// <summary>
    /// A reset forward stands in for both the typed hook and the agent's own Reset. A typed hook is
    /// followed by that Reset. An unknown id falls through the switch silently and only the agent's
    /// Reset runs.
    /// </summary>
    public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter){
        activeID=id;
        activeStringParameter=stringParameter;
        activeFloatParameter=floatParameter;
        switch (id) {
            case (int)BLMiliBase.ActionType.IsDead:
                if (ARFIsDead!=null) {
                    ARFIsDead.Invoke(sender);
                    // Returning here bypasses the agent's own Reset below.
                    activeID=-1;
                    return;
                } else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsDeadAction(sender);
                }
                break;
            case (int)BLMiliBase.ActionType.GameBegin:
                if (ARFGameBegin!=null) {
                    ARFGameBegin.Invoke(sender);
                    activeID=-1;
                    return;
                } else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetGameBeginAction(sender);
                }
                break;
            case (int)BLMiliBase.ActionType.Idle:
                if (ARFIdle!=null) {
                    ARFIdle.Invoke(sender);
                    activeID=-1;
                    return;
                } else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIdleAction(sender);
                }
                break;
            case (int)BLMiliBase.ActionType.Dead:
                if (ARFDead!=null) {
                    ARFDead.Invoke(sender);
                    activeID=-1;
                    return;
                } else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetDeadAction(sender);
                }
                break;
        }
        // Reached by every id unless a reset forward returned early.
        sender.ActiveAgent.Reset(sender);
        activeID=-1;
        activeStringParameter=string.Empty;
        activeFloatParameter=0f;
    }

    /// <summary>
    /// False means the id has no leaf in this tree and the delegate was not kept. A null delegate
    /// restores the fallback for that action.
    /// </summary>
    public override bool SetInitForward(int id, TickForward init) {
        switch (id) {
        case (int)BLMiliBase.ActionType.IsDead:
            AIFIsDead=init;
            break;
        case (int)BLMiliBase.ActionType.GameBegin:
            AIFGameBegin=init;
            break;
        case (int)BLMiliBase.ActionType.Idle:
            AIFIdle=init;
            break;
        case (int)BLMiliBase.ActionType.Dead:
            AIFDead=init;
            break;
        default:
            return false;
        }
        return true;
    }

    /// <summary>
    /// Same id mapping as SetInitForward, filling the per-tick forward fields.
    /// </summary>
    public override bool SetTickForward(int id, TickForward tick) {
        switch (id) {
        case (int)BLMiliBase.ActionType.IsDead:
            ATFIsDead=tick;
            break;
        case (int)BLMiliBase.ActionType.GameBegin:
            ATFGameBegin=tick;
            break;
        case (int)BLMiliBase.ActionType.Idle:
            ATFIdle=tick;
            break;
        case (int)BLMiliBase.ActionType.Dead:
            ATFDead=tick;
            break;
        default:
            return false;
        }
        return true;
    }

    /// <summary>
    /// Same id mapping, filling the reset forward fields that ResetAgent prefers over the typed
    /// hooks.
    /// </summary>
    public override bool SetResetForward(int id, ResetForward reset) {
        switch (id) {
        case (int)BLMiliBase.ActionType.IsDead:
            ARFIsDead=reset;
            break;
        case (int)BLMiliBase.ActionType.GameBegin:
            ARFGameBegin=reset;
            break;
        case (int)BLMiliBase.ActionType.Idle:
            ARFIdle=reset;
            break;
        case (int)BLMiliBase.ActionType.Dead:
            ARFDead=reset;
            break;
        default:
            return false;
        }
        return true;
    }

    /// <summary>
    /// Calls the base ReflectForwards once for each of the four actions, with a fixed number and
    /// that action's method-name suffix. A null target is ignored.
    /// </summary>
    public override void ReflectForwards(object target) {
        if (target==null) {
            return;
        }
        base.ReflectForwards(target, 40, "IsDeadAction");
        base.ReflectForwards(target, 20, "GameBeginAction");
        base.ReflectForwards(target, 27, "IdleAction");
        base.ReflectForwards(target, 16, "DeadAction");
    }

    /// <summary>
    /// Every forward field is handed by ref, so Resources.ClearDelegate can overwrite the stored
    /// delegate with respect to target.
    /// </summary>
    public override void ResetForwards(object target) {
        Resources.ClearDelegate(ref AIFIsDead, target);
        Resources.ClearDelegate(ref ATFIsDead, target);
        Resources.ClearDelegate(ref ARFIsDead, target);
        Resources.ClearDelegate(ref AIFGameBegin, target);
        Resources.ClearDelegate(ref ATFGameBegin, target);
        Resources.ClearDelegate(ref ARFGameBegin, target);
        Resources.ClearDelegate(ref AIFIdle, target);
        Resources.ClearDelegate(ref ATFIdle, target);
        Resources.ClearDelegate(ref ARFIdle, target);
        Resources.ClearDelegate(ref AIFDead, target);
        Resources.ClearDelegate(ref ATFDead, target);
        Resources.ClearDelegate(ref ARFDead, target);
    }

    // Root selector: the live branch first, the death branch when it fails.
    private BehaveResult Tick0(Tree sender)
    {
        // Reset0 returns at once without rst0, so the flag is set on every entry.
        rst0=true;
        SetActiveComponent(0);
        BehaveResult subResult;
        // Because idx0 survives between ticks, a tree that moved to the death branch keeps
        // entering it directly until that branch finishes.
        switch (idx0) {
        case 0: subResult=Tick1(sender); break;
        case 1: subResult=Tick6(sender); break;
        // Unreachable while idx0 is only changed here and in Reset0, which resets it as soon as it
        // reaches 2.
        default: Reset0(sender); return BehaveResult.Failure;
        }
        if (subResult==BehaveResult.Failure) {
            // Suppose IsDead succeeds: Tick2 turns that into Failure, Tick1 fails, and idx0
            // becomes 1. The recursion enters Tick6 in the same tick, so the death branch starts
            // without waiting a tick.
            idx0++;
            if (idx0>=2) {
                Reset0(sender);
                return BehaveResult.Failure;
            }
            return Tick0(sender);
        }
        if (subResult==BehaveResult.Success) {
            // Success from either branch resets the tree, so the next Tick starts at the live
            // branch.
            Reset0(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    private void Reset0(Tree sender)
    {
        // The guard limits each reset to once per activation, and nodes never ticked send no
        // ResetAgent.
        if (!rst0) {
            return;
        }
        idx0=0;
        // Both branches are reset, and the rst guard makes either call a no-op when that branch
        // never ran or was already reset.
        Reset1(sender);
        Reset6(sender);
        rst0=false;
    }

    // While the gate lives it stands; IsDead is checked again on every tick, so a Running Idle is left once it dies.
    private BehaveResult Tick1(Tree sender)
    {
        rst1=true;
        SetActiveComponent(1);
        // A Running check makes this sequence Running without reaching GameBegin or Idle on that
        // tick.
        switch (Tick2(sender)) {
        case BehaveResult.Failure:
            Reset1(sender);
            return BehaveResult.Failure;
        case BehaveResult.Running:
            return BehaveResult.Running;
        }
        // The nested sequence's result passes up unchanged. A Success is reset later by Reset0,
        // not here.
        return Tick3(sender);
    }
    private void Reset1(Tree sender)
    {
        if (!rst1) {
            return;
        }
        // Reverse order: the nested GameBegin and Idle sequence is reset before the IsDead check.
        Reset3(sender);
        Reset2(sender);
        rst1=false;
    }

    // Inverted IsDead: a live gate passes.
    private BehaveResult Tick2(Tree sender)
    {
        rst2=true;
        SetActiveComponent(2);
        // The call goes through sender, so the tree given to Tick chooses how the action reaches
        // the agent.
        BehaveResult subResult=sender.TickAgent((int)BLMiliBase.ActionType.IsDead, init2, sender, string.Empty, 0f);
        sender.LastTickedAction=40;
        // The flag stays false only while IsDead is Running, so its init step repeats after every
        // finished result.
        init2=!(subResult==BehaveResult.Running);
        // Inversion: IsDead Success becomes Failure and IsDead Failure becomes Success, while
        // Running passes through.
        if (subResult==BehaveResult.Success) {
            Reset2(sender);
            return BehaveResult.Failure;
        }
        if (subResult==BehaveResult.Failure) {
            Reset2(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    private void Reset2(Tree sender)
    {
        if (!rst2) {
            return;
        }
        // Setting the flag back means the next IsDead call here runs its init step.
        init2=true;
        sender.ResetAgent((int)BLMiliBase.ActionType.IsDead, sender, string.Empty, 0f);
        rst2=false;
    }

    // Idle starts once the battle has begun.
    private BehaveResult Tick3(Tree sender)
    {
        rst3=true;
        SetActiveComponent(3);
        // GameBegin has no cursor, so it is ticked again on every tick before Idle, even while
        // Idle is Running.
        switch (Tick4(sender)) {
        case BehaveResult.Failure:
            Reset3(sender);
            return BehaveResult.Failure;
        case BehaveResult.Running:
            return BehaveResult.Running;
        }
        // Idle is reached in the same tick GameBegin succeeds, and its result, Running included,
        // becomes this sequence's result.
        return Tick5(sender);
    }
    private void Reset3(Tree sender)
    {
        if (!rst3) {
            return;
        }
        // Idle is reset before GameBegin. When IsDead ends the live branch, this is how a Running
        // Idle receives its ResetAgent.
        Reset5(sender);
        Reset4(sender);
        rst3=false;
    }

    private BehaveResult Tick4(Tree sender)
    {
        rst4=true;
        SetActiveComponent(4);
        // GameBegin Running makes the whole tree Running, and IsDead is checked again first on the
        // next tick.
        BehaveResult subResult=sender.TickAgent((int)BLMiliBase.ActionType.GameBegin, init4, sender, string.Empty, 0f);
        sender.LastTickedAction=20;
        // GameBegin succeeds and is reset on the same call, so init4 is true again. Its init step
        // therefore runs on every tick that reaches it after that.
        init4=!(subResult==BehaveResult.Running);
        // A tick after the battle has begun: IsDead fails, so the check passes; GameBegin succeeds
        // and resets; Idle continues with init5 still false from its last Running.
        if (subResult==BehaveResult.Success) {
            Reset4(sender);
            return BehaveResult.Success;
        }
        if (subResult==BehaveResult.Failure) {
            Reset4(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    private void Reset4(Tree sender)
    {
        if (!rst4) {
            return;
        }
        init4=true;
        sender.ResetAgent((int)BLMiliBase.ActionType.GameBegin, sender, string.Empty, 0f);
        rst4=false;
    }

    private BehaveResult Tick5(Tree sender)
    {
        rst5=true;
        SetActiveComponent(5);
        // Idle's own flag, init5, keeps its init step from repeating while it keeps returning
        // Running across ticks.
        BehaveResult subResult=sender.TickAgent((int)BLMiliBase.ActionType.Idle, init5, sender, string.Empty, 0f);
        sender.LastTickedAction=27;
        init5=!(subResult==BehaveResult.Running);
        if (subResult==BehaveResult.Success) {
            Reset5(sender);
            return BehaveResult.Success;
        }
        // An Idle Failure fails the live branch, and the death branch is tried in the same tick,
        // where a still-live gate makes IsDead fail and the whole tree fail.
        if (subResult==BehaveResult.Failure) {
            Reset5(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    private void Reset5(Tree sender)
    {
        if (!rst5) {
            return;
        }
        init5=true;
        sender.ResetAgent((int)BLMiliBase.ActionType.Idle, sender, string.Empty, 0f);
        rst5=false;
    }

    // Death sequence: IsDead, then Dead, which keeps Running while the gate falls.
    private BehaveResult Tick6(Tree sender)
    {
        rst6=true;
        SetActiveComponent(6);
        BehaveResult subResult;
        // idx6 keeps progress across ticks, so once IsDead has succeeded here only Dead is ticked
        // until it finishes.
        switch (idx6) {
        case 0: subResult=Tick7(sender); break;
        case 1: subResult=Tick8(sender); break;
        // An out-of-range cursor counts as a finished sequence and succeeds.
        default: Reset6(sender); return BehaveResult.Success;
        }
        if (subResult==BehaveResult.Success) {
            // First tick: IsDead succeeds, idx6 becomes 1 and the recursion ticks Dead, which is
            // Running. Later ticks enter at Dead. Its Success takes idx6 to 2, resets the sequence
            // and returns Success.
            idx6++;
            if (idx6>=2) {
                Reset6(sender);
                return BehaveResult.Success;
            }
            return Tick6(sender);
        }
        if (subResult==BehaveResult.Failure) {
            // IsDead failing here fails the whole tree, because this is the selector's last child.
            Reset6(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    private void Reset6(Tree sender)
    {
        if (!rst6) {
            return;
        }
        idx6=0;
        Reset7(sender);
        Reset8(sender);
        rst6=false;
    }

    private BehaveResult Tick7(Tree sender)
    {
        rst7=true;
        SetActiveComponent(7);
        // Same action as Tick2 but not inverted, and with its own init7 flag, so the two leaves
        // start IsDead independently.
        BehaveResult subResult=sender.TickAgent((int)BLMiliBase.ActionType.IsDead, init7, sender, string.Empty, 0f);
        sender.LastTickedAction=40;
        init7=!(subResult==BehaveResult.Running);
        if (subResult==BehaveResult.Success) {
            Reset7(sender);
            return BehaveResult.Success;
        }
        if (subResult==BehaveResult.Failure) {
            Reset7(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    private void Reset7(Tree sender)
    {
        if (!rst7) {
            return;
        }
        init7=true;
        sender.ResetAgent((int)BLMiliBase.ActionType.IsDead, sender, string.Empty, 0f);
        rst7=false;
    }

    private BehaveResult Tick8(Tree sender)
    {
        rst8=true;
        SetActiveComponent(8);
        // init8 stays false while Dead is Running, so its init step runs once per pass through the
        // death branch.
        BehaveResult subResult=sender.TickAgent((int)BLMiliBase.ActionType.Dead, init8, sender, string.Empty, 0f);
        sender.LastTickedAction=16;
        init8=!(subResult==BehaveResult.Running);
        if (subResult==BehaveResult.Success) {
            Reset8(sender);
            return BehaveResult.Success;
        }
        if (subResult==BehaveResult.Failure) {
            Reset8(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    private void Reset8(Tree sender)
    {
        if (!rst8) {
            return;
        }
        // Clearing Dead sends ResetAgent for it, which ends in the agent's own Reset unless a
        // reset forward handled it.
        init8=true;
        sender.ResetAgent((int)BLMiliBase.ActionType.Dead, sender, string.Empty, 0f);
        rst8=false;
    }
}
