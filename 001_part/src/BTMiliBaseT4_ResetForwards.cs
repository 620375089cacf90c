/*
 * Detaches one target object from every init, tick and reset forward field of the BTMiliBaseT4
 * tree by handing each field to Behave.Runtime.Resources.ClearDelegate. ResetForwards passes its
 * target unchanged to 282 calls, covering 94 names with three fields each. The calls share no
 * local state and their results are never read, so the only effect is whatever each call writes
 * back through its ref argument. Each field is an instance field, so the method acts only on the
 * tree instance it is called on.
 */
using Behave;
using Behave.Runtime;
using TriggerInfo_System_Int32 = Behave.Runtime.Resources.GameData.TriggerInfo<int>;
using TriggerInfo_System_Single = Behave.Runtime.Resources.GameData.TriggerInfo<float>;
public partial class BTMiliBaseT4 : Behave.Runtime.Tree {
    /// <summary>
    /// Detaches one target from this tree. Every action or condition has three forward fields: AIF
    /// for init, ATF for tick and ARF for reset. Each one goes through the same ClearDelegate call
    /// with the same target, so registrations made for other targets sharing this tree are left in
    /// place. A new action added to the tree needs its three fields cleared here as well. Without
    /// that, the tree keeps a reference to a detached unit and can still call into it.
    /// </summary>
    public override void ResetForwards(object target) {
        // Fields are passed by ref because a delegate is immutable, so removing a handler means
        // assigning a new value back to the field. Passing a copy would leave the field unchanged.
        // The init field uses TickForward, the same delegate type as the tick field. Only the
        // reset field uses ResetForward, so the generic argument must match each field's declared
        // type.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFHasItemTarget, target);
        // ATFHasItemTarget has the same TickForward type as AIFHasItemTarget but is its own field,
        // so the init call above leaves it untouched; each of the three fields needs its own call.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFHasItemTarget, target);
        // With a ref argument C# requires the variable's type to equal the parameter type exactly,
        // so naming TickForward here instead of ResetForward would fail to compile rather than
        // convert; the type argument always has to follow the field.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFHasItemTarget, target);
        // Each action clears its fields in the order init, tick, reset. The calls do not depend on
        // each other, so the order is only a convention that keeps each group of three easy to
        // check against the field list.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFCheckHpMore, target);
        // Each name adds two TickForward calls and then one ResetForward call. Over the 94 names
        // in this method that gives 188 TickForward calls and 94 ResetForward calls, 282 in all,
        // so a call count that is not a multiple of three means some name lost one of its fields.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFCheckHpMore, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFCheckHpMore, target);
        // Each call is handed only its own field by ref, and no call's result is used, so moving
        // whole groups of three around does not change what the fields hold afterwards.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFHasItemOnPath, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFHasItemOnPath, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFHasItemOnPath, target);
        // The method has no branch or early return, so every field is passed to ClearDelegate on
        // every call of ResetForwards, whether or not that field was ever set for this target.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFSetItemPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFSetItemPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFSetItemPos, target);
        // Passing a field by ref only compiles while it stays a writable field, so turning AIFIdle
        // or any other entry into a property, or marking it readonly, would make its line here a
        // compile error.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIdle, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIdle, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIdle, target);
        // The targeting group runs from here through the attack-range, cast and move-to-attack
        // entries. Each entry is cleared separately, so removing one action's fields does not
        // affect the others.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsTargetCanAttack, target);
        // IsTargetCanAttack reads as a condition, but it is cleared with the same three calls as
        // an action; this method draws no line between conditions and actions.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsTargetCanAttack, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsTargetCanAttack, target);
        // SelectTarget, UpdateTargetPos and ChangeTarget are three separate names, each with its
        // own triple; clearing one name's fields never touches the fields of another name.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFSelectTarget, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFSelectTarget, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFSelectTarget, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFUpdateTargetPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFUpdateTargetPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFUpdateTargetPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFChangeTarget, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFChangeTarget, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFChangeTarget, target);
        // IsInAttackRange and AttackCast sit next to each other here, while the IsAttackCast check
        // and the Attack action appear much later; names that look alike are still separate fields
        // and are each cleared once.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsInAttackRange, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsInAttackRange, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsInAttackRange, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFAttackCast, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFAttackCast, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFAttackCast, target);
        // MoveToAttack ends the targeting group. The method returns void and reports nothing, so a
        // caller cannot learn from it which of these fields held delegates for the target.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFMoveToAttack, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFMoveToAttack, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFMoveToAttack, target);
        // The patrol entries run from here, including next point, stay time, completion and next
        // position. Every one of them must be unbound, or a detached unit could still be asked for
        // patrol positions.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFNeedPatrol, target);
        // NeedPatrol is the first of the patrol entries; the Patrol action itself is cleared near
        // the end, next to Move and Follow, so a search for all patrol fields has to cover both
        // places.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFNeedPatrol, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFNeedPatrol, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFhasNextPatrolPoint, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFhasNextPatrolPoint, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFhasNextPatrolPoint, target);
        // PatrolStayTimeOver and IsPatrolComplete are cleared as two triples; the similar
        // IsPatrolCompleteHide and IsCurrentPatrolPosComplete entries come later in the follow
        // block and are different fields again.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFPatrolStayTimeOver, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFPatrolStayTimeOver, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFPatrolStayTimeOver, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsPatrolComplete, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsPatrolComplete, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsPatrolComplete, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFSetNextPatrolPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFSetNextPatrolPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFSetNextPatrolPos, target);
        // SetAttacker also sits in this group; the position of a triple in the list has no effect
        // on the result, only its presence does.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFSetAttacker, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFSetAttacker, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFSetAttacker, target);
        // The follow entries include the follow offset and follow-position update. They are
        // cleared in the same three-field pattern as every other action.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFNeedFollow, target);
        // NeedFollow shares its name with the Follow entry cleared near the end; both triples must
        // stay listed, since each call only reaches the field it is given.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFNeedFollow, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFNeedFollow, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFUpdateFollowPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFUpdateFollowPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFUpdateFollowPos, target);
        // FollowOffset closes the follow entries named in the heading above; the calls after it in
        // this block, from IsPatrolCompleteHide through HasAttackSkill, continue the same pattern
        // under the same heading.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFFollowOffset, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFFollowOffset, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFFollowOffset, target);
        // IsPatrolCompleteHide and Hide appear side by side as a check and an action, each with
        // its own init, tick and reset fields, so six calls cover the pair.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsPatrolCompleteHide, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsPatrolCompleteHide, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsPatrolCompleteHide, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFHide, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFHide, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFHide, target);
        // The target parameter is typed as object, so this method places no constraint on what
        // kind of unit is passed and forwards the same reference to each call unchanged.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsSelfSideNotCurrent, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsSelfSideNotCurrent, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsSelfSideNotCurrent, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsCurrentPatrolPosComplete, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsCurrentPatrolPosComplete, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsCurrentPatrolPosComplete, target);
        // AttackBefore and HasAttackSkill end the block; target is never reassigned inside the
        // method, so the same reference reaches all 282 calls.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFAttackBefore, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFAttackBefore, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFAttackBefore, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFHasAttackSkill, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFHasAttackSkill, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFHasAttackSkill, target);
        // The order entries cover move, attack, retreat and move-attack orders together with their
        // completion checks. Each check and its matching action have separate fields, so both must
        // be listed.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsHasMoveOrder, target);
        // IsHasMoveOrder is the check, and UpdateMovePos and MoveOrderComplete follow it; these
        // three names give nine calls, and leaving any one of them out would keep that field as it
        // was.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsHasMoveOrder, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsHasMoveOrder, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFUpdateMovePos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFUpdateMovePos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFUpdateMovePos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFMoveOrderComplete, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFMoveOrderComplete, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFMoveOrderComplete, target);
        // The attack order uses two names, IsHasAttackOrder and AttackOrderComplete, so it takes
        // six calls, three fewer than the move order, which also has UpdateMovePos.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsHasAttackOrder, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsHasAttackOrder, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsHasAttackOrder, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFAttackOrderComplete, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFAttackOrderComplete, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFAttackOrderComplete, target);
        // IsNotAutoToAuto and NotAutoToAutoTimer are separate triples even though they share most
        // of a name; IsAuto itself is cleared in the last group.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsNotAutoToAuto, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsNotAutoToAuto, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsNotAutoToAuto, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFNotAutoToAutoTimer, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFNotAutoToAutoTimer, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFNotAutoToAutoTimer, target);
        // IsMoBa is cleared between the auto entries and the retreat order, while the start
        // entries that also mention moba, such as NeedMobaStart, are cleared far below in the show
        // and start block.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsMoBa, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsMoBa, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsMoBa, target);
        // IsHasRetreatOrder is only the check; Retreat is cleared in the supply block and
        // UnRetreat after Destory, so three places in the list concern retreat.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsHasRetreatOrder, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsHasRetreatOrder, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsHasRetreatOrder, target);
        // IsHasMoveAttackOrder and MoveAttackOrderComplete mirror the attack order pair, giving
        // six more calls for this order kind.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsHasMoveAttackOrder, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsHasMoveAttackOrder, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsHasMoveAttackOrder, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFMoveAttackOrderComplete, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFMoveAttackOrderComplete, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFMoveAttackOrderComplete, target);
        // IsInGate closes the order entries; the twelve names from IsHasMoveOrder down to here
        // account for 36 calls.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsInGate, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsInGate, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsInGate, target);
        // The death and match-end conditions are cleared here. The actions that respond to them,
        // such as Dead, Win and Lose, have their own entries further down and are cleared
        // separately.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsDead, target);
        // The method has no try or catch, so if a ClearDelegate call throws, every call after it
        // is skipped; a throw at IsDead would leave all entries from IsGameEnd to IsLifeTimeOut as
        // they were.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsDead, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsDead, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsGameEnd, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsGameEnd, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsGameEnd, target);
        // The crowd-control state checks (beat back, rise, drag, blink, taunt, vertigo) each have
        // a matching action entry further down. The check and the action are separate fields, and
        // each needs its own clear call.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsBeBeatBack, target);
        // Several checks here share a name with an action further down: IsBeBeatBack with
        // BeBeatBack, IsBeRise with BeRise, IsBeDrag with BeDrag, IsBlinking with Blinking and
        // IsVertigo with BeVertigo.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsBeBeatBack, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsBeBeatBack, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsBeRise, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsBeRise, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsBeRise, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsBeDrag, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsBeDrag, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsBeDrag, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsBlinking, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsBlinking, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsBlinking, target);
        // IsBeTaunt is cleared with the same three calls as the other checks in this block, init
        // and tick through TickForward and reset through ResetForward.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsBeTaunt, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsBeTaunt, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsBeTaunt, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsVertigo, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsVertigo, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsVertigo, target);
        // The skill-cast checks and the Skill action are cleared here. The small-skill, big-skill
        // and auto-cast entries follow later and are not grouped together.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsBigSkillCast, target);
        // IsBigSkillCast is the check; the BigSkillCast entry it shares a name with is cleared
        // later, after IsSmallSkillCast, so the two sit many calls apart.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsBigSkillCast, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsBigSkillCast, target);
        // Skill is a single name with its own triple; it is separate from StartSkill, which
        // belongs to the start entries further down.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFSkill, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFSkill, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFSkill, target);
        // From BeVertigo through Blinking come the actions whose checks were cleared in the
        // crowd-control block above; this block is wider than its heading and also ends with IsWin
        // and Win.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFBeVertigo, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFBeVertigo, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFBeVertigo, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFBeBeatBack, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFBeBeatBack, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFBeBeatBack, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFBeRise, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFBeRise, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFBeRise, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFBeDrag, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFBeDrag, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFBeDrag, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFBlinking, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFBlinking, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFBlinking, target);
        // IsWin and Win sit together here, but Lose is cleared after the concussion entries and
        // IsGameEnd much earlier, so the match-end names are spread over three places.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsWin, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsWin, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsWin, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFWin, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFWin, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFWin, target);
        // The silence and concussion entries: the IsConcussion check and the Concussion action are
        // distinct fields.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsBeSlient, target);
        // IsBeSlient has no action name paired with it among these calls; its three fields are
        // cleared the same way as those of paired checks.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsBeSlient, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsBeSlient, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsConcussion, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsConcussion, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsConcussion, target);
        // Concussion shares its name with the IsConcussion check just above; both calls use the
        // same target, so the two are detached in one pass.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFConcussion, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFConcussion, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFConcussion, target);
        // Lose sits between the concussion and small-skill entries; its place in the list does not
        // matter, only that its three fields appear once.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFLose, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFLose, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFLose, target);
        // The small-skill check, big-skill action, view-range check, auto-cast check, attack-cast
        // check and Attack action follow in one run of 18 calls with no heading of their own.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsSmallSkillCast, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsSmallSkillCast, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsSmallSkillCast, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFBigSkillCast, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFBigSkillCast, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFBigSkillCast, target);
        // This method never reads the value of any field; it only hands each field to
        // ClearDelegate, so what ends up in HasEnemyInViewRange's fields depends on that call
        // alone.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFHasEnemyInViewRange, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFHasEnemyInViewRange, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFHasEnemyInViewRange, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsSkillAutoCast, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsSkillAutoCast, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsSkillAutoCast, target);
        // IsAttackCast shares its name with the AttackCast entry in the targeting group; the two
        // are distinct fields and each is cleared exactly once.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsAttackCast, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsAttackCast, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsAttackCast, target);
        // Attack is a separate name from AttackCast, AttackBefore and MoveToAttack, so its three
        // fields need their own calls even though those others are already cleared.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFAttack, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFAttack, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFAttack, target);
        // The chaos state check and its target selection are cleared as a pair of separate
        // entries.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsChaos, target);
        // The chaos pair takes six calls: three for the IsChaos check and three for ChaosTarget.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsChaos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsChaos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFChaosTarget, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFChaosTarget, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFChaosTarget, target);
        // The show and match-start entries, including the moba start position, start begin and
        // finish, game begin and start skill, are cleared from here onward.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsShowFinish, target);
        // IsShowFinish and Show open the show and start entries; the eight names here, through
        // StartSkill, make up 24 calls.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsShowFinish, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsShowFinish, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFShow, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFShow, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFShow, target);
        // SetMobaStartMovePos and NeedMobaStart are cleared before MobaStartBegin and
        // MobaStartFinish, and Finish is cleared before Begin; since the calls are independent,
        // this order has no effect on the result.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFSetMobaStartMovePos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFSetMobaStartMovePos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFSetMobaStartMovePos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFNeedMobaStart, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFNeedMobaStart, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFNeedMobaStart, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFGameBegin, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFGameBegin, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFGameBegin, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFMobaStartFinish, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFMobaStartFinish, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFMobaStartFinish, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFMobaStartBegin, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFMobaStartBegin, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFMobaStartBegin, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFStartSkill, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFStartSkill, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFStartSkill, target);
        // The supply, exit-range and retreat entries are cleared here. UnRetreat is cleared later,
        // in its own group of three.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFSetSupplyPos, target);
        // SetSupplyPos, IsInExitRange and Retreat form the retreat entries named above; IsHold,
        // Move, Follow and Patrol, cleared just after, share the block without a heading of their
        // own.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFSetSupplyPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFSetSupplyPos, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsInExitRange, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsInExitRange, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsInExitRange, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFRetreat, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFRetreat, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFRetreat, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsHold, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsHold, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsHold, target);
        // Move, Follow and Patrol share words with checks cleared earlier, namely IsHasMoveOrder,
        // NeedFollow and NeedPatrol, yet each name keeps its own fields and needs its own three
        // calls.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFMove, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFMove, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFMove, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFFollow, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFFollow, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFFollow, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFPatrol, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFPatrol, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFPatrol, target);
        // The death, resurrection, sink and destroy entries are cleared here. The resurrect timer
        // and can-resurrect check are separate fields from the Resurrect action itself.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFDead, target);
        // Dead shares its name with the IsDead check cleared near the middle of the method; the
        // rest of this block runs CanResurrect, ResurrectTimer, Resurrect, Sink and then Destory.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFDead, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFDead, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFCanResurrect, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFCanResurrect, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFCanResurrect, target);
        // ResurrectTimer is cleared after CanResurrect and before Resurrect; these three names
        // alone make nine calls.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFResurrectTimer, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFResurrectTimer, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFResurrectTimer, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFResurrect, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFResurrect, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFResurrect, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFSink, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFSink, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFSink, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFDestory, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFDestory, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFDestory, target);
        // UnRetreat is the 90th of the 94 names in this method, which leaves four names for the
        // last group.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFUnRetreat, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFUnRetreat, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFUnRetreat, target);
        // The remaining unit-type and lifetime checks: auto, summon, NPC and lifetime timeout.
        // This is the last group, and nothing runs after it, so a newly added action can be
        // appended here.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsAuto, target);
        // IsAuto is the plain check whose longer relatives, IsNotAutoToAuto and
        // NotAutoToAutoTimer, were cleared among the order entries.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsAuto, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsAuto, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsSummon, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsSummon, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsSummon, target);
        // IsNPC and IsSummon are each cleared with three calls; with IsAuto and IsLifeTimeOut,
        // this last group holds four names and 12 calls.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsNPC, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsNPC, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsNPC, target);
        // IsLifeTimeOut is the last entry, so its reset call is the final ClearDelegate call made
        // by ResetForwards; once it returns, the method ends with no further work.
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFIsLifeTimeOut, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFIsLifeTimeOut, target);
        Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFIsLifeTimeOut, target);
    }
}
