/*
 * Runs part of a generated behaviour tree as numbered node methods. Each TickN evaluates one node
 * and returns Success, Failure or Running, and its matching ResetN returns that node and its
 * children to their starting state. Composite nodes keep a child index idxN and call child Tick
 * methods. Leaf nodes pass a numbered action to sender.TickAgent and keep a first-tick flag initN.
 * Every Tick sets its rstN flag, and ResetN exits at once unless that flag is set, so a reset only
 * walks subtrees that have run since their last reset.
 */
using Behave.Runtime;

public partial class BTMiliBaseT10:Tree
{
	/// <summary>
	/// Clears, for the given target, every forward delegate field this class holds for its named
	/// actions. Each action name has a group of three fields: two TickForward and one ResetForward.
	/// </summary>
	public override void ResetForwards(object target)
	{
		// Each field is passed by ref so ClearDelegate can assign the field itself rather than a
		// local copy. The generic argument has to match the field's delegate type, which is
		// TickForward for the AIF and ATF fields and ResetForward for the ARF fields.
		Resources.ClearDelegate<TickForward>(ref AIFIdle, target );
		Resources.ClearDelegate<TickForward>(ref ATFIdle, target );
		Resources.ClearDelegate<ResetForward>(ref ARFIdle, target );
		Resources.ClearDelegate<TickForward>(ref AIFIsHold, target );
		Resources.ClearDelegate<TickForward>(ref ATFIsHold, target );
		Resources.ClearDelegate<ResetForward>(ref ARFIsHold, target );
		Resources.ClearDelegate<TickForward>(ref AIFMove, target );
		Resources.ClearDelegate<TickForward>(ref ATFMove, target );
		Resources.ClearDelegate<ResetForward>(ref ARFMove, target );
		Resources.ClearDelegate<TickForward>(ref AIFSetSupplyPos, target );
		Resources.ClearDelegate<TickForward>(ref ATFSetSupplyPos, target );
		Resources.ClearDelegate<ResetForward>(ref ARFSetSupplyPos, target );
		Resources.ClearDelegate<TickForward>(ref AIFIsInExitRange, target );
		Resources.ClearDelegate<TickForward>(ref ATFIsInExitRange, target );
		Resources.ClearDelegate<ResetForward>(ref ARFIsInExitRange, target );
		Resources.ClearDelegate<TickForward>(ref AIFRetreat, target );
		Resources.ClearDelegate<TickForward>(ref ATFRetreat, target );
		Resources.ClearDelegate<ResetForward>(ref ARFRetreat, target );
		Resources.ClearDelegate<TickForward>(ref AIFIsInGate, target );
		Resources.ClearDelegate<TickForward>(ref ATFIsInGate, target );
		Resources.ClearDelegate<ResetForward>(ref ARFIsInGate, target );
		Resources.ClearDelegate<TickForward>(ref AIFIsTargetCanAttack, target );
		Resources.ClearDelegate<TickForward>(ref ATFIsTargetCanAttack, target );
		Resources.ClearDelegate<ResetForward>(ref ARFIsTargetCanAttack, target );
		Resources.ClearDelegate<TickForward>(ref AIFSelectTarget, target );
		Resources.ClearDelegate<TickForward>(ref ATFSelectTarget, target );
		Resources.ClearDelegate<ResetForward>(ref ARFSelectTarget, target );
		Resources.ClearDelegate<TickForward>(ref AIFUpdateTargetPos, target );
		Resources.ClearDelegate<TickForward>(ref ATFUpdateTargetPos, target );
		Resources.ClearDelegate<ResetForward>(ref ARFUpdateTargetPos, target );
		Resources.ClearDelegate<TickForward>(ref AIFChangeTarget, target );
		Resources.ClearDelegate<TickForward>(ref ATFChangeTarget, target );
		Resources.ClearDelegate<ResetForward>(ref ARFChangeTarget, target );
		Resources.ClearDelegate<TickForward>(ref AIFIsInAttackRange, target );
		Resources.ClearDelegate<TickForward>(ref ATFIsInAttackRange, target );
		Resources.ClearDelegate<ResetForward>(ref ARFIsInAttackRange, target );
		Resources.ClearDelegate<TickForward>(ref AIFAttackCast, target );
		Resources.ClearDelegate<TickForward>(ref ATFAttackCast, target );
		Resources.ClearDelegate<ResetForward>(ref ARFAttackCast, target );
		Resources.ClearDelegate<TickForward>(ref AIFMoveToAttack, target );
		Resources.ClearDelegate<TickForward>(ref ATFMoveToAttack, target );
		Resources.ClearDelegate<ResetForward>(ref ARFMoveToAttack, target );
		Resources.ClearDelegate<TickForward>(ref AIFNeedPatrol, target );
		Resources.ClearDelegate<TickForward>(ref ATFNeedPatrol, target );
		Resources.ClearDelegate<ResetForward>(ref ARFNeedPatrol, target );
		Resources.ClearDelegate<TickForward>(ref AIFhasNextPatrolPoint, target );
		Resources.ClearDelegate<TickForward>(ref ATFhasNextPatrolPoint, target );
		Resources.ClearDelegate<ResetForward>(ref ARFhasNextPatrolPoint, target );
		Resources.ClearDelegate<TickForward>(ref AIFPatrolStayTimeOver, target );
		Resources.ClearDelegate<TickForward>(ref ATFPatrolStayTimeOver, target );
		Resources.ClearDelegate<ResetForward>(ref ARFPatrolStayTimeOver, target );
		Resources.ClearDelegate<TickForward>(ref AIFIsPatrolComplete, target );
		Resources.ClearDelegate<TickForward>(ref ATFIsPatrolComplete, target );
		Resources.ClearDelegate<ResetForward>(ref ARFIsPatrolComplete, target );
		Resources.ClearDelegate<TickForward>(ref AIFSetNextPatrolPos, target );
		Resources.ClearDelegate<TickForward>(ref ATFSetNextPatrolPos, target );
		Resources.ClearDelegate<ResetForward>(ref ARFSetNextPatrolPos, target );
		Resources.ClearDelegate<TickForward>(ref AIFSetAttacker, target );
		Resources.ClearDelegate<TickForward>(ref ATFSetAttacker, target );
		Resources.ClearDelegate<ResetForward>(ref ARFSetAttacker, target );
		Resources.ClearDelegate<TickForward>(ref AIFNeedFollow, target );
		Resources.ClearDelegate<TickForward>(ref ATFNeedFollow, target );
		Resources.ClearDelegate<ResetForward>(ref ARFNeedFollow, target );
		Resources.ClearDelegate<TickForward>(ref AIFUpdateFollowPos, target );
		Resources.ClearDelegate<TickForward>(ref ATFUpdateFollowPos, target );
		Resources.ClearDelegate<ResetForward>(ref ARFUpdateFollowPos, target );
		Resources.ClearDelegate<TickForward>(ref AIFFollowOffset, target );
		Resources.ClearDelegate<TickForward>(ref ATFFollowOffset, target );
		Resources.ClearDelegate<ResetForward>(ref ARFFollowOffset, target );
		Resources.ClearDelegate<TickForward>(ref AIFIsPatrolCompleteHide, target );
		Resources.ClearDelegate<TickForward>(ref ATFIsPatrolCompleteHide, target );
		Resources.ClearDelegate<ResetForward>(ref ARFIsPatrolCompleteHide, target );
		Resources.ClearDelegate<TickForward>(ref AIFHide, target );
		Resources.ClearDelegate<TickForward>(ref ATFHide, target );
		Resources.ClearDelegate<ResetForward>(ref ARFHide, target );
		Resources.ClearDelegate<TickForward>(ref AIFIsSelfSideNotCurrent, target );
		Resources.ClearDelegate<TickForward>(ref ATFIsSelfSideNotCurrent, target );
		Resources.ClearDelegate<ResetForward>(ref ARFIsSelfSideNotCurrent, target );
		Resources.ClearDelegate<TickForward>(ref AIFIsCurrentPatrolPosComplete, target );
		Resources.ClearDelegate<TickForward>(ref ATFIsCurrentPatrolPosComplete, target );
		Resources.ClearDelegate<ResetForward>(ref ARFIsCurrentPatrolPosComplete, target );
		Resources.ClearDelegate<TickForward>(ref AIFAttackBefore, target );
		Resources.ClearDelegate<TickForward>(ref ATFAttackBefore, target );
		Resources.ClearDelegate<ResetForward>(ref ARFAttackBefore, target );
		Resources.ClearDelegate<TickForward>(ref AIFHasAttackSkill, target );
		Resources.ClearDelegate<TickForward>(ref ATFHasAttackSkill, target );
		Resources.ClearDelegate<ResetForward>(ref ARFHasAttackSkill, target );
		Resources.ClearDelegate<TickForward>(ref AIFHasItemTarget, target );
		Resources.ClearDelegate<TickForward>(ref ATFHasItemTarget, target );
		Resources.ClearDelegate<ResetForward>(ref ARFHasItemTarget, target );
		Resources.ClearDelegate<TickForward>(ref AIFCheckHpMore, target );
		Resources.ClearDelegate<TickForward>(ref ATFCheckHpMore, target );
		Resources.ClearDelegate<ResetForward>(ref ARFCheckHpMore, target );
		Resources.ClearDelegate<TickForward>(ref AIFHasItemOnPath, target );
		Resources.ClearDelegate<TickForward>(ref ATFHasItemOnPath, target );
		Resources.ClearDelegate<ResetForward>(ref ARFHasItemOnPath, target );
		Resources.ClearDelegate<TickForward>(ref AIFSetItemPos, target );
		Resources.ClearDelegate<TickForward>(ref ATFSetItemPos, target );
		Resources.ClearDelegate<ResetForward>(ref ARFSetItemPos, target );
		Resources.ClearDelegate<TickForward>(ref AIFFollow, target );
		Resources.ClearDelegate<TickForward>(ref ATFFollow, target );
		Resources.ClearDelegate<ResetForward>(ref ARFFollow, target );
		Resources.ClearDelegate<TickForward>(ref AIFPatrol, target );
		Resources.ClearDelegate<TickForward>(ref ATFPatrol, target );
		Resources.ClearDelegate<ResetForward>(ref ARFPatrol, target );
		Resources.ClearDelegate<TickForward>(ref AIFIsHasMoveOrder, target );
		Resources.ClearDelegate<TickForward>(ref ATFIsHasMoveOrder, target );
		Resources.ClearDelegate<ResetForward>(ref ARFIsHasMoveOrder, target );
		Resources.ClearDelegate<TickForward>(ref AIFUpdateMovePos, target );
		Resources.ClearDelegate<TickForward>(ref ATFUpdateMovePos, target );
		Resources.ClearDelegate<ResetForward>(ref ARFUpdateMovePos, target );
		Resources.ClearDelegate<TickForward>(ref AIFMoveOrderComplete, target );
		Resources.ClearDelegate<TickForward>(ref ATFMoveOrderComplete, target );
		Resources.ClearDelegate<ResetForward>(ref ARFMoveOrderComplete, target );
		Resources.ClearDelegate<TickForward>(ref AIFIsHasAttackOrder, target );
		Resources.ClearDelegate<TickForward>(ref ATFIsHasAttackOrder, target );
		Resources.ClearDelegate<ResetForward>(ref ARFIsHasAttackOrder, target );
		Resources.ClearDelegate<TickForward>(ref AIFAttackOrderComplete, target );
		Resources.ClearDelegate<TickForward>(ref ATFAttackOrderComplete, target );
		Resources.ClearDelegate<ResetForward>(ref ARFAttackOrderComplete, target );
		Resources.ClearDelegate<TickForward>(ref AIFIsNotAutoToAuto, target );
		Resources.ClearDelegate<TickForward>(ref ATFIsNotAutoToAuto, target );
		Resources.ClearDelegate<ResetForward>(ref ARFIsNotAutoToAuto, target );
		Resources.ClearDelegate<TickForward>(ref AIFNotAutoToAutoTimer, target );
		Resources.ClearDelegate<TickForward>(ref ATFNotAutoToAutoTimer, target );
		Resources.ClearDelegate<ResetForward>(ref ARFNotAutoToAutoTimer, target );
		Resources.ClearDelegate<TickForward>(ref AIFIsMoBa, target );
		Resources.ClearDelegate<TickForward>(ref ATFIsMoBa, target );
		Resources.ClearDelegate<ResetForward>(ref ARFIsMoBa, target );
		Resources.ClearDelegate<TickForward>(ref AIFIsHasRetreatOrder, target );
		Resources.ClearDelegate<TickForward>(ref ATFIsHasRetreatOrder, target );
		Resources.ClearDelegate<ResetForward>(ref ARFIsHasRetreatOrder, target );
		Resources.ClearDelegate<TickForward>(ref AIFIsHasMoveAttackOrder, target );
		Resources.ClearDelegate<TickForward>(ref ATFIsHasMoveAttackOrder, target );
		Resources.ClearDelegate<ResetForward>(ref ARFIsHasMoveAttackOrder, target );
		Resources.ClearDelegate<TickForward>(ref AIFMoveAttackOrderComplete, target );
		Resources.ClearDelegate<TickForward>(ref ATFMoveAttackOrderComplete, target );
		Resources.ClearDelegate<ResetForward>(ref ARFMoveAttackOrderComplete, target );
	}



