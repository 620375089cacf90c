/*
 * Ticks and resets nodes 29 through 53 of a Behave behaviour tree. Each node is a pair of methods
 * on this partial class that share per-node fields. rstN records that the node was entered since
 * its last reset, idxN holds the current child of a sequence or selector, and initN tells an agent
 * action whether it starts fresh. Composite ticks call child ticks, leaf ticks call
 * sender.TickAgent or the object in refN, and results climb back up as Success, Failure or
 * Running. Most nodes reset themselves on Success or Failure, resetting children first, so the
 * next tick starts at the first child; Running leaves indices and flags untouched so the next tick
 * resumes the same child.
 */
using UnityEngine;
using Behave.Runtime;

public partial class BTMiliBaseT4 : Behave.Runtime.Tree {

    private BehaveResult Tick29(Behave.Runtime.Tree sender) {
        // Setting rst29 before descending is what lets Reset29 know its children may hold state;
        // while this stays false, Reset29 returns at once.
        this.rst29 = true;
        // Each tick calls SetActiveComponent with its own number before any child runs, and each
        // child then calls it again with its own number.
        this.SetActiveComponent(29);
        // Runs Tick35 first, and only a Success there passes control to Tick28. A Failure from
        // Tick35 is reported as Success after resetting this node, so the node succeeds exactly
        // when that sequence fails.
        switch (Tick35(sender)) {
            case BehaveResult.Failure:
                Reset29(sender);
                return BehaveResult.Success;
            case BehaveResult.Running:
                return BehaveResult.Running;
            case BehaveResult.Success:
            default:
                // No child index is kept and no reset happens on this path. While Tick28 is
                // Running, every later call ticks Tick35 again before reaching Tick28, and rst29
                // stays true so a parent's Reset29 still walks into both children.
                return Invert(Tick28(sender));
        }
    }
    
