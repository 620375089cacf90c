/*
 * Gives a Behave behaviour tree agent default handlers on a Unity component: the IAgent entry
 * points Tick, Reset and SelectTopPriority, plus an Init, Tick and Reset method for each named
 * action. Every per-action Tick forwards to the shared virtual Tick and every per-action Reset
 * forwards to the shared virtual Reset, while every per-action Init returns Success by itself. A
 * subclass can therefore override the shared pair to change all actions at once, or override
 * single actions by name. The class holds no fields, so it imposes no call order and keeps no
 * shared state. The Tree alias below keeps Behave.Runtime.Tree apart from UnityEngine's own Tree
 * type, which the UnityEngine import would otherwise make ambiguous.
 */
using Behave.Runtime;
using UnityEngine;
using Tree = Behave.Runtime.Tree;

/// <summary>
/// Abstract, so Unity cannot attach it directly, and a concrete subclass must be added to the
/// GameObject instead. Overrides must match each name exactly, including casing, and must use the
/// override keyword. A same-named method declared with new, or without override, hides this one
/// rather than replacing it, so calls made through this base type keep reaching the default here.
/// </summary>
public abstract class BAMiliBase_MiliBaseBehave : MonoBehaviour, IAgent
{
    /// <summary>
    /// Shared fallback for every per-action Tick that a subclass leaves alone. By default it does
    /// no work and reports Success, so an untouched action reports Success on its first tick. For
    /// example, overriding it to return Failure makes TickAttackAction, TickMoveAction and every
    /// other unoverridden action tick fail as well.
    /// </summary>
    public virtual BehaveResult Tick(Tree sender)
    {
        // The sender is ignored, so the default result is the same whichever tree calls it.
        return BehaveResult.Success;
    }

    /// <summary>
    /// Every per-action Reset lands here unless it is overridden, so an override of this one method
    /// is the place to clear state that several actions share. The default does nothing, so
    /// resetting an action built only on these defaults has no effect.
    /// </summary>
    public virtual void Reset(Tree sender)
    {
        
    }

    /// <summary>
    /// Always picks the first id given, whatever its value: for ids 3, 1, 2 it returns 3, not the
    /// smallest or the largest, so the caller's argument order is the priority order. With no
    /// arguments the params array is empty and ids[0] throws IndexOutOfRangeException; an explicit
    /// null array throws NullReferenceException.
    /// </summary>
    public virtual int SelectTopPriority(Tree sender, params int[] ids){ return ids[0]; }