	/// <summary>
	/// Selector over two children, Tick41 and then Tick7. It succeeds as soon as one child succeeds
	/// and fails only after both have failed. Example: with idx0 at 0, Tick41 fails, so idx0
	/// becomes 1 and Tick0 calls itself and tries Tick7 in the same tick. If Tick7 also fails, idx0
	/// reaches 2, Reset0 runs and Failure is returned.
	/// </summary>
	BehaveResult Tick0(Tree sender) {
		// Marks this node as ticked so that a later Reset0 actually does its work instead of
		// returning at its guard.
		rst0 = true;
		SetActiveComponent(0);
		// idx0 keeps the child that was last left Running, so the next tick resumes that child
		// instead of starting over at the first one.
		switch (idx0) {
			case 0: switch (Tick41(sender)) {
			case BehaveResult.Failure:
				// A failed child moves the selector on to the next child. The limit of 2 below
				// equals the number of children.
				idx0++;
				if (idx0 >= 2) { Reset0(sender); return BehaveResult.Failure; }
				switch (idx0-1) {
					// The recursive call tries the next child in the same tick, so a failure does
					// not cost a whole frame before the next option is evaluated.
					case 0: return Tick0(sender); 
					case 1: return Tick0(sender); 
					default: return BehaveResult.Running; 
				}
			case BehaveResult.Success: 
				// One success ends the selector. Resetting here sends idx0 back to 0 so the next
				// evaluation starts again from the first child.
				Reset0(sender); 
				return BehaveResult.Success;
			default:
				// Running leaves idx0 unchanged, so this child is resumed on the next tick.
				return BehaveResult.Running;
			}
			case 1: switch (Tick7(sender)) {
			case BehaveResult.Failure:
				idx0++;
				if (idx0 >= 2) { Reset0(sender); return BehaveResult.Failure; }
				switch (idx0-1) {
					case 0: return Tick0(sender); 
					case 1: return Tick0(sender); 
					default: return BehaveResult.Running; 
				}
			case BehaveResult.Success: 
				Reset0(sender); 
				return BehaveResult.Success;
			default:
				return BehaveResult.Running;
			}
		}
		// Reached only when idx0 matches no case. The node then resets and reports Failure, as an
		// exhausted selector would.
		Reset0(sender);
		return BehaveResult.Failure;
	}

