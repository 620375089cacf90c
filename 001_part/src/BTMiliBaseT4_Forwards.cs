/*
 * Connects each numbered node of this behaviour tree to delegates supplied from outside. Each node
 * id maps to three delegate fields on this partial class: an init delegate (AIF prefix), a tick
 * delegate (ATF prefix) and a reset delegate (ARF prefix). SetInitForward, SetTickForward and
 * SetResetForward each switch on the id and put the delegate into the matching field, returning
 * false for an id they do not know. ReflectForwards walks the same id list, pairing each id with
 * the node's name plus "Action", and passes each pair with a target object to the base Tree. The
 * three switches and the reflection list use one shared id set in one shared order, so adding,
 * removing or renumbering a node means editing all four places together.
 */
using System;
using UnityEngine;

public partial class BTMiliBaseT4 : Behave.Runtime.Tree
{
	/// <summary>
	/// Stores an init delegate for the node with the given id and reports whether the id is known.
	/// Init and tick delegates share the TickForward type, so the compiler cannot catch a delegate
	/// going to the wrong slot; only the field chosen here (AIF rather than ATF) tells them apart.
	/// Example: SetInitForward(47, d) puts d into AIFIsInAttackRange and returns true, while
	/// SetInitForward(64, d) matches no case, leaves every field untouched and returns false.
	/// </summary>
	override public bool SetInitForward(System.Int32 id, Behave.Runtime.TickForward init)
	{
		// The cases are not sorted by id, and a switch on constant cases gives the same result in
		// any order. They follow the same sequence as the other two switches and the
		// ReflectForwards list, which lets the four lists be compared side by side when one of
		// them changes.
		switch (id)
		{
			case 24:
				// Assignment has no guard. A second call with the same id replaces the earlier
				// delegate, and passing null empties the field but still returns true.
				AIFHasItemTarget = init;
				break;
			case 14:
				AIFCheckHpMore = init;
				break;
			case 23:
				AIFHasItemOnPath = init;
				break;
			case 83:
				AIFSetItemPos = init;
				break;
			case 27:
				AIFIdle = init;
				break;
			case 61:
				AIFIsTargetCanAttack = init;
				break;
			case 81:
				AIFSelectTarget = init;
				break;
			case 94:
				AIFUpdateTargetPos = init;
				break;
			case 12:
				AIFChangeTarget = init;
				break;
			case 47:
				AIFIsInAttackRange = init;
				break;
			case 3:
				AIFAttackCast = init;
				break;
			case 71:
				AIFMoveToAttack = init;
				break;
			case 74:
				AIFNeedPatrol = init;
				break;
			case 25:
				// The field keeps a lowercase h after the prefix. The matching ATF and ARF fields
				// and the "hasNextPatrolPointAction" string in ReflectForwards use the same
				// spelling, so keep them identical when renaming.
				AIFhasNextPatrolPoint = init;
				break;
			case 77:
				AIFPatrolStayTimeOver = init;
				break;
			case 54:
				AIFIsPatrolComplete = init;
				break;
			case 85:
				AIFSetNextPatrolPos = init;
				break;
			case 82:
				AIFSetAttacker = init;
				break;
			case 72:
				AIFNeedFollow = init;
				break;
			case 92:
				AIFUpdateFollowPos = init;
				break;
			case 19:
				AIFFollowOffset = init;
				break;
			case 55:
				AIFIsPatrolCompleteHide = init;
				break;
			case 26:
				AIFHide = init;
				break;
			case 56:
				AIFIsSelfSideNotCurrent = init;
				break;
			case 39:
				AIFIsCurrentPatrolPosComplete = init;
				break;
			case 2:
				AIFAttackBefore = init;
				break;
			case 21:
				AIFHasAttackSkill = init;
				break;
			case 44:
				AIFIsHasMoveOrder = init;
				break;
			case 93:
				AIFUpdateMovePos = init;
				break;
			case 70:
				AIFMoveOrderComplete = init;
				break;
			case 42:
				AIFIsHasAttackOrder = init;
				break;
			case 4:
				AIFAttackOrderComplete = init;
				break;
			case 52:
				AIFIsNotAutoToAuto = init;
				break;
			case 75:
				AIFNotAutoToAutoTimer = init;
				break;
			case 51:
				AIFIsMoBa = init;
				break;
			case 45:
				AIFIsHasRetreatOrder = init;
				break;
			case 43:
				AIFIsHasMoveAttackOrder = init;
				break;
			case 69:
				AIFMoveAttackOrderComplete = init;
				break;
			case 49:
				AIFIsInGate = init;
				break;
			case 40:
				AIFIsDead = init;
				break;
			case 41:
				AIFIsGameEnd = init;
				break;
			case 30:
				AIFIsBeBeatBack = init;
				break;
			case 32:
				AIFIsBeRise = init;
				break;
			case 31:
				AIFIsBeDrag = init;
				break;
			case 36:
				AIFIsBlinking = init;
				break;
			case 34:
				AIFIsBeTaunt = init;
				break;
			case 62:
				AIFIsVertigo = init;
				break;
			case 35:
				AIFIsBigSkillCast = init;
				break;
			case 89:
				// Id 89 is the plain skill node, separate from the big-skill ids 9 and 35, the
				// small-skill id 59 and the start-skill id 90. Each of these ids has its own set
				// of fields, so nothing assigned here reaches them.
				AIFSkill = init;
				break;
			case 8:
				AIFBeVertigo = init;
				break;
			case 5:
				AIFBeBeatBack = init;
				break;
			case 7:
				AIFBeRise = init;
				break;
			case 6:
				AIFBeDrag = init;
				break;
			case 10:
				AIFBlinking = init;
				break;
			case 63:
				AIFIsWin = init;
				break;
			case 95:
				AIFWin = init;
				break;
			case 33:
				AIFIsBeSlient = init;
				break;
			case 38:
				AIFIsConcussion = init;
				break;
			case 15:
				AIFConcussion = init;
				break;
			case 65:
				AIFLose = init;
				break;
			case 59:
				AIFIsSmallSkillCast = init;
				break;
			case 9:
				AIFBigSkillCast = init;
				break;
			case 22:
				AIFHasEnemyInViewRange = init;
				break;
			case 58:
				AIFIsSkillAutoCast = init;
				break;
			case 28:
				AIFIsAttackCast = init;
				break;
			case 1:
				AIFAttack = init;
				break;
			case 37:
				AIFIsChaos = init;
				break;
			case 13:
				AIFChaosTarget = init;
				break;
			case 57:
				AIFIsShowFinish = init;
				break;
			case 87:
				AIFShow = init;
				break;
			case 84:
				AIFSetMobaStartMovePos = init;
				break;
			case 73:
				AIFNeedMobaStart = init;
				break;
			case 20:
				AIFGameBegin = init;
				break;
			case 67:
				AIFMobaStartFinish = init;
				break;
			case 66:
				AIFMobaStartBegin = init;
				break;
			case 90:
				AIFStartSkill = init;
				break;
			case 86:
				AIFSetSupplyPos = init;
				break;
			case 48:
				AIFIsInExitRange = init;
				break;
			case 80:
				AIFRetreat = init;
				break;
			case 46:
				AIFIsHold = init;
				break;
			case 68:
				AIFMove = init;
				break;
			case 18:
				AIFFollow = init;
				break;
			case 76:
				AIFPatrol = init;
				break;
			case 16:
				AIFDead = init;
				break;
			case 11:
				AIFCanResurrect = init;
				break;
			case 79:
				AIFResurrectTimer = init;
				break;
			case 78:
				AIFResurrect = init;
				break;
			case 88:
				AIFSink = init;
				break;
			case 17:
				AIFDestory = init;
				break;
			case 91:
				AIFUnRetreat = init;
				break;
			case 29:
				AIFIsAuto = init;
				break;
			case 60:
				AIFIsSummon = init;
				break;
			case 53:
				AIFIsNPC = init;
				break;
			case 50:
				AIFIsLifeTimeOut = init;
				break;
			// Any id without a case lands here, including 0, 64, negative values and anything
			// above 95. False tells the caller that no delegate was stored and no field changed.
			default:
				return false;
		}
		// Reached only after one case assigned its field. True therefore means exactly one AIF
		// field now holds the delegate that was passed in.
		return true;
	}

