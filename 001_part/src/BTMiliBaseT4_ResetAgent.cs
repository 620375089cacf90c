/*
 * Resets a behaviour-tree agent for one action, chosen by an integer id, and decides which reset
 * code runs for it. ResetAgent first stores the id and its string and float parameters in the
 * tree's active fields. It then picks the case for that id. If that case's ARF override is
 * assigned, the override runs and the call ends at once. Otherwise an agent of type
 * BAMiliBase_MiliBaseBehave gets its named Reset...Action. Unless an override ran, the agent's
 * generic Reset follows, and the active fields go back to -1, an empty string and zero.
 */
using UnityEngine;
using Behave.Runtime;
using Behave;

public partial class BTMiliBaseT4 : Behave.Runtime.Tree
{
    /// <summary>
    /// Resets the active agent of the sender tree for the action numbered id. Neither
    /// stringParameter nor floatParameter is passed to any reset call. Code run during the dispatch
    /// can read them only through activeStringParameter and activeFloatParameter. Each override and
    /// each agent method receives sender, not this tree.
    /// </summary>
    public override void ResetAgent(int id, Behave.Runtime.Tree sender, string stringParameter, float floatParameter)
    {
		// The three active fields are set before the switch, so any override or agent reset
		// reached from it can read the id and parameters of this call through this tree. activeID
		// stays equal to id until one of the exits below sets it back to -1.
		activeID = id;
		activeStringParameter = stringParameter;
		activeFloatParameter = floatParameter;

        // Every case has the same shape and differs only in its override field and its agent
        // method. The labels cover 1 through 95 except 64, and they are not in numeric order, so
        // search by number. C# rejects a duplicate label at compile time. An id with no label,
        // such as 0, 64 or -1, matches nothing and goes straight to the generic reset after the
        // switch.
        switch (id)
        {
            // Worked example for id 24 with stringParameter "a" and floatParameter 2. If
            // ARFHasItemTarget is null and the agent is a BAMiliBase_MiliBaseBehave,
            // ResetHasItemTargetAction runs, then Reset, and the fields end as -1, empty and 0. If
            // ARFHasItemTarget is assigned, only it runs, and the fields end as -1, "a" and 2.
            case 24:
                // An assigned override takes priority over the agent's own method, whatever type
                // the agent is. The agent's generic Reset is skipped too.
                if(ARFHasItemTarget != null)
                {
                    // The override gets only the sender tree. Nothing else from this call is
                    // passed to it.
                    ARFHasItemTarget.Invoke(sender);
                    // activeID is cleared here because the return below bypasses the shared
                    // clean-up after the switch. Without this line the tree would still report id
                    // 24 as active after the call.
                    activeID = -1;
                    // On this path only activeID is put back. activeStringParameter and
                    // activeFloatParameter keep the values stored at the start of this call.
                    return;
                }
                // The type test is false when ActiveAgent is null or of any other type. In that
                // case no action-specific reset runs.
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetHasItemTargetAction(sender);
                    // This break, like the one after the if, leads to the generic reset after the
                    // switch. A matching agent therefore receives ResetHasItemTargetAction first
                    // and then Reset, in that order.
                    break;
                }
                // Reached when no override is set and the agent is not a
                // BAMiliBase_MiliBaseBehave. Only the generic reset after the switch applies.
                break;
            // Id 14 selects ARFCheckHpMore and falls back to ResetCheckHpMoreAction. The three
            // outcomes traced for id 24 hold here and in every later case.
            case 14:
                if(ARFCheckHpMore != null)
                {
                    ARFCheckHpMore.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetCheckHpMoreAction(sender);
                    break;
                }
                break;
            // Id 23 selects ARFHasItemOnPath or ResetHasItemOnPathAction. It has its own override
            // slot, so assigning ARFHasItemTarget has no effect on id 23.
            case 23:
                if(ARFHasItemOnPath != null)
                {
                    ARFHasItemOnPath.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetHasItemOnPathAction(sender);
                    break;
                }
                break;
            // Id 83 selects ARFSetItemPos or ResetSetItemPosAction. Nothing here checks that a
            // label, its override field and its agent method belong together, so a change to one
            // must be matched in the other two.
            case 83:
                if(ARFSetItemPos != null)
                {
                    ARFSetItemPos.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetSetItemPosAction(sender);
                    break;
                }
                break;
            // Id 27 selects ARFIdle or ResetIdleAction. The cast call compiles only while
            // BAMiliBase_MiliBaseBehave declares a ResetIdleAction that accepts the sender tree,
            // so renaming it there needs the same change here.
            case 27:
                if(ARFIdle != null)
                {
                    ARFIdle.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIdleAction(sender);
                    break;
                }
                break;
            // Id 61 selects ARFIsTargetCanAttack, else ResetIsTargetCanAttackAction on a matching
            // agent.
            case 61:
                if(ARFIsTargetCanAttack != null)
                {
                    // If the override throws, the exception leaves ResetAgent before activeID is
                    // cleared. activeID then keeps the value 61, and the active string and float
                    // keep this call's values.
                    ARFIsTargetCanAttack.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsTargetCanAttackAction(sender);
                    break;
                }
                break;
            // Id 81 selects ARFSelectTarget or ResetSelectTargetAction. The generic Reset follows
            // whenever no override ran.
            case 81:
                if(ARFSelectTarget != null)
                {
                    ARFSelectTarget.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetSelectTargetAction(sender);
                    break;
                }
                break;
            // Id 94 selects ARFUpdateTargetPos or ResetUpdateTargetPosAction.
            case 94:
                if(ARFUpdateTargetPos != null)
                {
                    ARFUpdateTargetPos.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetUpdateTargetPosAction(sender);
                    break;
                }
                break;
            // Id 12 selects ARFChangeTarget or ResetChangeTargetAction.
            case 12:
                if(ARFChangeTarget != null)
                {
                    ARFChangeTarget.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetChangeTargetAction(sender);
                    break;
                }
                break;
            // Id 47 selects ARFIsInAttackRange or ResetIsInAttackRangeAction.
            case 47:
                if(ARFIsInAttackRange != null)
                {
                    ARFIsInAttackRange.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsInAttackRangeAction(sender);
                    break;
                }
                break;
            // Id 3 selects ARFAttackCast or ResetAttackCastAction. Ids 1 (ARFAttack) and 28
            // (ARFIsAttackCast) are separate cases with separate override slots, so an override
            // set for one does not cover the others.
            case 3:
                if(ARFAttackCast != null)
                {
                    ARFAttackCast.Invoke(sender);
                    activeID = -1;
                    return;
                }
                // An exception from the agent's method skips both the generic Reset and the
                // clean-up after the switch, which leaves activeID at 3.
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetAttackCastAction(sender);
                    break;
                }
                break;
            // Id 71 selects ARFMoveToAttack or ResetMoveToAttackAction.
            case 71:
                if(ARFMoveToAttack != null)
                {
                    ARFMoveToAttack.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetMoveToAttackAction(sender);
                    break;
                }
                break;
            // Id 74 selects ARFNeedPatrol or ResetNeedPatrolAction.
            case 74:
                if(ARFNeedPatrol != null)
                {
                    ARFNeedPatrol.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetNeedPatrolAction(sender);
                    break;
                }
                break;
            // Id 25 selects ARFhasNextPatrolPoint or ResethasNextPatrolPointAction. Its lower-case
            // stem differs from the other names and must be matched exactly when renaming on
            // either side.
            case 25:
                if(ARFhasNextPatrolPoint != null)
                {
                    ARFhasNextPatrolPoint.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResethasNextPatrolPointAction(sender);
                    break;
                }
                break;
            // Id 77 selects ARFPatrolStayTimeOver or ResetPatrolStayTimeOverAction.
            case 77:
                if(ARFPatrolStayTimeOver != null)
                {
                    ARFPatrolStayTimeOver.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetPatrolStayTimeOverAction(sender);
                    break;
                }
                break;
            // Id 54 selects ARFIsPatrolComplete or ResetIsPatrolCompleteAction. Id 55, with
            // ARFIsPatrolCompleteHide, is a different case despite the shared prefix.
            case 54:
                if(ARFIsPatrolComplete != null)
                {
                    ARFIsPatrolComplete.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsPatrolCompleteAction(sender);
                    break;
                }
                break;
            // Id 85 selects ARFSetNextPatrolPos or ResetSetNextPatrolPosAction.
            case 85:
                if(ARFSetNextPatrolPos != null)
                {
                    ARFSetNextPatrolPos.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetSetNextPatrolPosAction(sender);
                    break;
                }
                break;
            // Id 82 selects ARFSetAttacker or ResetSetAttackerAction.
            case 82:
                if(ARFSetAttacker != null)
                {
                    ARFSetAttacker.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetSetAttackerAction(sender);
                    break;
                }
                break;
            // Id 72 selects ARFNeedFollow or ResetNeedFollowAction.
            case 72:
                if(ARFNeedFollow != null)
                {
                    ARFNeedFollow.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetNeedFollowAction(sender);
                    break;
                }
                break;
            // Id 92 selects ARFUpdateFollowPos or ResetUpdateFollowPosAction.
            case 92:
                if(ARFUpdateFollowPos != null)
                {
                    ARFUpdateFollowPos.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetUpdateFollowPosAction(sender);
                    break;
                }
                break;
            // Id 19 selects ARFFollowOffset or ResetFollowOffsetAction. Id 18, with ARFFollow, is
            // handled separately further down.
            case 19:
                if(ARFFollowOffset != null)
                {
                    ARFFollowOffset.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetFollowOffsetAction(sender);
                    break;
                }
                break;
            // Id 55 selects ARFIsPatrolCompleteHide or ResetIsPatrolCompleteHideAction.
            case 55:
                if(ARFIsPatrolCompleteHide != null)
                {
                    ARFIsPatrolCompleteHide.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsPatrolCompleteHideAction(sender);
                    break;
                }
                break;
            // Id 26 selects ARFHide or ResetHideAction.
            case 26:
                if(ARFHide != null)
                {
                    ARFHide.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetHideAction(sender);
                    break;
                }
                break;
            // Id 56 selects ARFIsSelfSideNotCurrent or ResetIsSelfSideNotCurrentAction.
            case 56:
                if(ARFIsSelfSideNotCurrent != null)
                {
                    ARFIsSelfSideNotCurrent.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsSelfSideNotCurrentAction(sender);
                    break;
                }
                break;
            // Id 39 selects ARFIsCurrentPatrolPosComplete or
            // ResetIsCurrentPatrolPosCompleteAction.
            case 39:
                if(ARFIsCurrentPatrolPosComplete != null)
                {
                    ARFIsCurrentPatrolPosComplete.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsCurrentPatrolPosCompleteAction(sender);
                    break;
                }
                break;
            // Id 2 selects ARFAttackBefore or ResetAttackBeforeAction.
            case 2:
                if(ARFAttackBefore != null)
                {
                    ARFAttackBefore.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetAttackBeforeAction(sender);
                    break;
                }
                break;
            // Id 21 selects ARFHasAttackSkill or ResetHasAttackSkillAction.
            case 21:
                if(ARFHasAttackSkill != null)
                {
                    ARFHasAttackSkill.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetHasAttackSkillAction(sender);
                    break;
                }
                break;
            // Id 44 selects ARFIsHasMoveOrder or ResetIsHasMoveOrderAction.
            case 44:
                if(ARFIsHasMoveOrder != null)
                {
                    ARFIsHasMoveOrder.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsHasMoveOrderAction(sender);
                    break;
                }
                break;
            // Id 93 selects ARFUpdateMovePos or ResetUpdateMovePosAction.
            case 93:
                if(ARFUpdateMovePos != null)
                {
                    ARFUpdateMovePos.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetUpdateMovePosAction(sender);
                    break;
                }
                break;
            // Id 70 selects ARFMoveOrderComplete or ResetMoveOrderCompleteAction.
            case 70:
                if(ARFMoveOrderComplete != null)
                {
                    ARFMoveOrderComplete.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetMoveOrderCompleteAction(sender);
                    break;
                }
                break;
            // Id 42 selects ARFIsHasAttackOrder or ResetIsHasAttackOrderAction.
            case 42:
                if(ARFIsHasAttackOrder != null)
                {
                    ARFIsHasAttackOrder.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsHasAttackOrderAction(sender);
                    break;
                }
                break;
            // Id 4 selects ARFAttackOrderComplete or ResetAttackOrderCompleteAction.
            case 4:
                if(ARFAttackOrderComplete != null)
                {
                    ARFAttackOrderComplete.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetAttackOrderCompleteAction(sender);
                    break;
                }
                break;
            // Id 52 selects ARFIsNotAutoToAuto or ResetIsNotAutoToAutoAction. Id 75, with
            // ARFNotAutoToAutoTimer, is its own case.
            case 52:
                if(ARFIsNotAutoToAuto != null)
                {
                    ARFIsNotAutoToAuto.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsNotAutoToAutoAction(sender);
                    break;
                }
                break;
            // Id 75 selects ARFNotAutoToAutoTimer or ResetNotAutoToAutoTimerAction.
            case 75:
                if(ARFNotAutoToAutoTimer != null)
                {
                    ARFNotAutoToAutoTimer.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetNotAutoToAutoTimerAction(sender);
                    break;
                }
                break;
            // Id 51 selects ARFIsMoBa or ResetIsMoBaAction.
            case 51:
                if(ARFIsMoBa != null)
                {
                    ARFIsMoBa.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsMoBaAction(sender);
                    break;
                }
                break;
            // Id 45 selects ARFIsHasRetreatOrder or ResetIsHasRetreatOrderAction.
            case 45:
                if(ARFIsHasRetreatOrder != null)
                {
                    ARFIsHasRetreatOrder.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsHasRetreatOrderAction(sender);
                    break;
                }
                break;
            // Id 43 selects ARFIsHasMoveAttackOrder or ResetIsHasMoveAttackOrderAction.
            case 43:
                if(ARFIsHasMoveAttackOrder != null)
                {
                    ARFIsHasMoveAttackOrder.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsHasMoveAttackOrderAction(sender);
                    break;
                }
                break;
            // Id 69 selects ARFMoveAttackOrderComplete or ResetMoveAttackOrderCompleteAction.
            case 69:
                if(ARFMoveAttackOrderComplete != null)
                {
                    ARFMoveAttackOrderComplete.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetMoveAttackOrderCompleteAction(sender);
                    break;
                }
                break;
            // Id 49 selects ARFIsInGate or ResetIsInGateAction.
            case 49:
                if(ARFIsInGate != null)
                {
                    ARFIsInGate.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsInGateAction(sender);
                    break;
                }
                break;
            // Id 40 selects ARFIsDead or ResetIsDeadAction. Id 16, with ARFDead, is a separate
            // case.
            case 40:
                if(ARFIsDead != null)
                {
                    ARFIsDead.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsDeadAction(sender);
                    break;
                }
                break;
            // Id 41 selects ARFIsGameEnd or ResetIsGameEndAction.
            case 41:
                if(ARFIsGameEnd != null)
                {
                    ARFIsGameEnd.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsGameEndAction(sender);
                    break;
                }
                break;
            // Id 30 selects ARFIsBeBeatBack or ResetIsBeBeatBackAction. Id 5, with ARFBeBeatBack,
            // has its own slot, so neither reset triggers the other.
            case 30:
                if(ARFIsBeBeatBack != null)
                {
                    ARFIsBeBeatBack.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsBeBeatBackAction(sender);
                    break;
                }
                break;
            // Id 32 selects ARFIsBeRise or ResetIsBeRiseAction.
            case 32:
                if(ARFIsBeRise != null)
                {
                    ARFIsBeRise.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsBeRiseAction(sender);
                    break;
                }
                break;
            // Id 31 selects ARFIsBeDrag or ResetIsBeDragAction.
            case 31:
                if(ARFIsBeDrag != null)
                {
                    ARFIsBeDrag.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsBeDragAction(sender);
                    break;
                }
                break;
            // Id 36 selects ARFIsBlinking or ResetIsBlinkingAction.
            case 36:
                if(ARFIsBlinking != null)
                {
                    ARFIsBlinking.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsBlinkingAction(sender);
                    break;
                }
                break;
            // Id 34 selects ARFIsBeTaunt or ResetIsBeTauntAction.
            case 34:
                if(ARFIsBeTaunt != null)
                {
                    ARFIsBeTaunt.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsBeTauntAction(sender);
                    break;
                }
                break;
            // Id 62 selects ARFIsVertigo or ResetIsVertigoAction. Id 8, with ARFBeVertigo, is
            // separate.
            case 62:
                if(ARFIsVertigo != null)
                {
                    ARFIsVertigo.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsVertigoAction(sender);
                    break;
                }
                break;
            // Id 35 selects ARFIsBigSkillCast or ResetIsBigSkillCastAction.
            case 35:
                if(ARFIsBigSkillCast != null)
                {
                    ARFIsBigSkillCast.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsBigSkillCastAction(sender);
                    break;
                }
                break;
            // Id 89 selects ARFSkill or ResetSkillAction.
            case 89:
                if(ARFSkill != null)
                {
                    ARFSkill.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetSkillAction(sender);
                    break;
                }
                break;
            // Id 8 selects ARFBeVertigo or ResetBeVertigoAction.
            case 8:
                if(ARFBeVertigo != null)
                {
                    ARFBeVertigo.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetBeVertigoAction(sender);
                    break;
                }
                break;
            // Id 5 selects ARFBeBeatBack or ResetBeBeatBackAction.
            case 5:
                if(ARFBeBeatBack != null)
                {
                    ARFBeBeatBack.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetBeBeatBackAction(sender);
                    break;
                }
                break;
            // Id 7 selects ARFBeRise or ResetBeRiseAction.
            case 7:
                if(ARFBeRise != null)
                {
                    ARFBeRise.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetBeRiseAction(sender);
                    break;
                }
                break;
            // Id 6 selects ARFBeDrag or ResetBeDragAction.
            case 6:
                if(ARFBeDrag != null)
                {
                    ARFBeDrag.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetBeDragAction(sender);
                    break;
                }
                break;
            // Id 10 selects ARFBlinking or ResetBlinkingAction.
            case 10:
                if(ARFBlinking != null)
                {
                    ARFBlinking.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetBlinkingAction(sender);
                    break;
                }
                break;
            // Id 63 selects ARFIsWin or ResetIsWinAction.
            case 63:
                if(ARFIsWin != null)
                {
                    ARFIsWin.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsWinAction(sender);
                    break;
                }
                break;
            // Id 95 is the highest label. It selects ARFWin or ResetWinAction, and any larger id
            // reaches only the generic reset.
            case 95:
                if(ARFWin != null)
                {
                    ARFWin.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetWinAction(sender);
                    break;
                }
                break;
            // Id 33 selects ARFIsBeSlient or ResetIsBeSlientAction, whose names must be matched
            // exactly as spelled.
            case 33:
                if(ARFIsBeSlient != null)
                {
                    ARFIsBeSlient.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsBeSlientAction(sender);
                    break;
                }
                break;
            // Id 38 selects ARFIsConcussion or ResetIsConcussionAction.
            case 38:
                if(ARFIsConcussion != null)
                {
                    ARFIsConcussion.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsConcussionAction(sender);
                    break;
                }
                break;
            // Id 15 selects ARFConcussion or ResetConcussionAction.
            case 15:
                if(ARFConcussion != null)
                {
                    ARFConcussion.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetConcussionAction(sender);
                    break;
                }
                break;
            // Id 65 selects ARFLose or ResetLoseAction. There is no label 64, so a call with id 64
            // stores its fields and then gets only the generic reset.
            case 65:
                if(ARFLose != null)
                {
                    ARFLose.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetLoseAction(sender);
                    break;
                }
                break;
            // Id 59 selects ARFIsSmallSkillCast or ResetIsSmallSkillCastAction.
            case 59:
                if(ARFIsSmallSkillCast != null)
                {
                    ARFIsSmallSkillCast.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsSmallSkillCastAction(sender);
                    break;
                }
                break;
            // Id 9 selects ARFBigSkillCast or ResetBigSkillCastAction.
            case 9:
                if(ARFBigSkillCast != null)
                {
                    ARFBigSkillCast.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetBigSkillCastAction(sender);
                    break;
                }
                break;
            // Id 22 selects ARFHasEnemyInViewRange or ResetHasEnemyInViewRangeAction.
            case 22:
                if(ARFHasEnemyInViewRange != null)
                {
                    ARFHasEnemyInViewRange.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetHasEnemyInViewRangeAction(sender);
                    break;
                }
                break;
            // Id 58 selects ARFIsSkillAutoCast or ResetIsSkillAutoCastAction.
            case 58:
                if(ARFIsSkillAutoCast != null)
                {
                    ARFIsSkillAutoCast.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsSkillAutoCastAction(sender);
                    break;
                }
                break;
            // Id 28 selects ARFIsAttackCast or ResetIsAttackCastAction.
            case 28:
                if(ARFIsAttackCast != null)
                {
                    ARFIsAttackCast.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsAttackCastAction(sender);
                    break;
                }
                break;
            // Id 1 is the lowest label. It selects ARFAttack or ResetAttackAction, and id 0 has no
            // case.
            case 1:
                if(ARFAttack != null)
                {
                    ARFAttack.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetAttackAction(sender);
                    break;
                }
                break;
            // Id 37 selects ARFIsChaos or ResetIsChaosAction.
            case 37:
                if(ARFIsChaos != null)
                {
                    ARFIsChaos.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsChaosAction(sender);
                    break;
                }
                break;
            // Id 13 selects ARFChaosTarget or ResetChaosTargetAction.
            case 13:
                if(ARFChaosTarget != null)
                {
                    ARFChaosTarget.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetChaosTargetAction(sender);
                    break;
                }
                break;
            // Id 57 selects ARFIsShowFinish or ResetIsShowFinishAction.
            case 57:
                if(ARFIsShowFinish != null)
                {
                    ARFIsShowFinish.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsShowFinishAction(sender);
                    break;
                }
                break;
            // Id 87 selects ARFShow or ResetShowAction.
            case 87:
                if(ARFShow != null)
                {
                    ARFShow.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetShowAction(sender);
                    break;
                }
                break;
            // Id 84 selects ARFSetMobaStartMovePos or ResetSetMobaStartMovePosAction.
            case 84:
                if(ARFSetMobaStartMovePos != null)
                {
                    ARFSetMobaStartMovePos.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetSetMobaStartMovePosAction(sender);
                    break;
                }
                break;
            // Id 73 selects ARFNeedMobaStart or ResetNeedMobaStartAction.
            case 73:
                if(ARFNeedMobaStart != null)
                {
                    ARFNeedMobaStart.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetNeedMobaStartAction(sender);
                    break;
                }
                break;
            // Id 20 selects ARFGameBegin or ResetGameBeginAction.
            case 20:
                if(ARFGameBegin != null)
                {
                    ARFGameBegin.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetGameBeginAction(sender);
                    break;
                }
                break;
            // Id 67 selects ARFMobaStartFinish or ResetMobaStartFinishAction.
            case 67:
                if(ARFMobaStartFinish != null)
                {
                    ARFMobaStartFinish.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetMobaStartFinishAction(sender);
                    break;
                }
                break;
            // Id 66 selects ARFMobaStartBegin or ResetMobaStartBeginAction.
            case 66:
                if(ARFMobaStartBegin != null)
                {
                    ARFMobaStartBegin.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetMobaStartBeginAction(sender);
                    break;
                }
                break;
            // Id 90 selects ARFStartSkill or ResetStartSkillAction.
            case 90:
                if(ARFStartSkill != null)
                {
                    ARFStartSkill.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetStartSkillAction(sender);
                    break;
                }
                break;
            // Id 86 selects ARFSetSupplyPos or ResetSetSupplyPosAction.
            case 86:
                if(ARFSetSupplyPos != null)
                {
                    ARFSetSupplyPos.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetSetSupplyPosAction(sender);
                    break;
                }
                break;
            // Id 48 selects ARFIsInExitRange or ResetIsInExitRangeAction.
            case 48:
                if(ARFIsInExitRange != null)
                {
                    ARFIsInExitRange.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsInExitRangeAction(sender);
                    break;
                }
                break;
            // Id 80 selects ARFRetreat or ResetRetreatAction. Id 91, with ARFUnRetreat, is
            // separate.
            case 80:
                if(ARFRetreat != null)
                {
                    ARFRetreat.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetRetreatAction(sender);
                    break;
                }
                break;
            // Id 46 selects ARFIsHold or ResetIsHoldAction.
            case 46:
                if(ARFIsHold != null)
                {
                    ARFIsHold.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsHoldAction(sender);
                    break;
                }
                break;
            // Id 68 selects ARFMove or ResetMoveAction.
            case 68:
                if(ARFMove != null)
                {
                    ARFMove.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetMoveAction(sender);
                    break;
                }
                break;
            // Id 18 selects ARFFollow or ResetFollowAction.
            case 18:
                if(ARFFollow != null)
                {
                    ARFFollow.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetFollowAction(sender);
                    break;
                }
                break;
            // Id 76 selects ARFPatrol or ResetPatrolAction.
            case 76:
                if(ARFPatrol != null)
                {
                    // When sender is a different tree, this override resets through that tree. The
                    // activeID cleared next still belongs to this tree.
                    ARFPatrol.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetPatrolAction(sender);
                    break;
                }
                break;
            // Id 16 selects ARFDead or ResetDeadAction.
            case 16:
                if(ARFDead != null)
                {
                    ARFDead.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetDeadAction(sender);
                    break;
                }
                break;
            // Id 11 selects ARFCanResurrect or ResetCanResurrectAction.
            case 11:
                if(ARFCanResurrect != null)
                {
                    ARFCanResurrect.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetCanResurrectAction(sender);
                    break;
                }
                break;
            // Id 79 selects ARFResurrectTimer or ResetResurrectTimerAction.
            case 79:
                if(ARFResurrectTimer != null)
                {
                    ARFResurrectTimer.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetResurrectTimerAction(sender);
                    break;
                }
                break;
            // Id 78 selects ARFResurrect or ResetResurrectAction.
            case 78:
                if(ARFResurrect != null)
                {
                    ARFResurrect.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetResurrectAction(sender);
                    break;
                }
                break;
            // Id 88 selects ARFSink or ResetSinkAction.
            case 88:
                if(ARFSink != null)
                {
                    ARFSink.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetSinkAction(sender);
                    break;
                }
                break;
            // Id 17 selects ARFDestory or ResetDestoryAction, whose names must be matched exactly
            // as spelled.
            case 17:
                if(ARFDestory != null)
                {
                    ARFDestory.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetDestoryAction(sender);
                    break;
                }
                break;
            // Id 91 selects ARFUnRetreat or ResetUnRetreatAction.
            case 91:
                if(ARFUnRetreat != null)
                {
                    ARFUnRetreat.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetUnRetreatAction(sender);
                    break;
                }
                break;
            // Id 29 selects ARFIsAuto or ResetIsAutoAction.
            case 29:
                if(ARFIsAuto != null)
                {
                    ARFIsAuto.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsAutoAction(sender);
                    break;
                }
                break;
            // Id 60 selects ARFIsSummon or ResetIsSummonAction.
            case 60:
                if(ARFIsSummon != null)
                {
                    ARFIsSummon.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsSummonAction(sender);
                    break;
                }
                break;
            // Id 53 selects ARFIsNPC or ResetIsNPCAction.
            case 53:
                if(ARFIsNPC != null)
                {
                    ARFIsNPC.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsNPCAction(sender);
                    break;
                }
                break;
            // Id 50 is the last case written in the switch. It selects ARFIsLifeTimeOut or
            // ResetIsLifeTimeOutAction.
            case 50:
                if(ARFIsLifeTimeOut != null)
                {
                    ARFIsLifeTimeOut.Invoke(sender);
                    activeID = -1;
                    return;
                }
                if( sender.ActiveAgent is BAMiliBase_MiliBaseBehave ) {
                    ((BAMiliBase_MiliBaseBehave)sender.ActiveAgent ).ResetIsLifeTimeOutAction(sender);
                    break;
                }
                break;
        }

        // Runs for every id whose override is unset, including ids with no label, and comes after
        // any action-specific reset. It is called without a cast, so it reaches agents of any
        // type, including those that failed the BAMiliBase_MiliBaseBehave test.
        sender.ActiveAgent.Reset(sender);
		// The active fields go back to idle only now. Both the specific and the generic reset
		// above therefore still see this call's id and parameters.
		activeID = -1;	
		// The string and float are cleared only when the switch completes normally. Without these
		// two lines, the previous call's values would stay visible in the tree until the next
		// ResetAgent call.
		activeStringParameter = string.Empty;
		activeFloatParameter = 0.0f;
    }
}