	/// <summary>
	/// Clears idx0 and resets both children. The rst0 guard makes a second call, or a call on a
	/// node that never ran, do nothing.
	/// </summary>
	void Reset0(Tree sender) {
		if (!rst0) return;
		idx0 = 0;
		Reset41(sender);
		Reset7(sender);
		rst0 = false;
	}
	/// <summary>
	/// Sequence over two children, Tick2 and then Tick20. Any failure stops it, and it succeeds
	/// only after both children have succeeded. Example: Tick2 succeeds, so idx1 becomes 1 and
	/// Tick1 recurses into Tick20. If Tick20 succeeds, idx1 becomes 2 and the node resets and
	/// returns Success.
	/// </summary>
	BehaveResult Tick1(Tree sender) {
		rst1 = true;
		SetActiveComponent(1);
		switch (idx1) {
			case 0: switch (Tick2(sender)) {
			case BehaveResult.Success:
				// Unlike the selector, this node advances only on Success. The limit of 2 is the
				// number of children.
				idx1++;
				if (idx1 >= 2) { Reset1(sender); return BehaveResult.Success; }
				switch (idx1-1) {
					case 0: return Tick1(sender); 
					case 1: return Tick1(sender); 
					default: return BehaveResult.Running; 
				}
			case BehaveResult.Failure: 
				// One failed child fails the whole sequence. The reset makes the next evaluation
				// start again from Tick2.
				Reset1(sender); 
				return BehaveResult.Failure;
			default:
				return BehaveResult.Running;
			}
			case 1: switch (Tick20(sender)) {
			case BehaveResult.Success:
				idx1++;
				if (idx1 >= 2) { Reset1(sender); return BehaveResult.Success; }
				switch (idx1-1) {
					case 0: return Tick1(sender); 
					case 1: return Tick1(sender); 
					default: return BehaveResult.Running; 
				}
			case BehaveResult.Failure: 
				Reset1(sender); 
				return BehaveResult.Failure;
			default:
				return BehaveResult.Running;
			}
		}
		// Fallback for an index with no case. An exhausted sequence is treated as having
		// succeeded.
		Reset1(sender);
		return BehaveResult.Success;
	}

