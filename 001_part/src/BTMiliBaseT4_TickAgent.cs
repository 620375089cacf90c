/*
 * Runs one leaf of a behaviour tree, chosen by an integer id, by sending it to the handler bound
 * for that leaf. For each id there is an optional init step followed by a tick step. Each step
 * picks its handler in a fixed order: first a delegate field on this tree if one is assigned, then
 * a named method on the sender's active agent when that agent is a BAMiliBase_MiliBaseBehave, and
 * for the tick step only, the agent's generic Tick. The id, the init flag and both parameters are
 * stored on the tree while the handlers run, and three of them are reset before returning. An init
 * handler that returns Failure ends the call with Failure, and the tick step does not run.
 */
using System;
using Object = System.Object;
using Behave.Runtime;

public partial class BTMiliBaseT4 : Tree
{
    /// <summary>
    /// Returns the result of the leaf whose id is given. When init is true, the init step runs
    /// before the tick step. stringParameter and floatParameter are not read in this method; they
    /// are only stored in the active fields for the length of the call. sender must be non-null,
    /// because every branch without an assigned delegate reads sender.ActiveAgent.
    /// </summary>
    public override Behave.Runtime.BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter)
    {
        // Every case and the default branch assign result on every path, so this Success is only a
        // starting value for definite assignment and no path returns it.
        Behave.Runtime.BehaveResult result = Behave.Runtime.BehaveResult.Success;
        // These four assignments happen before the switch, so any delegate or agent method called
        // below can read the running leaf's id, the init flag and the arguments from these fields.
        activeID = id;
        this.init = init;
        activeStringParameter = stringParameter;
        activeFloatParameter = floatParameter;
        // Each case repeats one pattern. It has its own pair of delegate fields, AIF plus a name
        // for init and ATF plus the same name for tick, and its own pair of agent methods, Init
        // plus the name plus Action and Tick plus the name plus Action. Editing one case does not
        // change the others. An id with no case reaches the default branch.
        switch(id)
        {
        // Trace for id 1 with init true, AIFAttack null and an agent of type
        // BAMiliBase_MiliBaseBehave: InitAttackAction runs first. If it returns Failure, the
        // result is Failure and TickAttackAction is skipped; otherwise TickAttackAction runs and
        // its value is returned. With init false the whole init block is skipped.
        case 1:
            if(init)
            {
                // An assigned AIFAttack delegate takes priority. When it is non-null, the agent's
                // InitAttackAction is not called, even if the agent is a
                // BAMiliBase_MiliBaseBehave.
                if(AIFAttack != null)
                {
                    if(AIFAttack(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        // This break leaves the whole switch, not only the if. The tick step below
                        // is skipped, and Failure goes straight to the field reset and the return.
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    // Only a Failure from the init method stops the case. Any other value lets
                    // control fall through to the tick step, and that init value is discarded, not
                    // stored in result.
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitAttackAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            // The tick handler is chosen separately from the init handler. Init can come from the
            // AIFAttack delegate while tick comes from the agent's TickAttackAction, or the other
            // way round, depending on which delegate fields are null.
            if(ATFAttack != null)
            {
                result = ATFAttack(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                // The agent is cast again because the is-test keeps no typed variable. The cast is
                // to the same type that was just tested on this branch.
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickAttackAction(sender);
            }
            else
            {
                // This is the fallback for agents of any other type: the agent's generic Tick runs
                // and its value is returned unchanged. ActiveAgent must be non-null here, because
                // the is-test above is false for null and this line dereferences it.
                result = sender.ActiveAgent.Tick(sender);
            }
            // If init did not fail, result now holds the value the chosen tick handler returned,
            // passed through unchanged.
            break;
        // Id 2 uses AIFAttackBefore or InitAttackBeforeAction for init, then ATFAttackBefore,
        // TickAttackBeforeAction or ActiveAgent.Tick for the tick. An init Failure returns Failure
        // without ticking.
        case 2:
            if(init)
            {
                if(AIFAttackBefore != null)
                {
                    if(AIFAttackBefore(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitAttackBeforeAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            // With init false, id 2 goes straight here, so the tick handler alone decides the
            // result for every tick after the first one that had init set.
            if(ATFAttackBefore != null)
            {
                result = ATFAttackBefore(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickAttackBeforeAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 3 with init true and AIFAttackCast returning Failure: result becomes Failure, the
        // switch is left, and neither ATFAttackCast nor TickAttackCastAction runs.
        case 3:
            if(init)
            {
                if(AIFAttackCast != null)
                {
                    if(AIFAttackCast(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitAttackCastAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFAttackCast != null)
            {
                result = ATFAttackCast(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickAttackCastAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 4 follows the id 1 pattern with the AttackOrderComplete handlers. Example: init true,
        // AIFAttackOrderComplete null, agent a BAMiliBase_MiliBaseBehave whose
        // InitAttackOrderCompleteAction returns Success. TickAttackOrderCompleteAction then runs,
        // and its value is returned.
        case 4:
            if(init)
            {
                if(AIFAttackOrderComplete != null)
                {
                    if(AIFAttackOrderComplete(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitAttackOrderCompleteAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFAttackOrderComplete != null)
            {
                result = ATFAttackOrderComplete(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickAttackOrderCompleteAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 5: if AIFBeBeatBack is null and the agent is not a BAMiliBase_MiliBaseBehave, init
        // does nothing. The result then comes from ATFBeBeatBack, or from ActiveAgent.Tick when
        // that delegate is null too.
        case 5:
            if(init)
            {
                if(AIFBeBeatBack != null)
                {
                    if(AIFBeBeatBack(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitBeBeatBackAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFBeBeatBack != null)
            {
                result = ATFBeBeatBack(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickBeBeatBackAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 6 pairs AIFBeDrag or InitBeDragAction for init with ATFBeDrag or TickBeDragAction for
        // tick. Assigning only ATFBeDrag still leaves init to the agent method when the agent has
        // the matching type.
        case 6:
            if(init)
            {
                if(AIFBeDrag != null)
                {
                    if(AIFBeDrag(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitBeDragAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFBeDrag != null)
            {
                result = ATFBeDrag(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickBeDragAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 7, BeRise: with init false only the tick step runs. ATFBeRise is used if assigned,
        // else TickBeRiseAction on a BAMiliBase_MiliBaseBehave agent, else ActiveAgent.Tick.
        case 7:
            if(init)
            {
                if(AIFBeRise != null)
                {
                    if(AIFBeRise(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitBeRiseAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFBeRise != null)
            {
                result = ATFBeRise(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickBeRiseAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 8 with init true: AIFBeVertigo is tried before InitBeVertigoAction, and ATFBeVertigo
        // before TickBeVertigoAction. The generic agent Tick is the last resort and applies to the
        // tick step only.
        case 8:
            if(init)
            {
                if(AIFBeVertigo != null)
                {
                    if(AIFBeVertigo(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitBeVertigoAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFBeVertigo != null)
            {
                result = ATFBeVertigo(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickBeVertigoAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 9, BigSkillCast: an init result of Success does not become the return value. It only
        // allows ATFBigSkillCast or TickBigSkillCastAction to run, and their value is returned.
        case 9:
            if(init)
            {
                if(AIFBigSkillCast != null)
                {
                    if(AIFBigSkillCast(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitBigSkillCastAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFBigSkillCast != null)
            {
                result = ATFBigSkillCast(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickBigSkillCastAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 10 runs the Blinking handlers. If AIFBlinking is assigned and returns Failure, the
        // call returns Failure even when the agent's own InitBlinkingAction would have succeeded,
        // because that method is never reached.
        case 10:
            if(init)
            {
                if(AIFBlinking != null)
                {
                    if(AIFBlinking(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitBlinkingAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFBlinking != null)
            {
                result = ATFBlinking(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickBlinkingAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 11, CanResurrect: init uses AIFCanResurrect or InitCanResurrectAction, and tick uses
        // ATFCanResurrect, TickCanResurrectAction or ActiveAgent.Tick. The init step never runs
        // when init is false.
        case 11:
            if(init)
            {
                if(AIFCanResurrect != null)
                {
                    if(AIFCanResurrect(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitCanResurrectAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFCanResurrect != null)
            {
                result = ATFCanResurrect(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickCanResurrectAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 12 with a non-BAMiliBase_MiliBaseBehave agent and both ChangeTarget delegates null:
        // init is skipped, and ActiveAgent.Tick alone gives the result.
        case 12:
            if(init)
            {
                if(AIFChangeTarget != null)
                {
                    if(AIFChangeTarget(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitChangeTargetAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFChangeTarget != null)
            {
                result = ATFChangeTarget(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickChangeTargetAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 13, ChaosTarget: the order is the same as in every case, delegate first, then the
        // typed agent method, then, for tick only, the generic agent Tick.
        case 13:
            if(init)
            {
                if(AIFChaosTarget != null)
                {
                    if(AIFChaosTarget(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitChaosTargetAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFChaosTarget != null)
            {
                result = ATFChaosTarget(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickChaosTargetAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 14, CheckHpMore: when init is true and InitCheckHpMoreAction returns Failure, Failure
        // is returned at once. Otherwise ATFCheckHpMore or TickCheckHpMoreAction decides the
        // result.
        case 14:
            if(init)
            {
                if(AIFCheckHpMore != null)
                {
                    if(AIFCheckHpMore(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitCheckHpMoreAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
            }
            if(ATFCheckHpMore != null)
            {
                result = ATFCheckHpMore(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickCheckHpMoreAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 15 uses the Concussion handlers. Example: init true, AIFConcussion returns Success,
        // ATFConcussion is null, and the agent is a BAMiliBase_MiliBaseBehave. AIFConcussion runs,
        // then TickConcussionAction runs, and its value is returned.
        case 15:
            if(init)
            {
                if(AIFConcussion != null)
                {
                    if(AIFConcussion(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitConcussionAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFConcussion != null)
            {
                result = ATFConcussion(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickConcussionAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 16, Dead: if the init delegate or method fails, the tick step for this leaf does not
        // run in this call, and the fields are still reset before returning.
        case 16:
            if(init)
            {
                if(AIFDead != null)
                {
                    if(AIFDead(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitDeadAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFDead != null)
            {
                result = ATFDead(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickDeadAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 17 uses the handler names AIFDestory, ATFDestory, InitDestoryAction and
        // TickDestoryAction exactly as spelled. Renaming any of them means changing the matching
        // member declared outside this method as well.
        case 17:
            if(init)
            {
                if(AIFDestory != null)
                {
                    if(AIFDestory(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitDestoryAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFDestory != null)
            {
                result = ATFDestory(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickDestoryAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 18, Follow: with init false only ATFFollow, TickFollowAction or ActiveAgent.Tick
        // runs, chosen in that order.
        case 18:
            if(init)
            {
                if(AIFFollow != null)
                {
                    if(AIFFollow(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitFollowAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFFollow != null)
            {
                result = ATFFollow(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickFollowAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 19, FollowOffset: init is tried through AIFFollowOffset, else InitFollowOffsetAction
        // on a BAMiliBase_MiliBaseBehave agent. An agent of another type gets no init call.
        case 19:
            if(init)
            {
                if(AIFFollowOffset != null)
                {
                    if(AIFFollowOffset(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitFollowOffsetAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFFollowOffset != null)
            {
                result = ATFFollowOffset(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickFollowOffsetAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 20, GameBegin: with init true and the init step not failing, the tick step runs in
        // the same call, so both steps run back to back.
        case 20:
            if(init)
            {
                if(AIFGameBegin != null)
                {
                    if(AIFGameBegin(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitGameBeginAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFGameBegin != null)
            {
                result = ATFGameBegin(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickGameBeginAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 21, HasAttackSkill: a Failure from AIFHasAttackSkill or InitHasAttackSkillAction
        // returns Failure. Every other init outcome defers to the tick step's value.
        case 21:
            if(init)
            {
                if(AIFHasAttackSkill != null)
                {
                    if(AIFHasAttackSkill(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitHasAttackSkillAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFHasAttackSkill != null)
            {
                result = ATFHasAttackSkill(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickHasAttackSkillAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 22 dispatches the HasEnemyInViewRange handlers. If ATFHasEnemyInViewRange is
        // assigned, the agent's TickHasEnemyInViewRangeAction is never called, whatever the
        // agent's type.
        case 22:
            if(init)
            {
                if(AIFHasEnemyInViewRange != null)
                {
                    if(AIFHasEnemyInViewRange(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitHasEnemyInViewRangeAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFHasEnemyInViewRange != null)
            {
                result = ATFHasEnemyInViewRange(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickHasEnemyInViewRangeAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 23, HasItemOnPath: example with init false and both delegates null on a
        // BAMiliBase_MiliBaseBehave agent. Only TickHasItemOnPathAction runs, and its value is
        // returned.
        case 23:
            if(init)
            {
                if(AIFHasItemOnPath != null)
                {
                    if(AIFHasItemOnPath(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitHasItemOnPathAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFHasItemOnPath != null)
            {
                result = ATFHasItemOnPath(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickHasItemOnPathAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 24, HasItemTarget: an assigned AIFHasItemTarget replaces InitHasItemTargetAction for
        // init, and an assigned ATFHasItemTarget replaces TickHasItemTargetAction for tick.
        case 24:
            if(init)
            {
                if(AIFHasItemTarget != null)
                {
                    if(AIFHasItemTarget(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitHasItemTargetAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFHasItemTarget != null)
            {
                result = ATFHasItemTarget(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickHasItemTargetAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 25 uses the handler names starting with a lowercase has, AIFhasNextPatrolPoint,
        // ATFhasNextPatrolPoint, InithasNextPatrolPointAction and TickhasNextPatrolPointAction,
        // exactly as spelled.
        case 25:
            if(init)
            {
                if(AIFhasNextPatrolPoint != null)
                {
                    if(AIFhasNextPatrolPoint(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InithasNextPatrolPointAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFhasNextPatrolPoint != null)
            {
                result = ATFhasNextPatrolPoint(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickhasNextPatrolPointAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 26, Hide: when init is true and no init handler applies because of the delegate and
        // agent type, the call behaves the same as with init false.
        case 26:
            if(init)
            {
                if(AIFHide != null)
                {
                    if(AIFHide(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitHideAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFHide != null)
            {
                result = ATFHide(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickHideAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 27, Idle: the init result is compared only against Failure, so any other value from
        // AIFIdle or InitIdleAction lets ATFIdle or TickIdleAction run.
        case 27:
            if(init)
            {
                if(AIFIdle != null)
                {
                    if(AIFIdle(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIdleAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIdle != null)
            {
                result = ATFIdle(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIdleAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 28 runs the IsAttackCast handlers. The returned value is whatever the chosen tick
        // handler gives, unless init fails first, in which case it is Failure.
        case 28:
            if(init)
            {
                if(AIFIsAttackCast != null)
                {
                    if(AIFIsAttackCast(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsAttackCastAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsAttackCast != null)
            {
                result = ATFIsAttackCast(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsAttackCastAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 29, IsAuto: with init true, AIFIsAuto is used when assigned; otherwise
        // InitIsAutoAction is used when the agent is a BAMiliBase_MiliBaseBehave. Then the tick
        // step follows the same delegate-first order.
        case 29:
            if(init)
            {
                if(AIFIsAuto != null)
                {
                    if(AIFIsAuto(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsAutoAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsAuto != null)
            {
                result = ATFIsAuto(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsAutoAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 30, IsBeBeatBack: if the agent is not a BAMiliBase_MiliBaseBehave and ATFIsBeBeatBack
        // is null, the result comes from ActiveAgent.Tick.
        case 30:
            if(init)
            {
                if(AIFIsBeBeatBack != null)
                {
                    if(AIFIsBeBeatBack(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsBeBeatBackAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsBeBeatBack != null)
            {
                result = ATFIsBeBeatBack(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsBeBeatBackAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 31, IsBeDrag: a Failure from the init step ends the call at once. This is the only
        // way a case returns a value that did not come from its tick handler.
        case 31:
            if(init)
            {
                if(AIFIsBeDrag != null)
                {
                    if(AIFIsBeDrag(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsBeDragAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsBeDrag != null)
            {
                result = ATFIsBeDrag(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsBeDragAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 32, IsBeRise: with init false, ATFIsBeRise, TickIsBeRiseAction or ActiveAgent.Tick
        // decides the result alone.
        case 32:
            if(init)
            {
                if(AIFIsBeRise != null)
                {
                    if(AIFIsBeRise(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsBeRiseAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsBeRise != null)
            {
                result = ATFIsBeRise(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsBeRiseAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 33 uses the handler names AIFIsBeSlient, ATFIsBeSlient, InitIsBeSlientAction and
        // TickIsBeSlientAction, as spelled, in the shared order.
        case 33:
            if(init)
            {
                if(AIFIsBeSlient != null)
                {
                    if(AIFIsBeSlient(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsBeSlientAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsBeSlient != null)
            {
                result = ATFIsBeSlient(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsBeSlientAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 34, IsBeTaunt: example with init true, AIFIsBeTaunt null, and a
        // BAMiliBase_MiliBaseBehave agent whose InitIsBeTauntAction returns Failure. The result is
        // Failure, and TickIsBeTauntAction is not called.
        case 34:
            if(init)
            {
                if(AIFIsBeTaunt != null)
                {
                    if(AIFIsBeTaunt(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsBeTauntAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsBeTaunt != null)
            {
                result = ATFIsBeTaunt(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsBeTauntAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 35, IsBigSkillCast: the init and tick handlers are looked up separately, so assigning
        // only AIFIsBigSkillCast still leaves ticking to TickIsBigSkillCastAction or
        // ActiveAgent.Tick.
        case 35:
            if(init)
            {
                if(AIFIsBigSkillCast != null)
                {
                    if(AIFIsBigSkillCast(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsBigSkillCastAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsBigSkillCast != null)
            {
                result = ATFIsBigSkillCast(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsBigSkillCastAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 36, IsBlinking: on an init Failure the break skips the tick lookup entirely, so
        // neither ATFIsBlinking nor any agent method is touched after it.
        case 36:
            if(init)
            {
                if(AIFIsBlinking != null)
                {
                    if(AIFIsBlinking(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsBlinkingAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsBlinking != null)
            {
                result = ATFIsBlinking(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsBlinkingAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 37, IsChaos: init goes through AIFIsChaos or InitIsChaosAction, and tick goes through
        // ATFIsChaos, TickIsChaosAction or ActiveAgent.Tick.
        case 37:
            if(init)
            {
                if(AIFIsChaos != null)
                {
                    if(AIFIsChaos(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsChaosAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsChaos != null)
            {
                result = ATFIsChaos(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsChaosAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 38, IsConcussion: with both delegates null and a BAMiliBase_MiliBaseBehave agent, the
        // agent's InitIsConcussionAction runs when init is true, and TickIsConcussionAction runs
        // on every call that does not fail init.
        case 38:
            if(init)
            {
                if(AIFIsConcussion != null)
                {
                    if(AIFIsConcussion(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsConcussionAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsConcussion != null)
            {
                result = ATFIsConcussion(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsConcussionAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 39, IsCurrentPatrolPosComplete: an assigned delegate for one step does not stop the
        // other step from falling back to the agent method.
        case 39:
            if(init)
            {
                if(AIFIsCurrentPatrolPosComplete != null)
                {
                    if(AIFIsCurrentPatrolPosComplete(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsCurrentPatrolPosCompleteAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsCurrentPatrolPosComplete != null)
            {
                result = ATFIsCurrentPatrolPosComplete(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsCurrentPatrolPosCompleteAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 40, IsDead: example with init false and ATFIsDead assigned. Only ATFIsDead runs, and
        // its value is returned after the active fields are reset.
        case 40:
            if(init)
            {
                if(AIFIsDead != null)
                {
                    if(AIFIsDead(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsDeadAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsDead != null)
            {
                result = ATFIsDead(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsDeadAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 41, IsGameEnd: if AIFIsGameEnd returns Failure, Failure is returned and
        // InitIsGameEndAction is not tried as a second chance.
        case 41:
            if(init)
            {
                if(AIFIsGameEnd != null)
                {
                    if(AIFIsGameEnd(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsGameEndAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsGameEnd != null)
            {
                result = ATFIsGameEnd(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsGameEndAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 42 runs the IsHasAttackOrder handlers in the usual order. With init true, the init
        // step and the tick step both run in this one call unless init fails.
        case 42:
            if(init)
            {
                if(AIFIsHasAttackOrder != null)
                {
                    if(AIFIsHasAttackOrder(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsHasAttackOrderAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsHasAttackOrder != null)
            {
                result = ATFIsHasAttackOrder(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsHasAttackOrderAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 43, IsHasMoveAttackOrder: an agent of a type other than BAMiliBase_MiliBaseBehave
        // gets no init call and, with ATFIsHasMoveAttackOrder null, is ticked through its generic
        // Tick.
        case 43:
            if(init)
            {
                if(AIFIsHasMoveAttackOrder != null)
                {
                    if(AIFIsHasMoveAttackOrder(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsHasMoveAttackOrderAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsHasMoveAttackOrder != null)
            {
                result = ATFIsHasMoveAttackOrder(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsHasMoveAttackOrderAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 44, IsHasMoveOrder: the init value is never stored in result. Only a Failure changes
        // the outcome, by returning Failure before tick.
        case 44:
            if(init)
            {
                if(AIFIsHasMoveOrder != null)
                {
                    if(AIFIsHasMoveOrder(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsHasMoveOrderAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsHasMoveOrder != null)
            {
                result = ATFIsHasMoveOrder(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsHasMoveOrderAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 45, IsHasRetreatOrder: with init false, the result comes from ATFIsHasRetreatOrder if
        // assigned, else from TickIsHasRetreatOrderAction or ActiveAgent.Tick.
        case 45:
            if(init)
            {
                if(AIFIsHasRetreatOrder != null)
                {
                    if(AIFIsHasRetreatOrder(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsHasRetreatOrderAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsHasRetreatOrder != null)
            {
                result = ATFIsHasRetreatOrder(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsHasRetreatOrderAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 46, IsHold: example with init true, AIFIsHold returning Success and ATFIsHold
        // returning Failure. The call returns Failure from the tick step, not from init.
        case 46:
            if(init)
            {
                if(AIFIsHold != null)
                {
                    if(AIFIsHold(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsHoldAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsHold != null)
            {
                result = ATFIsHold(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsHoldAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 47, IsInAttackRange: the delegate fields take priority over the agent methods in both
        // steps, so assigning them overrides agent behaviour for this leaf only.
        case 47:
            if(init)
            {
                if(AIFIsInAttackRange != null)
                {
                    if(AIFIsInAttackRange(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsInAttackRangeAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsInAttackRange != null)
            {
                result = ATFIsInAttackRange(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsInAttackRangeAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 48 dispatches IsInExitRange: init through AIFIsInExitRange or
        // InitIsInExitRangeAction, tick through ATFIsInExitRange, TickIsInExitRangeAction or
        // ActiveAgent.Tick.
        case 48:
            if(init)
            {
                if(AIFIsInExitRange != null)
                {
                    if(AIFIsInExitRange(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsInExitRangeAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsInExitRange != null)
            {
                result = ATFIsInExitRange(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsInExitRangeAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 49, IsInGate: when init fails, the active fields are still reset below, because the
        // break leads to the code after the switch.
        case 49:
            if(init)
            {
                if(AIFIsInGate != null)
                {
                    if(AIFIsInGate(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsInGateAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsInGate != null)
            {
                result = ATFIsInGate(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsInGateAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 50, IsLifeTimeOut: with a BAMiliBase_MiliBaseBehave agent and no delegates,
        // InitIsLifeTimeOutAction runs only when init is true, and TickIsLifeTimeOutAction on
        // every call that gets past init.
        case 50:
            if(init)
            {
                if(AIFIsLifeTimeOut != null)
                {
                    if(AIFIsLifeTimeOut(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsLifeTimeOutAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsLifeTimeOut != null)
            {
                result = ATFIsLifeTimeOut(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsLifeTimeOutAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 51 uses the handler names AIFIsMoBa, ATFIsMoBa, InitIsMoBaAction and TickIsMoBaAction
        // exactly as spelled, with the same fallback order as the other cases.
        case 51:
            if(init)
            {
                if(AIFIsMoBa != null)
                {
                    if(AIFIsMoBa(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsMoBaAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsMoBa != null)
            {
                result = ATFIsMoBa(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsMoBaAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 52, IsNotAutoToAuto: an init Failure returns Failure; otherwise the tick handler's
        // value, whatever it is, becomes the result.
        case 52:
            if(init)
            {
                if(AIFIsNotAutoToAuto != null)
                {
                    if(AIFIsNotAutoToAuto(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsNotAutoToAutoAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsNotAutoToAuto != null)
            {
                result = ATFIsNotAutoToAuto(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsNotAutoToAutoAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 53, IsNPC: if AIFIsNPC is null and the agent is not a BAMiliBase_MiliBaseBehave, init
        // is a no-op and the tick step runs at once.
        case 53:
            if(init)
            {
                if(AIFIsNPC != null)
                {
                    if(AIFIsNPC(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsNPCAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsNPC != null)
            {
                result = ATFIsNPC(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsNPCAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 54, IsPatrolComplete: example with init false, ATFIsPatrolComplete null and an agent
        // of another type. ActiveAgent.Tick runs, and its value is returned.
        case 54:
            if(init)
            {
                if(AIFIsPatrolComplete != null)
                {
                    if(AIFIsPatrolComplete(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsPatrolCompleteAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsPatrolComplete != null)
            {
                result = ATFIsPatrolComplete(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsPatrolCompleteAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 55, IsPatrolCompleteHide: the handler names differ from id 54 only by the Hide
        // suffix. Each id keeps its own delegates and agent methods.
        case 55:
            if(init)
            {
                if(AIFIsPatrolCompleteHide != null)
                {
                    if(AIFIsPatrolCompleteHide(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsPatrolCompleteHideAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsPatrolCompleteHide != null)
            {
                result = ATFIsPatrolCompleteHide(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsPatrolCompleteHideAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 56, IsSelfSideNotCurrent: init uses AIFIsSelfSideNotCurrent or
        // InitIsSelfSideNotCurrentAction, and tick uses ATFIsSelfSideNotCurrent or
        // TickIsSelfSideNotCurrentAction before the generic Tick.
        case 56:
            if(init)
            {
                if(AIFIsSelfSideNotCurrent != null)
                {
                    if(AIFIsSelfSideNotCurrent(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsSelfSideNotCurrentAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsSelfSideNotCurrent != null)
            {
                result = ATFIsSelfSideNotCurrent(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsSelfSideNotCurrentAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 57, IsShowFinish: with init true and an init handler returning Failure, the tick step
        // is skipped and Failure is returned.
        case 57:
            if(init)
            {
                if(AIFIsShowFinish != null)
                {
                    if(AIFIsShowFinish(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsShowFinishAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsShowFinish != null)
            {
                result = ATFIsShowFinish(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsShowFinishAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 58, IsSkillAutoCast: the delegate fields are read when this case runs, so assigning
        // or clearing them between calls changes which handler the next call uses.
        case 58:
            if(init)
            {
                if(AIFIsSkillAutoCast != null)
                {
                    if(AIFIsSkillAutoCast(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsSkillAutoCastAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsSkillAutoCast != null)
            {
                result = ATFIsSkillAutoCast(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsSkillAutoCastAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 59, IsSmallSkillCast: the same init-then-tick order applies. ATFIsSmallSkillCast, if
        // assigned, decides the result whenever init does not fail.
        case 59:
            if(init)
            {
                if(AIFIsSmallSkillCast != null)
                {
                    if(AIFIsSmallSkillCast(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsSmallSkillCastAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsSmallSkillCast != null)
            {
                result = ATFIsSmallSkillCast(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsSmallSkillCastAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 60, IsSummon: example with init true, AIFIsSummon null, a BAMiliBase_MiliBaseBehave
        // agent, and InitIsSummonAction returning Success. TickIsSummonAction then runs, and its
        // value is returned.
        case 60:
            if(init)
            {
                if(AIFIsSummon != null)
                {
                    if(AIFIsSummon(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsSummonAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsSummon != null)
            {
                result = ATFIsSummon(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsSummonAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 61, IsTargetCanAttack: when the agent is not a BAMiliBase_MiliBaseBehave, only the
        // two delegates or the generic agent Tick can handle this leaf.
        case 61:
            if(init)
            {
                if(AIFIsTargetCanAttack != null)
                {
                    if(AIFIsTargetCanAttack(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsTargetCanAttackAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsTargetCanAttack != null)
            {
                result = ATFIsTargetCanAttack(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsTargetCanAttackAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 62, IsVertigo: with init false, control skips to ATFIsVertigo, TickIsVertigoAction or
        // ActiveAgent.Tick.
        case 62:
            if(init)
            {
                if(AIFIsVertigo != null)
                {
                    if(AIFIsVertigo(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsVertigoAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsVertigo != null)
            {
                result = ATFIsVertigo(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsVertigoAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 63, IsWin: init via AIFIsWin or InitIsWinAction, tick via ATFIsWin, TickIsWinAction
        // or ActiveAgent.Tick. An init Failure returns Failure.
        case 63:
            if(init)
            {
                if(AIFIsWin != null)
                {
                    if(AIFIsWin(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitIsWinAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFIsWin != null)
            {
                result = ATFIsWin(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickIsWinAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 65, Lose: the switch has no case 64, so an id of 64 reaches the default branch, logs
        // an error and returns Failure.
        case 65:
            if(init)
            {
                if(AIFLose != null)
                {
                    if(AIFLose(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitLoseAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFLose != null)
            {
                result = ATFLose(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickLoseAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 66, MobaStartBegin: an assigned AIFMobaStartBegin replaces InitMobaStartBeginAction,
        // and an assigned ATFMobaStartBegin replaces TickMobaStartBeginAction, each on its own.
        case 66:
            if(init)
            {
                if(AIFMobaStartBegin != null)
                {
                    if(AIFMobaStartBegin(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitMobaStartBeginAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFMobaStartBegin != null)
            {
                result = ATFMobaStartBegin(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickMobaStartBeginAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 67, MobaStartFinish: with init true and the init step passing, ATFMobaStartFinish or
        // TickMobaStartFinishAction gives the result, else ActiveAgent.Tick.
        case 67:
            if(init)
            {
                if(AIFMobaStartFinish != null)
                {
                    if(AIFMobaStartFinish(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitMobaStartFinishAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFMobaStartFinish != null)
            {
                result = ATFMobaStartFinish(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickMobaStartFinishAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 68, Move: example with init false and AIFMove assigned. AIFMove is not called,
        // because init handlers run only when init is true.
        case 68:
            if(init)
            {
                if(AIFMove != null)
                {
                    if(AIFMove(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitMoveAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFMove != null)
            {
                result = ATFMove(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickMoveAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 69, MoveAttackOrderComplete: an init Failure ends the call before any tick handler is
        // looked up.
        case 69:
            if(init)
            {
                if(AIFMoveAttackOrderComplete != null)
                {
                    if(AIFMoveAttackOrderComplete(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitMoveAttackOrderCompleteAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFMoveAttackOrderComplete != null)
            {
                result = ATFMoveAttackOrderComplete(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickMoveAttackOrderCompleteAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 70, MoveOrderComplete: with no delegates and a BAMiliBase_MiliBaseBehave agent,
        // InitMoveOrderCompleteAction runs when init is true and TickMoveOrderCompleteAction gives
        // the result.
        case 70:
            if(init)
            {
                if(AIFMoveOrderComplete != null)
                {
                    if(AIFMoveOrderComplete(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitMoveOrderCompleteAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFMoveOrderComplete != null)
            {
                result = ATFMoveOrderComplete(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickMoveOrderCompleteAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 71, MoveToAttack: the init step's value is only tested against Failure and then
        // dropped. The tick handler's value is what is returned.
        case 71:
            if(init)
            {
                if(AIFMoveToAttack != null)
                {
                    if(AIFMoveToAttack(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitMoveToAttackAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFMoveToAttack != null)
            {
                result = ATFMoveToAttack(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickMoveToAttackAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 72, NeedFollow: if ATFNeedFollow is null and the agent is of another type, the
        // generic ActiveAgent.Tick handles this leaf.
        case 72:
            if(init)
            {
                if(AIFNeedFollow != null)
                {
                    if(AIFNeedFollow(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitNeedFollowAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFNeedFollow != null)
            {
                result = ATFNeedFollow(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickNeedFollowAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 73, NeedMobaStart: handlers are tried in the order AIFNeedMobaStart,
        // InitNeedMobaStartAction, ATFNeedMobaStart, TickNeedMobaStartAction and ActiveAgent.Tick,
        // with only one handler per step.
        case 73:
            if(init)
            {
                if(AIFNeedMobaStart != null)
                {
                    if(AIFNeedMobaStart(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitNeedMobaStartAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFNeedMobaStart != null)
            {
                result = ATFNeedMobaStart(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickNeedMobaStartAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 74, NeedPatrol: example with init true and AIFNeedPatrol returning Failure. Failure
        // is returned, and neither tick handler nor InitNeedPatrolAction runs.
        case 74:
            if(init)
            {
                if(AIFNeedPatrol != null)
                {
                    if(AIFNeedPatrol(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitNeedPatrolAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFNeedPatrol != null)
            {
                result = ATFNeedPatrol(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickNeedPatrolAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 75, NotAutoToAutoTimer: with init false, the result comes from ATFNotAutoToAutoTimer,
        // TickNotAutoToAutoTimerAction or ActiveAgent.Tick.
        case 75:
            if(init)
            {
                if(AIFNotAutoToAutoTimer != null)
                {
                    if(AIFNotAutoToAutoTimer(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitNotAutoToAutoTimerAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFNotAutoToAutoTimer != null)
            {
                result = ATFNotAutoToAutoTimer(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickNotAutoToAutoTimerAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 76, Patrol: the init and tick steps both run in one call when init is true and the
        // init step does not return Failure.
        case 76:
            if(init)
            {
                if(AIFPatrol != null)
                {
                    if(AIFPatrol(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitPatrolAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFPatrol != null)
            {
                result = ATFPatrol(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickPatrolAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 77, PatrolStayTimeOver: an assigned ATFPatrolStayTimeOver overrides the agent's
        // TickPatrolStayTimeOverAction even for a BAMiliBase_MiliBaseBehave agent.
        case 77:
            if(init)
            {
                if(AIFPatrolStayTimeOver != null)
                {
                    if(AIFPatrolStayTimeOver(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitPatrolStayTimeOverAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFPatrolStayTimeOver != null)
            {
                result = ATFPatrolStayTimeOver(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickPatrolStayTimeOverAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 78, Resurrect: init via AIFResurrect or InitResurrectAction, tick via ATFResurrect,
        // TickResurrectAction or ActiveAgent.Tick.
        case 78:
            if(init)
            {
                if(AIFResurrect != null)
                {
                    if(AIFResurrect(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitResurrectAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFResurrect != null)
            {
                result = ATFResurrect(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickResurrectAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 79, ResurrectTimer, is a separate leaf from id 78 with its own AIFResurrectTimer,
        // ATFResurrectTimer and agent methods.
        case 79:
            if(init)
            {
                if(AIFResurrectTimer != null)
                {
                    if(AIFResurrectTimer(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitResurrectTimerAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFResurrectTimer != null)
            {
                result = ATFResurrectTimer(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickResurrectTimerAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 80, Retreat: with an agent of another type and both delegates null, init is skipped
        // and ActiveAgent.Tick gives the result.
        case 80:
            if(init)
            {
                if(AIFRetreat != null)
                {
                    if(AIFRetreat(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitRetreatAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFRetreat != null)
            {
                result = ATFRetreat(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickRetreatAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 81, SelectTarget: example with init true, AIFSelectTarget returning Success and
        // ATFSelectTarget assigned. Both delegates run, and ATFSelectTarget's value is returned.
        case 81:
            if(init)
            {
                if(AIFSelectTarget != null)
                {
                    if(AIFSelectTarget(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitSelectTargetAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFSelectTarget != null)
            {
                result = ATFSelectTarget(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickSelectTargetAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 82, SetAttacker: on an init Failure the break skips the tick handlers, and the active
        // fields are reset after the switch.
        case 82:
            if(init)
            {
                if(AIFSetAttacker != null)
                {
                    if(AIFSetAttacker(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitSetAttackerAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFSetAttacker != null)
            {
                result = ATFSetAttacker(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickSetAttackerAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 83, SetItemPos: the delegate fields come first in both steps, and the typed agent
        // methods are used only when those fields are null.
        case 83:
            if(init)
            {
                if(AIFSetItemPos != null)
                {
                    if(AIFSetItemPos(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitSetItemPosAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFSetItemPos != null)
            {
                result = ATFSetItemPos(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickSetItemPosAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 84, SetMobaStartMovePos: with init false only ATFSetMobaStartMovePos,
        // TickSetMobaStartMovePosAction or ActiveAgent.Tick runs.
        case 84:
            if(init)
            {
                if(AIFSetMobaStartMovePos != null)
                {
                    if(AIFSetMobaStartMovePos(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitSetMobaStartMovePosAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFSetMobaStartMovePos != null)
            {
                result = ATFSetMobaStartMovePos(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickSetMobaStartMovePosAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 85, SetNextPatrolPos: init uses AIFSetNextPatrolPos or InitSetNextPatrolPosAction. A
        // Failure there returns Failure; otherwise the tick handler decides the result.
        case 85:
            if(init)
            {
                if(AIFSetNextPatrolPos != null)
                {
                    if(AIFSetNextPatrolPos(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitSetNextPatrolPosAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFSetNextPatrolPos != null)
            {
                result = ATFSetNextPatrolPos(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickSetNextPatrolPosAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 86, SetSupplyPos: example with init true, no delegates and a
        // BAMiliBase_MiliBaseBehave agent. InitSetSupplyPosAction runs, then
        // TickSetSupplyPosAction, unless the first returns Failure.
        case 86:
            if(init)
            {
                if(AIFSetSupplyPos != null)
                {
                    if(AIFSetSupplyPos(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitSetSupplyPosAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFSetSupplyPos != null)
            {
                result = ATFSetSupplyPos(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickSetSupplyPosAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 87, Show: an agent of a type other than BAMiliBase_MiliBaseBehave is ticked through
        // ATFShow if assigned, else through its generic Tick.
        case 87:
            if(init)
            {
                if(AIFShow != null)
                {
                    if(AIFShow(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitShowAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFShow != null)
            {
                result = ATFShow(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickShowAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 88, Sink: the tick step runs after init in the same call, so an init handler's
        // effects are in place before the tick handler is called.
        case 88:
            if(init)
            {
                if(AIFSink != null)
                {
                    if(AIFSink(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitSinkAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFSink != null)
            {
                result = ATFSink(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickSinkAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 89, Skill: AIFSkill or InitSkillAction handles init, and ATFSkill or TickSkillAction
        // handles tick, with ActiveAgent.Tick as the last fallback.
        case 89:
            if(init)
            {
                if(AIFSkill != null)
                {
                    if(AIFSkill(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitSkillAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFSkill != null)
            {
                result = ATFSkill(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickSkillAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 90, StartSkill, is a leaf separate from id 89 with its own delegates and agent
        // methods. An init Failure here returns Failure without ticking.
        case 90:
            if(init)
            {
                if(AIFStartSkill != null)
                {
                    if(AIFStartSkill(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitStartSkillAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFStartSkill != null)
            {
                result = ATFStartSkill(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickStartSkillAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 91, UnRetreat: with init false, ATFUnRetreat, TickUnRetreatAction or ActiveAgent.Tick
        // gives the result.
        case 91:
            if(init)
            {
                if(AIFUnRetreat != null)
                {
                    if(AIFUnRetreat(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitUnRetreatAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFUnRetreat != null)
            {
                result = ATFUnRetreat(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickUnRetreatAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 92, UpdateFollowPos: example with init true, AIFUpdateFollowPos null, an agent of
        // another type, and ATFUpdateFollowPos null. No init runs, and ActiveAgent.Tick's value is
        // returned.
        case 92:
            if(init)
            {
                if(AIFUpdateFollowPos != null)
                {
                    if(AIFUpdateFollowPos(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitUpdateFollowPosAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFUpdateFollowPos != null)
            {
                result = ATFUpdateFollowPos(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickUpdateFollowPosAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 93, UpdateMovePos: assigned delegates override the agent's InitUpdateMovePosAction
        // and TickUpdateMovePosAction, each step on its own.
        case 93:
            if(init)
            {
                if(AIFUpdateMovePos != null)
                {
                    if(AIFUpdateMovePos(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitUpdateMovePosAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFUpdateMovePos != null)
            {
                result = ATFUpdateMovePos(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickUpdateMovePosAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 94, UpdateTargetPos: an init Failure returns Failure; otherwise the chosen tick
        // handler's value is passed through unchanged.
        case 94:
            if(init)
            {
                if(AIFUpdateTargetPos != null)
                {
                    if(AIFUpdateTargetPos(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitUpdateTargetPosAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                    result = Behave.Runtime.BehaveResult.Failure;
                    break;
                    }
                }
            }
            if(ATFUpdateTargetPos != null)
            {
                result = ATFUpdateTargetPos(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickUpdateTargetPosAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // Id 95, Win, is the highest id with a case, so any larger id goes to the default branch.
        // It is also a leaf separate from id 63, IsWin.
        case 95:
            if(init)
            {
                if(AIFWin != null)
                {
                    if(AIFWin(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
                else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
                {
                    if(((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).InitWinAction(sender) == Behave.Runtime.BehaveResult.Failure)
                    {
                        result = Behave.Runtime.BehaveResult.Failure;
                        break;
                    }
                }
            }
            if(ATFWin != null)
            {
                result = ATFWin(sender);
            }
            else if(sender.ActiveAgent is BAMiliBase_MiliBaseBehave)
            {
                result = ((BAMiliBase_MiliBaseBehave) sender.ActiveAgent).TickWinAction(sender);
            }
            else
            {
                result = sender.ActiveAgent.Tick(sender);
            }
            break;
        // This branch catches every id that has no case above: zero, negative ids, 64, and
        // anything above 95.
        default:
            // The id is joined to the message text, so for example id 0 logs the message followed
            // by 0. No delegate or agent method runs for an unknown id.
            Resources.LogError("Tree evaluation error: Invalid ID: " + id);
            // An unknown id makes the call return Failure instead of throwing, so the caller gets
            // an ordinary failed result.
            result = Behave.Runtime.BehaveResult.Failure;
            break;
        }
        // The reset runs after every case, including init failures, because each of those leaves
        // the switch with break. Afterwards activeID reads -1, an id no case handles. this.init is
        // not reset and keeps the value passed to the last call.
        activeID = -1;
        // The string and float parameters go back to empty and zero, so after the call they no
        // longer hold that call's arguments.
        activeStringParameter = string.Empty;
        activeFloatParameter = 0;
        // The value returned is Failure from an init failure or an unknown id, or otherwise the
        // unchanged value of the chosen tick handler.
        return result;
    }
}