	/// <summary>
	/// Stores a tick delegate in the ATF field for the id, using the same ids as SetInitForward so
	/// that one id addresses the init, tick and reset slots of one node. Example: SetTickForward(3,
	/// d) sets ATFAttackCast, the tick partner of AIFAttackCast, and returns true.
	/// </summary>
	override public bool SetTickForward(System.Int32 id, Behave.Runtime.TickForward tick)
	{
		// The case list must stay in step with SetInitForward and SetResetForward. If an id were
		// handled here but not there, this setter would return true and store a tick delegate
		// while the other setters returned false for that node.
		switch (id)
		{
			case 24:
				ATFHasItemTarget = tick;
				break;
			case 14:
				ATFCheckHpMore = tick;
				break;
			case 23:
				ATFHasItemOnPath = tick;
				break;
			case 83:
				ATFSetItemPos = tick;
				break;
			case 27:
				ATFIdle = tick;
				break;
			case 61:
				ATFIsTargetCanAttack = tick;
				break;
			case 81:
				ATFSelectTarget = tick;
				break;
			case 94:
				ATFUpdateTargetPos = tick;
				break;
			case 12:
				ATFChangeTarget = tick;
				break;
			case 47:
				ATFIsInAttackRange = tick;
				break;
			case 3:
				ATFAttackCast = tick;
				break;
			case 71:
				ATFMoveToAttack = tick;
				break;
			case 74:
				ATFNeedPatrol = tick;
				break;
			case 25:
				ATFhasNextPatrolPoint = tick;
				break;
			case 77:
				ATFPatrolStayTimeOver = tick;
				break;
			case 54:
				ATFIsPatrolComplete = tick;
				break;
			case 85:
				ATFSetNextPatrolPos = tick;
				break;
			case 82:
				ATFSetAttacker = tick;
				break;
			case 72:
				ATFNeedFollow = tick;
				break;
			case 92:
				ATFUpdateFollowPos = tick;
				break;
			case 19:
				ATFFollowOffset = tick;
				break;
			case 55:
				ATFIsPatrolCompleteHide = tick;
				break;
			case 26:
				ATFHide = tick;
				break;
			case 56:
				ATFIsSelfSideNotCurrent = tick;
				break;
			case 39:
				ATFIsCurrentPatrolPosComplete = tick;
				break;
			case 2:
				ATFAttackBefore = tick;
				break;
			case 21:
				ATFHasAttackSkill = tick;
				break;
			case 44:
				ATFIsHasMoveOrder = tick;
				break;
			case 93:
				ATFUpdateMovePos = tick;
				break;
			case 70:
				ATFMoveOrderComplete = tick;
				break;
			case 42:
				ATFIsHasAttackOrder = tick;
				break;
			case 4:
				ATFAttackOrderComplete = tick;
				break;
			case 52:
				ATFIsNotAutoToAuto = tick;
				break;
			case 75:
				ATFNotAutoToAutoTimer = tick;
				break;
			case 51:
				ATFIsMoBa = tick;
				break;
			case 45:
				ATFIsHasRetreatOrder = tick;
				break;
			case 43:
				ATFIsHasMoveAttackOrder = tick;
				break;
			case 69:
				ATFMoveAttackOrderComplete = tick;
				break;
			case 49:
				ATFIsInGate = tick;
				break;
			case 40:
				ATFIsDead = tick;
				break;
			case 41:
				ATFIsGameEnd = tick;
				break;
			case 30:
				ATFIsBeBeatBack = tick;
				break;
			case 32:
				ATFIsBeRise = tick;
				break;
			case 31:
				ATFIsBeDrag = tick;
				break;
			case 36:
				ATFIsBlinking = tick;
				break;
			case 34:
				ATFIsBeTaunt = tick;
				break;
			case 62:
				ATFIsVertigo = tick;
				break;
			case 35:
				ATFIsBigSkillCast = tick;
				break;
			case 89:
				ATFSkill = tick;
				break;
			case 8:
				ATFBeVertigo = tick;
				break;
			case 5:
				ATFBeBeatBack = tick;
				break;
			case 7:
				ATFBeRise = tick;
				break;
			case 6:
				ATFBeDrag = tick;
				break;
			case 10:
				ATFBlinking = tick;
				break;
			case 63:
				ATFIsWin = tick;
				break;
			case 95:
				ATFWin = tick;
				break;
			case 33:
				ATFIsBeSlient = tick;
				break;
			case 38:
				ATFIsConcussion = tick;
				break;
			case 15:
				ATFConcussion = tick;
				break;
			case 65:
				ATFLose = tick;
				break;
			case 59:
				ATFIsSmallSkillCast = tick;
				break;
			case 9:
				ATFBigSkillCast = tick;
				break;
			case 22:
				ATFHasEnemyInViewRange = tick;
				break;
			case 58:
				ATFIsSkillAutoCast = tick;
				break;
			case 28:
				ATFIsAttackCast = tick;
				break;
			case 1:
				ATFAttack = tick;
				break;
			case 37:
				ATFIsChaos = tick;
				break;
			case 13:
				ATFChaosTarget = tick;
				break;
			case 57:
				ATFIsShowFinish = tick;
				break;
			case 87:
				ATFShow = tick;
				break;
			case 84:
				ATFSetMobaStartMovePos = tick;
				break;
			case 73:
				ATFNeedMobaStart = tick;
				break;
			case 20:
				ATFGameBegin = tick;
				break;
			case 67:
				ATFMobaStartFinish = tick;
				break;
			case 66:
				ATFMobaStartBegin = tick;
				break;
			case 90:
				ATFStartSkill = tick;
				break;
			case 86:
				ATFSetSupplyPos = tick;
				break;
			case 48:
				ATFIsInExitRange = tick;
				break;
			case 80:
				ATFRetreat = tick;
				break;
			case 46:
				ATFIsHold = tick;
				break;
			case 68:
				ATFMove = tick;
				break;
			case 18:
				ATFFollow = tick;
				break;
			case 76:
				ATFPatrol = tick;
				break;
			case 16:
				ATFDead = tick;
				break;
			case 11:
				ATFCanResurrect = tick;
				break;
			case 79:
				ATFResurrectTimer = tick;
				break;
			case 78:
				ATFResurrect = tick;
				break;
			case 88:
				ATFSink = tick;
				break;
			case 17:
				// Destory is spelled the same way in the AIF, ATF and ARF fields and in the
				// "DestoryAction" string. Any rename has to reach all four spots so that id 17
				// keeps pointing at one node.
				ATFDestory = tick;
				break;
			case 91:
				ATFUnRetreat = tick;
				break;
			case 29:
				ATFIsAuto = tick;
				break;
			case 60:
				ATFIsSummon = tick;
				break;
			case 53:
				ATFIsNPC = tick;
				break;
			case 50:
				ATFIsLifeTimeOut = tick;
				break;
			// As in SetInitForward, an unknown id returns false and no ATF field is assigned.
			default:
				return false;
		}
		// True means exactly one ATF field was overwritten, even when the delegate passed in was
		// null.
		return true;
	}