	void Reset1(Tree sender) {
		if (!rst1) return;
		idx1 = 0;
		Reset2(sender);
		Reset20(sender);
		rst1 = false;
	}
	/// <summary>
	/// Leaf node that runs action 44 through the tree's agent. It returns whatever the agent
	/// reports and resets itself once the action finishes either way.
	/// </summary>
	BehaveResult Tick2(Tree sender) {
		rst2 = true;
		SetActiveComponent(2);
		// init2 is true on the first tick after a reset and false while the action is still
		// running. This lets the agent tell a fresh start from a continuation.
		var result = sender.TickAgent(44, init2, sender, string.Empty, 0);
		// Recorded after the call returns, so LastTickedAction names the most recent leaf action
		// that was ticked.
		sender.LastTickedAction = 44;
		// Only a Running result clears the flag. Any finished result sets it back to true, so the
		// next tick starts the action afresh.
		init2 = (result == BehaveResult.Running ? false : true);
		if (result == BehaveResult.Success) {
			Reset2(sender);
			return BehaveResult.Success;
		} else if (result == BehaveResult.Failure) {
			Reset2(sender);
			return BehaveResult.Failure;
		}
		// Reached for Running, or for any other value the agent returns. In that case the flag
		// stays false and no reset happens.
		return result;
	}

