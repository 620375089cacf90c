/*
 * A one-action behaviour tree that runs action 89 through the sender tree on every tick and resets
 * that action once it finishes. Tick records the agent and data for the call, runs Tick0, then
 * clears them; a Reset that arrives mid-tick is deferred through resetRequest and replayed
 * afterwards. TickAgent and ResetAgent send id 89 to a registered forward delegate if one is set,
 * else to the SkillAction methods of a BAMiliBase_MiliBaseBehave agent, else to the agent's own
 * Tick or Reset. init0 marks the action's first tick and rst0 marks that a reset is still owed.
 */
using System;
using Behave.Runtime;

public class BTMiliBaseT18 : Tree {

    internal BTMiliBaseT18(IAgent agent, bool reflectAgent):base() {
        activeComponent=-1;
        activeID=-1;
        activeStringParameter=string.Empty;
        activeContext=BLMiliBase.ContextType.Unknown;
        lastTickedAction=BLMiliBase.ActionType.Unknown;
        lastTickedDecorator=BLMiliBase.DecoratorType.Unknown;
        init0=true;
        Core.Init();
        if (resetRequest) {
        }
        
        base.Init(agent);
        
        if (reflectAgent) {
            // Only the plain IAgent path reflects forwards; the typed-agent constructor passes
            // false, so its TickAgent calls fall back to the agent's InitSkillAction,
            // TickSkillAction and ResetSkillAction methods unless forwards are set some other way.
            ReflectForwards(agent);
        }
    }
    internal BTMiliBaseT18(IAgent agent):this(agent,true) {}
    
    internal BTMiliBaseT18(BAMiliBase_MiliBaseBehave agent):this(agent,false) {}
    private int activeComponent=-1;
    private int activeID=-1;
    private string activeStringParameter=string.Empty;
    private float activeFloatParameter;
    private IAgent activeAgent=null;
    private object activeData=null;
    private Tree activeReferenceTree=null;
    private BLMiliBase.ContextType activeContext=BLMiliBase.ContextType.Unknown;
    private float lastTickTime;
    private int lastTicked=0;
    private BLMiliBase.ActionType lastTickedAction=BLMiliBase.ActionType.Unknown;
    private BLMiliBase.DecoratorType lastTickedDecorator=BLMiliBase.DecoratorType.Unknown;
    private bool tickActive=false;
    private bool resetRequest=false;
    private bool init=false;
    private bool init0=true;
    private TickForward AIFSkill=null;
    private TickForward ATFSkill=null;
    private ResetForward ARFSkill=null;
    private bool rst0=false;
    // Auto-connection constructor
    internal BTMiliBaseT18() {
        Core.Init();
    }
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
    /// Both the action and decorator setters also write lastTicked, so LastTicked reports whichever
    /// of the two was set most recently.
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
    public override string Name { get { return "Trap"; }}
    public override string ToString() { return Name;}
    public override int ActiveComponent {get{return activeComponent;}}
    public override bool TickInit {get{return init;}}
    public override Tree ActiveReferenceTree {get{return activeReferenceTree;}}
    public override int DataSize { get {return 36; }}
    public override bool DebugAvailable {get{return false;}}
    public override byte[] AssetData {get{return null;}}
    public override bool Plugged {
        get {
            return true;
        }
        set {
            return;
        }
    }
    

    /// <summary>
    /// No component here refers to another tree, so every id, including 0, leaves
    /// activeReferenceTree null.
    /// </summary>
    private void SetActiveComponent(int id) {
        activeComponent=id;
        switch (id) {
        default:
            activeReferenceTree=null;
            break;
        }
    }
    public override BehaveResult Tick(IAgent agent, Tree sender, object data) {
        tickActive=true;
        activeAgent=agent;
        activeData=data;
        lastTickTime=Resources.Time;
        BehaveResult result;
        result=Tick0(sender);
        activeData=null;
        activeAgent=null;
        tickActive=false;
        // Set by a Reset call made while tickActive was true, and replayed here only after the
        // tick state has been cleared.
        if (resetRequest) {
            Reset(agent,sender,data);
        }
        return result;
    }
    
    public override void Reset(IAgent agent, Tree sender, object data) {
        // A reset during a tick would overwrite activeAgent and activeData while Tick0 is still
        // using them, so it is only flagged here and carried out when Tick finishes.
        if (tickActive) {
            resetRequest=true;
            return;
        }
        resetRequest=false;
        activeAgent=agent;
        activeData=data;
        Reset0(sender);
        activeData=null;
        activeAgent=null;
        // Reset0 runs before these are cleared, so it still sees the old context while resetting
        // the action.
        lastTickedAction=BLMiliBase.ActionType.Unknown;
        lastTickedDecorator=BLMiliBase.DecoratorType.Unknown;
        activeContext=BLMiliBase.ContextType.Unknown;
    }
    