	/// <summary>
	/// Stores a reset delegate, typed ResetForward rather than TickForward, in the ARF field for
	/// the id. Because the type differs, a tick or init delegate cannot be passed here by mistake.
	/// Example: SetResetForward(16, r) sets ARFDead and returns true.
	/// </summary>
	override public bool SetResetForward(System.Int32 id, Behave.Runtime.ResetForward reset)
	{
		// Same ids, same order and same field-name stems as the two switches above, with the ARF
		// prefix in place of AIF or ATF.
		switch (id)
		{
			case 24:
				ARFHasItemTarget = reset;
				break;
			case 14:
				ARFCheckHpMore = reset;
				break;
			case 23:
				ARFHasItemOnPath = reset;
				break;
			case 83:
				ARFSetItemPos = reset;
				break;
			case 27:
				ARFIdle = reset;
				break;
			case 61:
				ARFIsTargetCanAttack = reset;
				break;
			case 81:
				ARFSelectTarget = reset;
				break;
			case 94:
				ARFUpdateTargetPos = reset;
				break;
			case 12:
				ARFChangeTarget = reset;
				break;
			case 47:
				ARFIsInAttackRange = reset;
				break;
			case 3:
				ARFAttackCast = reset;
				break;
			case 71:
				ARFMoveToAttack = reset;
				break;
			case 74:
				ARFNeedPatrol = reset;
				break;
			case 25:
				ARFhasNextPatrolPoint = reset;
				break;
			case 77:
				ARFPatrolStayTimeOver = reset;
				break;
			case 54:
				ARFIsPatrolComplete = reset;
				break;
			case 85:
				ARFSetNextPatrolPos = reset;
				break;
			case 82:
				ARFSetAttacker = reset;
				break;
			case 72:
				ARFNeedFollow = reset;
				break;
			case 92:
				ARFUpdateFollowPos = reset;
				break;
			case 19:
				ARFFollowOffset = reset;
				break;
			case 55:
				ARFIsPatrolCompleteHide = reset;
				break;
			case 26:
				ARFHide = reset;
				break;
			case 56:
				ARFIsSelfSideNotCurrent = reset;
				break;
			case 39:
				ARFIsCurrentPatrolPosComplete = reset;
				break;
			case 2:
				ARFAttackBefore = reset;
				break;
			case 21:
				ARFHasAttackSkill = reset;
				break;
			case 44:
				ARFIsHasMoveOrder = reset;
				break;
			case 93:
				ARFUpdateMovePos = reset;
				break;
			case 70:
				ARFMoveOrderComplete = reset;
				break;
			case 42:
				ARFIsHasAttackOrder = reset;
				break;
			case 4:
				ARFAttackOrderComplete = reset;
				break;
			case 52:
				ARFIsNotAutoToAuto = reset;
				break;
			case 75:
				ARFNotAutoToAutoTimer = reset;
				break;
			case 51:
				ARFIsMoBa = reset;
				break;
			case 45:
				ARFIsHasRetreatOrder = reset;
				break;
			case 43:
				ARFIsHasMoveAttackOrder = reset;
				break;
			case 69:
				ARFMoveAttackOrderComplete = reset;
				break;
			case 49:
				ARFIsInGate = reset;
				break;
			case 40:
				ARFIsDead = reset;
				break;
			case 41:
				ARFIsGameEnd = reset;
				break;
			case 30:
				ARFIsBeBeatBack = reset;
				break;
			case 32:
				ARFIsBeRise = reset;
				break;
			case 31:
				ARFIsBeDrag = reset;
				break;
			case 36:
				ARFIsBlinking = reset;
				break;
			case 34:
				ARFIsBeTaunt = reset;
				break;
			case 62:
				ARFIsVertigo = reset;
				break;
			case 35:
				ARFIsBigSkillCast = reset;
				break;
			case 89:
				ARFSkill = reset;
				break;
			case 8:
				ARFBeVertigo = reset;
				break;
			case 5:
				ARFBeBeatBack = reset;
				break;
			case 7:
				ARFBeRise = reset;
				break;
			case 6:
				ARFBeDrag = reset;
				break;
			case 10:
				ARFBlinking = reset;
				break;
			case 63:
				ARFIsWin = reset;
				break;
			case 95:
				ARFWin = reset;
				break;
			case 33:
				ARFIsBeSlient = reset;
				break;
			case 38:
				ARFIsConcussion = reset;
				break;
			case 15:
				ARFConcussion = reset;
				break;
			case 65:
				ARFLose = reset;
				break;
			case 59:
				ARFIsSmallSkillCast = reset;
				break;
			case 9:
				ARFBigSkillCast = reset;
				break;
			case 22:
				ARFHasEnemyInViewRange = reset;
				break;
			case 58:
				ARFIsSkillAutoCast = reset;
				break;
			case 28:
				ARFIsAttackCast = reset;
				break;
			case 1:
				ARFAttack = reset;
				break;
			case 37:
				ARFIsChaos = reset;
				break;
			case 13:
				ARFChaosTarget = reset;
				break;
			case 57:
				ARFIsShowFinish = reset;
				break;
			case 87:
				ARFShow = reset;
				break;
			case 84:
				ARFSetMobaStartMovePos = reset;
				break;
			case 73:
				ARFNeedMobaStart = reset;
				break;
			case 20:
				ARFGameBegin = reset;
				break;
			case 67:
				ARFMobaStartFinish = reset;
				break;
			case 66:
				ARFMobaStartBegin = reset;
				break;
			case 90:
				ARFStartSkill = reset;
				break;
			case 86:
				ARFSetSupplyPos = reset;
				break;
			case 48:
				ARFIsInExitRange = reset;
				break;
			case 80:
				ARFRetreat = reset;
				break;
			case 46:
				ARFIsHold = reset;
				break;
			case 68:
				ARFMove = reset;
				break;
			case 18:
				ARFFollow = reset;
				break;
			case 76:
				ARFPatrol = reset;
				break;
			case 16:
				ARFDead = reset;
				break;
			case 11:
				ARFCanResurrect = reset;
				break;
			case 79:
				ARFResurrectTimer = reset;
				break;
			case 78:
				ARFResurrect = reset;
				break;
			case 88:
				ARFSink = reset;
				break;
			case 17:
				ARFDestory = reset;
				break;
			case 91:
				ARFUnRetreat = reset;
				break;
			case 29:
				ARFIsAuto = reset;
				break;
			case 60:
				ARFIsSummon = reset;
				break;
			case 53:
				ARFIsNPC = reset;
				break;
			case 50:
				ARFIsLifeTimeOut = reset;
				break;
			// Unknown ids, such as 0 or 64, return false and leave every ARF field as it was.
			default:
				return false;
		}
		// Reached only after one ARF field was assigned.
		return true;
	}
					