	/// <summary>
	/// Sets init2 back to true and asks the agent to reset action 44 with the same arguments the
	/// tick used. This runs only if Tick2 has run since the last reset.
	/// </summary>
	void Reset2(Tree sender) {
		if (!rst2) return;
		init2 = true;
		sender.ResetAgent(44, sender, string.Empty, 0);
		rst2 = false;
	}
	/// <summary>
	/// Leaf node for action 93. It follows the same tick, init-flag and reset pattern as Tick2.
	/// </summary>
	BehaveResult Tick3(Tree sender) {
		rst3 = true;
		SetActiveComponent(3);
		var result = sender.TickAgent(93, init3, sender, string.Empty, 0);
		sender.LastTickedAction = 93;
		init3 = (result == BehaveResult.Running ? false : true);
		if (result == BehaveResult.Success) {
			Reset3(sender);
			return BehaveResult.Success;
		} else if (result == BehaveResult.Failure) {
			Reset3(sender);
			return BehaveResult.Failure;
		}
		return result;
	}

	/// <summary>
	/// Resets action 93 and re-arms init3 so the next tick counts as a first tick.
	/// </summary>
	void Reset3(Tree sender) {
		if (!rst3) return;
		init3 = true;
		sender.ResetAgent(93, sender, string.Empty, 0);
		rst3 = false;
	}
	/// <summary>
	/// Two-child sequence: Tick22 has to succeed before Tick5 is ticked. A failure from either
	/// child resets the node and fails it.
	/// </summary>
	BehaveResult Tick4(Tree sender) {
		rst4 = true;
		SetActiveComponent(4);
		switch (idx4) {
			case 0: switch (Tick22(sender)) {
			case BehaveResult.Success:
				idx4++;
				if (idx4 >= 2) { Reset4(sender); return BehaveResult.Success; }
				switch (idx4-1) {
					case 0: return Tick4(sender); 
					case 1: return Tick4(sender); 
					default: return BehaveResult.Running; 
				}
			case BehaveResult.Failure: 
				Reset4(sender); 
				return BehaveResult.Failure;
			default:
				return BehaveResult.Running;
			}
			case 1: switch (Tick5(sender)) {
			case BehaveResult.Success:
				idx4++;
				if (idx4 >= 2) { Reset4(sender); return BehaveResult.Success; }
				switch (idx4-1) {
					case 0: return Tick4(sender); 
					case 1: return Tick4(sender); 
					default: return BehaveResult.Running; 
				}
			case BehaveResult.Failure: 
				Reset4(sender); 
				return BehaveResult.Failure;
			default:
				return BehaveResult.Running;
			}
		}
		Reset4(sender);
		return BehaveResult.Success;
	}