    /// <summary>
    /// No Init method calls the shared Tick, so overriding Tick leaves every Init result at
    /// Success. A subclass that needs setup to fail must override that Init itself, for example
    /// InitIdleAction returning Failure.
    /// </summary>
    public virtual BehaveResult InitIdleAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// A subclass override of TickIdleAction can still call base.TickIdleAction to reach the shared
    /// Tick. Because the call here is virtual, that also reaches any subclass override of Tick.
    /// </summary>
    public virtual BehaveResult TickIdleAction(Tree sender){ return Tick(sender); }
    /// <summary>
    /// Because of this forwarding, a subclass override of Reset also runs for this action.
    /// Overriding ResetIdleAction without calling base skips that shared reset for this action
    /// alone.
    /// </summary>
    public virtual void ResetIdleAction(Tree sender){ Reset(sender); }
    /// <summary>
    /// The Is-prefixed methods get no special default: like every other action they report Success
    /// unless overridden. A tree that branches on them therefore takes the Success path for each
    /// one a subclass leaves alone.
    /// </summary>
    public virtual BehaveResult InitIsDeadAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsDeadAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsDeadAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitDeadAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// IsDeadAction and DeadAction are independent methods. Overriding TickIsDeadAction changes
    /// nothing in TickDeadAction, which still falls through to the shared Tick.
    /// </summary>
    public virtual BehaveResult TickDeadAction(Tree sender){ return Tick(sender); }
    public virtual void ResetDeadAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsTargetCanAttackAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// Fallback chain by example: with no overrides, TickIsTargetCanAttackAction returns
    /// Tick(sender), which returns Success. If only Tick is overridden, this method returns
    /// whatever that override returns for the same sender.
    /// </summary>
    public virtual BehaveResult TickIsTargetCanAttackAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsTargetCanAttackAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsInAttackRangeAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsInAttackRangeAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsInAttackRangeAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsWinAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsWinAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsWinAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitAttackAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// The sender is passed through unchanged, so a shared Tick override can tell which tree
    /// invoked TickAttackAction. It cannot tell which action did, because every forwarding Tick
    /// passes the same single argument.
    /// </summary>
    public virtual BehaveResult TickAttackAction(Tree sender){ return Tick(sender); }
    /// <summary>
    /// Likewise the shared Reset receives only the sender, so it cannot tell ResetAttackAction
    /// apart from any other forwarding Reset. Per-action cleanup needs its own override.
    /// </summary>
    public virtual void ResetAttackAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitLockTargetAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickLockTargetAction(Tree sender){ return Tick(sender); }
    public virtual void ResetLockTargetAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsHoldAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsHoldAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsHoldAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitMoveAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// TickMoveAction keeps no movement state here, so any progress carried across ticks has to
    /// live in a subclass. The default reports Success on the very first tick.
    /// </summary>
    public virtual BehaveResult TickMoveAction(Tree sender){ return Tick(sender); }
    public virtual void ResetMoveAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitSetSupplyPosAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// Set-prefixed methods such as TickSetSupplyPosAction store nothing in this class. A value one
    /// action sets must be kept in a subclass field for another action, such as MoveAction, to
    /// read.
    /// </summary>
    public virtual BehaveResult TickSetSupplyPosAction(Tree sender){ return Tick(sender); }
    public virtual void ResetSetSupplyPosAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsInExitRangeAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsInExitRangeAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsInExitRangeAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitRetreatAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickRetreatAction(Tree sender){ return Tick(sender); }
    public virtual void ResetRetreatAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsInGateAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsInGateAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsInGateAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitSelectTargetAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// Overriding only the Tick of an action, as with TickSelectTargetAction, leaves its Init and
    /// Reset on the defaults. Init still reports Success and Reset still goes to the shared Reset.
    /// </summary>
    public virtual BehaveResult TickSelectTargetAction(Tree sender){ return Tick(sender); }
    public virtual void ResetSelectTargetAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitUpdateTargetPosAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickUpdateTargetPosAction(Tree sender){ return Tick(sender); }
    public virtual void ResetUpdateTargetPosAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitChangeTargetAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickChangeTargetAction(Tree sender){ return Tick(sender); }
    public virtual void ResetChangeTargetAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitAttackCastAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickAttackCastAction(Tree sender){ return Tick(sender); }
    public virtual void ResetAttackCastAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitMoveToAttackAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickMoveToAttackAction(Tree sender){ return Tick(sender); }
    public virtual void ResetMoveToAttackAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitNeedPatrolAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickNeedPatrolAction(Tree sender){ return Tick(sender); }
    public virtual void ResetNeedPatrolAction(Tree sender){ Reset(sender); }
    /// <summary>
    /// Here the name starts with a lowercase h after Init, Tick and Reset. An override spelled with
    /// a capital H is a different method, and with the override keyword it fails to compile because
    /// there is nothing to override.
    /// </summary>
    public virtual BehaveResult InithasNextPatrolPointAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickhasNextPatrolPointAction(Tree sender){ return Tick(sender); }
    public virtual void ResethasNextPatrolPointAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitPatrolStayTimeOverAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickPatrolStayTimeOverAction(Tree sender){ return Tick(sender); }
    public virtual void ResetPatrolStayTimeOverAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsPatrolCompleteAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsPatrolCompleteAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsPatrolCompleteAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitSetNextPatrolPosAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickSetNextPatrolPosAction(Tree sender){ return Tick(sender); }
    public virtual void ResetSetNextPatrolPosAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitSetAttackerAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickSetAttackerAction(Tree sender){ return Tick(sender); }
    public virtual void ResetSetAttackerAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitNeedFollowAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickNeedFollowAction(Tree sender){ return Tick(sender); }
    public virtual void ResetNeedFollowAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitUpdateFollowPosAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickUpdateFollowPosAction(Tree sender){ return Tick(sender); }
    public virtual void ResetUpdateFollowPosAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitFollowOffsetAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickFollowOffsetAction(Tree sender){ return Tick(sender); }
    public virtual void ResetFollowOffsetAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsPatrolCompleteHideAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// IsPatrolCompleteHideAction and IsPatrolCompleteAction are separate methods despite the
    /// shared prefix. Each has its own override point and its own fallthrough to Tick.
    /// </summary>
    public virtual BehaveResult TickIsPatrolCompleteHideAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsPatrolCompleteHideAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitHideAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickHideAction(Tree sender){ return Tick(sender); }
    public virtual void ResetHideAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsSelfSideNotCurrentAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsSelfSideNotCurrentAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsSelfSideNotCurrentAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsCurrentPatrolPosCompleteAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsCurrentPatrolPosCompleteAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsCurrentPatrolPosCompleteAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitAttackBeforeAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickAttackBeforeAction(Tree sender){ return Tick(sender); }
    public virtual void ResetAttackBeforeAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitHasAttackSkillAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickHasAttackSkillAction(Tree sender){ return Tick(sender); }
    public virtual void ResetHasAttackSkillAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitHasItemTargetAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickHasItemTargetAction(Tree sender){ return Tick(sender); }
    public virtual void ResetHasItemTargetAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitCheckHpMoreAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickCheckHpMoreAction(Tree sender){ return Tick(sender); }
    public virtual void ResetCheckHpMoreAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitHasItemOnPathAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickHasItemOnPathAction(Tree sender){ return Tick(sender); }
    public virtual void ResetHasItemOnPathAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitSetItemPosAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickSetItemPosAction(Tree sender){ return Tick(sender); }
    public virtual void ResetSetItemPosAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitFollowAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickFollowAction(Tree sender){ return Tick(sender); }
    public virtual void ResetFollowAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitPatrolAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickPatrolAction(Tree sender){ return Tick(sender); }
    public virtual void ResetPatrolAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsHasMoveOrderAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// None of the Order-named methods from here on reads any order data in this class. Each
    /// reports the shared defaults until a subclass overrides it.
    /// </summary>
    public virtual BehaveResult TickIsHasMoveOrderAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsHasMoveOrderAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitUpdateMovePosAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickUpdateMovePosAction(Tree sender){ return Tick(sender); }
    public virtual void ResetUpdateMovePosAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitMoveOrderCompleteAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickMoveOrderCompleteAction(Tree sender){ return Tick(sender); }
    public virtual void ResetMoveOrderCompleteAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsHasAttackOrderAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsHasAttackOrderAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsHasAttackOrderAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitAttackOrderCompleteAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickAttackOrderCompleteAction(Tree sender){ return Tick(sender); }
    public virtual void ResetAttackOrderCompleteAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsNotAutoToAutoAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsNotAutoToAutoAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsNotAutoToAutoAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitNotAutoToAutoTimerAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// A timer-named action has no timer here: TickNotAutoToAutoTimerAction returns the shared Tick
    /// result at once. Any waiting must be built in a subclass, for instance by tracking elapsed
    /// time in a field and reporting a non-Success result until it is reached.
    /// </summary>
    public virtual BehaveResult TickNotAutoToAutoTimerAction(Tree sender){ return Tick(sender); }
    public virtual void ResetNotAutoToAutoTimerAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsMoBaAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// Casing differs between IsMoBaAction here and the Moba-spelled methods further down, such as
    /// SetMobaStartMovePosAction. Overrides must copy each spelling exactly, since C# names are
    /// case-sensitive.
    /// </summary>
    public virtual BehaveResult TickIsMoBaAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsMoBaAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsHasRetreatOrderAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsHasRetreatOrderAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsHasRetreatOrderAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsHasMoveAttackOrderAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsHasMoveAttackOrderAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsHasMoveAttackOrderAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitMoveAttackOrderCompleteAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickMoveAttackOrderCompleteAction(Tree sender){ return Tick(sender); }
    public virtual void ResetMoveAttackOrderCompleteAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsGameEndAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsGameEndAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsGameEndAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsBeBeatBackAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsBeBeatBackAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsBeBeatBackAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsBeRiseAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsBeRiseAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsBeRiseAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsBeDragAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsBeDragAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsBeDragAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsBlinkingAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsBlinkingAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsBlinkingAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsBeTauntAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsBeTauntAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsBeTauntAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsVertigoAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsVertigoAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsVertigoAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsBigSkillCastAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// IsBigSkillCastAction and the BigSkillCastAction further down are separate methods, and the
    /// same holds for IsAttackCastAction and AttackCastAction. Overriding a check never changes the
    /// matching action.
    /// </summary>
    public virtual BehaveResult TickIsBigSkillCastAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsBigSkillCastAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitSkillAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickSkillAction(Tree sender){ return Tick(sender); }
    public virtual void ResetSkillAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitBeVertigoAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickBeVertigoAction(Tree sender){ return Tick(sender); }
    public virtual void ResetBeVertigoAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitBeBeatBackAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickBeBeatBackAction(Tree sender){ return Tick(sender); }
    public virtual void ResetBeBeatBackAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitBeRiseAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickBeRiseAction(Tree sender){ return Tick(sender); }
    public virtual void ResetBeRiseAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitBeDragAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickBeDragAction(Tree sender){ return Tick(sender); }
    public virtual void ResetBeDragAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitBlinkingAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickBlinkingAction(Tree sender){ return Tick(sender); }
    public virtual void ResetBlinkingAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitWinAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickWinAction(Tree sender){ return Tick(sender); }
    public virtual void ResetWinAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsBeSlientAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// The name is kept exactly as written, IsBeSlientAction. An override with any other spelling
    /// is a new method, and calls through this type still reach the default here.
    /// </summary>
    public virtual BehaveResult TickIsBeSlientAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsBeSlientAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsConcussionAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsConcussionAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsConcussionAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitConcussionAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickConcussionAction(Tree sender){ return Tick(sender); }
    public virtual void ResetConcussionAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitLoseAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickLoseAction(Tree sender){ return Tick(sender); }
    public virtual void ResetLoseAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsSmallSkillCastAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsSmallSkillCastAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsSmallSkillCastAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitBigSkillCastAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickBigSkillCastAction(Tree sender){ return Tick(sender); }
    public virtual void ResetBigSkillCastAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitHasEnemyInViewRangeAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickHasEnemyInViewRangeAction(Tree sender){ return Tick(sender); }
    public virtual void ResetHasEnemyInViewRangeAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsSkillAutoCastAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsSkillAutoCastAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsSkillAutoCastAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsAttackCastAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsAttackCastAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsAttackCastAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsChaosAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// IsChaosAction and ChaosTargetAction, like every other pair here, share no data in this
    /// class. Any value one of them computes must be stored by a subclass for the other to read.
    /// </summary>
    public virtual BehaveResult TickIsChaosAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsChaosAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitChaosTargetAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickChaosTargetAction(Tree sender){ return Tick(sender); }
    public virtual void ResetChaosTargetAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsShowFinishAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsShowFinishAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsShowFinishAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitShowAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickShowAction(Tree sender){ return Tick(sender); }
    public virtual void ResetShowAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitSetMobaStartMovePosAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickSetMobaStartMovePosAction(Tree sender){ return Tick(sender); }
    public virtual void ResetSetMobaStartMovePosAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitNeedMobaStartAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickNeedMobaStartAction(Tree sender){ return Tick(sender); }
    public virtual void ResetNeedMobaStartAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitGameBeginAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickGameBeginAction(Tree sender){ return Tick(sender); }
    public virtual void ResetGameBeginAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitMobaStartFinishAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickMobaStartFinishAction(Tree sender){ return Tick(sender); }
    public virtual void ResetMobaStartFinishAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitMobaStartBeginAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickMobaStartBeginAction(Tree sender){ return Tick(sender); }
    public virtual void ResetMobaStartBeginAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitStartSkillAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickStartSkillAction(Tree sender){ return Tick(sender); }
    public virtual void ResetStartSkillAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitCanResurrectAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// As with the other timer-named action, TickResurrectTimerAction does no timing. CanResurrect,
    /// ResurrectTimer and Resurrect each report the shared Tick result independently until
    /// overridden.
    /// </summary>
    public virtual BehaveResult TickCanResurrectAction(Tree sender){ return Tick(sender); }
    public virtual void ResetCanResurrectAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitResurrectTimerAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickResurrectTimerAction(Tree sender){ return Tick(sender); }
    public virtual void ResetResurrectTimerAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitResurrectAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickResurrectAction(Tree sender){ return Tick(sender); }
    public virtual void ResetResurrectAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitSinkAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickSinkAction(Tree sender){ return Tick(sender); }
    public virtual void ResetSinkAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitDestoryAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// Spelled TickDestoryAction, and as with every name here, overrides must match it exactly. The
    /// default does not destroy or disable anything; it only returns the shared Tick result.
    /// </summary>
    public virtual BehaveResult TickDestoryAction(Tree sender){ return Tick(sender); }
    public virtual void ResetDestoryAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitUnRetreatAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// UnRetreatAction is independent of RetreatAction, and neither method calls the other. Undoing
    /// anything a Retreat override changed is up to the UnRetreat override.
    /// </summary>
    public virtual BehaveResult TickUnRetreatAction(Tree sender){ return Tick(sender); }
    public virtual void ResetUnRetreatAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsAutoAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsAutoAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsAutoAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsSummonAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsSummonAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsSummonAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsNPCAction(Tree sender){ return BehaveResult.Success; }
    public virtual BehaveResult TickIsNPCAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsNPCAction(Tree sender){ Reset(sender); }
    public virtual BehaveResult InitIsLifeTimeOutAction(Tree sender){ return BehaveResult.Success; }
    /// <summary>
    /// The last action follows the same pattern as all the others. A new action added to this list
    /// needs the same three methods, with Init returning Success, Tick forwarding to Tick and Reset
    /// forwarding to Reset, to keep the fallback behaviour uniform.
    /// </summary>
    public virtual BehaveResult TickIsLifeTimeOutAction(Tree sender){ return Tick(sender); }
    public virtual void ResetIsLifeTimeOutAction(Tree sender){ Reset(sender); }
}
