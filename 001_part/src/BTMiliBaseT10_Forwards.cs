/*
 * Binds behaviour tree node ids to the per-node delegate fields of this partial class.
 * SetTickForward stores a TickForward delegate in the ATF field for an id, and SetResetForward
 * stores a ResetForward delegate in the ARF field for the same id. Each returns true when it knows
 * the id and false otherwise. Both switches and ReflectForwards cover the same 46 ids, so an id
 * that takes a tick delegate also takes a reset delegate and is also named in the reflection pass.
 * ReflectForwards gives the base Tree overload a target object, each id and a name string built
 * from the field's suffix plus "Action".
 */
using Behave.Runtime;
public partial class BTMiliBaseT10 : Tree
{
	/// <summary>
	/// The return value tells the caller whether the id was taken. For example, id 12 stores tick
	/// in ATFChangeTarget and returns true, while id 13 changes no field and returns false. A null
	/// tick is stored as given and still returns true, because nothing here checks it. A repeated
	/// call for the same id overwrites the earlier delegate.
	/// </summary>
	public override bool SetTickForward(int id, TickForward tick)
	{
		// Case order does not follow id order, so look up an id by its number rather than by its
		// position in the switch. Each case that handles an id sets exactly one field and returns
		// at once, so no case falls through into another.
		switch(id)
		{
		case 12:
			ATFChangeTarget = tick;
			return true;
		case 14:
			ATFCheckHpMore = tick;
			return true;
		case 18:
			ATFFollow = tick;
			return true;
		case 19:
			ATFFollowOffset = tick;
			return true;
		case 21:
			ATFHasAttackSkill = tick;
			return true;
		case 23:
			ATFHasItemOnPath = tick;
			return true;
		case 24:
			ATFHasItemTarget = tick;
			return true;
		case 25:
			ATFhasNextPatrolPoint = tick;
			return true;
		case 26:
			ATFHide = tick;
			return true;
		case 27:
			ATFIdle = tick;
			return true;
		case 39:
			ATFIsCurrentPatrolPosComplete = tick;
			return true;
		case 46:
			ATFIsHold = tick;
			return true;
		case 68:
			ATFMove = tick;
			return true;
		case 2:
			ATFAttackBefore = tick;
			return true;
		case 4:
			ATFAttackOrderComplete = tick;
			return true;
		case 44:
			ATFIsHasMoveOrder = tick;
			return true;
		case 93:
			ATFUpdateMovePos = tick;
			return true;
		case 86:
			ATFSetSupplyPos = tick;
			return true;
		case 48:
			ATFIsInExitRange = tick;
			return true;
		case 80:
			ATFRetreat = tick;
			return true;
		case 49:
			ATFIsInGate = tick;
			return true;
		case 61:
			ATFIsTargetCanAttack = tick;
			return true;
		case 81:
			ATFSelectTarget = tick;
			return true;
		case 94:
			ATFUpdateTargetPos = tick;
			return true;
		case 47:
			ATFIsInAttackRange = tick;
			return true;
		case 3:
			ATFAttackCast = tick;
			return true;
		case 71:
			ATFMoveToAttack = tick;
			return true;
		case 74:
			ATFNeedPatrol = tick;
			return true;
		case 51:
			ATFIsMoBa = tick;
			return true;
		case 76:
			ATFPatrol = tick;
			return true;
		case 77:
			ATFPatrolStayTimeOver = tick;
			return true;
		case 54:
			ATFIsPatrolComplete = tick;
			return true;
		case 85:
			ATFSetNextPatrolPos = tick;
			return true;
		case 82:
			ATFSetAttacker = tick;
			return true;
		case 55:
			ATFIsPatrolCompleteHide = tick;
			return true;
		case 83:
			ATFSetItemPos = tick;
			return true;
		case 72:
			ATFNeedFollow = tick;
			return true;
		case 92:
			ATFUpdateFollowPos = tick;
			return true;
		case 56:
			ATFIsSelfSideNotCurrent = tick;
			return true;
		case 52:
			ATFIsNotAutoToAuto = tick;
			return true;
		case 75:
			ATFNotAutoToAutoTimer = tick;
			return true;
		case 45:
			ATFIsHasRetreatOrder = tick;
			return true;
		case 43:
			ATFIsHasMoveAttackOrder = tick;
			return true;
		case 70:
			ATFMoveOrderComplete = tick;
			return true;
		case 42:
			ATFIsHasAttackOrder = tick;
			return true;
		case 69:
			ATFMoveAttackOrderComplete = tick;
			return true;
		// The ids listed here, from 41 down to 0, share the default branch. They act exactly like
		// unlisted ids such as 50, or like negative ids and ids above 94. None of them touches a
		// field, and all of them return false.
		case 41:
		case 40:
		case 38:
		case 37:
		case 36:
		case 35:
		case 34:
		case 33:
		case 32:
		case 31:
		case 30:
		case 29:
		case 28:
		case 22:
		case 20:
		case 17:
		case 16:
		case 15:
		case 13:
		case 11:
		case 10:
		case 9:
		case 8:
		case 7:
		case 6:
		case 5:
		case 1:
		case 0:
		default:
			return false;
		}
	}
	/// <summary>
	/// Mirrors SetTickForward id for id, writing to the ARF field that pairs with each ATF field.
	/// For example, id 25 stores reset in ARFhasNextPatrolPoint, matching ATFhasNextPatrolPoint on
	/// the tick side. If an id is added to one switch but not to the other, that node can get a
	/// tick delegate without a reset delegate, or the other way round.
	/// </summary>
	public override bool SetResetForward(int id, ResetForward reset)
	{
		// Keeps the same case order as the tick switch. This makes it easy to check the two
		// methods against each other line by line.
		switch(id)
		{
		case 12:
			ARFChangeTarget = reset;
			return true;
		case 14:
			ARFCheckHpMore = reset;
			return true;
		case 18:
			ARFFollow = reset;
			return true;
		case 19:
			ARFFollowOffset = reset;
			return true;
		case 21:
			ARFHasAttackSkill = reset;
			return true;
		case 23:
			ARFHasItemOnPath = reset;
			return true;
		case 24:
			ARFHasItemTarget = reset;
			return true;
		case 25:
			ARFhasNextPatrolPoint = reset;
			return true;
		case 26:
			ARFHide = reset;
			return true;
		case 27:
			ARFIdle = reset;
			return true;
		case 39:
			ARFIsCurrentPatrolPosComplete = reset;
			return true;
		case 46:
			ARFIsHold = reset;
			return true;
		case 68:
			ARFMove = reset;
			return true;
		case 2:
			ARFAttackBefore = reset;
			return true;
		case 4:
			ARFAttackOrderComplete = reset;
			return true;
		case 44:
			ARFIsHasMoveOrder = reset;
			return true;
		case 93:
			ARFUpdateMovePos = reset;
			return true;
		case 86:
			ARFSetSupplyPos = reset;
			return true;
		case 48:
			ARFIsInExitRange = reset;
			return true;
		case 80:
			ARFRetreat = reset;
			return true;
		case 49:
			ARFIsInGate = reset;
			return true;
		case 61:
			ARFIsTargetCanAttack = reset;
			return true;
		case 81:
			ARFSelectTarget = reset;
			return true;
		case 94:
			ARFUpdateTargetPos = reset;
			return true;
		case 47:
			ARFIsInAttackRange = reset;
			return true;
		case 3:
			ARFAttackCast = reset;
			return true;
		case 71:
			ARFMoveToAttack = reset;
			return true;
		case 74:
			ARFNeedPatrol = reset;
			return true;
		case 51:
			ARFIsMoBa = reset;
			return true;
		case 76:
			ARFPatrol = reset;
			return true;
		case 77:
			ARFPatrolStayTimeOver = reset;
			return true;
		case 54:
			ARFIsPatrolComplete = reset;
			return true;
		case 85:
			ARFSetNextPatrolPos = reset;
			return true;
		case 82:
			ARFSetAttacker = reset;
			return true;
		case 55:
			ARFIsPatrolCompleteHide = reset;
			return true;
		case 83:
			ARFSetItemPos = reset;
			return true;
		case 72:
			ARFNeedFollow = reset;
			return true;
		case 92:
			ARFUpdateFollowPos = reset;
			return true;
		case 56:
			ARFIsSelfSideNotCurrent = reset;
			return true;
		case 52:
			ARFIsNotAutoToAuto = reset;
			return true;
		case 75:
			ARFNotAutoToAutoTimer = reset;
			return true;
		case 45:
			ARFIsHasRetreatOrder = reset;
			return true;
		case 43:
			ARFIsHasMoveAttackOrder = reset;
			return true;
		case 70:
			ARFMoveOrderComplete = reset;
			return true;
		case 42:
			ARFIsHasAttackOrder = reset;
			return true;
		case 69:
			ARFMoveAttackOrderComplete = reset;
			return true;
		// Same fall-through list as the tick switch. These ids and every unlisted id leave the ARF
		// fields unchanged and report false.
		case 41:
		case 40:
		case 38:
		case 37:
		case 36:
		case 35:
		case 34:
		case 33:
		case 32:
		case 31:
		case 30:
		case 29:
		case 28:
		case 22:
		case 20:
		case 17:
		case 16:
		case 15:
		case 13:
		case 11:
		case 10:
		case 9:
		case 8:
		case 7:
		case 6:
		case 5:
		case 1:
		case 0:
		default:
			return false;
		}
	}
	/// <summary>
	/// Makes one base call for each of the 46 handled ids, passing that id and its name string. The
	/// string is the name of the field it pairs with, minus the ATF or ARF prefix, plus "Action".
	/// For example, 27 pairs with "IdleAction" for ATFIdle, and 25 pairs with
	/// "hasNextPatrolPointAction", which keeps the lowercase h of ATFhasNextPatrolPoint. The calls
	/// run in a different order from the switch cases.
	/// </summary>
	public override void ReflectForwards(object target)
	{
		// A null target returns before any base call, so nothing is passed on for reflection.
		if(target==null) return;
		// Each id here must match its string. If a string names the wrong action for its id, this
		// method still makes the call, because nothing here compares the two.
		base.ReflectForwards(target,27,"IdleAction");
		base.ReflectForwards(target,46,"IsHoldAction");
		base.ReflectForwards(target,68,"MoveAction");
		base.ReflectForwards(target,86,"SetSupplyPosAction");
		base.ReflectForwards(target,48,"IsInExitRangeAction");
		base.ReflectForwards(target,80,"RetreatAction");
		base.ReflectForwards(target,49,"IsInGateAction");
		base.ReflectForwards(target,61,"IsTargetCanAttackAction");
		base.ReflectForwards(target,81,"SelectTargetAction");
		base.ReflectForwards(target,94,"UpdateTargetPosAction");
		base.ReflectForwards(target,12,"ChangeTargetAction");
		base.ReflectForwards(target,47,"IsInAttackRangeAction");
		base.ReflectForwards(target,3,"AttackCastAction");
		base.ReflectForwards(target,71,"MoveToAttackAction");
		base.ReflectForwards(target,74,"NeedPatrolAction");
		base.ReflectForwards(target,25,"hasNextPatrolPointAction");
		base.ReflectForwards(target,77,"PatrolStayTimeOverAction");
		base.ReflectForwards(target,54,"IsPatrolCompleteAction");
		base.ReflectForwards(target,85,"SetNextPatrolPosAction");
		base.ReflectForwards(target,82,"SetAttackerAction");
		base.ReflectForwards(target,72,"NeedFollowAction");
		base.ReflectForwards(target,92,"UpdateFollowPosAction");
		base.ReflectForwards(target,19,"FollowOffsetAction");
		base.ReflectForwards(target,55,"IsPatrolCompleteHideAction");
		base.ReflectForwards(target,26,"HideAction");
		base.ReflectForwards(target,56,"IsSelfSideNotCurrentAction");
		base.ReflectForwards(target,39,"IsCurrentPatrolPosCompleteAction");
		base.ReflectForwards(target,2,"AttackBeforeAction");
		base.ReflectForwards(target,21,"HasAttackSkillAction");
		base.ReflectForwards(target,24,"HasItemTargetAction");
		base.ReflectForwards(target,14,"CheckHpMoreAction");
		base.ReflectForwards(target,23,"HasItemOnPathAction");
		base.ReflectForwards(target,83,"SetItemPosAction");
		base.ReflectForwards(target,18,"FollowAction");
		base.ReflectForwards(target,76,"PatrolAction");
		base.ReflectForwards(target,44,"IsHasMoveOrderAction");
		base.ReflectForwards(target,93,"UpdateMovePosAction");
		base.ReflectForwards(target,70,"MoveOrderCompleteAction");
		base.ReflectForwards(target,42,"IsHasAttackOrderAction");
		base.ReflectForwards(target,4,"AttackOrderCompleteAction");
		base.ReflectForwards(target,52,"IsNotAutoToAutoAction");
		base.ReflectForwards(target,75,"NotAutoToAutoTimerAction");
		base.ReflectForwards(target,51,"IsMoBaAction");
		base.ReflectForwards(target,45,"IsHasRetreatOrderAction");
		base.ReflectForwards(target,43,"IsHasMoveAttackOrderAction");
		base.ReflectForwards(target,69,"MoveAttackOrderCompleteAction");
	}
}
