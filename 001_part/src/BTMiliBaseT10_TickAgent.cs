/*
 * Runs one action node of a behaviour tree: the caller passes a node ID, and a switch picks the
 * matching action. Each action is served by up to three sources in priority order. When init is
 * set, an init delegate (AIF prefix) runs first, or the agent's own Init…Action method if there is
 * no delegate. A tick delegate (ATF prefix) then supplies the result, or else the agent's
 * Tick…Action method, or else the agent's generic Tick. The call's ID and parameters are stored in
 * fields during the dispatch. The ID, string and float are cleared afterwards, and an unknown ID
 * is logged and reported as Failure.
 */
using Behave.Runtime;

public partial class BTMiliBaseT10 : Tree {
	/// <summary>
	/// Returns the BehaveResult of the action chosen by id. The sender argument supplies the
	/// ActiveAgent and is passed on to every delegate and agent method. When init is true, the
	/// action's init step runs before its tick in the same call, so one call with init set does
	/// both.
	/// </summary>
	public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter) {
		// Every switch branch, default included, assigns result, so this starting value is never
		// what gets returned.
		BehaveResult result = BehaveResult.Success;
		// The ID, init flag and both parameters are stored in fields of this tree before dispatch.
		// Any delegate or agent method called below can read this call's values from them.
		activeID = id;
		this.init = init;
		activeStringParameter = stringParameter;
		activeFloatParameter = floatParameter;
  // Case labels are in no numeric order; a switch matches by value, so their order has no effect
  // and each ID reaches exactly one case.
  switch (id) {
  default:
   // Any ID without a case lands here, including -1, the value left in activeID after a call. The
   // ID is logged and Failure is returned without touching the agent.
   Resources.LogError("Tree evaluation error: Invalid ID: " + id);
   result = BehaveResult.Failure;
   break;
  // ID 27 selects the Idle action. Every case below follows this same pattern and differs only in
  // the delegate pair and agent methods it names.
  case 27:
   // Init runs only when init is true, because && stops evaluating otherwise. If AIFIdle is set,
   // it replaces the agent's InitIdleAction rather than running alongside it. Only a Failure from
   // init ends the call with Failure; any other value falls through to the tick below. If AIFIdle
   // is null and the agent is not BAMiliBase_MiliBaseBehave, no init runs at all.
   if (init && ( ( AIFIdle != null && AIFIdle(sender) == BehaveResult.Failure ) || ( AIFIdle == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIdleAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFIdle != null ) {
    // The AIF and ATF checks are independent, so a tick delegate wins even when init came from the
    // agent. For example, with AIFIdle null and ATFIdle set, InitIdleAction runs and then ATFIdle
    // supplies the result.
    result = ATFIdle(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    // This is reached only when there is no tick delegate. The agent's type is tested on every
    // call, not cached, and the cast cannot fail once the test has passed.
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIdleAction(sender);
   } else {
    // This is the fallback for agents of any other type. It receives only sender, so the fields
    // set above are this call's only record of which ID was asked for.
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 2, AttackBefore. Trace: init true, AIFAttackBefore null, typed agent whose
  // InitAttackBeforeAction returns Success. That is not Failure, so ATFAttackBefore is checked,
  // found null, and TickAttackBeforeAction gives the result.
  case 2:
   if (init && ( ( AIFAttackBefore != null && AIFAttackBefore(sender) == BehaveResult.Failure ) || ( AIFAttackBefore == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitAttackBeforeAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFAttackBefore != null ) {
    result = ATFAttackBefore(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickAttackBeforeAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 3, AttackCast. With init false the condition stops at its first operand, so neither
  // AIFAttackCast nor InitAttackCastAction runs and only the tick side is consulted.
  case 3:
   if (init && ( ( AIFAttackCast != null && AIFAttackCast(sender) == BehaveResult.Failure ) || ( AIFAttackCast == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitAttackCastAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFAttackCast != null ) {
    result = ATFAttackCast(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickAttackCastAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 4, AttackOrderComplete. If AIFAttackOrderComplete returns Failure, no tick source runs for
  // this call and Failure is returned.
  case 4:
   if (init && ( ( AIFAttackOrderComplete != null && AIFAttackOrderComplete(sender) == BehaveResult.Failure ) || ( AIFAttackOrderComplete == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitAttackOrderCompleteAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFAttackOrderComplete != null ) {
    result = ATFAttackOrderComplete(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickAttackOrderCompleteAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 46, IsHold. An init that returns Success does not become the result; the tick step still
  // runs, and its value is returned.
  case 46:
   if (init && ( ( AIFIsHold != null && AIFIsHold(sender) == BehaveResult.Failure ) || ( AIFIsHold == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsHoldAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFIsHold != null ) {
    result = ATFIsHold(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsHoldAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 68, Move. Setting ATFMove while AIFMove stays null keeps InitMoveAction as the init step
  // and replaces only the tick.
  case 68:
   if (init && ( ( AIFMove != null && AIFMove(sender) == BehaveResult.Failure ) || ( AIFMove == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitMoveAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFMove != null ) {
    result = ATFMove(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickMoveAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 86, SetSupplyPos. A Failure from InitSetSupplyPosAction fails the call before any tick
  // source is asked.
  case 86:
   if (init && ( ( AIFSetSupplyPos != null && AIFSetSupplyPos(sender) == BehaveResult.Failure ) || ( AIFSetSupplyPos == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitSetSupplyPosAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFSetSupplyPos != null ) {
    result = ATFSetSupplyPos(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickSetSupplyPosAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 48, IsInExitRange. For an agent of another type, with init true and AIFIsInExitRange null,
  // the init test is false and the call goes straight to the generic Tick.
  case 48:
   if (init && ( ( AIFIsInExitRange != null && AIFIsInExitRange(sender) == BehaveResult.Failure ) || ( AIFIsInExitRange == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsInExitRangeAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFIsInExitRange != null ) {
    result = ATFIsInExitRange(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsInExitRangeAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 80, Retreat. Each delegate is called with exactly the argument the matching agent method
  // would have received: sender.
  case 80:
   if (init && ( ( AIFRetreat != null && AIFRetreat(sender) == BehaveResult.Failure ) || ( AIFRetreat == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitRetreatAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFRetreat != null ) {
    result = ATFRetreat(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickRetreatAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 49, IsInGate. Only the exact value Failure from init counts as failure; any other
  // BehaveResult lets ATFIsInGate or TickIsInGateAction run.
  case 49:
   if (init && ( ( AIFIsInGate != null && AIFIsInGate(sender) == BehaveResult.Failure ) || ( AIFIsInGate == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsInGateAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFIsInGate != null ) {
    result = ATFIsInGate(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsInGateAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 61, IsTargetCanAttack. Whichever source answers, its value is passed back unchanged as this
  // node's result.
  case 61:
   if (init && ( ( AIFIsTargetCanAttack != null && AIFIsTargetCanAttack(sender) == BehaveResult.Failure ) || ( AIFIsTargetCanAttack == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsTargetCanAttackAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFIsTargetCanAttack != null ) {
    result = ATFIsTargetCanAttack(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsTargetCanAttackAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 81, SelectTarget. Both delegate fields are read fresh on each call, so assigning or
  // clearing them takes effect on the next call with this ID.
  case 81:
   if (init && ( ( AIFSelectTarget != null && AIFSelectTarget(sender) == BehaveResult.Failure ) || ( AIFSelectTarget == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitSelectTargetAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFSelectTarget != null ) {
    result = ATFSelectTarget(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickSelectTargetAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 94, UpdateTargetPos. Trace: init false, ATFUpdateTargetPos null, agent of another type.
  // Both type-specific paths are skipped and sender.ActiveAgent.Tick answers.
  case 94:
   if (init && ( ( AIFUpdateTargetPos != null && AIFUpdateTargetPos(sender) == BehaveResult.Failure ) || ( AIFUpdateTargetPos == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitUpdateTargetPosAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFUpdateTargetPos != null ) {
    result = ATFUpdateTargetPos(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickUpdateTargetPosAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 12, ChangeTarget. With init true and AIFChangeTarget set, InitChangeTargetAction is never
  // called, even for a typed agent. The second operand of the || requires AIFChangeTarget to be
  // null.
  case 12:
   if (init && ( ( AIFChangeTarget != null && AIFChangeTarget(sender) == BehaveResult.Failure ) || ( AIFChangeTarget == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitChangeTargetAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFChangeTarget != null ) {
    result = ATFChangeTarget(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickChangeTargetAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 47, IsInAttackRange. When init does not fail, the init step and the tick both run in this
  // single call and see the same stored ID and parameters.
  case 47:
   if (init && ( ( AIFIsInAttackRange != null && AIFIsInAttackRange(sender) == BehaveResult.Failure ) || ( AIFIsInAttackRange == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsInAttackRangeAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFIsInAttackRange != null ) {
    result = ATFIsInAttackRange(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsInAttackRangeAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 71, MoveToAttack. A Failure from AIFMoveToAttack yields Failure whatever the agent's type,
  // because that branch of the condition does not test the agent.
  case 71:
   if (init && ( ( AIFMoveToAttack != null && AIFMoveToAttack(sender) == BehaveResult.Failure ) || ( AIFMoveToAttack == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitMoveToAttackAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFMoveToAttack != null ) {
    result = ATFMoveToAttack(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickMoveToAttackAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 74, NeedPatrol. Leaving both delegate fields null is a normal state here; each is
  // null-checked before use, and the work then falls to the agent.
  case 74:
   if (init && ( ( AIFNeedPatrol != null && AIFNeedPatrol(sender) == BehaveResult.Failure ) || ( AIFNeedPatrol == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitNeedPatrolAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFNeedPatrol != null ) {
    result = ATFNeedPatrol(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickNeedPatrolAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 25 uses the lower-case hasNextPatrolPoint names. These must match the fields and agent
  // methods exactly, since C# names are case-sensitive.
  case 25:
   if (init && ( ( AIFhasNextPatrolPoint != null && AIFhasNextPatrolPoint(sender) == BehaveResult.Failure ) || ( AIFhasNextPatrolPoint == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InithasNextPatrolPointAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFhasNextPatrolPoint != null ) {
    result = ATFhasNextPatrolPoint(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickhasNextPatrolPointAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 77, PatrolStayTimeOver. With init true, AIFPatrolStayTimeOver null and the typed agent's
  // init returning Success, TickPatrolStayTimeOverAction runs right after, unless
  // ATFPatrolStayTimeOver is set.
  case 77:
   if (init && ( ( AIFPatrolStayTimeOver != null && AIFPatrolStayTimeOver(sender) == BehaveResult.Failure ) || ( AIFPatrolStayTimeOver == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitPatrolStayTimeOverAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFPatrolStayTimeOver != null ) {
    result = ATFPatrolStayTimeOver(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickPatrolStayTimeOverAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 54, IsPatrolComplete. It shares no delegate or method with ID 55 below, which uses the
  // separate IsPatrolCompleteHide pair.
  case 54:
   if (init && ( ( AIFIsPatrolComplete != null && AIFIsPatrolComplete(sender) == BehaveResult.Failure ) || ( AIFIsPatrolComplete == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsPatrolCompleteAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFIsPatrolComplete != null ) {
    result = ATFIsPatrolComplete(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsPatrolCompleteAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 85, SetNextPatrolPos. With init false and ATFSetNextPatrolPos set, the delegate alone
  // decides the result, even if the agent has TickSetNextPatrolPosAction.
  case 85:
   if (init && ( ( AIFSetNextPatrolPos != null && AIFSetNextPatrolPos(sender) == BehaveResult.Failure ) || ( AIFSetNextPatrolPos == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitSetNextPatrolPosAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFSetNextPatrolPos != null ) {
    result = ATFSetNextPatrolPos(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickSetNextPatrolPosAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 82, SetAttacker. Like every case, it ends with break, so control always reaches the field
  // reset after the switch.
  case 82:
   if (init && ( ( AIFSetAttacker != null && AIFSetAttacker(sender) == BehaveResult.Failure ) || ( AIFSetAttacker == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitSetAttackerAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFSetAttacker != null ) {
    result = ATFSetAttacker(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickSetAttackerAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 72, NeedFollow. Init may fail from either source, delegate or agent method; either way
  // Failure is returned and no tick source runs.
  case 72:
   if (init && ( ( AIFNeedFollow != null && AIFNeedFollow(sender) == BehaveResult.Failure ) || ( AIFNeedFollow == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitNeedFollowAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFNeedFollow != null ) {
    result = ATFNeedFollow(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickNeedFollowAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 92, UpdateFollowPos. Trace: init true, AIFUpdateFollowPos returns Success,
  // ATFUpdateFollowPos null, typed agent. InitUpdateFollowPosAction is skipped and
  // TickUpdateFollowPosAction gives the result.
  case 92:
   if (init && ( ( AIFUpdateFollowPos != null && AIFUpdateFollowPos(sender) == BehaveResult.Failure ) || ( AIFUpdateFollowPos == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitUpdateFollowPosAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFUpdateFollowPos != null ) {
    result = ATFUpdateFollowPos(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickUpdateFollowPosAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 19, FollowOffset. An agent that is not BAMiliBase_MiliBaseBehave gets no init call of any
  // kind here unless AIFFollowOffset is set.
  case 19:
   if (init && ( ( AIFFollowOffset != null && AIFFollowOffset(sender) == BehaveResult.Failure ) || ( AIFFollowOffset == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitFollowOffsetAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFFollowOffset != null ) {
    result = ATFFollowOffset(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickFollowOffsetAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 55, IsPatrolCompleteHide. The delegate's Failure test is evaluated first and decides alone
  // when the delegate is set. When it is null, the type test and InitIsPatrolCompleteHideAction
  // are tried instead.
  case 55:
   if (init && ( ( AIFIsPatrolCompleteHide != null && AIFIsPatrolCompleteHide(sender) == BehaveResult.Failure ) || ( AIFIsPatrolCompleteHide == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsPatrolCompleteHideAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFIsPatrolCompleteHide != null ) {
    result = ATFIsPatrolCompleteHide(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsPatrolCompleteHideAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 26, Hide. Choosing this ID never reaches the IsPatrolCompleteHide delegates or methods used
  // by ID 55.
  case 26:
   if (init && ( ( AIFHide != null && AIFHide(sender) == BehaveResult.Failure ) || ( AIFHide == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitHideAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFHide != null ) {
    result = ATFHide(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickHideAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 56, IsSelfSideNotCurrent. Per call, AIFIsSelfSideNotCurrent runs at most once and
  // ATFIsSelfSideNotCurrent at most once, the latter only if init did not fail.
  case 56:
   if (init && ( ( AIFIsSelfSideNotCurrent != null && AIFIsSelfSideNotCurrent(sender) == BehaveResult.Failure ) || ( AIFIsSelfSideNotCurrent == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsSelfSideNotCurrentAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFIsSelfSideNotCurrent != null ) {
    result = ATFIsSelfSideNotCurrent(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsSelfSideNotCurrentAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 39, IsCurrentPatrolPosComplete. For an agent of another type with init true, the generic
  // Tick is reached only if AIFIsCurrentPatrolPosComplete is null or does not return Failure.
  case 39:
   if (init && ( ( AIFIsCurrentPatrolPosComplete != null && AIFIsCurrentPatrolPosComplete(sender) == BehaveResult.Failure ) || ( AIFIsCurrentPatrolPosComplete == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsCurrentPatrolPosCompleteAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFIsCurrentPatrolPosComplete != null ) {
    result = ATFIsCurrentPatrolPosComplete(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsCurrentPatrolPosCompleteAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 21, HasAttackSkill. Handlers are passed sender, not the agent, so they reach the agent the
  // same way this dispatch does: through sender.ActiveAgent.
  case 21:
   if (init && ( ( AIFHasAttackSkill != null && AIFHasAttackSkill(sender) == BehaveResult.Failure ) || ( AIFHasAttackSkill == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitHasAttackSkillAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFHasAttackSkill != null ) {
    result = ATFHasAttackSkill(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickHasAttackSkillAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 24, HasItemTarget. Assigning AIFHasItemTarget changes only the init step. The tick still
  // falls through ATFHasItemTarget, then TickHasItemTargetAction, then the generic Tick, in that
  // order.
  case 24:
   if (init && ( ( AIFHasItemTarget != null && AIFHasItemTarget(sender) == BehaveResult.Failure ) || ( AIFHasItemTarget == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitHasItemTargetAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFHasItemTarget != null ) {
    result = ATFHasItemTarget(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickHasItemTargetAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 14, CheckHpMore. No source receives floatParameter or stringParameter as an argument; those
  // values reach handlers only through the activeFloatParameter and activeStringParameter fields
  // set above.
  case 14:
   if (init && ( ( AIFCheckHpMore != null && AIFCheckHpMore(sender) == BehaveResult.Failure ) || ( AIFCheckHpMore == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitCheckHpMoreAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFCheckHpMore != null ) {
    result = ATFCheckHpMore(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickCheckHpMoreAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 23, HasItemOnPath. Trace: init false, ATFHasItemOnPath null, typed agent. The init test
  // stops at init, and TickHasItemOnPathAction returns the result directly.
  case 23:
   if (init && ( ( AIFHasItemOnPath != null && AIFHasItemOnPath(sender) == BehaveResult.Failure ) || ( AIFHasItemOnPath == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitHasItemOnPathAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFHasItemOnPath != null ) {
    result = ATFHasItemOnPath(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickHasItemOnPathAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 83, SetItemPos. A Failure from InitSetItemPosAction is returned the same way as a Failure
  // from the tick, so the return value does not show which phase failed.
  case 83:
   if (init && ( ( AIFSetItemPos != null && AIFSetItemPos(sender) == BehaveResult.Failure ) || ( AIFSetItemPos == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitSetItemPosAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFSetItemPos != null ) {
    result = ATFSetItemPos(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickSetItemPosAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 18, Follow. It is separate from FollowOffset (19), NeedFollow (72) and UpdateFollowPos
  // (92), and each of these has its own delegate pair and agent methods.
  case 18:
   if (init && ( ( AIFFollow != null && AIFFollow(sender) == BehaveResult.Failure ) || ( AIFFollow == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitFollowAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFFollow != null ) {
    result = ATFFollow(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickFollowAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 76, Patrol. When init is false, only the tick side is consulted, in priority order:
  // ATFPatrol first, then TickPatrolAction, then the generic Tick.
  case 76:
   if (init && ( ( AIFPatrol != null && AIFPatrol(sender) == BehaveResult.Failure ) || ( AIFPatrol == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitPatrolAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFPatrol != null ) {
    result = ATFPatrol(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickPatrolAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 44, IsHasMoveOrder. Trace: init true, AIFIsHasMoveOrder null, typed agent whose
  // InitIsHasMoveOrderAction returns Failure. The if is true, Failure is returned and
  // TickIsHasMoveOrderAction is not called.
  case 44:
   if (init && ( ( AIFIsHasMoveOrder != null && AIFIsHasMoveOrder(sender) == BehaveResult.Failure ) || ( AIFIsHasMoveOrder == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsHasMoveOrderAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFIsHasMoveOrder != null ) {
    result = ATFIsHasMoveOrder(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsHasMoveOrderAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 93, UpdateMovePos. The init step runs only on calls where init is true; on all other calls
  // with this ID, only the tick side runs.
  case 93:
   if (init && ( ( AIFUpdateMovePos != null && AIFUpdateMovePos(sender) == BehaveResult.Failure ) || ( AIFUpdateMovePos == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitUpdateMovePosAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFUpdateMovePos != null ) {
    result = ATFUpdateMovePos(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickUpdateMovePosAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 70, MoveOrderComplete. It is dispatched exactly like IDs 4 and 69 and differs only in the
  // names it calls.
  case 70:
   if (init && ( ( AIFMoveOrderComplete != null && AIFMoveOrderComplete(sender) == BehaveResult.Failure ) || ( AIFMoveOrderComplete == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitMoveOrderCompleteAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFMoveOrderComplete != null ) {
    result = ATFMoveOrderComplete(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickMoveOrderCompleteAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 42, IsHasAttackOrder. The generic Tick at the end of this case is the only source here that
  // is not specific to IsHasAttackOrder.
  case 42:
   if (init && ( ( AIFIsHasAttackOrder != null && AIFIsHasAttackOrder(sender) == BehaveResult.Failure ) || ( AIFIsHasAttackOrder == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsHasAttackOrderAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFIsHasAttackOrder != null ) {
    result = ATFIsHasAttackOrder(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsHasAttackOrderAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 52, IsNotAutoToAuto. Its timer counterpart is ID 75; these are separate nodes, and each
  // call runs only one of them.
  case 52:
   if (init && ( ( AIFIsNotAutoToAuto != null && AIFIsNotAutoToAuto(sender) == BehaveResult.Failure ) || ( AIFIsNotAutoToAuto == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsNotAutoToAutoAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFIsNotAutoToAuto != null ) {
    result = ATFIsNotAutoToAuto(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsNotAutoToAutoAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 75, NotAutoToAutoTimer. Trace: init true, AIFNotAutoToAutoTimer returns Failure. Failure is
  // returned at once, and neither ATFNotAutoToAutoTimer nor the agent is consulted.
  case 75:
   if (init && ( ( AIFNotAutoToAutoTimer != null && AIFNotAutoToAutoTimer(sender) == BehaveResult.Failure ) || ( AIFNotAutoToAutoTimer == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitNotAutoToAutoTimerAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFNotAutoToAutoTimer != null ) {
    result = ATFNotAutoToAutoTimer(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickNotAutoToAutoTimerAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 51, IsMoBa. Routing follows the same priority as every other case: delegate first, then the
  // typed agent's method, then the generic Tick.
  case 51:
   if (init && ( ( AIFIsMoBa != null && AIFIsMoBa(sender) == BehaveResult.Failure ) || ( AIFIsMoBa == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsMoBaAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFIsMoBa != null ) {
    result = ATFIsMoBa(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsMoBaAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 45, IsHasRetreatOrder. With ATFIsHasRetreatOrder null and a typed agent,
  // TickIsHasRetreatOrderAction answers even on calls where init is false and no init ran.
  case 45:
   if (init && ( ( AIFIsHasRetreatOrder != null && AIFIsHasRetreatOrder(sender) == BehaveResult.Failure ) || ( AIFIsHasRetreatOrder == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsHasRetreatOrderAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFIsHasRetreatOrder != null ) {
    result = ATFIsHasRetreatOrder(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsHasRetreatOrderAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 43, IsHasMoveAttackOrder. Trace: init false, ATFIsHasMoveAttackOrder returns Success. That
  // Success is returned and the agent is never asked.
  case 43:
   if (init && ( ( AIFIsHasMoveAttackOrder != null && AIFIsHasMoveAttackOrder(sender) == BehaveResult.Failure ) || ( AIFIsHasMoveAttackOrder == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitIsHasMoveAttackOrderAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFIsHasMoveAttackOrder != null ) {
    result = ATFIsHasMoveAttackOrder(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickIsHasMoveAttackOrderAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  // ID 69, MoveAttackOrderComplete, is the last case. After its break, control joins every other
  // case at the reset below.
  case 69:
   if (init && ( ( AIFMoveAttackOrderComplete != null && AIFMoveAttackOrderComplete(sender) == BehaveResult.Failure ) || ( AIFMoveAttackOrderComplete == null && sender.ActiveAgent is BAMiliBase_MiliBaseBehave && ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).InitMoveAttackOrderCompleteAction(sender) == BehaveResult.Failure ) )  ) {
    result = BehaveResult.Failure;
   } else if ( ATFMoveAttackOrderComplete != null ) {
    result = ATFMoveAttackOrderComplete(sender);
   } else if ( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
    result = ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).TickMoveAttackOrderCompleteAction(sender);
   } else {
    result = sender.ActiveAgent.Tick(sender);
   }
   break;
  }

		// Reset all parameters
		activeID = -1;
		// After the switch, the ID, string and float go back to -1, empty and zero. No case
		// matches -1, so between calls the stored ID names no action.
		activeStringParameter = string.Empty;
		activeFloatParameter = 0.0f;

		// This is the value from whichever source answered for the ID, or Failure from a failed
		// init or an unknown ID.
		return result;
	}
}