	/// <summary>
	/// Sends idx4 back to the first child and resets both children, guarded by rst4.
	/// </summary>
	void Reset4(Tree sender) {
		if (!rst4) return;
		idx4 = 0;
		Reset22(sender);
		Reset5(sender);
		rst4 = false;
	}
	/// <summary>
	/// Leaf node for action 70. It uses the same init-flag protocol as Tick2.
	/// </summary>
	BehaveResult Tick5(Tree sender) {
		rst5 = true;
		SetActiveComponent(5);
		var result = sender.TickAgent(70, init5, sender, string.Empty, 0);
		sender.LastTickedAction = 70;
		init5 = (result == BehaveResult.Running ? false : true);
		if (result == BehaveResult.Success) {
			Reset5(sender);
			return BehaveResult.Success;
		} else if (result == BehaveResult.Failure) {
			Reset5(sender);
			return BehaveResult.Failure;
		}
		return result;
	}

	/// <summary>
	/// Re-arms init5 and resets action 70 in the agent.
	/// </summary>
	void Reset5(Tree sender) {
		if (!rst5) return;
		init5 = true;
		sender.ResetAgent(70, sender, string.Empty, 0);
		rst5 = false;
	}
	/// <summary>
	/// Leaf node for action 27. It uses the same init-flag protocol as Tick2.
	/// </summary>
	BehaveResult Tick6(Tree sender) {
		rst6 = true;
		SetActiveComponent(6);
		var result = sender.TickAgent(27, init6, sender, string.Empty, 0);
		sender.LastTickedAction = 27;
		init6 = (result == BehaveResult.Running ? false : true);
		if (result == BehaveResult.Success) {
			Reset6(sender);
			return BehaveResult.Success;
		} else if (result == BehaveResult.Failure) {
			Reset6(sender);
			return BehaveResult.Failure;
		}
		return result;
	}