    /// <summary>
    /// Fields set at the start hold the current call's id and parameters while it runs, then go
    /// back to -1, empty and zero before returning.
    /// </summary>
    public override BehaveResult TickAgent(int id,bool init, Tree sender, string stringParameter, float floatParameter){
        BehaveResult result=BehaveResult.Success;
        activeID=id;
        this.init=init;
        activeStringParameter=stringParameter;
        activeFloatParameter=floatParameter;
        switch (id) {
            case 89:
                // When the init step fails, the break ends the switch at once, so the tick step is
                // skipped and the result is Failure.
                if (init) {
                    // Invoke initForward
                    if (AIFSkill!=null) {
                        if (AIFSkill.Invoke(sender)==BehaveResult.Failure) {result=BehaveResult.Failure; break;}
                    } else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
                        if (((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitSkillAction(sender)==BehaveResult.Failure) {result=BehaveResult.Failure; break;}
                    }
                }
                // Invoke tickForward
                if (ATFSkill!=null) {
                    result=ATFSkill.Invoke(sender);
                    break;
                } else {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
                        result=((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickSkillAction(sender);
                        break;
                    }
                }
                // Reached only when no tick forward is set and the agent is not a
                // BAMiliBase_MiliBaseBehave, so the agent's generic Tick handles the action.
                result=sender.ActiveAgent.Tick(sender);
                break;
            default:
                Resources.LogError("Tree evaluation error: Invalid ID: "+id);
                result=BehaveResult.Failure;
                break;
        }
        activeID=-1;
        activeStringParameter=string.Empty;
        activeFloatParameter=0f;
        return result;
    }
    
    public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter){
        activeID=id;
        activeStringParameter=stringParameter;
        activeFloatParameter=floatParameter;
        switch (id) {
            case 89:
                // A reset forward replaces all other reset handling: it returns early and skips
                // the agent's generic Reset. Without one, a typed agent gets ResetSkillAction and
                // then the generic Reset below.
                if (ARFSkill!=null) {
                    // Invoke resetForward
                    ARFSkill.Invoke(sender);
                    activeID=-1;
                    return;
                } else {
                    if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
                        ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetSkillAction(sender);
                    }
                }
                break;
        }
        // Also reached for any id other than 89, which only resets the agent.
        sender.ActiveAgent.Reset(sender);
        activeID=-1;
        activeStringParameter=string.Empty;
        activeFloatParameter=0f;
    }
    
    /// <summary>
    /// Only id 89 can hold a forward; any other id returns false and leaves the stored delegates
    /// unchanged. The same holds for the tick and reset setters below.
    /// </summary>
    public override bool SetInitForward(int id, TickForward init) {
        switch (id) {
        case 89:
            AIFSkill=init;
            break;
        default:
            return false;
        }
        return true;
    }
    
    public override bool SetTickForward(int id, TickForward tick) {
        switch (id) {
        case 89:
            ATFSkill=tick;
            break;
        default:
            return false;
        }
        return true;
    }
    
    public override bool SetResetForward(int id, ResetForward reset) {
        switch (id) {
        case 89:
            ARFSkill=reset;
            break;
        default:
            return false;
        }
        return true;
    }
    
    public override void ReflectForwards(object target) {
        // A null target returns before the base reflection is reached, so no forwards are set.
        if (target==null) {
            return;
        }
        base.ReflectForwards(target, 89, "SkillAction");
    }
    
    public override void ResetForwards(object target) {
        Resources.ClearDelegate(ref AIFSkill, target);
        Resources.ClearDelegate(ref ATFSkill, target);
        Resources.ClearDelegate(ref ARFSkill, target);
    }
    
    // Index 0
    private BehaveResult Tick0(Tree sender)
    {
        // Marking rst0 before the tick means Reset0 will reset the action even if the tick ends by
        // Running and a reset comes later from outside.
        rst0=true;
        SetActiveComponent(0);
        // init0 is true on the first tick after construction or a reset, which makes TickAgent run
        // the init step first.
        BehaveResult subResult=sender.TickAgent(89, init0, sender, string.Empty, 0f);
        sender.LastTickedAction=89;
        // For example, Running sets init0 to false, so the next tick skips init; Success or
        // Failure sets it true, and Reset0 below also sets it true.
        init0=!(subResult==BehaveResult.Running);
        if (subResult==BehaveResult.Success) {
            // A finished action is reset right away, so the next tick starts it fresh with init.
            Reset0(sender);
            return BehaveResult.Success;
        }
        if (subResult==BehaveResult.Failure) {
            Reset0(sender);
            return BehaveResult.Failure;
        }
        // A Running result leaves rst0 true, so a later Reset still reaches the action's reset
        // handler.
        return BehaveResult.Running;
    }
    private void Reset0(Tree sender)
    {
        // Without this guard, resets with no tick since the last one would call the action's reset
        // handler again; rst0 limits it to once per run.
        if (!rst0) {
            return;
        }
        init0=true;
        sender.ResetAgent(89, sender, string.Empty, 0f);
        rst0=false;
    }
}
