/*
 * Runs a small behaviour tree for one agent and sends each action leaf either to a delegate
 * registered for that action or to the agent itself. Tick drives a root selector (Tick0). The
 * selector first tries a two-step sequence (Tick2: the IsShowFinish check, then the Show action).
 * If that sequence fails, it falls back to ticking the nested BTMiliBaseT1 instance. The action
 * leaves call TickAgent and ResetAgent on the sender tree, which pick the init, tick or reset
 * delegate stored through the SetXForward methods or ReflectForwards, or else hand the call to the
 * sender's ActiveAgent. Node progress is kept in the idx, init and rst fields between ticks, so a
 * Running node is resumed rather than restarted, and a Reset asked for during a tick is held until
 * Tick finishes.
 */
using Behave.Runtime;
/// <summary>
/// Node progress (idx0, idx2, init3, init4 and the rst flags) lives in instance fields, so one
/// instance tracks a single run of the tree; ticking the same instance for several agents would mix
/// their progress.
/// </summary>
public class BTMiliBaseT2 : Tree
{
   private float activeFloatParameter = 0.0f;
   /// <summary>
   /// Set only for the span of Tick or Reset and put back to null before either returns, so
   /// ActiveAgent and ActiveData read null between calls.
   /// </summary>
   private IAgent activeAgent = null;
   private object activeData = null;
   /// <summary>
   /// Chosen by SetActiveComponent on every node entry and not cleared when Tick returns, so it
   /// still names the reference tree of the last node entered (ref1 after node 1, otherwise null).
   /// </summary>
   private Tree activeReferenceTree = null;
   private float lastTickTime = 0.0f;
   /// <summary>
   /// Written by both the LastTickedAction and LastTickedDecorator setters, so it holds whichever
   /// id was written most recently; Reset clears the typed fields but leaves this one as it is.
   /// </summary>
   private int lastTicked = 0;
   /// <summary>
   /// True only while Tick is inside Tick0; Reset reads it to decide whether it must hold off and
   /// only raise resetRequest.
   /// </summary>
   private bool tickActive = false;
   /// <summary>
   /// Raised by a Reset call that arrives while a tick is running; Tick checks it after tickActive
   /// drops back to false and then performs the held-back reset.
   /// </summary>
   private bool resetRequest = false;
   /// <summary>
   /// Holds the init flag of the latest TickAgent call and is exposed through TickInit; TickAgent
   /// does not clear it on exit, so it keeps the last value between calls.
   /// </summary>
   private bool init = false;
   /// <summary>
   /// Every action has three delegate slots. The AIF slot is run when TickAgent gets init true, the
   /// ATF slot replaces the agent's Tick, and the ARF slot replaces the agent's Reset. A slot left
   /// null makes TickAgent or ResetAgent fall back to sender.ActiveAgent.
   /// </summary>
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
   private TickForward AIFIsShowFinish;
   private TickForward ATFIsShowFinish;
   private ResetForward ARFIsShowFinish;
   private TickForward AIFShow;
   private TickForward ATFShow;
   private ResetForward ARFShow;
   /// <summary>
   /// Stays -1 until the first node is entered; after that it keeps the number of the last node
   /// entered (0 root selector, 1 reference tree, 2 sequence, 3 and 4 action leaves).
   /// </summary>
   private int activeComponent = -1;
   /// <summary>
   /// -1 whenever neither TickAgent nor ResetAgent is running; during those calls it holds the
   /// action id being served.
   /// </summary>
   private int activeID = -1;
   private string activeStringParameter = string.Empty;
   /// <summary>
   /// Stored as the enum but read and written as int through ActiveContext; Reset puts it back to
   /// Unknown.
   /// </summary>
   private BLMiliBase.ContextType activeContext = BLMiliBase.ContextType.Unknown;
   private BLMiliBase.ActionType lastTickedAction = BLMiliBase.ActionType.Unknown;
   private BLMiliBase.DecoratorType lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
   /// <summary>
   /// Nested tree ticked by node 1. It is built with its parameterless constructor, so no agent is
   /// bound and no forwards are reflected on it here; it receives the sender's agent and data on
   /// each Tick1 call.
   /// </summary>
   private BTMiliBaseT1 ref1 = new BTMiliBaseT1();

   internal
   BTMiliBaseT2(IAgent agent, bool reflectAgent)
   {
      // Core.Init runs before Init(agent) so that the runtime core is initialised before the agent
      // is bound.
      Core.Init();

      Init(agent);

      // With reflectAgent true, the agent object is passed to ReflectForwards so forwards can be
      // bound from it. With false, every slot stays null until set through the SetXForward
      // methods, and all actions go to the agent's own Tick and Reset.
      if (reflectAgent == true)
      {
         ReflectForwards(agent);
      }
   }

   /// <summary>
   /// Shorthand that always reflects forwards from the agent.
   /// </summary>
   internal
   BTMiliBaseT2(IAgent agent) : this(agent, true)
   {
   }

   /// <summary>
   /// Only initialises the core: no agent is bound and no forwards are reflected, which is how ref1
   /// is built.
   /// </summary>
   internal
   BTMiliBaseT2()
   {
      Core.Init();
   }