	/// <summary>
	/// Re-arms init6 and resets action 27 in the agent.
	/// </summary>
	void Reset6(Tree sender) {
		if (!rst6) return;
		init6 = true;
		sender.ResetAgent(27, sender, string.Empty, 0);
		rst6 = false;
	}
	/// <summary>
	/// Sequence of Tick39 then Tick48 that keeps no child index. Tick39 is evaluated again on every
	/// call, and Tick48 is reached only in a tick where Tick39 does not return Failure or Running.
	/// </summary>
	BehaveResult Tick7(Tree sender) {
		rst7 = true;
		SetActiveComponent(7);
		switch (Tick39(sender)) {
			case BehaveResult.Failure: 
				Reset7(sender); 
				return BehaveResult.Failure;
			case BehaveResult.Running:
				return BehaveResult.Running;
			// Covers Success and any other value from Tick39. Tick48's result, including Running,
			// is returned to the caller unchanged.
			default: return Tick48(sender);
		}
	}

	/// <summary>
	/// Resets the second child before the first, the reverse of the order in which they are ticked.
	/// Each child's own rst flag decides whether it has anything to undo.
	/// </summary>
	void Reset7(Tree sender) {
		if (!rst7) return;
		Reset48(sender);
		Reset39(sender);
		rst7 = false;
	}
	/// <summary>
	/// Selector over Tick9 and Tick18, built the same way as Tick0. Tick18 is tried in the same
	/// tick as soon as Tick9 fails.
	/// </summary>
	BehaveResult Tick8(Tree sender) {
		rst8 = true;
		SetActiveComponent(8);
		switch (idx8) {
			case 0: switch (Tick9(sender)) {
			case BehaveResult.Failure:
				idx8++;
				if (idx8 >= 2) { Reset8(sender); return BehaveResult.Failure; }
				switch (idx8-1) {
					case 0: return Tick8(sender); 
					case 1: return Tick8(sender); 
					default: return BehaveResult.Running; 
				}
			case BehaveResult.Success: 
				Reset8(sender); 
				return BehaveResult.Success;
			default:
				return BehaveResult.Running;
			}
			case 1: switch (Tick18(sender)) {
			case BehaveResult.Failure:
				idx8++;
				if (idx8 >= 2) { Reset8(sender); return BehaveResult.Failure; }
				switch (idx8-1) {
					case 0: return Tick8(sender); 
					case 1: return Tick8(sender); 
					default: return BehaveResult.Running; 
				}
			case BehaveResult.Success: 
				Reset8(sender); 
				return BehaveResult.Success;
			default:
				return BehaveResult.Running;
			}
		}
		Reset8(sender);
		return BehaveResult.Failure;
	}

	/// <summary>
	/// Sends idx8 back to 0 and resets both branches so the selector next starts from Tick9.
	/// </summary>
	void Reset8(Tree sender) {
		if (!rst8) return;
		idx8 = 0;
		Reset9(sender);
		Reset18(sender);
		rst8 = false;
	}
	/// <summary>
	/// Gate-then-body sequence. Action node Tick10 is checked on every call, and only when it
	/// neither fails nor is still running does control pass to the selector Tick11.
	/// </summary>
	BehaveResult Tick9(Tree sender) {
		rst9 = true;
		SetActiveComponent(9);
		switch (Tick10(sender)) {
			case BehaveResult.Failure: 
				Reset9(sender); 
				return BehaveResult.Failure;
			case BehaveResult.Running:
				return BehaveResult.Running;
			default: return Tick11(sender);
		}
	}

	/// <summary>
	/// Resets the body Tick11 before the gate Tick10.
	/// </summary>
	void Reset9(Tree sender) {
		if (!rst9) return;
		Reset11(sender);
		Reset10(sender);
		rst9 = false;
	}
	/// <summary>
	/// Leaf node for action 42, which acts as the gate in Tick9.
	/// </summary>
	BehaveResult Tick10(Tree sender) {
		rst10 = true;
		SetActiveComponent(10);
		var result = sender.TickAgent(42, init10, sender, string.Empty, 0);
		sender.LastTickedAction = 42;
		init10 = (result == BehaveResult.Running ? false : true);
		if (result == BehaveResult.Success) {
			Reset10(sender);
			return BehaveResult.Success;
		} else if (result == BehaveResult.Failure) {
			Reset10(sender);
			return BehaveResult.Failure;
		}
		return result;
	}