	/// <summary>
	/// Hands the target object to the base Tree once for each node, together with the node's id and
	/// a name string. Each string is the stem of that node's AIF, ATF and ARF fields followed by
	/// "Action". Example: id 47 goes with "IsInAttackRangeAction", the same node whose init
	/// delegate SetInitForward(47, ...) stores in AIFIsInAttackRange.
	/// </summary>
	override public void  ReflectForwards(System.Object target)
	{
		// A null target returns before any base call, so nothing is passed on for any node and no
		// exception is raised from this method.
		if (target == null) return;
		// Each call is independent and uses one id and one string. Ids left out of this list, such
		// as 64, never reach the base method from here, and none of the setters accepts them
		// either.
		base.ReflectForwards(target, 24, "HasItemTargetAction");
		base.ReflectForwards(target, 14, "CheckHpMoreAction");
		base.ReflectForwards(target, 23, "HasItemOnPathAction");
		base.ReflectForwards(target, 83, "SetItemPosAction");
		base.ReflectForwards(target, 27, "IdleAction");
		base.ReflectForwards(target, 61, "IsTargetCanAttackAction");
		base.ReflectForwards(target, 81, "SelectTargetAction");
		base.ReflectForwards(target, 94, "UpdateTargetPosAction");
		base.ReflectForwards(target, 12, "ChangeTargetAction");
		base.ReflectForwards(target, 47, "IsInAttackRangeAction");
		base.ReflectForwards(target, 3, "AttackCastAction");
		base.ReflectForwards(target, 71, "MoveToAttackAction");
		base.ReflectForwards(target, 74, "NeedPatrolAction");
		// The name string keeps the lowercase h of the hasNextPatrolPoint field stem, so the
		// string and the field names for id 25 have the same spelling, case included.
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
		base.ReflectForwards(target, 44, "IsHasMoveOrderAction");
		base.ReflectForwards(target, 93, "UpdateMovePosAction");
		base.ReflectForwards(target, 70, "MoveOrderCompleteAction");
		base.ReflectForwards(target, 42, "IsHasAttackOrderAction");
		base.ReflectForwards(target, 4, "AttackOrderCompleteAction");
		base.ReflectForwards(target, 52, "IsNotAutoToAutoAction");
		base.ReflectForwards(target, 75, "NotAutoToAutoTimerAction");
		base.ReflectForwards(target, 51, "IsMoBaAction");
		base.ReflectForwards(target, 45, "IsHasRetreatOrderAction");
		base.ReflectForwards(target, 43, "IsHasMoveAttackOrderAction");
		base.ReflectForwards(target, 69, "MoveAttackOrderCompleteAction");
		base.ReflectForwards(target, 49, "IsInGateAction");
		base.ReflectForwards(target, 40, "IsDeadAction");
		base.ReflectForwards(target, 41, "IsGameEndAction");
		base.ReflectForwards(target, 30, "IsBeBeatBackAction");
		base.ReflectForwards(target, 32, "IsBeRiseAction");
		base.ReflectForwards(target, 31, "IsBeDragAction");
		base.ReflectForwards(target, 36, "IsBlinkingAction");
		base.ReflectForwards(target, 34, "IsBeTauntAction");
		base.ReflectForwards(target, 62, "IsVertigoAction");
		base.ReflectForwards(target, 35, "IsBigSkillCastAction");
		// Id 89 pairs with "SkillAction", the same stem as the AIFSkill, ATFSkill and ARFSkill
		// fields that the three setters assign for that id.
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
		base.ReflectForwards(target, 57, "IsShowFinishAction");
		base.ReflectForwards(target, 87, "ShowAction");
		base.ReflectForwards(target, 84, "SetMobaStartMovePosAction");
		base.ReflectForwards(target, 73, "NeedMobaStartAction");
		base.ReflectForwards(target, 20, "GameBeginAction");
		base.ReflectForwards(target, 67, "MobaStartFinishAction");
		base.ReflectForwards(target, 66, "MobaStartBeginAction");
		base.ReflectForwards(target, 90, "StartSkillAction");
		base.ReflectForwards(target, 86, "SetSupplyPosAction");
		base.ReflectForwards(target, 48, "IsInExitRangeAction");
		base.ReflectForwards(target, 80, "RetreatAction");
		base.ReflectForwards(target, 46, "IsHoldAction");
		base.ReflectForwards(target, 68, "MoveAction");
		base.ReflectForwards(target, 18, "FollowAction");
		base.ReflectForwards(target, 76, "PatrolAction");
		base.ReflectForwards(target, 16, "DeadAction");
		base.ReflectForwards(target, 11, "CanResurrectAction");
		base.ReflectForwards(target, 79, "ResurrectTimerAction");
		base.ReflectForwards(target, 78, "ResurrectAction");
		base.ReflectForwards(target, 88, "SinkAction");
		// "DestoryAction" keeps the spelling of the Destory field stem used for id 17 in all three
		// switches.
		base.ReflectForwards(target, 17, "DestoryAction");
		base.ReflectForwards(target, 91, "UnRetreatAction");
		base.ReflectForwards(target, 29, "IsAutoAction");
		base.ReflectForwards(target, 60, "IsSummonAction");
		base.ReflectForwards(target, 53, "IsNPCAction");
		// Id 50 is also the last case in each switch, so the reflection list and the three setters
		// end on the same node, and every id passed to the base here has a case in all three
		// setters.
		base.ReflectForwards(target, 50, "IsLifeTimeOutAction");
	}

}