    /// <summary>
    /// Resets Tick28's subtree before Tick35's and clears rst29 last, so the early return only
    /// skips work once both children are back in their reset state.
    /// </summary>
    private void Reset29(Behave.Runtime.Tree sender) {
        if (this.rst29 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        Reset28(sender);
        Reset35(sender);
        this.rst29 = false;
    }

    /// <summary>
    /// Ticks agent action 33 and swaps its outcome: action Success makes this node fail, action
    /// Failure makes it succeed, and Running passes through. Inside Tick35 it lets the sequence
    /// continue only when action 33 fails.
    /// </summary>
    private BehaveResult Tick30(Behave.Runtime.Tree sender) {
        // IF_RETURN_FAIL_T
        
        this.rst30 = true;
        this.SetActiveComponent(30);
        // init30 is true on the first start and after every finished run, telling TickAgent to
        // begin action 33 afresh; it is false only when the previous call returned Running.
        BehaveResult expressionResult = sender.TickAgent(33, this.init30, sender, string.Empty, 0);
        // LastTickedAction is written after TickAgent returns, with the same id that was passed
        // in, whatever the outcome.
        sender.LastTickedAction = 33;
        // Example: the action returns Running, so init30 becomes false and the next tick continues
        // it; it then returns Failure, init30 becomes true again, and Reset30 sets it true as
        // well.
        this.init30 = (expressionResult != BehaveResult.Running);
        if (expressionResult == BehaveResult.Success) {
            Reset30(sender);
            return BehaveResult.Failure;
        }
        if (expressionResult == BehaveResult.Failure) {
            Reset30(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }

    /// <summary>
    /// Restores init30 to true and passes action 33 to sender.ResetAgent, so the next Tick30 starts
    /// the action fresh even if a parent reset interrupted it while Running.
    /// </summary>
    private void Reset30(Behave.Runtime.Tree sender) {
        // IF_RETURN_FAIL_T
        if (this.rst30 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.init30 = true;
        sender.ResetAgent(33, sender, string.Empty, 0);
        this.rst30 = false;
    }

    /// <summary>
    /// Sequence over Tick32 then Tick14, with idx31 naming the child to resume. A child Success
    /// advances idx31 and re-enters Tick31 at once, so several children can finish in one call.
    /// Example: Tick32 succeeds, idx31 becomes 1, and the recursive call ticks Tick14; if that
    /// succeeds, idx31 reaches 2, the node resets to 0 and returns Success.
    /// </summary>
    private BehaveResult Tick31(Behave.Runtime.Tree sender) {
        // SEQUENCE
        this.rst31 = true;
        this.SetActiveComponent(31);
        BehaveResult result;
        switch (this.idx31) {
            case 0:
                result = Tick32(sender);
                break;
            case 1:
                result = Tick14(sender);
                break;
            // An idx31 outside 0 and 1 counts as a finished sequence: the node resets and reports
            // Success without ticking any child.
            default:
                this.Reset31(sender);
                return BehaveResult.Success;
        }
        switch (result) {
            case BehaveResult.Success:
                this.idx31++;
                if (this.idx31 >= 2) {
                    this.Reset31(sender);
                    return BehaveResult.Success;
                }
                // Both cases recurse into Tick31, which dispatches on the new idx31 to the next
                // child within the same tick.
                switch (this.idx31 - 1) {
                    case 0:
                        return Tick31(sender);
                    case 1:
                        return Tick31(sender);
                    default:
                        return BehaveResult.Running;
                }
            case BehaveResult.Failure:
                // One failing child fails the whole sequence, and the reset sends the next attempt
                // back to Tick32.
                this.Reset31(sender);
                return BehaveResult.Failure;
            default:
                return BehaveResult.Running;
        }
    }

    /// <summary>
    /// Puts idx31 back to 0 before resetting both children, so the next tick starts at Tick32
    /// whichever child was running.
    /// </summary>
    private void Reset31(Behave.Runtime.Tree sender) {
        // SEQUENCE
        if (this.rst31 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.idx31 = 0;
        Reset32(sender);
        Reset14(sender);
        this.rst31 = false;
    }

    /// <summary>
    /// Inverted agent check like Tick30, but on action 51: Tick31 reaches Tick14 only when action
    /// 51 fails.
    /// </summary>
    private BehaveResult Tick32(Behave.Runtime.Tree sender) {
        // IF_RETURN_FAIL_T
        this.rst32 = true;
        this.SetActiveComponent(32);
        BehaveResult expressionResult = sender.TickAgent(51, this.init32, sender, string.Empty, 0);
        sender.LastTickedAction = 51;
        this.init32 = (expressionResult != BehaveResult.Running);
        if (expressionResult == BehaveResult.Success) {
            Reset32(sender);
            return BehaveResult.Failure;
        }
        if (expressionResult == BehaveResult.Failure) {
            Reset32(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }

    /// <summary>
    /// Sets init32 so that action 51 restarts, and hands action 51 to sender.ResetAgent before
    /// clearing rst32.
    /// </summary>
    private void Reset32(Behave.Runtime.Tree sender) {
        // IF_RETURN_FAIL_T
        if (this.rst32 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.init32 = true;
        sender.ResetAgent(51, sender, string.Empty, 0);
        this.rst32 = false;
    }

    /// <summary>
    /// Ticks the object held in ref33 with the tree's ActiveAgent and ActiveData and passes its
    /// Success or Failure straight through, resetting on either. Unlike the agent leaves, it keeps
    /// no init flag and does not touch LastTickedAction.
    /// </summary>
    private BehaveResult Tick33(Behave.Runtime.Tree sender) {
        // IF_RETURN_FAIL_NT
        this.rst33 = true;
        this.SetActiveComponent(33);
        BehaveResult expressionResult = this.ref33.Tick(this.ActiveAgent, sender, this.ActiveData);
        switch (expressionResult) {
            case BehaveResult.Success:
                this.Reset33(sender);
                return BehaveResult.Success;
            case BehaveResult.Failure:
                this.Reset33(sender);
                return BehaveResult.Failure;
            default:
                return BehaveResult.Running;
        }
    }

    /// <summary>
    /// Calls Reset on ref33 with the same agent and data arguments used for ticking, so tick and
    /// reset see matching state.
    /// </summary>
    private void Reset33(Behave.Runtime.Tree sender) {
        // IF_RETURN_FAIL_NT
        if (this.rst33 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.ref33.Reset(this.ActiveAgent, sender, this.ActiveData);
        this.rst33 = false;
    }

    /// <summary>
    /// Inverted check on action 49: it succeeds only when that action fails, and it fails when the
    /// action succeeds.
    /// </summary>
    private BehaveResult Tick34(Behave.Runtime.Tree sender) {
        // IF_RETURN_FAIL_T
        
        this.rst34 = true;
        this.SetActiveComponent(34);
        BehaveResult expressionResult = sender.TickAgent(49, this.init34, sender, string.Empty, 0);
        sender.LastTickedAction = 49;
        this.init34 = (expressionResult != BehaveResult.Running);
        if (expressionResult == BehaveResult.Success) {
            Reset34(sender);
            return BehaveResult.Failure;
        }
        if (expressionResult == BehaveResult.Failure) {
            Reset34(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }

    private void Reset34(Behave.Runtime.Tree sender) {
        // IF_RETURN_FAIL_T
        if (this.rst34 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.init34 = true;
        sender.ResetAgent(49, sender, string.Empty, 0);
        this.rst34 = false;
    }

    /// <summary>
    /// Three-step sequence: Tick36 (action 22), then Tick30 (action 33 must fail), then Tick37
    /// (action 58). Example: with idx35 at 1, Tick30 returning Running keeps idx35 at 1, so the
    /// next call skips Tick36 and resumes at Tick30. A Failure there resets all three and fails the
    /// sequence, which Tick29 then reports as Success.
    /// </summary>
    private BehaveResult Tick35(Behave.Runtime.Tree sender) {
        // SEQUENCE
        this.rst35 = true;
        this.SetActiveComponent(35);
        BehaveResult result;
        switch (this.idx35) {
            case 0:
                result = Tick36(sender);
                break;
            case 1:
                result = Tick30(sender);
                break;
            case 2:
                result = Tick37(sender);
                break;
            default:
                this.Reset35(sender);
                return BehaveResult.Success;
        }
        switch (result) {
            case BehaveResult.Success:
                this.idx35++;
                // Reaching 3 means all three children succeeded, so the node resets idx35 to 0 and
                // succeeds.
                if (this.idx35 >= 3) {
                    this.Reset35(sender);
                    return BehaveResult.Success;
                }
                switch (this.idx35 - 1) {
                    case 0:
                        return Tick35(sender);
                    case 1:
                        return Tick35(sender);
                    case 2:
                        return Tick35(sender);
                    default:
                        return BehaveResult.Running;
                }
            case BehaveResult.Failure:
                this.Reset35(sender);
                return BehaveResult.Failure;
            default:
                return BehaveResult.Running;
        }
    }

    /// <summary>
    /// Resets the children in order Tick36, Tick30, Tick37. Each returns at once if it was not
    /// entered since its own last reset.
    /// </summary>
    private void Reset35(Behave.Runtime.Tree sender) {
        // SEQUENCE
        if (this.rst35 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.idx35 = 0;
        Reset36(sender);
        Reset30(sender);
        Reset37(sender);
        this.rst35 = false;
    }

    /// <summary>
    /// Plain action leaf: ticks action 22 and returns its result unchanged, resetting itself when
    /// the action finishes so that init36 is true for the next start.
    /// </summary>
    private BehaveResult Tick36(Behave.Runtime.Tree sender) {
        this.rst36 = true;
        this.SetActiveComponent(36);
        BehaveResult expressionResult = sender.TickAgent(22, this.init36, sender, string.Empty, 0);
        sender.LastTickedAction = 22;
        this.init36 = (expressionResult != BehaveResult.Running);
        if (expressionResult == BehaveResult.Success) {
            Reset36(sender);
            return BehaveResult.Success;
        }
        if (expressionResult == BehaveResult.Failure) {
            Reset36(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }

    private void Reset36(Behave.Runtime.Tree sender) {
        if (this.rst36 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.init36 = true;
        sender.ResetAgent(22, sender, string.Empty, 0);
        this.rst36 = false;
    }

    /// <summary>
    /// Works like Tick36, but for action 58, the last step of Tick35.
    /// </summary>
    private BehaveResult Tick37(Behave.Runtime.Tree sender) {
        this.rst37 = true;
        this.SetActiveComponent(37);
        BehaveResult expressionResult = sender.TickAgent(58, this.init37, sender, string.Empty, 0);
        sender.LastTickedAction = 58;
        this.init37 = (expressionResult != BehaveResult.Running);
        if (expressionResult == BehaveResult.Success) {
            Reset37(sender);
            return BehaveResult.Success;
        }
        if (expressionResult == BehaveResult.Failure) {
            Reset37(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }

    private void Reset37(Behave.Runtime.Tree sender) {
        if (this.rst37 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.init37 = true;
        sender.ResetAgent(58, sender, string.Empty, 0);
        this.rst37 = false;
    }

    /// <summary>
    /// Passes action 53's result through unchanged. Tick43 ticks the same action 53 with the result
    /// inverted, and each node keeps its own init and rst flags.
    /// </summary>
    private BehaveResult Tick38(Behave.Runtime.Tree sender) {
        this.rst38 = true;
        this.SetActiveComponent(38);
        BehaveResult expressionResult = sender.TickAgent(53, this.init38, sender, string.Empty, 0);
        sender.LastTickedAction = 53;
        this.init38 = (expressionResult != BehaveResult.Running);
        if (expressionResult == BehaveResult.Success) {
            Reset38(sender);
            return BehaveResult.Success;
        }
        if (expressionResult == BehaveResult.Failure) {
            Reset38(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }

    private void Reset38(Behave.Runtime.Tree sender) {
        if (this.rst38 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.init38 = true;
        sender.ResetAgent(53, sender, string.Empty, 0);
        this.rst38 = false;
    }

    /// <summary>
    /// Ticks ref39 with the tree's ActiveAgent and ActiveData and passes Success or Failure
    /// through, resetting on either, as Tick33 does with ref33.
    /// </summary>
    private BehaveResult Tick39(Behave.Runtime.Tree sender) {
        // IF_RETURN_FAIL_NT
        this.rst39 = true;
        this.SetActiveComponent(39);
        BehaveResult expressionResult = this.ref39.Tick(this.ActiveAgent, sender, this.ActiveData);
        switch (expressionResult) {
            case BehaveResult.Success:
                this.Reset39(sender);
                return BehaveResult.Success;
            case BehaveResult.Failure:
                this.Reset39(sender);
                return BehaveResult.Failure;
            default:
                return BehaveResult.Running;
        }
    }

    private void Reset39(Behave.Runtime.Tree sender) {
        // IF_RETURN_FAIL_NT
        if (this.rst39 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.ref39.Reset(this.ActiveAgent, sender, this.ActiveData);
        this.rst39 = false;
    }

    /// <summary>
    /// Selector over Tick41 then Tick42. A child Failure moves idx40 on and tries the next child in
    /// the same call, and a child Success succeeds at once. Example: action 53 fails, so Tick38 and
    /// Tick41 fail and idx40 becomes 1. The recursive call runs Tick42, where Tick43 ticks action
    /// 53 again and, if it fails again, turns that into Success before Tick26 runs.
    /// </summary>
    private BehaveResult Tick40(Behave.Runtime.Tree sender) {
        // SELECTOR
        this.rst40 = true;
        this.SetActiveComponent(40);
        BehaveResult result;
        switch (this.idx40) {
            case 0:
                result = Tick41(sender);
                break;
            case 1:
                result = Tick42(sender);
                break;
            // An idx40 past the last child counts as every child having failed, so the node resets
            // and fails.
            default:
                this.Reset40(sender);
                return BehaveResult.Failure;
        }
        switch (result) {
            case BehaveResult.Failure:
                this.idx40++;
                // Both children have failed, so the selector resets to idx40 0 and fails.
                if (this.idx40 >= 2) {
                    this.Reset40(sender);
                    return BehaveResult.Failure;
                }
                switch (this.idx40 - 1) {
                    case 0:
                        return Tick40(sender);
                    case 1:
                        return Tick40(sender);
                    default:
                        return BehaveResult.Running;
                }
            case BehaveResult.Success:
                this.Reset40(sender);
                return BehaveResult.Success;
            default:
                return BehaveResult.Running;
        }
    }

    /// <summary>
    /// Clears idx40 and both branch subtrees, so a selector interrupted during Tick42 restarts from
    /// Tick41 next time.
    /// </summary>
    private void Reset40(Behave.Runtime.Tree sender) {
        // SELECTOR
        if (this.rst40 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.idx40 = 0;
        Reset41(sender);
        Reset42(sender);
        this.rst40 = false;
    }

    /// <summary>
    /// Sequence: action 53 must succeed through Tick38 before ref39 is ticked through Tick39.
    /// </summary>
    private BehaveResult Tick41(Behave.Runtime.Tree sender) {
        // SEQUENCE
        this.rst41 = true;
        this.SetActiveComponent(41);
        BehaveResult result;
        switch (this.idx41) {
            case 0:
                result = Tick38(sender);
                break;
            case 1:
                result = Tick39(sender);
                break;
            default:
                this.Reset41(sender);
                return BehaveResult.Success;
        }
        switch (result) {
            case BehaveResult.Success:
                this.idx41++;
                if (this.idx41 >= 2) {
                    this.Reset41(sender);
                    return BehaveResult.Success;
                }
                switch (this.idx41 - 1) {
                    case 0:
                        return Tick41(sender);
                    case 1:
                        return Tick41(sender);
                    default:
                        return BehaveResult.Running;
                }
            case BehaveResult.Failure:
                this.Reset41(sender);
                return BehaveResult.Failure;
            default:
                return BehaveResult.Running;
        }
    }

    private void Reset41(Behave.Runtime.Tree sender) {
        // SEQUENCE
        if (this.rst41 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.idx41 = 0;
        Reset38(sender);
        Reset39(sender);
        this.rst41 = false;
    }

    /// <summary>
    /// Sequence: Tick43 succeeds only when action 53 fails, and only then does Tick26 run. The node
    /// fails as soon as action 53 succeeds.
    /// </summary>
    private BehaveResult Tick42(Behave.Runtime.Tree sender) {
        // SEQUENCE
        this.rst42 = true;
        this.SetActiveComponent(42);
        BehaveResult result;
        switch (this.idx42) {
            case 0:
                result = Tick43(sender);
                break;
            case 1:
                result = Tick26(sender);
                break;
            default:
                this.Reset42(sender);
                return BehaveResult.Success;
        }
        switch (result) {
            case BehaveResult.Success:
                this.idx42++;
                if (this.idx42 >= 2) {
                    this.Reset42(sender);
                    return BehaveResult.Success;
                }
                switch (this.idx42 - 1) {
                    case 0:
                        return Tick42(sender);
                    case 1:
                        return Tick42(sender);
                    default:
                        return BehaveResult.Running;
                }
            case BehaveResult.Failure:
                this.Reset42(sender);
                return BehaveResult.Failure;
            default:
                return BehaveResult.Running;
        }
    }

    private void Reset42(Behave.Runtime.Tree sender) {
        // SEQUENCE
        if (this.rst42 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.idx42 = 0;
        Reset43(sender);
        Reset26(sender);
        this.rst42 = false;
    }

    /// <summary>
    /// Inverted check on action 53, the mirror of Tick38, with its own init43 flag.
    /// </summary>
    private BehaveResult Tick43(Behave.Runtime.Tree sender) {
        // IF_RETURN_FAIL_T
        
        this.rst43 = true;
        this.SetActiveComponent(43);
        BehaveResult expressionResult = sender.TickAgent(53, this.init43, sender, string.Empty, 0);
        sender.LastTickedAction = 53;
        this.init43 = (expressionResult != BehaveResult.Running);
        if (expressionResult == BehaveResult.Success) {
            Reset43(sender);
            return BehaveResult.Failure;
        }
        if (expressionResult == BehaveResult.Failure) {
            Reset43(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }

    private void Reset43(Behave.Runtime.Tree sender) {
        // IF_RETURN_FAIL_T
        if (this.rst43 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.init43 = true;
        sender.ResetAgent(53, sender, string.Empty, 0);
        this.rst43 = false;
    }

    /// <summary>
    /// Two-step sequence over Tick24 and Tick27. It resumes at idx44 after Running and restarts
    /// from Tick24 after any Success or Failure.
    /// </summary>
    private BehaveResult Tick44(Behave.Runtime.Tree sender) {
        // SEQUENCE
        this.rst44 = true;
        this.SetActiveComponent(44);
        BehaveResult result;
        switch (this.idx44) {
            case 0:
                result = Tick24(sender);
                break;
            case 1:
                result = Tick27(sender);
                break;
            default:
                this.Reset44(sender);
                return BehaveResult.Success;
        }
        switch (result) {
            case BehaveResult.Success:
                this.idx44++;
                if (this.idx44 >= 2) {
                    this.Reset44(sender);
                    return BehaveResult.Success;
                }
                switch (this.idx44 - 1) {
                    case 0:
                        return Tick44(sender);
                    case 1:
                        return Tick44(sender);
                    default:
                        return BehaveResult.Running;
                }
            case BehaveResult.Failure:
                this.Reset44(sender);
                return BehaveResult.Failure;
            default:
                return BehaveResult.Running;
        }
    }

    private void Reset44(Behave.Runtime.Tree sender) {
        // SEQUENCE
        if (this.rst44 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.idx44 = 0;
        Reset24(sender);
        Reset27(sender);
        this.rst44 = false;
    }

    /// <summary>
    /// Sequence over Tick25 then Tick47. Tick47 does not reset itself after Tick12 finishes, so its
    /// subtree is cleared here through Reset45 once this sequence completes or fails.
    /// </summary>
    private BehaveResult Tick45(Behave.Runtime.Tree sender) {
        // SEQUENCE
        this.rst45 = true;
        this.SetActiveComponent(45);
        BehaveResult result;
        switch (this.idx45) {
            case 0:
                result = Tick25(sender);
                break;
            case 1:
                result = Tick47(sender);
                break;
            default:
                this.Reset45(sender);
                return BehaveResult.Success;
        }
        switch (result) {
            case BehaveResult.Success:
                this.idx45++;
                if (this.idx45 >= 2) {
                    this.Reset45(sender);
                    return BehaveResult.Success;
                }
                switch (this.idx45 - 1) {
                    case 0:
                        return Tick45(sender);
                    case 1:
                        return Tick45(sender);
                    default:
                        return BehaveResult.Running;
                }
            case BehaveResult.Failure:
                this.Reset45(sender);
                return BehaveResult.Failure;
            default:
                return BehaveResult.Running;
        }
    }

    private void Reset45(Behave.Runtime.Tree sender) {
        // SEQUENCE
        if (this.rst45 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.idx45 = 0;
        Reset25(sender);
        Reset47(sender);
        this.rst45 = false;
    }

    /// <summary>
    /// Inverted check on action 28: it succeeds only when that action fails.
    /// </summary>
    private BehaveResult Tick46(Behave.Runtime.Tree sender) {
        // IF_RETURN_FAIL_T
        
        this.rst46 = true;
        this.SetActiveComponent(46);
        BehaveResult expressionResult = sender.TickAgent(28, this.init46, sender, string.Empty, 0);
        sender.LastTickedAction = 28;
        this.init46 = (expressionResult != BehaveResult.Running);
        if (expressionResult == BehaveResult.Success) {
            Reset46(sender);
            return BehaveResult.Failure;
        }
        if (expressionResult == BehaveResult.Failure) {
            Reset46(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }

    private void Reset46(Behave.Runtime.Tree sender) {
        // IF_RETURN_FAIL_T
        if (this.rst46 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.init46 = true;
        sender.ResetAgent(28, sender, string.Empty, 0);
        this.rst46 = false;
    }

    /// <summary>
    /// Keeps no child index: every call ticks Tick29 first and reaches Tick12 only after Tick29
    /// succeeds. A Tick29 Failure resets the node and fails, and Running returns without touching
    /// Tick12.
    /// </summary>
    private BehaveResult Tick47(Behave.Runtime.Tree sender) {
        // SEQUENCE
        this.rst47 = true;
        this.SetActiveComponent(47);
        switch (Tick29(sender)) {
            case BehaveResult.Failure:
                Reset47(sender);
                return BehaveResult.Failure;
            case BehaveResult.Running:
                return BehaveResult.Running;
            case BehaveResult.Success:
            default:
                // Tick12's result is returned as it is and this node is not reset here, so rst47
                // stays true until a parent calls Reset47.
                return Tick12(sender);
        }
    }

    /// <summary>
    /// Resets Tick12's subtree before Tick29's, then clears rst47.
    /// </summary>
    private void Reset47(Behave.Runtime.Tree sender) {
        // SEQUENCE
        if (this.rst47 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        Reset12(sender);
        Reset29(sender);
        this.rst47 = false;
    }

    /// <summary>
    /// Inverted check on action 50: it succeeds, letting Tick49 go on to Tick0, only when action 50
    /// fails.
    /// </summary>
    private BehaveResult Tick48(Behave.Runtime.Tree sender) {
        // IF_RETURN_FAIL_T
        
        this.rst48 = true;
        this.SetActiveComponent(48);
        BehaveResult expressionResult = sender.TickAgent(50, this.init48, sender, string.Empty, 0);
        sender.LastTickedAction = 50;
        this.init48 = (expressionResult != BehaveResult.Running);
        if (expressionResult == BehaveResult.Success) {
            Reset48(sender);
            return BehaveResult.Failure;
        }
        if (expressionResult == BehaveResult.Failure) {
            Reset48(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }

    private void Reset48(Behave.Runtime.Tree sender) {
        // IF_RETURN_FAIL_T
        if (this.rst48 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.init48 = true;
        sender.ResetAgent(50, sender, string.Empty, 0);
        this.rst48 = false;
    }

    /// <summary>
    /// Like Tick47, it keeps no child index. Each call ticks Tick48 again before Tick0, so action
    /// 50 is checked on every tick while Tick0 is Running, and Tick0's result is returned without
    /// resetting this node.
    /// </summary>
    private BehaveResult Tick49(Behave.Runtime.Tree sender) {
        // SEQUENCE
        this.rst49 = true;
        this.SetActiveComponent(49);
        switch (Tick48(sender)) {
            case BehaveResult.Failure:
                Reset49(sender);
                return BehaveResult.Failure;
            case BehaveResult.Running:
                return BehaveResult.Running;
            case BehaveResult.Success:
            default:
                return Tick0(sender);
        }
    }

    private void Reset49(Behave.Runtime.Tree sender) {
        // SEQUENCE
        if (this.rst49 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        // Resets Tick0's subtree before Tick48's, mirroring the order in Reset47.
        Reset0(sender);
        Reset48(sender);
        this.rst49 = false;
    }

    /// <summary>
    /// Ticks action 50 with its result unchanged. It shares the action id with Tick48 but keeps its
    /// own init50 flag and resets through its own rst50.
    /// </summary>
    private BehaveResult Tick50(Behave.Runtime.Tree sender) {
        this.rst50 = true;
        this.SetActiveComponent(50);
        BehaveResult expressionResult = sender.TickAgent(50, this.init50, sender, string.Empty, 0);
        sender.LastTickedAction = 50;
        this.init50 = (expressionResult != BehaveResult.Running);
        if (expressionResult == BehaveResult.Success) {
            Reset50(sender);
            return BehaveResult.Success;
        }
        if (expressionResult == BehaveResult.Failure) {
            Reset50(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }

    private void Reset50(Behave.Runtime.Tree sender) {
        if (this.rst50 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.init50 = true;
        sender.ResetAgent(50, sender, string.Empty, 0);
        this.rst50 = false;
    }

    /// <summary>
    /// Selector over Tick49 then Tick52, which split on the outcome of action 50. Example: action
    /// 50 succeeds, so Tick48 fails and Tick49 fails without ticking Tick0, and idx51 becomes 1.
    /// The recursive call runs Tick52, whose Tick50 ticks action 50 again; if it succeeds again,
    /// Tick53 runs action 26 in that same call.
    /// </summary>
    private BehaveResult Tick51(Behave.Runtime.Tree sender) {
        // SELECTOR
        this.rst51 = true;
        this.SetActiveComponent(51);
        BehaveResult result;
        switch (this.idx51) {
            case 0:
                result = Tick49(sender);
                break;
            case 1:
                result = Tick52(sender);
                break;
            default:
                this.Reset51(sender);
                return BehaveResult.Failure;
        }
        switch (result) {
            case BehaveResult.Failure:
                this.idx51++;
                if (this.idx51 >= 2) {
                    this.Reset51(sender);
                    return BehaveResult.Failure;
                }
                switch (this.idx51 - 1) {
                    case 0:
                        return Tick51(sender);
                    case 1:
                        return Tick51(sender);
                    default:
                        return BehaveResult.Running;
                }
            // A child Success ends the selector at once: the other child is not ticked, and
            // Reset51 clears both.
            case BehaveResult.Success:
                this.Reset51(sender);
                return BehaveResult.Success;
            default:
                return BehaveResult.Running;
        }
    }

    /// <summary>
    /// Clears idx51 and both branches, so after an interruption the next tick tries Tick49 first.
    /// </summary>
    private void Reset51(Behave.Runtime.Tree sender) {
        // SELECTOR
        if (this.rst51 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.idx51 = 0;
        Reset49(sender);
        Reset52(sender);
        this.rst51 = false;
    }

    /// <summary>
    /// Sequence: action 50 must succeed through Tick50, then action 26 runs through Tick53.
    /// </summary>
    private BehaveResult Tick52(Behave.Runtime.Tree sender) {
        // SEQUENCE
        this.rst52 = true;
        this.SetActiveComponent(52);
        BehaveResult result;
        switch (this.idx52) {
            case 0:
                result = Tick50(sender);
                break;
            case 1:
                result = Tick53(sender);
                break;
            default:
                this.Reset52(sender);
                return BehaveResult.Success;
        }
        switch (result) {
            case BehaveResult.Success:
                this.idx52++;
                if (this.idx52 >= 2) {
                    this.Reset52(sender);
                    return BehaveResult.Success;
                }
                switch (this.idx52 - 1) {
                    case 0:
                        return Tick52(sender);
                    case 1:
                        return Tick52(sender);
                    default:
                        return BehaveResult.Running;
                }
            case BehaveResult.Failure:
                this.Reset52(sender);
                return BehaveResult.Failure;
            default:
                return BehaveResult.Running;
        }
    }

    /// <summary>
    /// Returns idx52 to 0 and resets both leaves, so action 50 is checked again before action 26 on
    /// the next run.
    /// </summary>
    private void Reset52(Behave.Runtime.Tree sender) {
        // SEQUENCE
        if (this.rst52 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.idx52 = 0;
        Reset50(sender);
        Reset53(sender);
        this.rst52 = false;
    }

    /// <summary>
    /// Passes action 26's result through and resets itself when the action finishes, so the next
    /// start sees init53 true.
    /// </summary>
    private BehaveResult Tick53(Behave.Runtime.Tree sender) {
        this.rst53 = true;
        this.SetActiveComponent(53);
        BehaveResult expressionResult = sender.TickAgent(26, this.init53, sender, string.Empty, 0);
        sender.LastTickedAction = 26;
        this.init53 = (expressionResult != BehaveResult.Running);
        if (expressionResult == BehaveResult.Success) {
            Reset53(sender);
            return BehaveResult.Success;
        }
        if (expressionResult == BehaveResult.Failure) {
            Reset53(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }

    /// <summary>
    /// Also reached from Reset52 while action 26 is still Running; in that case sender.ResetAgent
    /// receives action 26 before it has finished.
    /// </summary>
    private void Reset53(Behave.Runtime.Tree sender) {
        if (this.rst53 == false) {
            // We can return here, because if this node is not active,
            // then all descendants are already in the reset state
            return;
        }
        this.init53 = true;
        sender.ResetAgent(26, sender, string.Empty, 0);
        this.rst53 = false;
    }
}