	/// <summary>
	/// Re-arms init10 and resets action 42 in the agent.
	/// </summary>
	void Reset10(Tree sender) {
		if (!rst10) return;
		init10 = true;
		sender.ResetAgent(42, sender, string.Empty, 0);
		rst10 = false;
	}
	/// <summary>
	/// Selector over three children: Tick27, Tick42 and Tick19. The limit and the cases are sized
	/// for 3. Example: Tick27 fails, so idx11 becomes 1 and Tick42 is tried. Tick42 returns
	/// Running, so idx11 stays 1 and the next tick resumes at Tick42 without ticking Tick27 again.
	/// </summary>
	BehaveResult Tick11(Tree sender) {
		rst11 = true;
		SetActiveComponent(11);
		switch (idx11) {
			case 0: switch (Tick27(sender)) {
			case BehaveResult.Failure:
				idx11++;
				// Failure is reported only after the third child fails, when idx11 reaches 3.
				if (idx11 >= 3) { Reset11(sender); return BehaveResult.Failure; }
				switch (idx11-1) {
					case 0: return Tick11(sender); 
					case 1: return Tick11(sender); 
					case 2: return Tick11(sender); 
					default: return BehaveResult.Running; 
				}
			case BehaveResult.Success: 
				Reset11(sender); 
				return BehaveResult.Success;
			default:
				return BehaveResult.Running;
			}
			case 1: switch (Tick42(sender)) {
			case BehaveResult.Failure:
				idx11++;
				if (idx11 >= 3) { Reset11(sender); return BehaveResult.Failure; }
				switch (idx11-1) {
					case 0: return Tick11(sender); 
					case 1: return Tick11(sender); 
					case 2: return Tick11(sender); 
					default: return BehaveResult.Running; 
				}
			case BehaveResult.Success: 
				Reset11(sender); 
				return BehaveResult.Success;
			default:
				return BehaveResult.Running;
			}
			case 2: switch (Tick19(sender)) {
			case BehaveResult.Failure:
				idx11++;
				if (idx11 >= 3) { Reset11(sender); return BehaveResult.Failure; }
				switch (idx11-1) {
					case 0: return Tick11(sender); 
					case 1: return Tick11(sender); 
					case 2: return Tick11(sender); 
					default: return BehaveResult.Running; 
				}
			case BehaveResult.Success: 
				Reset11(sender); 
				return BehaveResult.Success;
			default:
				return BehaveResult.Running;
			}
		}
		Reset11(sender);
		return BehaveResult.Failure;
	}

	/// <summary>
	/// Resets all three children in their tick order and sends idx11 back to 0.
	/// </summary>
	void Reset11(Tree sender) {
		if (!rst11) return;
		idx11 = 0;
		Reset27(sender);
		Reset42(sender);
		Reset19(sender);
		rst11 = false;
	}
	/// <summary>
	/// Sequence of Tick14 then Tick13 with no stored index, so Tick14 is evaluated again on every
	/// call before Tick13 is reached.
	/// </summary>
	BehaveResult Tick12(Tree sender) {
		rst12 = true;
		SetActiveComponent(12);
		switch (Tick14(sender)) {
			case BehaveResult.Failure: 
				Reset12(sender); 
				return BehaveResult.Failure;
			case BehaveResult.Running:
				return BehaveResult.Running;
			default: return Tick13(sender);
		}
	}

	/// <summary>
	/// Resets the second child Tick13 first and then Tick14.
	/// </summary>
	void Reset12(Tree sender) {
		if (!rst12) return;
		Reset13(sender);
		Reset14(sender);
		rst12 = false;
	}
	/// <summary>
	/// Nested gate-then-body step inside Tick12. Tick15 must not fail or run before Tick21 is
	/// ticked, and Tick21's result is passed straight up.
	/// </summary>
	BehaveResult Tick13(Tree sender) {
		rst13 = true;
		SetActiveComponent(13);
		switch (Tick15(sender)) {
			case BehaveResult.Failure: 
				Reset13(sender); 
				return BehaveResult.Failure;
			case BehaveResult.Running:
				return BehaveResult.Running;
			default: return Tick21(sender);
		}
	}
}
