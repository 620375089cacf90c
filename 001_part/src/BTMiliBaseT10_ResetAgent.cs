/*
 * Resets behaviour-tree action nodes identified by integer ids, and registers per-id init
 * delegates. ResetAgent records the request in activeID, activeStringParameter and
 * activeFloatParameter. It then gives the matching ARF delegate first claim on the reset. If no
 * delegate is set, it calls the matching Reset…Action method on the sender's active agent when
 * that agent is a BAMiliBase_MiliBaseBehave, and then always calls the agent's generic Reset.
 * SetInitForward fills the AIF field for an id and reports whether the id is known. Both methods
 * use the same ids, in the same order, and the same action name for each id.
 */
using UnityEngine;
using Behave.Runtime;

public partial class BTMiliBaseT10 : Behave.Runtime.Tree {
	/// <summary>
	/// Handles a reset for one node id in one of two ways. A delegate reset ends the call at once
	/// and leaves the generic agent Reset unrun. An agent-method reset, or no matching branch at
	/// all, falls through to sender.ActiveAgent.Reset and a full clear of the active fields.
	/// </summary>
	public override void ResetAgent(int id, Behave.Runtime.Tree sender, string stringParameter, float floatParameter) {
		// These three assignments happen before any handler runs, so the id and parameters of this
		// request are already stored on the tree while the delegate or agent method executes.
		activeID = id;
		activeStringParameter = stringParameter;
		activeFloatParameter = floatParameter;

		// The chain tests id against one constant per branch and stops at the first match. Each
		// constant appears only once, so at most one branch runs, and the order affects only how
		// many comparisons are made. An id matching no branch skips all of them and reaches the
		// generic Reset below.
		if (id == 27) {
			// The ARF delegate takes precedence over the agent method for the same id. The agent's
			// ResetIdleAction runs only when ARFIdle is null. The same precedence holds in every
			// branch below.
			if (ARFIdle != null) {
				ARFIdle(sender);
				// Only activeID is set back to -1 on this path. activeStringParameter and
				// activeFloatParameter keep the values stored at entry until a later call
				// overwrites or clears them.
				activeID = -1;
				// Returning here means a delegate-handled reset never reaches
				// sender.ActiveAgent.Reset, so the delegate alone is responsible for the whole
				// reset of this node.
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIdleAction(sender);
			}
		}
		else if (id == 46) {
			if (ARFIsHold != null) {
				ARFIsHold(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsHoldAction(sender);
			}
		}
		else if (id == 68) {
			// Example with id 68. If ARFMove is set, ARFMove(sender) runs, activeID becomes -1 and
			// the method returns. If ARFMove is null and the agent is a BAMiliBase_MiliBaseBehave,
			// ResetMoveAction(sender) runs, then Reset(sender), and all three active fields are
			// cleared. With any other agent type, only Reset(sender) and the clear happen.
			if (ARFMove != null) {
				ARFMove(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetMoveAction(sender);
			}
		}
		else if (id == 86) {
			if (ARFSetSupplyPos != null) {
				ARFSetSupplyPos(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetSetSupplyPosAction(sender);
			}
		}
		else if (id == 48) {
			if (ARFIsInExitRange != null) {
				ARFIsInExitRange(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsInExitRangeAction(sender);
			}
		}
		else if (id == 80) {
			if (ARFRetreat != null) {
				ARFRetreat(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetRetreatAction(sender);
			}
		}
		else if (id == 49) {
			if (ARFIsInGate != null) {
				ARFIsInGate(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsInGateAction(sender);
			}
		}
		else if (id == 61) {
			if (ARFIsTargetCanAttack != null) {
				ARFIsTargetCanAttack(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsTargetCanAttackAction(sender);
			}
		}
		else if (id == 81) {
			if (ARFSelectTarget != null) {
				ARFSelectTarget(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetSelectTargetAction(sender);
			}
		}
		else if (id == 94) {
			if (ARFUpdateTargetPos != null) {
				ARFUpdateTargetPos(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetUpdateTargetPosAction(sender);
			}
		}
		else if (id == 12) {
			if (ARFChangeTarget != null) {
				ARFChangeTarget(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetChangeTargetAction(sender);
			}
		}
		else if (id == 47) {
			if (ARFIsInAttackRange != null) {
				ARFIsInAttackRange(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsInAttackRangeAction(sender);
			}
		}
		else if (id == 71) {
			if (ARFMoveToAttack != null) {
				ARFMoveToAttack(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetMoveToAttackAction(sender);
			}
		}
		else if (id == 74) {
			if (ARFNeedPatrol != null) {
				ARFNeedPatrol(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetNeedPatrolAction(sender);
			}
		}
		else if (id == 25) {
			// The delegate receives only sender. The string and float parameters of this call
			// reach handlers only through the fields stored at entry, never as arguments.
			if (ARFhasNextPatrolPoint != null) {
				ARFhasNextPatrolPoint(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResethasNextPatrolPointAction(sender);
			}
		}
		else if (id == 77) {
			if (ARFPatrolStayTimeOver != null) {
				ARFPatrolStayTimeOver(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetPatrolStayTimeOverAction(sender);
			}
		}
		else if (id == 54) {
			if (ARFIsPatrolComplete != null) {
				ARFIsPatrolComplete(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsPatrolCompleteAction(sender);
			}
		}
		else if (id == 85) {
			if (ARFSetNextPatrolPos != null) {
				ARFSetNextPatrolPos(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetSetNextPatrolPosAction(sender);
			}
		}
		else if (id == 82) {
			if (ARFSetAttacker != null) {
				ARFSetAttacker(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetSetAttackerAction(sender);
			}
		}
		else if (id == 72) {
			if (ARFNeedFollow != null) {
				ARFNeedFollow(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetNeedFollowAction(sender);
			}
		}
		else if (id == 92) {
			if (ARFUpdateFollowPos != null) {
				ARFUpdateFollowPos(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetUpdateFollowPosAction(sender);
			}
		}
		else if (id == 19) {
			if (ARFFollowOffset != null) {
				ARFFollowOffset(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetFollowOffsetAction(sender);
			}
		}
		else if (id == 55) {
			if (ARFIsPatrolCompleteHide != null) {
				ARFIsPatrolCompleteHide(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsPatrolCompleteHideAction(sender);
			}
		}
		else if (id == 26) {
			if (ARFHide != null) {
				ARFHide(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetHideAction(sender);
			}
		}
		else if (id == 56) {
			if (ARFIsSelfSideNotCurrent != null) {
				ARFIsSelfSideNotCurrent(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsSelfSideNotCurrentAction(sender);
			}
		}
		else if (id == 39) {
			if (ARFIsCurrentPatrolPosComplete != null) {
				ARFIsCurrentPatrolPosComplete(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsCurrentPatrolPosCompleteAction(sender);
			}
		}
		else if (id == 21) {
			if (ARFHasAttackSkill != null) {
				ARFHasAttackSkill(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetHasAttackSkillAction(sender);
			}
		}
		else if (id == 24) {
			if (ARFHasItemTarget != null) {
				ARFHasItemTarget(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetHasItemTargetAction(sender);
			}
		}
		else if (id == 14) {
			if (ARFCheckHpMore != null) {
				ARFCheckHpMore(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetCheckHpMoreAction(sender);
			}
		}
		else if (id == 23) {
			if (ARFHasItemOnPath != null) {
				ARFHasItemOnPath(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetHasItemOnPathAction(sender);
			}
		}
		else if (id == 83) {
			if (ARFSetItemPos != null) {
				ARFSetItemPos(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetSetItemPosAction(sender);
			}
		}
		else if (id == 18) {
			if (ARFFollow != null) {
				ARFFollow(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetFollowAction(sender);
			}
		}
		else if (id == 76) {
			if (ARFPatrol != null) {
				ARFPatrol(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetPatrolAction(sender);
			}
		}
		else if (id == 44) {
			if (ARFIsHasMoveOrder != null) {
				ARFIsHasMoveOrder(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsHasMoveOrderAction(sender);
			}
		}
		else if (id == 93) {
			if (ARFUpdateMovePos != null) {
				ARFUpdateMovePos(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetUpdateMovePosAction(sender);
			}
		}
		else if (id == 70) {
			if (ARFMoveOrderComplete != null) {
				ARFMoveOrderComplete(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetMoveOrderCompleteAction(sender);
			}
		}
		else if (id == 42) {
			if (ARFIsHasAttackOrder != null) {
				ARFIsHasAttackOrder(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsHasAttackOrderAction(sender);
			}
		}
		else if (id == 52) {
			if (ARFIsNotAutoToAuto != null) {
				ARFIsNotAutoToAuto(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsNotAutoToAutoAction(sender);
			}
		}
		else if (id == 75) {
			if (ARFNotAutoToAutoTimer != null) {
				ARFNotAutoToAutoTimer(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetNotAutoToAutoTimerAction(sender);
			}
		}
		else if (id == 51) {
			// Branches are searched linearly. An id of 27 matches on the first comparison, while
			// an id of 4 is compared against all 45 earlier constants before matching in the last
			// branch.
			if (ARFIsMoBa != null) {
				ARFIsMoBa(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsMoBaAction(sender);
			}
		}
		else if (id == 45) {
			if (ARFIsHasRetreatOrder != null) {
				ARFIsHasRetreatOrder(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsHasRetreatOrderAction(sender);
			}
		}
		else if (id == 43) {
			if (ARFIsHasMoveAttackOrder != null) {
				ARFIsHasMoveAttackOrder(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetIsHasMoveAttackOrderAction(sender);
			}
		}
		else if (id == 69) {
			if (ARFMoveAttackOrderComplete != null) {
				ARFMoveAttackOrderComplete(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetMoveAttackOrderCompleteAction(sender);
			}
		}
		else if (id == 3) {
			// Ids 3, 2 and 4 sit at the end of the chain although they are the smallest values.
			// Because every id is distinct, their position changes only lookup cost, not which
			// branch handles them.
			if (ARFAttackCast != null) {
				ARFAttackCast(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetAttackCastAction(sender);
			}
		}
		else if (id == 2) {
			if (ARFAttackBefore != null) {
				ARFAttackBefore(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetAttackBeforeAction(sender);
			}
		}
		else if (id == 4) {
			// The last branch follows the same pattern as the others. An id that also fails this
			// test, such as 5, leaves the chain with no delegate or agent-specific reset and goes
			// straight to the generic Reset.
			if (ARFAttackOrderComplete != null) {
				ARFAttackOrderComplete(sender);
				activeID = -1;
				return;
			}
			else if (sender.ActiveAgent is BAMiliBase_MiliBaseBehave) {
				((BAMiliBase_MiliBaseBehave)sender.ActiveAgent).ResetAttackOrderCompleteAction(sender);
			}
		}

		// Reached after an agent-specific Reset…Action, after a branch whose delegate was null and
		// whose agent was some other type, or for an unmatched id. With a null ActiveAgent, the
		// type tests above are false and this call throws NullReferenceException before the fields
		// below are cleared.
		sender.ActiveAgent.Reset(sender);
		// Clearing all three fields marks that no node reset is in progress. Unlike the delegate
		// path, the string parameter becomes string.Empty and the float becomes 0f here.
		activeID = -1;
		activeStringParameter = string.Empty;
		activeFloatParameter = 0f;	}

	/// <summary>
	/// Stores init in the AIF field for the given id, overwriting any delegate stored earlier for
	/// that id. Passing null therefore clears the slot. The id-to-name pairing matches ResetAgent,
	/// so id 68 sets AIFMove here and pairs with ARFMove there.
	/// </summary>
	public override bool SetInitForward(int id, Behave.Runtime.TickForward init) {
		if (id == 27) {
			// Example with id 27: AIFIdle receives init and the method returns true. A second call
			// with id 27 replaces AIFIdle, and calls with other ids leave it untouched.
			AIFIdle = init;
		}
		else if (id == 46) {
			AIFIsHold = init;
		}
		else if (id == 68) {
			AIFMove = init;
		}
		else if (id == 86) {
			AIFSetSupplyPos = init;
		}
		else if (id == 48) {
			AIFIsInExitRange = init;
		}
		else if (id == 80) {
			AIFRetreat = init;
		}
		else if (id == 49) {
			AIFIsInGate = init;
		}
		else if (id == 61) {
			AIFIsTargetCanAttack = init;
		}
		else if (id == 81) {
			AIFSelectTarget = init;
		}
		else if (id == 94) {
			AIFUpdateTargetPos = init;
		}
		else if (id == 12) {
			AIFChangeTarget = init;
		}
		else if (id == 47) {
			AIFIsInAttackRange = init;
		}
		else if (id == 71) {
			AIFMoveToAttack = init;
		}
		else if (id == 74) {
			AIFNeedPatrol = init;
		}
		else if (id == 25) {
			AIFhasNextPatrolPoint = init;
		}
		else if (id == 77) {
			AIFPatrolStayTimeOver = init;
		}
		else if (id == 54) {
			AIFIsPatrolComplete = init;
		}
		else if (id == 85) {
			AIFSetNextPatrolPos = init;
		}
		else if (id == 82) {
			AIFSetAttacker = init;
		}
		else if (id == 72) {
			AIFNeedFollow = init;
		}
		else if (id == 92) {
			AIFUpdateFollowPos = init;
		}
		else if (id == 19) {
			AIFFollowOffset = init;
		}
		else if (id == 55) {
			AIFIsPatrolCompleteHide = init;
		}
		else if (id == 26) {
			AIFHide = init;
		}
		else if (id == 56) {
			AIFIsSelfSideNotCurrent = init;
		}
		else if (id == 39) {
			AIFIsCurrentPatrolPosComplete = init;
		}
		else if (id == 21) {
			AIFHasAttackSkill = init;
		}
		else if (id == 24) {
			AIFHasItemTarget = init;
		}
		else if (id == 14) {
			AIFCheckHpMore = init;
		}
		else if (id == 23) {
			AIFHasItemOnPath = init;
		}
		else if (id == 83) {
			AIFSetItemPos = init;
		}
		else if (id == 18) {
			AIFFollow = init;
		}
		else if (id == 76) {
			// Each branch assigns exactly one field, so registering one id never changes the
			// delegate stored for any other id.
			AIFPatrol = init;
		}
		else if (id == 44) {
			AIFIsHasMoveOrder = init;
		}
		else if (id == 93) {
			AIFUpdateMovePos = init;
		}
		else if (id == 70) {
			AIFMoveOrderComplete = init;
		}
		else if (id == 42) {
			AIFIsHasAttackOrder = init;
		}
		else if (id == 52) {
			AIFIsNotAutoToAuto = init;
		}
		else if (id == 75) {
			AIFNotAutoToAutoTimer = init;
		}
		else if (id == 51) {
			AIFIsMoBa = init;
		}
		else if (id == 45) {
			AIFIsHasRetreatOrder = init;
		}
		else if (id == 43) {
			AIFIsHasMoveAttackOrder = init;
		}
		else if (id == 69) {
			AIFMoveAttackOrderComplete = init;
		}
		else if (id == 3) {
			AIFAttackCast = init;
		}
		else if (id == 2) {
			AIFAttackBefore = init;
		}
		else if (id == 4) {
			AIFAttackOrderComplete = init;
		}
		else {
			// An unmatched id assigns no field and returns false, letting the caller tell an
			// unknown id apart from a stored one. For example, id 5 returns false.
			return false;
		}

		// Reached only after one of the branches above has stored init. true means that exactly
		// one AIF field now holds the given delegate, including a null one.
		return true;
	}
}