   /// <summary>
   /// The enum whose values are the action ids switched on in TickAgent, ResetAgent and the
   /// SetXForward methods.
   /// </summary>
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
         return this.tickActive;
      }
   }

   public override int ActiveContext
   {
      get
      {
         return (int)this.activeContext;
      }
      set
      {
         this.activeContext = (BLMiliBase.ContextType)value;
      }
   }

   /// <summary>
   /// A fixed value; nothing in this class reads it.
   /// </summary>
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

   /// <summary>
   /// The setter also writes lastTicked. For example, after LastTickedAction is set to the
   /// ShowAction id, LastTicked returns that same int until a decorator id is written.
   /// </summary>
   public override int LastTickedAction
   {
      get
      {
         return (int)this.lastTickedAction;
      }
      set
      {
         this.lastTickedAction = (BLMiliBase.ActionType)value;
         this.lastTicked = value;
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
         this.lastTickedDecorator = (BLMiliBase.DecoratorType)value;
         this.lastTicked = value;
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
         return "Army/AutoNPC";
      }
   }

   /// <summary>
   /// Returns the fixed Name string.
   /// </summary>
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
         return 591;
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

   /// <summary>
   /// Always reports true; the setter discards the value it is given.
   /// </summary>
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
   /// Called at the start of each node's tick with that node's number. Only node 1 has a reference
   /// tree, so only id 1 sets activeReferenceTree to ref1, and every other id sets it to null.
   /// </summary>
   private void SetActiveComponent(int id)
   {
      activeComponent = id;

      switch (id)
      {
         case 1:
            activeReferenceTree = ref1;
            break;
         default:
            activeReferenceTree = null;
            break;
      }
   }

   /// <summary>
   /// Sets the per-call state, evaluates the root selector, then clears the agent and data. Any
   /// Reset that was asked for meanwhile runs only after tickActive is false again, because
   /// otherwise Reset would just raise the flag once more.
   /// </summary>
   public override BehaveResult Tick(IAgent agent, Tree sender, object data)
   {
      tickActive = true;
      activeAgent = agent;
      activeData = data;
      // Stamps the start time of this tick, which LastTickTime then reports.
      lastTickTime = Behave.Runtime.Resources.Time;

      // The incoming sender, not this instance, is passed down, so the action leaves call
      // TickAgent, ResetAgent and LastTickedAction on that sender tree.
      BehaveResult treeResult = Tick0(sender);
      activeData = null;
      activeAgent = null;

      tickActive = false;

      // Example: an action's tick delegate calls Reset during Tick0. Reset only sets resetRequest
      // and returns; once Tick0 finishes, this branch calls Reset with the same agent, sender and
      // data, and Reset0 then clears the node progress.
      if (resetRequest == true)
      {
         Reset(agent, sender, data);
      }

      // The result of this tick is still returned even if a reset ran after it.
      return treeResult;
   }

   /// <summary>
   /// Clears the tree's node progress for the agent. If a tick is in progress, it only records the
   /// request so the node fields are not cleared while Tick0 is still walking them.
   /// </summary>
   public override void Reset(IAgent agent, Tree sender, object data)
   {
      if (tickActive == true)
      {
         resetRequest = true;
         return;
      }

      resetRequest = false;

      activeAgent = agent;
      activeData = data;
      // Reset0 does nothing unless the root was ticked since the last reset, so calling Reset
      // twice in a row is harmless.
      Reset0(sender);
      activeData = null;
      activeAgent = null;
      // The last ticked action, decorator and context go back to Unknown; the int lastTicked and
      // lastTickTime are not cleared.
      lastTickedAction = BLMiliBase.ActionType.Unknown;
      lastTickedDecorator = BLMiliBase.DecoratorType.Unknown;
      activeContext = BLMiliBase.ContextType.Unknown;
   }

   /// <summary>
   /// Runs one action leaf. When init is true, a registered init delegate that returns Failure ends
   /// the call with Failure and the tick step is skipped. Any other init result lets the call go on
   /// to the tick delegate or, if none is set, to sender.ActiveAgent.Tick.
   /// </summary>
   public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter)
   {
      BehaveResult result = BehaveResult.Success;
      activeID = id;
      this.init = init;
      activeStringParameter = stringParameter;
      // The string and float parameters are exposed through ActiveStringParameter and
      // ActiveFloatParameter only while this call runs.
      activeFloatParameter = floatParameter;

      switch (id)
      {
         // Every case below has the same shape and differs only in which AIF and ATF slots it
         // reads.
         case (int)BLMiliBase.ActionType.MoveAction:
            // Example: on the first tick of a run, Tick3 passes init true. If AIFIsShowFinish
            // returns Failure, the result is Failure without ATFIsShowFinish or the agent being
            // called, and the sequence in Tick2 then fails.
            if (init == true && AIFMove != null && AIFMove(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFMove != null)
            {
               result = ATFMove(sender);
            }
            else
            {
               // Fallback when no tick delegate is set. When the sender is this instance,
               // ActiveAgent is the agent stored by Tick, so this only works while Tick is
               // running.
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.FollowAction:
            if (init == true && AIFFollow != null && AIFFollow(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFFollow != null)
            {
               result = ATFFollow(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.PatrolAction:
            if (init == true && AIFPatrol != null && AIFPatrol(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFPatrol != null)
            {
               result = ATFPatrol(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.IdleAction:
            if (init == true && AIFIdle != null && AIFIdle(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFIdle != null)
            {
               result = ATFIdle(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.IsTargetCanAttackAction:
            if (init == true && AIFIsTargetCanAttack != null && AIFIsTargetCanAttack(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFIsTargetCanAttack != null)
            {
               result = ATFIsTargetCanAttack(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.UpdateTargetPosAction:
            if (init == true && AIFUpdateTargetPos != null && AIFUpdateTargetPos(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFUpdateTargetPos != null)
            {
               result = ATFUpdateTargetPos(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.hasNextPatrolPointAction:
            if (init == true && AIFhasNextPatrolPoint != null && AIFhasNextPatrolPoint(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFhasNextPatrolPoint != null)
            {
               result = ATFhasNextPatrolPoint(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.IsPatrolCompleteAction:
            if (init == true && AIFIsPatrolComplete != null && AIFIsPatrolComplete(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFIsPatrolComplete != null)
            {
               result = ATFIsPatrolComplete(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.UpdateFollowPosAction:
            if (init == true && AIFUpdateFollowPos != null && AIFUpdateFollowPos(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFUpdateFollowPos != null)
            {
               result = ATFUpdateFollowPos(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.FollowOffsetAction:
            if (init == true && AIFFollowOffset != null && AIFFollowOffset(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFFollowOffset != null)
            {
               result = ATFFollowOffset(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.IsPatrolCompleteHideAction:
            if (init == true && AIFIsPatrolCompleteHide != null && AIFIsPatrolCompleteHide(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFIsPatrolCompleteHide != null)
            {
               result = ATFIsPatrolCompleteHide(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.HideAction:
            if (init == true && AIFHide != null && AIFHide(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFHide != null)
            {
               result = ATFHide(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.IsSelfSideNotCurrentAction:
            if (init == true && AIFIsSelfSideNotCurrent != null && AIFIsSelfSideNotCurrent(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFIsSelfSideNotCurrent != null)
            {
               result = ATFIsSelfSideNotCurrent(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.HasAttackSkillAction:
            if (init == true && AIFHasAttackSkill != null && AIFHasAttackSkill(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFHasAttackSkill != null)
            {
               result = ATFHasAttackSkill(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.IsShowFinishAction:
            if (init == true && AIFIsShowFinish != null && AIFIsShowFinish(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFIsShowFinish != null)
            {
               result = ATFIsShowFinish(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.IsInAttackRangeAction:
            if (init == true && AIFIsInAttackRange != null && AIFIsInAttackRange(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFIsInAttackRange != null)
            {
               result = ATFIsInAttackRange(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.AttackCastAction:
            if (init == true && AIFAttackCast != null && AIFAttackCast(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFAttackCast != null)
            {
               result = ATFAttackCast(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.AttackBeforeAction:
            if (init == true && AIFAttackBefore != null && AIFAttackBefore(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFAttackBefore != null)
            {
               result = ATFAttackBefore(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.IsHoldAction:
            if (init == true && AIFIsHold != null && AIFIsHold(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFIsHold != null)
            {
               result = ATFIsHold(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.ChangeTargetAction:
            if (init == true && AIFChangeTarget != null && AIFChangeTarget(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFChangeTarget != null)
            {
               result = ATFChangeTarget(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.IsCurrentPatrolPosCompleteAction:
            if (init == true && AIFIsCurrentPatrolPosComplete != null && AIFIsCurrentPatrolPosComplete(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFIsCurrentPatrolPosComplete != null)
            {
               result = ATFIsCurrentPatrolPosComplete(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.SelectTargetAction:
            if (init == true && AIFSelectTarget != null && AIFSelectTarget(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFSelectTarget != null)
            {
               result = ATFSelectTarget(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.MoveToAttackAction:
            if (init == true && AIFMoveToAttack != null && AIFMoveToAttack(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFMoveToAttack != null)
            {
               result = ATFMoveToAttack(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.NeedPatrolAction:
            if (init == true && AIFNeedPatrol != null && AIFNeedPatrol(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFNeedPatrol != null)
            {
               result = ATFNeedPatrol(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.PatrolStayTimeOverAction:
            if (init == true && AIFPatrolStayTimeOver != null && AIFPatrolStayTimeOver(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFPatrolStayTimeOver != null)
            {
               result = ATFPatrolStayTimeOver(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.SetNextPatrolPosAction:
            if (init == true && AIFSetNextPatrolPos != null && AIFSetNextPatrolPos(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFSetNextPatrolPos != null)
            {
               result = ATFSetNextPatrolPos(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.SetAttackerAction:
            if (init == true && AIFSetAttacker != null && AIFSetAttacker(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFSetAttacker != null)
            {
               result = ATFSetAttacker(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.NeedFollowAction:
            if (init == true && AIFNeedFollow != null && AIFNeedFollow(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFNeedFollow != null)
            {
               result = ATFNeedFollow(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         case (int)BLMiliBase.ActionType.ShowAction:
            if (init == true && AIFShow != null && AIFShow(sender) == BehaveResult.Failure)
            {
               result = BehaveResult.Failure;
               break;
            }

            if (ATFShow != null)
            {
               result = ATFShow(sender);
            }
            else
            {
               result = sender.ActiveAgent.Tick(sender);
            }
            break;
         // An id outside this tree's action set is logged and treated as a Failure of the leaf.
         default:
            Resources.LogError("Tree evaluation error: Invalid ID: " + id);
            result = BehaveResult.Failure;
            break;
      }

      // Clears the per-call values on every path, including the Failure breaks above, so ActiveID
      // reads -1 again once the call returns.
      activeID = -1;
      activeStringParameter = string.Empty;
      activeFloatParameter = 0.0f;

      return result;
   }

   /// <summary>
   /// Resets one action leaf. A registered reset delegate handles it and returns early. Without
   /// one, and also for any id not listed (the switch has no default), the call falls through to
   /// sender.ActiveAgent.Reset.
   /// </summary>
   public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter)
   {
      activeID = id;
      activeStringParameter = stringParameter;
      activeFloatParameter = floatParameter;

      switch (id)
      {
         case (int)BLMiliBase.ActionType.MoveAction:
            // The delegate path returns here, before the shared cleanup at the end of the method,
            // so this path clears only activeID.
            if (ARFMove != null)
            {
               ARFMove(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.FollowAction:
            if (ARFFollow != null)
            {
               ARFFollow(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.PatrolAction:
            if (ARFPatrol != null)
            {
               ARFPatrol(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.IdleAction:
            if (ARFIdle != null)
            {
               ARFIdle(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.IsTargetCanAttackAction:
            if (ARFIsTargetCanAttack != null)
            {
               ARFIsTargetCanAttack(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.UpdateTargetPosAction:
            if (ARFUpdateTargetPos != null)
            {
               ARFUpdateTargetPos(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.hasNextPatrolPointAction:
            if (ARFhasNextPatrolPoint != null)
            {
               ARFhasNextPatrolPoint(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.IsPatrolCompleteAction:
            if (ARFIsPatrolComplete != null)
            {
               ARFIsPatrolComplete(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.UpdateFollowPosAction:
            if (ARFUpdateFollowPos != null)
            {
               ARFUpdateFollowPos(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.FollowOffsetAction:
            if (ARFFollowOffset != null)
            {
               ARFFollowOffset(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.IsPatrolCompleteHideAction:
            if (ARFIsPatrolCompleteHide != null)
            {
               ARFIsPatrolCompleteHide(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.HideAction:
            if (ARFHide != null)
            {
               ARFHide(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.IsSelfSideNotCurrentAction:
            if (ARFIsSelfSideNotCurrent != null)
            {
               ARFIsSelfSideNotCurrent(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.HasAttackSkillAction:
            if (ARFHasAttackSkill != null)
            {
               ARFHasAttackSkill(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.IsShowFinishAction:
            if (ARFIsShowFinish != null)
            {
               ARFIsShowFinish(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.IsInAttackRangeAction:
            if (ARFIsInAttackRange != null)
            {
               ARFIsInAttackRange(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.AttackCastAction:
            if (ARFAttackCast != null)
            {
               ARFAttackCast(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.AttackBeforeAction:
            if (ARFAttackBefore != null)
            {
               ARFAttackBefore(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.IsHoldAction:
            if (ARFIsHold != null)
            {
               ARFIsHold(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.ChangeTargetAction:
            if (ARFChangeTarget != null)
            {
               ARFChangeTarget(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.IsCurrentPatrolPosCompleteAction:
            if (ARFIsCurrentPatrolPosComplete != null)
            {
               ARFIsCurrentPatrolPosComplete(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.SelectTargetAction:
            if (ARFSelectTarget != null)
            {
               ARFSelectTarget(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.MoveToAttackAction:
            if (ARFMoveToAttack != null)
            {
               ARFMoveToAttack(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.NeedPatrolAction:
            if (ARFNeedPatrol != null)
            {
               ARFNeedPatrol(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.PatrolStayTimeOverAction:
            if (ARFPatrolStayTimeOver != null)
            {
               ARFPatrolStayTimeOver(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.SetNextPatrolPosAction:
            if (ARFSetNextPatrolPos != null)
            {
               ARFSetNextPatrolPos(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.SetAttackerAction:
            if (ARFSetAttacker != null)
            {
               ARFSetAttacker(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.NeedFollowAction:
            if (ARFNeedFollow != null)
            {
               ARFNeedFollow(sender);
               activeID = -1;
               return;
            }
            break;
         case (int)BLMiliBase.ActionType.ShowAction:
            if (ARFShow != null)
            {
               ARFShow(sender);
               activeID = -1;
               return;
            }
            break;
      }

      // Reached when no reset delegate was set for the id or the id is not one of this tree's
      // actions; unlike TickAgent, no error is logged for an unknown id.
      sender.ActiveAgent.Reset(sender);
      activeID = -1;
      activeStringParameter = string.Empty;
      activeFloatParameter = 0.0f;
   }

   /// <summary>
   /// Stores the init delegate for one action id and returns true. A null delegate empties the slot
   /// so TickAgent skips the init check for that action. An id outside the action set changes
   /// nothing and returns false.
   /// </summary>
   public override bool SetInitForward(int id, TickForward init)
   {
      switch (id)
      {
         case (int)BLMiliBase.ActionType.MoveAction:
            AIFMove = init;
            break;
         case (int)BLMiliBase.ActionType.FollowAction:
            AIFFollow = init;
            break;
         case (int)BLMiliBase.ActionType.PatrolAction:
            AIFPatrol = init;
            break;
         case (int)BLMiliBase.ActionType.IdleAction:
            AIFIdle = init;
            break;
         case (int)BLMiliBase.ActionType.IsTargetCanAttackAction:
            AIFIsTargetCanAttack = init;
            break;
         case (int)BLMiliBase.ActionType.UpdateTargetPosAction:
            AIFUpdateTargetPos = init;
            break;
         case (int)BLMiliBase.ActionType.hasNextPatrolPointAction:
            AIFhasNextPatrolPoint = init;
            break;
         case (int)BLMiliBase.ActionType.IsPatrolCompleteAction:
            AIFIsPatrolComplete = init;
            break;
         case (int)BLMiliBase.ActionType.UpdateFollowPosAction:
            AIFUpdateFollowPos = init;
            break;
         case (int)BLMiliBase.ActionType.FollowOffsetAction:
            AIFFollowOffset = init;
            break;
         case (int)BLMiliBase.ActionType.IsPatrolCompleteHideAction:
            AIFIsPatrolCompleteHide = init;
            break;
         case (int)BLMiliBase.ActionType.HideAction:
            AIFHide = init;
            break;
         case (int)BLMiliBase.ActionType.IsSelfSideNotCurrentAction:
            AIFIsSelfSideNotCurrent = init;
            break;
         case (int)BLMiliBase.ActionType.HasAttackSkillAction:
            AIFHasAttackSkill = init;
            break;
         case (int)BLMiliBase.ActionType.IsShowFinishAction:
            AIFIsShowFinish = init;
            break;
         case (int)BLMiliBase.ActionType.IsInAttackRangeAction:
            AIFIsInAttackRange = init;
            break;
         case (int)BLMiliBase.ActionType.AttackCastAction:
            AIFAttackCast = init;
            break;
         case (int)BLMiliBase.ActionType.AttackBeforeAction:
            AIFAttackBefore = init;
            break;
         case (int)BLMiliBase.ActionType.IsHoldAction:
            AIFIsHold = init;
            break;
         case (int)BLMiliBase.ActionType.ChangeTargetAction:
            AIFChangeTarget = init;
            break;
         case (int)BLMiliBase.ActionType.IsCurrentPatrolPosCompleteAction:
            AIFIsCurrentPatrolPosComplete = init;
            break;
         case (int)BLMiliBase.ActionType.SelectTargetAction:
            AIFSelectTarget = init;
            break;
         case (int)BLMiliBase.ActionType.MoveToAttackAction:
            AIFMoveToAttack = init;
            break;
         case (int)BLMiliBase.ActionType.NeedPatrolAction:
            AIFNeedPatrol = init;
            break;
         case (int)BLMiliBase.ActionType.PatrolStayTimeOverAction:
            AIFPatrolStayTimeOver = init;
            break;
         case (int)BLMiliBase.ActionType.SetNextPatrolPosAction:
            AIFSetNextPatrolPos = init;
            break;
         case (int)BLMiliBase.ActionType.SetAttackerAction:
            AIFSetAttacker = init;
            break;
         case (int)BLMiliBase.ActionType.NeedFollowAction:
            AIFNeedFollow = init;
            break;
         case (int)BLMiliBase.ActionType.ShowAction:
            AIFShow = init;
            break;
         // Signals to the caller that this tree has no slot for the id.
         default:
            return false;
      }

      return true;
   }

   /// <summary>
   /// Same pattern as SetInitForward, but for the tick slot that replaces the agent's Tick in
   /// TickAgent.
   /// </summary>
   public override bool SetTickForward(int id, TickForward tick)
   {
      switch (id)
      {
         case (int)BLMiliBase.ActionType.MoveAction:
            ATFMove = tick;
            break;
         case (int)BLMiliBase.ActionType.FollowAction:
            ATFFollow = tick;
            break;
         case (int)BLMiliBase.ActionType.PatrolAction:
            ATFPatrol = tick;
            break;
         case (int)BLMiliBase.ActionType.IdleAction:
            ATFIdle = tick;
            break;
         case (int)BLMiliBase.ActionType.IsTargetCanAttackAction:
            ATFIsTargetCanAttack = tick;
            break;
         case (int)BLMiliBase.ActionType.UpdateTargetPosAction:
            ATFUpdateTargetPos = tick;
            break;
         case (int)BLMiliBase.ActionType.hasNextPatrolPointAction:
            ATFhasNextPatrolPoint = tick;
            break;
         case (int)BLMiliBase.ActionType.IsPatrolCompleteAction:
            ATFIsPatrolComplete = tick;
            break;
         case (int)BLMiliBase.ActionType.UpdateFollowPosAction:
            ATFUpdateFollowPos = tick;
            break;
         case (int)BLMiliBase.ActionType.FollowOffsetAction:
            ATFFollowOffset = tick;
            break;
         case (int)BLMiliBase.ActionType.IsPatrolCompleteHideAction:
            ATFIsPatrolCompleteHide = tick;
            break;
         case (int)BLMiliBase.ActionType.HideAction:
            ATFHide = tick;
            break;
         case (int)BLMiliBase.ActionType.IsSelfSideNotCurrentAction:
            ATFIsSelfSideNotCurrent = tick;
            break;
         case (int)BLMiliBase.ActionType.HasAttackSkillAction:
            ATFHasAttackSkill = tick;
            break;
         case (int)BLMiliBase.ActionType.IsShowFinishAction:
            ATFIsShowFinish = tick;
            break;
         case (int)BLMiliBase.ActionType.IsInAttackRangeAction:
            ATFIsInAttackRange = tick;
            break;
         case (int)BLMiliBase.ActionType.AttackCastAction:
            ATFAttackCast = tick;
            break;
         case (int)BLMiliBase.ActionType.AttackBeforeAction:
            ATFAttackBefore = tick;
            break;
         case (int)BLMiliBase.ActionType.IsHoldAction:
            ATFIsHold = tick;
            break;
         case (int)BLMiliBase.ActionType.ChangeTargetAction:
            ATFChangeTarget = tick;
            break;
         case (int)BLMiliBase.ActionType.IsCurrentPatrolPosCompleteAction:
            ATFIsCurrentPatrolPosComplete = tick;
            break;
         case (int)BLMiliBase.ActionType.SelectTargetAction:
            ATFSelectTarget = tick;
            break;
         case (int)BLMiliBase.ActionType.MoveToAttackAction:
            ATFMoveToAttack = tick;
            break;
         case (int)BLMiliBase.ActionType.NeedPatrolAction:
            ATFNeedPatrol = tick;
            break;
         case (int)BLMiliBase.ActionType.PatrolStayTimeOverAction:
            ATFPatrolStayTimeOver = tick;
            break;
         case (int)BLMiliBase.ActionType.SetNextPatrolPosAction:
            ATFSetNextPatrolPos = tick;
            break;
         case (int)BLMiliBase.ActionType.SetAttackerAction:
            ATFSetAttacker = tick;
            break;
         case (int)BLMiliBase.ActionType.NeedFollowAction:
            ATFNeedFollow = tick;
            break;
         case (int)BLMiliBase.ActionType.ShowAction:
            ATFShow = tick;
            break;
         default:
            return false;
      }

      return true;
   }

   /// <summary>
   /// Same pattern for the reset slot read by ResetAgent; a null value restores the fallback to the
   /// agent's Reset.
   /// </summary>
   public override bool SetResetForward(int id, ResetForward reset)
   {
      switch (id)
      {
         case (int)BLMiliBase.ActionType.MoveAction:
            ARFMove = reset;
            break;
         case (int)BLMiliBase.ActionType.FollowAction:
            ARFFollow = reset;
            break;
         case (int)BLMiliBase.ActionType.PatrolAction:
            ARFPatrol = reset;
            break;
         case (int)BLMiliBase.ActionType.IdleAction:
            ARFIdle = reset;
            break;
         case (int)BLMiliBase.ActionType.IsTargetCanAttackAction:
            ARFIsTargetCanAttack = reset;
            break;
         case (int)BLMiliBase.ActionType.UpdateTargetPosAction:
            ARFUpdateTargetPos = reset;
            break;
         case (int)BLMiliBase.ActionType.hasNextPatrolPointAction:
            ARFhasNextPatrolPoint = reset;
            break;
         case (int)BLMiliBase.ActionType.IsPatrolCompleteAction:
            ARFIsPatrolComplete = reset;
            break;
         case (int)BLMiliBase.ActionType.UpdateFollowPosAction:
            ARFUpdateFollowPos = reset;
            break;
         case (int)BLMiliBase.ActionType.FollowOffsetAction:
            ARFFollowOffset = reset;
            break;
         case (int)BLMiliBase.ActionType.IsPatrolCompleteHideAction:
            ARFIsPatrolCompleteHide = reset;
            break;
         case (int)BLMiliBase.ActionType.HideAction:
            ARFHide = reset;
            break;
         case (int)BLMiliBase.ActionType.IsSelfSideNotCurrentAction:
            ARFIsSelfSideNotCurrent = reset;
            break;
         case (int)BLMiliBase.ActionType.HasAttackSkillAction:
            ARFHasAttackSkill = reset;
            break;
         case (int)BLMiliBase.ActionType.IsShowFinishAction:
            ARFIsShowFinish = reset;
            break;
         case (int)BLMiliBase.ActionType.IsInAttackRangeAction:
            ARFIsInAttackRange = reset;
            break;
         case (int)BLMiliBase.ActionType.AttackCastAction:
            ARFAttackCast = reset;
            break;
         case (int)BLMiliBase.ActionType.AttackBeforeAction:
            ARFAttackBefore = reset;
            break;
         case (int)BLMiliBase.ActionType.IsHoldAction:
            ARFIsHold = reset;
            break;
         case (int)BLMiliBase.ActionType.ChangeTargetAction:
            ARFChangeTarget = reset;
            break;
         case (int)BLMiliBase.ActionType.IsCurrentPatrolPosCompleteAction:
            ARFIsCurrentPatrolPosComplete = reset;
            break;
         case (int)BLMiliBase.ActionType.SelectTargetAction:
            ARFSelectTarget = reset;
            break;
         case (int)BLMiliBase.ActionType.MoveToAttackAction:
            ARFMoveToAttack = reset;
            break;
         case (int)BLMiliBase.ActionType.NeedPatrolAction:
            ARFNeedPatrol = reset;
            break;
         case (int)BLMiliBase.ActionType.PatrolStayTimeOverAction:
            ARFPatrolStayTimeOver = reset;
            break;
         case (int)BLMiliBase.ActionType.SetNextPatrolPosAction:
            ARFSetNextPatrolPos = reset;
            break;
         case (int)BLMiliBase.ActionType.SetAttackerAction:
            ARFSetAttacker = reset;
            break;
         case (int)BLMiliBase.ActionType.NeedFollowAction:
            ARFNeedFollow = reset;
            break;
         case (int)BLMiliBase.ActionType.ShowAction:
            ARFShow = reset;
            break;
         default:
            return false;
      }

      return true;
   }

   /// <summary>
   /// Hands the target to the base ReflectForwards once per action, with the action's id and its
   /// enum name, so that forwards can be found on the target for every action this tree knows.
   /// </summary>
   public override void ReflectForwards(object target)
   {
      // A null target is ignored and the existing slots are left unchanged.
      if (target != null)
      {
         ReflectForwards(target, (int)BLMiliBase.ActionType.MoveAction, "MoveAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.FollowAction, "FollowAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.PatrolAction, "PatrolAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.IdleAction, "IdleAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.IsTargetCanAttackAction, "IsTargetCanAttackAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.UpdateTargetPosAction, "UpdateTargetPosAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.hasNextPatrolPointAction, "hasNextPatrolPointAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.IsPatrolCompleteAction, "IsPatrolCompleteAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.UpdateFollowPosAction, "UpdateFollowPosAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.FollowOffsetAction, "FollowOffsetAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.IsPatrolCompleteHideAction, "IsPatrolCompleteHideAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.HideAction, "HideAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.IsSelfSideNotCurrentAction, "IsSelfSideNotCurrentAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.HasAttackSkillAction, "HasAttackSkillAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.IsShowFinishAction, "IsShowFinishAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.IsInAttackRangeAction, "IsInAttackRangeAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.AttackCastAction, "AttackCastAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.AttackBeforeAction, "AttackBeforeAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.IsHoldAction, "IsHoldAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.ChangeTargetAction, "ChangeTargetAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.IsCurrentPatrolPosCompleteAction, "IsCurrentPatrolPosCompleteAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.SelectTargetAction, "SelectTargetAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.MoveToAttackAction, "MoveToAttackAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.NeedPatrolAction, "NeedPatrolAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.PatrolStayTimeOverAction, "PatrolStayTimeOverAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.SetNextPatrolPosAction, "SetNextPatrolPosAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.SetAttackerAction, "SetAttackerAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.NeedFollowAction, "NeedFollowAction");
         ReflectForwards(target, (int)BLMiliBase.ActionType.ShowAction, "ShowAction");
      }
   }

   /// <summary>
   /// Passes every init, tick and reset slot by reference to Resources.ClearDelegate together with
   /// the target, so the helper can replace any slot it decides to clear.
   /// </summary>
   public override void ResetForwards(object target)
   {
      Resources.ClearDelegate<TickForward>(ref AIFIdle, target);
      Resources.ClearDelegate<TickForward>(ref ATFIdle, target);
      Resources.ClearDelegate<ResetForward>(ref ARFIdle, target);
      Resources.ClearDelegate<TickForward>(ref AIFIsTargetCanAttack, target);
      Resources.ClearDelegate<TickForward>(ref ATFIsTargetCanAttack, target);
      Resources.ClearDelegate<ResetForward>(ref ARFIsTargetCanAttack, target);
      Resources.ClearDelegate<TickForward>(ref AIFSelectTarget, target);
      Resources.ClearDelegate<TickForward>(ref ATFSelectTarget, target);
      Resources.ClearDelegate<ResetForward>(ref ARFSelectTarget, target);
      Resources.ClearDelegate<TickForward>(ref AIFUpdateTargetPos, target);
      Resources.ClearDelegate<TickForward>(ref ATFUpdateTargetPos, target);
      Resources.ClearDelegate<ResetForward>(ref ARFUpdateTargetPos, target);
      Resources.ClearDelegate<TickForward>(ref AIFChangeTarget, target);
      Resources.ClearDelegate<TickForward>(ref ATFChangeTarget, target);
      Resources.ClearDelegate<ResetForward>(ref ARFChangeTarget, target);
      Resources.ClearDelegate<TickForward>(ref AIFIsInAttackRange, target);
      Resources.ClearDelegate<TickForward>(ref ATFIsInAttackRange, target);
      Resources.ClearDelegate<ResetForward>(ref ARFIsInAttackRange, target);
      Resources.ClearDelegate<TickForward>(ref AIFAttackCast, target);
      Resources.ClearDelegate<TickForward>(ref ATFAttackCast, target);
      Resources.ClearDelegate<ResetForward>(ref ARFAttackCast, target);
      Resources.ClearDelegate<TickForward>(ref AIFMoveToAttack, target);
      Resources.ClearDelegate<TickForward>(ref ATFMoveToAttack, target);
      Resources.ClearDelegate<ResetForward>(ref ARFMoveToAttack, target);
      Resources.ClearDelegate<TickForward>(ref AIFNeedPatrol, target);
      Resources.ClearDelegate<TickForward>(ref ATFNeedPatrol, target);
      Resources.ClearDelegate<ResetForward>(ref ARFNeedPatrol, target);
      Resources.ClearDelegate<TickForward>(ref AIFhasNextPatrolPoint, target);
      Resources.ClearDelegate<TickForward>(ref ATFhasNextPatrolPoint, target);
      Resources.ClearDelegate<ResetForward>(ref ARFhasNextPatrolPoint, target);
      Resources.ClearDelegate<TickForward>(ref AIFPatrolStayTimeOver, target);
      Resources.ClearDelegate<TickForward>(ref ATFPatrolStayTimeOver, target);
      Resources.ClearDelegate<ResetForward>(ref ARFPatrolStayTimeOver, target);
      Resources.ClearDelegate<TickForward>(ref AIFIsPatrolComplete, target);
      Resources.ClearDelegate<TickForward>(ref ATFIsPatrolComplete, target);
      Resources.ClearDelegate<ResetForward>(ref ARFIsPatrolComplete, target);
      Resources.ClearDelegate<TickForward>(ref AIFSetNextPatrolPos, target);
      Resources.ClearDelegate<TickForward>(ref ATFSetNextPatrolPos, target);
      Resources.ClearDelegate<ResetForward>(ref ARFSetNextPatrolPos, target);
      Resources.ClearDelegate<TickForward>(ref AIFSetAttacker, target);
      Resources.ClearDelegate<TickForward>(ref ATFSetAttacker, target);
      Resources.ClearDelegate<ResetForward>(ref ARFSetAttacker, target);
      Resources.ClearDelegate<TickForward>(ref AIFNeedFollow, target);
      Resources.ClearDelegate<TickForward>(ref ATFNeedFollow, target);
      Resources.ClearDelegate<ResetForward>(ref ARFNeedFollow, target);
      Resources.ClearDelegate<TickForward>(ref AIFUpdateFollowPos, target);
      Resources.ClearDelegate<TickForward>(ref ATFUpdateFollowPos, target);
      Resources.ClearDelegate<ResetForward>(ref ARFUpdateFollowPos, target);
      Resources.ClearDelegate<TickForward>(ref AIFFollowOffset, target);
      Resources.ClearDelegate<TickForward>(ref ATFFollowOffset, target);
      Resources.ClearDelegate<ResetForward>(ref ARFFollowOffset, target);
      Resources.ClearDelegate<TickForward>(ref AIFIsPatrolCompleteHide, target);
      Resources.ClearDelegate<TickForward>(ref ATFIsPatrolCompleteHide, target);
      Resources.ClearDelegate<ResetForward>(ref ARFIsPatrolCompleteHide, target);
      Resources.ClearDelegate<TickForward>(ref AIFHide, target);
      Resources.ClearDelegate<TickForward>(ref ATFHide, target);
      Resources.ClearDelegate<ResetForward>(ref ARFHide, target);
      Resources.ClearDelegate<TickForward>(ref AIFIsSelfSideNotCurrent, target);
      Resources.ClearDelegate<TickForward>(ref ATFIsSelfSideNotCurrent, target);
      Resources.ClearDelegate<ResetForward>(ref ARFIsSelfSideNotCurrent, target);
      Resources.ClearDelegate<TickForward>(ref AIFIsCurrentPatrolPosComplete, target);
      Resources.ClearDelegate<TickForward>(ref ATFIsCurrentPatrolPosComplete, target);
      Resources.ClearDelegate<ResetForward>(ref ARFIsCurrentPatrolPosComplete, target);
      Resources.ClearDelegate<TickForward>(ref AIFAttackBefore, target);
      Resources.ClearDelegate<TickForward>(ref ATFAttackBefore, target);
      Resources.ClearDelegate<ResetForward>(ref ARFAttackBefore, target);
      Resources.ClearDelegate<TickForward>(ref AIFHasAttackSkill, target);
      Resources.ClearDelegate<TickForward>(ref ATFHasAttackSkill, target);
      Resources.ClearDelegate<ResetForward>(ref ARFHasAttackSkill, target);
      Resources.ClearDelegate<TickForward>(ref AIFIsHold, target);
      Resources.ClearDelegate<TickForward>(ref ATFIsHold, target);
      Resources.ClearDelegate<ResetForward>(ref ARFIsHold, target);
      Resources.ClearDelegate<TickForward>(ref AIFMove, target);
      Resources.ClearDelegate<TickForward>(ref ATFMove, target);
      Resources.ClearDelegate<ResetForward>(ref ARFMove, target);
      Resources.ClearDelegate<TickForward>(ref AIFFollow, target);
      Resources.ClearDelegate<TickForward>(ref ATFFollow, target);
      Resources.ClearDelegate<ResetForward>(ref ARFFollow, target);
      Resources.ClearDelegate<TickForward>(ref AIFPatrol, target);
      Resources.ClearDelegate<TickForward>(ref ATFPatrol, target);
      Resources.ClearDelegate<ResetForward>(ref ARFPatrol, target);
      Resources.ClearDelegate<TickForward>(ref AIFIsShowFinish, target);
      Resources.ClearDelegate<TickForward>(ref ATFIsShowFinish, target);
      Resources.ClearDelegate<ResetForward>(ref ARFIsShowFinish, target);
      Resources.ClearDelegate<TickForward>(ref AIFShow, target);
      Resources.ClearDelegate<TickForward>(ref ATFShow, target);
      Resources.ClearDelegate<ResetForward>(ref ARFShow, target);
   }

   /// <summary>
   /// Index of the root selector's current child: 0 is the Show sequence (Tick2) and 1 is the
   /// reference tree (Tick1). It persists across ticks so a Running child is resumed.
   /// </summary>
   private int idx0;
   /// <summary>
   /// Marks that the root has been ticked since its last reset; Reset0 uses it to skip work and to
   /// avoid resetting children that never started.
   /// </summary>
   private bool rst0 = false;

   /// <summary>
   /// Root selector. It tries its children in order and succeeds on the first Success. A Failure
   /// moves on to the next child within the same tick, and Running keeps idx0 for the next tick.
   /// Example: the sequence fails, so idx0 becomes 1 and ref1 is ticked at once; if ref1 also
   /// fails, idx0 reaches 2, the root resets and reports Failure.
   /// </summary>
   private BehaveResult Tick0(Tree sender)
   {
       rst0 = true;
       // Marks node 0 as active, which also sets the active reference tree to null.
       SetActiveComponent(0);

       BehaveResult evalReturn__ = BehaveResult.Success;

       switch (idx0)
       {
           case 0:
               evalReturn__ = Tick2(sender);
               break;

           case 1:
               evalReturn__ = Tick1(sender);
               break;

           // idx0 is kept in 0..1 by the code below, but an out-of-range value resets the selector
           // and fails rather than ticking nothing.
           default:
               Reset0(sender);
               return BehaveResult.Failure;
       }

       switch (evalReturn__)
       {
           // The current child failed, so the next child is selected.
           case BehaveResult.Failure:
               idx0++;

               // Both children have failed; the selector resets, which puts idx0 back to 0 for the
               // next run.
               if (idx0 >= 2)
               {
                   Reset0(sender);
                   return BehaveResult.Failure;
               }

               // Re-entering Tick0 with the new idx0 evaluates the next child within the same tick
               // instead of waiting for the next one.
               switch (idx0 - 1)
               {
                   case 0:
                       return Tick0(sender);
                   case 1:
                       return Tick0(sender);
                   default:
                       return BehaveResult.Running;
               }

           // One child succeeded, so the whole selector succeeds and resets, and the next run
           // starts again at the Show sequence.
           case BehaveResult.Success:
               Reset0(sender);
               return BehaveResult.Success;

           // Running leaves idx0 and the child state untouched, so the next Tick resumes the same
           // child.
           default:
               return BehaveResult.Running;
       }
   }

   /// <summary>
   /// Clears the selector and both of its children. The rst guards keep a reset of an untouched
   /// subtree from calling ResetAgent or ref1.Reset needlessly.
   /// </summary>
   private void Reset0(Tree sender)
   {
       if (!rst0)
       {
           return;
       }

       idx0 = 0;
       // The sequence is reset before the reference tree, matching the children's order.
       Reset2(sender);
       Reset1(sender);
       rst0 = false;
   }

   private bool rst1 = false;

   /// <summary>
   /// Node 1 ticks the nested tree with the sender's current agent and data and passes its result
   /// straight up, resetting ref1 once it finishes with Success or Failure.
   /// </summary>
   private BehaveResult Tick1(Tree sender)
   {
       rst1 = true;
       // Node 1 is the only node that sets ref1 as the active reference tree.
       SetActiveComponent(1);

       BehaveResult evalReturn__ = ref1.Tick(sender.ActiveAgent, sender, (sender.ActiveData));

       switch (evalReturn__)
       {
           case BehaveResult.Success:
               Reset1(sender);
               return BehaveResult.Success;

           case BehaveResult.Failure:
               Reset1(sender);
               return BehaveResult.Failure;

           default:
               return BehaveResult.Running;
       }
   }

   /// <summary>
   /// Only resets ref1 if it was ticked since its last reset, using the sender's current agent and
   /// data.
   /// </summary>
   private void Reset1(Tree sender)
   {
       if (!rst1)
       {
           return;
       }

       ref1.Reset(sender.ActiveAgent, sender, (sender.ActiveData));
       rst1 = false;
   }

   private int idx2;
   private bool rst2 = false;

   /// <summary>
   /// Sequence of IsShowFinish (Tick3) and Show (Tick4). Each Success moves on at once, and any
   /// Failure fails the whole sequence. Example: IsShowFinish succeeds, so idx2 becomes 1 and Show
   /// is ticked in the same pass; if Show returns Running, the sequence returns Running, and the
   /// next tick goes straight to Show.
   /// </summary>
   private BehaveResult Tick2(Tree sender)
   {
       rst2 = true;
       SetActiveComponent(2);

       BehaveResult evalReturn__ = BehaveResult.Success;

       switch (idx2)
       {
           case 0:
               evalReturn__ = Tick3(sender);
               break;

           case 1:
               evalReturn__ = Tick4(sender);
               break;

           // An out-of-range idx2 is treated as a finished sequence: it resets and reports
           // Success.
           default:
               Reset2(sender);
               return BehaveResult.Success;
       }

       switch (evalReturn__)
       {
           // The current step succeeded, so the sequence moves to the next one.
           case BehaveResult.Success:
               idx2++;

               // Both steps succeeded; the sequence resets so that idx2 is back at 0 for the next
               // run.
               if (idx2 >= 2)
               {
                   Reset2(sender);
                   return BehaveResult.Success;
               }

               // Re-entering Tick2 with the new idx2 ticks the next step in the same tick.
               switch (idx2 - 1)
               {
                   case 0:
                       return Tick2(sender);
                   case 1:
                       return Tick2(sender);
                   default:
                       return BehaveResult.Running;
               }

           // A failed step fails the whole sequence and resets it, which also resets both leaves
           // through their ResetAgent calls.
           case BehaveResult.Failure:
               Reset2(sender);
               return BehaveResult.Failure;

           default:
               return BehaveResult.Running;
       }
   }

   /// <summary>
   /// Puts the sequence back at its first step and resets both leaves, each guarded by its own rst
   /// flag.
   /// </summary>
   private void Reset2(Tree sender)
   {
       if (!rst2)
       {
           return;
       }

       idx2 = 0;
       Reset3(sender);
       Reset4(sender);
       rst2 = false;
   }

     /// <summary>
     /// True when the next TickAgent call for IsShowFinish starts a new run of the leaf. Kept false
     /// while the leaf returns Running so its init delegate is not run again mid-action.
     /// </summary>
     private bool init3 = true;
   private bool rst3 = false;

   /// <summary>
   /// Leaf node 3: ticks IsShowFinishAction through the sender and records it as the last ticked
   /// action.
   /// </summary>
   private BehaveResult Tick3(Tree sender)
   {
       rst3 = true;
       SetActiveComponent(3);
       // The call goes to the sender's TickAgent, which is this class's TickAgent when the sender
       // is this instance, with an empty string parameter and a float parameter of 0.
       BehaveResult treeResult = sender.TickAgent((int)BLMiliBase.ActionType.IsShowFinishAction, init3, sender, (string.Empty), 0);
       sender.LastTickedAction = (int)BLMiliBase.ActionType.IsShowFinishAction;
       // Example: a Running result sets init3 to false, so the next tick skips the init delegate.
       // A Success or Failure result sets it back to true, so the following run starts with init
       // again.
       init3 = (treeResult == BehaveResult.Running ? false : true);

       // Success and Failure reset the leaf so the agent or reset delegate can clear the action's
       // state; Running keeps the leaf open.
       switch (treeResult)
       {
           case BehaveResult.Success:
               Reset3(sender);
               return BehaveResult.Success;

           case BehaveResult.Failure:
               Reset3(sender);
               return BehaveResult.Failure;

           default:
               return BehaveResult.Running;
       }
   }

   /// <summary>
   /// Guarded so ResetAgent is only sent for a leaf that was ticked. It also makes init3 true
   /// again, so a leaf cut off while Running restarts with its init step.
   /// </summary>
   private void Reset3(Tree sender)
   {
       if (!rst3)
       {
           return;
       }

       init3 = true;
       sender.ResetAgent((int)BLMiliBase.ActionType.IsShowFinishAction, sender, (string.Empty), 0);
       rst3 = false;
   }

     /// <summary>
     /// Same role as init3, for the Show leaf.
     /// </summary>
     private bool init4 = true;
   private bool rst4 = false;

   /// <summary>
   /// Leaf node 4: ticks ShowAction through the sender, in the same way as Tick3 with its own init
   /// and reset flags.
   /// </summary>
   private BehaveResult Tick4(Tree sender)
   {
       rst4 = true;
       SetActiveComponent(4);
       BehaveResult treeResult = sender.TickAgent((int)BLMiliBase.ActionType.ShowAction, init4, sender, (string.Empty), 0);
       sender.LastTickedAction = (int)BLMiliBase.ActionType.ShowAction;
       // A Running Show keeps init4 false, so later ticks continue the action without calling its
       // init delegate again.
       init4 = (treeResult == BehaveResult.Running ? false : true);

       switch (treeResult)
       {
           case BehaveResult.Success:
               Reset4(sender);
               return BehaveResult.Success;

           case BehaveResult.Failure:
               Reset4(sender);
               return BehaveResult.Failure;

           default:
               return BehaveResult.Running;
       }
   }

   /// <summary>
   /// Resets the Show leaf through the sender's ResetAgent only if it was ticked, and makes init4
   /// true again for its next run.
   /// </summary>
   private void Reset4(Tree sender)
   {
       if (!rst4)
       {
           return;
       }

       init4 = true;
       sender.ResetAgent((int)BLMiliBase.ActionType.ShowAction, sender, (string.Empty), 0);
       rst4 = false;
   }
}
