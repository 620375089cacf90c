/*
 * Evaluates nodes 47 through 75 of a behaviour tree, with one method pair per node: TickN runs the
 * node for the current frame and returns Success, Failure or Running, and ResetN returns it to its
 * starting state. Leaf nodes pass an action number to sender.TickAgent or hand the frame to ref52
 * or ref68. Inner nodes call their children's Tick methods directly, so one call to Tick72 can
 * descend several levels in a single frame. All node state lives in fields of this partial class:
 * rstN marks that the node has run since its last reset, initN says whether its action should
 * start afresh, and idxN holds the current child of a selector or sequence. Leaf, selector and
 * sequence nodes that end with Success or Failure reset themselves and their children, while
 * Running leaves the state in place so the next frame resumes where it stopped.
 */
using Behave.Runtime;

public partial class BTMiliBaseT10 : Tree
{
    /// <summary>
    /// Plain leaf for action 43. rst47 is set first so that a later Reset47 knows there is agent
    /// state to clear. init47 goes into TickAgent and then becomes false while the action is
    /// Running, so the next frame continues the same run instead of restarting it; Reset47 sets it
    /// back to true once the action ends.
    /// </summary>
    private BehaveResult Tick47(Tree sender)
    {
        rst47 = true;
        SetActiveComponent(47);
        var res47 = sender.TickAgent(43, init47, sender, string.Empty, 0);
        // Recorded after the call, so it holds this action number even when the action has already
        // finished in this frame.
        sender.LastTickedAction = 43;
        init47 = res47 != BehaveResult.Running;
        if (res47 == BehaveResult.Success)
        {
            Reset47(sender);
            return BehaveResult.Success;
        }
        else if (res47 == BehaveResult.Failure)
        {
            Reset47(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }

    /// <summary>
    /// Returns at once unless Tick47 has run since the last reset, so repeated resets from parent
    /// nodes call ResetAgent for action 43 at most once. Afterwards init47 is true, so the next
    /// tick starts the action fresh.
    /// </summary>
    private void Reset47(Tree sender)
    {
        if (!rst47)
        {
            return;
        }
        init47 = true;
        sender.ResetAgent(43, sender, string.Empty, 0);
        rst47 = false;
    }
    /// <summary>
    /// Selector over Tick46 and Tick49, with idx48 as the child in progress. A Failure moves idx48
    /// on and re-enters Tick48 in the same frame, so the next child is tried at once; Success from
    /// either child ends the selector with Success. Example: with idx48 at 0, Tick46 fails, idx48
    /// becomes 1 and Tick49 runs. If Tick49 returns Running, idx48 stays 1 and the next frame
    /// resumes at Tick49 without retrying Tick46. If it fails, idx48 reaches 2 and the selector
    /// resets and fails.
    /// </summary>
    private BehaveResult Tick48(Tree sender)
    {
        rst48 = true;
        SetActiveComponent(48);
        BehaveResult res48;
        switch (idx48)
        {
        case 0:
            res48 = Tick46(sender); break;
        case 1:
            res48 = Tick49(sender); break;
        // Any idx48 other than 0 or 1 is treated as exhausted: the node resets and fails.
        default:
            Reset48(sender);
            return BehaveResult.Failure;
        }
        switch (res48)
        {
        case BehaveResult.Failure:
            // Since any other index took the default path, idx48 can only be 1 or 2 after this
            // increment; 2 ends the selector, and 1 re-enters Tick48 to run Tick49. The recursion
            // is at most one level deep.
            idx48 += 1;
            if (idx48 >= 2)
            {
                Reset48(sender);
                return BehaveResult.Failure;
            }
            else if (idx48 - 1 == 0)
            {
                return Tick48(sender);
            }
            else if (idx48 - 1 == 1)
            {
                return Tick48(sender);
            }
            return BehaveResult.Running;
        case BehaveResult.Success:
            Reset48(sender);
            return BehaveResult.Success;
        default:
            return BehaveResult.Running;
        }
    }

    /// <summary>
    /// Rewinds idx48 to 0 so the next tick starts again at Tick46, then resets both children.
    /// Reset49 returns at once if Tick49 has not run since its last reset.
    /// </summary>
    private void Reset48(Tree sender)
    {
        if (!rst48)
        {
            return;
        }
        idx48 = 0;
        Reset46(sender);
        Reset49(sender);
        rst48 = false;
    }

    /// <summary>
    /// Gate node: Tick50 is evaluated every time Tick49 runs, and Tick36 is ticked only in a frame
    /// where Tick50 returns Success, which happens when action 43 reports Failure. No child index
    /// is stored, so a Running Tick36 is reached again only after Tick50 passes again. Tick36's
    /// result is returned unchanged.
    /// </summary>
    private BehaveResult Tick49(Tree sender)
    {
        rst49 = true;
        SetActiveComponent(49);
        switch (Tick50(sender))
        {
        case BehaveResult.Failure:
            Reset49(sender);
            return BehaveResult.Failure;
        case BehaveResult.Running:
            return BehaveResult.Running;
        default:
            return Tick36(sender);
        }
    }

    /// <summary>
    /// Resets the second child before the condition, then clears rst49.
    /// </summary>
    private void Reset49(Tree sender)
    {
        if (!rst49)
        {
            return;
        }
        Reset36(sender);
        Reset50(sender);
        rst49 = false;
    }

    /// <summary>
    /// Inverted leaf for action 43. The action's Success becomes Failure and its Failure becomes
    /// Success, while Running passes through unchanged. init50 is handled as in Tick47 but is a
    /// separate flag, so this node and Tick47 track separate runs of the same action.
    /// </summary>
    private BehaveResult Tick50(Tree sender)
    {
        rst50 = true;
        SetActiveComponent(50);
        var res50 = sender.TickAgent(43, init50, sender, string.Empty, 0);
        sender.LastTickedAction = 43;
        init50 = res50 != BehaveResult.Running;
        if (res50 == BehaveResult.Success)
        {
            Reset50(sender);
            return BehaveResult.Failure;
        }
        else if (res50 == BehaveResult.Failure)
        {
            Reset50(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }

    /// <summary>
    /// Guarded like Reset47. It clears action 43 through ResetAgent and marks init50 so the next
    /// run starts fresh.
    /// </summary>
    private void Reset50(Tree sender)
    {
        if (!rst50)
        {
            return;
        }
        init50 = true;
        sender.ResetAgent(43, sender, string.Empty, 0);
        rst50 = false;
    }
    /// <summary>
    /// Sequence of Tick52 then Tick53. A child's Success advances idx51 and re-enters Tick51 in the
    /// same frame. Failure from either child resets the sequence and fails it. Example: Tick52
    /// succeeds, idx51 becomes 1 and Tick53 runs. A Running result leaves idx51 at 1, so the next
    /// frame goes straight to Tick53. When Tick53 succeeds, idx51 becomes 2 and the sequence
    /// succeeds.
    /// </summary>
    private BehaveResult Tick51(Tree sender)
    {
        rst51 = true;
        SetActiveComponent(51);
        BehaveResult res51;
        switch (idx51)
        {
        case 0:
            res51 = Tick52(sender); break;
        case 1:
            res51 = Tick53(sender); break;
        // Any index other than 0 or 1 is treated as a completed sequence: the node resets and
        // succeeds.
        default:
            Reset51(sender);
            return BehaveResult.Success;
        }
        switch (res51)
        {
        case BehaveResult.Success:
            idx51 += 1;
            if (idx51 >= 2)
            {
                Reset51(sender);
                return BehaveResult.Success;
            }
            else if (idx51 - 1 == 0)
            {
                return Tick51(sender);
            }
            else if (idx51 - 1 == 1)
            {
                return Tick51(sender);
            }
            return BehaveResult.Running;
        case BehaveResult.Failure:
            Reset51(sender);
            return BehaveResult.Failure;
        default:
            return BehaveResult.Running;
        }
    }

    /// <summary>
    /// Rewinds idx51 to 0 so the sequence restarts at Tick52, then resets both children.
    /// </summary>
    private void Reset51(Tree sender)
    {
        if (!rst51)
        {
            return;
        }
        idx51 = 0;
        Reset52(sender);
        Reset53(sender);
        rst51 = false;
    }

    /// <summary>
    /// Leaf that passes the tree's active agent and data to ref52 and returns its result unchanged.
    /// On Running, ref52 is not reset, so it can continue in the next frame.
    /// </summary>
    private BehaveResult Tick52(Tree sender)
    {
        rst52 = true;
        SetActiveComponent(52);
        var res52 = ref52.Tick(sender.ActiveAgent, sender, sender.ActiveData);
        switch (res52)
        {
        case BehaveResult.Success:
            Reset52(sender);
            return BehaveResult.Success;
        case BehaveResult.Failure:
            Reset52(sender);
            return BehaveResult.Failure;
        default:
            return BehaveResult.Running;
        }
    }

    /// <summary>
    /// Calls ref52.Reset only if Tick52 has run since the last reset.
    /// </summary>
    private void Reset52(Tree sender)
    {
        if (!rst52)
        {
            return;
        }
        ref52.Reset(sender.ActiveAgent, sender, sender.ActiveData);
        rst52 = false;
    }

    /// <summary>
    /// Plain leaf for action 69, the second step of the Tick51 sequence. init53 follows the same
    /// rule as in Tick47.
    /// </summary>
    private BehaveResult Tick53(Tree sender)
    {
        rst53 = true;
        SetActiveComponent(53);
        var res53 = sender.TickAgent(69, init53, sender, string.Empty, 0);
        sender.LastTickedAction = 69;
        init53 = res53 != BehaveResult.Running;
        if (res53 == BehaveResult.Success)
        {
            Reset53(sender);
            return BehaveResult.Success;
        }
        else if (res53 == BehaveResult.Failure)
        {
            Reset53(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }

    private void Reset53(Tree sender)
    {
        if (!rst53)
        {
            return;
        }
        init53 = true;
        sender.ResetAgent(69, sender, string.Empty, 0);
        rst53 = false;
    }
    /// <summary>
    /// Plain leaf for action 93, which Tick71 uses as its gate.
    /// </summary>
    private BehaveResult Tick54(Tree sender)
    {
        rst54 = true;
        SetActiveComponent(54);
        var res54 = sender.TickAgent(93, init54, sender, string.Empty, 0);
        sender.LastTickedAction = 93;
        init54 = res54 != BehaveResult.Running;
        if (res54 == BehaveResult.Success)
        {
            Reset54(sender);
            return BehaveResult.Success;
        }
        else if (res54 == BehaveResult.Failure)
        {
            Reset54(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }

    private void Reset54(Tree sender)
    {
        if (!rst54)
        {
            return;
        }
        init54 = true;
        sender.ResetAgent(93, sender, string.Empty, 0);
        rst54 = false;
    }
    /// <summary>
    /// Selector over Tick56 and then Tick69, with the same index and re-entry rules as Tick48.
    /// Tick56 needs action 61 to succeed through Tick57, and Tick69 needs it to fail through the
    /// inverted Tick70. So if Tick57 fails in a frame, the selector moves on in that frame and
    /// action 61 is ticked again under the separate init70 flag.
    /// </summary>
    private BehaveResult Tick55(Tree sender)
    {
        rst55 = true;
        SetActiveComponent(55);
        BehaveResult res55;
        switch (idx55)
        {
        case 0:
            res55 = Tick56(sender); break;
        case 1:
            res55 = Tick69(sender); break;
        default:
            Reset55(sender);
            return BehaveResult.Failure;
        }
        switch (res55)
        {
        // After this increment idx55 is 1 or 2; 2 means both branches failed.
        case BehaveResult.Failure:
            idx55 += 1;
            if (idx55 >= 2)
            {
                Reset55(sender);
                return BehaveResult.Failure;
            }
            else if (idx55 - 1 == 0)
            {
                return Tick55(sender);
            }
            else if (idx55 - 1 == 1)
            {
                return Tick55(sender);
            }
            return BehaveResult.Running;
        case BehaveResult.Success:
            Reset55(sender);
            return BehaveResult.Success;
        default:
            return BehaveResult.Running;
        }
    }

    /// <summary>
    /// Rewinds idx55 to 0 so the next tick tries Tick56 first, then resets both branches.
    /// </summary>
    private void Reset55(Tree sender)
    {
        if (!rst55)
        {
            return;
        }
        idx55 = 0;
        Reset56(sender);
        Reset69(sender);
        rst55 = false;
    }

    /// <summary>
    /// Gate node: action 61, ticked through Tick57, must succeed in the current frame before the
    /// selector Tick58 runs. While Tick57 is Running, the branch reports Running and Tick58 is not
    /// touched.
    /// </summary>
    private BehaveResult Tick56(Tree sender)
    {
        rst56 = true;
        SetActiveComponent(56);
        switch (Tick57(sender))
        {
        case BehaveResult.Failure:
            Reset56(sender);
            return BehaveResult.Failure;
        case BehaveResult.Running:
            return BehaveResult.Running;
        default:
            return Tick58(sender);
        }
    }

    private void Reset56(Tree sender)
    {
        if (!rst56)
        {
            return;
        }
        Reset58(sender);
        Reset57(sender);
        rst56 = false;
    }

    /// <summary>
    /// Plain leaf for action 61. It shares that action number with the inverted Tick70 but keeps
    /// its own init57 flag.
    /// </summary>
    private BehaveResult Tick57(Tree sender)
    {
        rst57 = true;
        SetActiveComponent(57);
        var res57 = sender.TickAgent(61, init57, sender, string.Empty, 0);
        sender.LastTickedAction = 61;
        init57 = res57 != BehaveResult.Running;
        if (res57 == BehaveResult.Success)
        {
            Reset57(sender);
            return BehaveResult.Success;
        }
        else if (res57 == BehaveResult.Failure)
        {
            Reset57(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }

    private void Reset57(Tree sender)
    {
        if (!rst57)
        {
            return;
        }
        init57 = true;
        sender.ResetAgent(61, sender, string.Empty, 0);
        rst57 = false;
    }
    /// <summary>
    /// Selector over Tick59, Tick60 and Tick61. Each Failure increments idx58 and re-enters, so up
    /// to three children can be tried in one frame, and idx58 reaching 3 means all of them failed.
    /// Example: Tick59 fails and idx58 becomes 1, then Tick60 (action 71) returns Running. idx58
    /// stays 1, and the next frame starts at Tick60.
    /// </summary>
    private BehaveResult Tick58(Tree sender)
    {
        rst58 = true;
        SetActiveComponent(58);
        BehaveResult res58;
        switch (idx58)
        {
        case 0:
            res58 = Tick59(sender); break;
        case 1:
            res58 = Tick60(sender); break;
        case 2:
            res58 = Tick61(sender); break;
        default:
            Reset58(sender);
            return BehaveResult.Failure;
        }
        switch (res58)
        {
        case BehaveResult.Failure:
            // After the increment idx58 is 1, 2 or 3. Below 3 only the first two branches can
            // match, and each re-enters Tick58 to run the child now indexed.
            idx58 += 1;
            if (idx58 >= 3)
            {
                Reset58(sender);
                return BehaveResult.Failure;
            }
            else if (idx58 - 1 == 0)
            {
                return Tick58(sender);
            }
            else if (idx58 - 1 == 1)
            {
                return Tick58(sender);
            }
            else if (idx58 - 1 == 2)
            {
                return Tick58(sender);
            }
            return BehaveResult.Running;
        case BehaveResult.Success:
            Reset58(sender);
            return BehaveResult.Success;
        default:
            return BehaveResult.Running;
        }
    }

    /// <summary>
    /// Rewinds idx58 to 0 before resetting all three children, so a new run begins at Tick59.
    /// </summary>
    private void Reset58(Tree sender)
    {
        if (!rst58)
        {
            return;
        }
        idx58 = 0;
        Reset59(sender);
        Reset60(sender);
        Reset61(sender);
        rst58 = false;
    }

    /// <summary>
    /// Gate on the inverted Tick64: Tick67 is ticked only when action 47 reports Failure in the
    /// current frame.
    /// </summary>
    private BehaveResult Tick59(Tree sender)
    {
        rst59 = true;
        SetActiveComponent(59);
        switch (Tick64(sender))
        {
        case BehaveResult.Failure:
            Reset59(sender);
            return BehaveResult.Failure;
        case BehaveResult.Running:
            return BehaveResult.Running;
        default:
            return Tick67(sender);
        }
    }

    private void Reset59(Tree sender)
    {
        if (!rst59)
        {
            return;
        }
        Reset67(sender);
        Reset64(sender);
        rst59 = false;
    }

    /// <summary>
    /// Plain leaf for action 71, the second option of the Tick58 selector.
    /// </summary>
    private BehaveResult Tick60(Tree sender)
    {
        rst60 = true;
        SetActiveComponent(60);
        var res60 = sender.TickAgent(71, init60, sender, string.Empty, 0);
        sender.LastTickedAction = 71;
        init60 = res60 != BehaveResult.Running;
        if (res60 == BehaveResult.Success)
        {
            Reset60(sender);
            return BehaveResult.Success;
        }
        else if (res60 == BehaveResult.Failure)
        {
            Reset60(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }

    private void Reset60(Tree sender)
    {
        if (!rst60)
        {
            return;
        }
        init60 = true;
        sender.ResetAgent(71, sender, string.Empty, 0);
        rst60 = false;
    }
    /// <summary>
    /// Three-step sequence: action 47 (Tick62), then action 2 (Tick75), then action 3 (Tick63). The
    /// run order follows idx61, not the node numbers. Each Success advances idx61 and re-enters, so
    /// steps that finish at once all run in the same frame. Any Failure resets the sequence, so the
    /// next run starts again at Tick62.
    /// </summary>
    private BehaveResult Tick61(Tree sender)
    {
        rst61 = true;
        SetActiveComponent(61);
        BehaveResult res61;
        switch (idx61)
        {
        case 0:
            res61 = Tick62(sender); break;
        case 1:
            res61 = Tick75(sender); break;
        case 2:
            res61 = Tick63(sender); break;
        // Any idx61 outside 0 to 2 counts as a finished sequence and reports Success.
        default:
            Reset61(sender);
            return BehaveResult.Success;
        }
        switch (res61)
        {
        case BehaveResult.Success:
            idx61 += 1;
            if (idx61 >= 3)
            {
                Reset61(sender);
                return BehaveResult.Success;
            }
            else if (idx61 - 1 == 0)
            {
                return Tick61(sender);
            }
            else if (idx61 - 1 == 1)
            {
                return Tick61(sender);
            }
            else if (idx61 - 1 == 2)
            {
                return Tick61(sender);
            }
            return BehaveResult.Running;
        case BehaveResult.Failure:
            Reset61(sender);
            return BehaveResult.Failure;
        default:
            return BehaveResult.Running;
        }
    }

    /// <summary>
    /// Rewinds idx61 to 0 and resets the children in the order they run.
    /// </summary>
    private void Reset61(Tree sender)
    {
        if (!rst61)
        {
            return;
        }
        idx61 = 0;
        Reset62(sender);
        Reset75(sender);
        Reset63(sender);
        rst61 = false;
    }

    /// <summary>
    /// Plain leaf for action 47, the first step of the Tick61 sequence.
    /// </summary>
    private BehaveResult Tick62(Tree sender)
    {
        rst62 = true;
        SetActiveComponent(62);
        var res62 = sender.TickAgent(47, init62, sender, string.Empty, 0);
        sender.LastTickedAction = 47;
        init62 = res62 != BehaveResult.Running;
        if (res62 == BehaveResult.Success)
        {
            Reset62(sender);
            return BehaveResult.Success;
        }
        else if (res62 == BehaveResult.Failure)
        {
            Reset62(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }

    private void Reset62(Tree sender)
    {
        if (!rst62)
        {
            return;
        }
        init62 = true;
        sender.ResetAgent(47, sender, string.Empty, 0);
        rst62 = false;
    }
    /// <summary>
    /// Plain leaf for action 3, the last step of the Tick61 sequence.
    /// </summary>
    private BehaveResult Tick63(Tree sender)
    {
        rst63 = true;
        SetActiveComponent(63);
        var res63 = sender.TickAgent(3, init63, sender, string.Empty, 0);
        sender.LastTickedAction = 3;
        init63 = res63 != BehaveResult.Running;
        if (res63 == BehaveResult.Success)
        {
            Reset63(sender);
            return BehaveResult.Success;
        }
        else if (res63 == BehaveResult.Failure)
        {
            Reset63(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }

    private void Reset63(Tree sender)
    {
        if (!rst63)
        {
            return;
        }
        init63 = true;
        sender.ResetAgent(3, sender, string.Empty, 0);
        rst63 = false;
    }
    /// <summary>
    /// Inverted leaf for action 47: Success and Failure are swapped, and Running passes through.
    /// Tick62 and Tick74 tick the same action number, but each keeps its own init flag.
    /// </summary>
    private BehaveResult Tick64(Tree sender)
    {
        rst64 = true;
        SetActiveComponent(64);
        var res64 = sender.TickAgent(47, init64, sender, string.Empty, 0);
        sender.LastTickedAction = 47;
        init64 = res64 != BehaveResult.Running;
        if (res64 == BehaveResult.Success)
        {
            Reset64(sender);
            return BehaveResult.Failure;
        }
        else if (res64 == BehaveResult.Failure)
        {
            Reset64(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }

    private void Reset64(Tree sender)
    {
        if (!rst64)
        {
            return;
        }
        init64 = true;
        sender.ResetAgent(47, sender, string.Empty, 0);
        rst64 = false;
    }
    /// <summary>
    /// Plain leaf for action 12, used as the condition of Tick72.
    /// </summary>
    private BehaveResult Tick65(Tree sender)
    {
        rst65 = true;
        SetActiveComponent(65);
        var res65 = sender.TickAgent(12, init65, sender, string.Empty, 0);
        sender.LastTickedAction = 12;
        init65 = res65 != BehaveResult.Running;
        if (res65 == BehaveResult.Success)
        {
            Reset65(sender);
            return BehaveResult.Success;
        }
        else if (res65 == BehaveResult.Failure)
        {
            Reset65(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }

    private void Reset65(Tree sender)
    {
        if (!rst65)
        {
            return;
        }
        init65 = true;
        sender.ResetAgent(12, sender, string.Empty, 0);
        rst65 = false;
    }
    /// <summary>
    /// Plain leaf for action 94, used as the condition of Tick67.
    /// </summary>
    private BehaveResult Tick66(Tree sender)
    {
        rst66 = true;
        SetActiveComponent(66);
        var res66 = sender.TickAgent(94, init66, sender, string.Empty, 0);
        sender.LastTickedAction = 94;
        init66 = res66 != BehaveResult.Running;
        if (res66 == BehaveResult.Success)
        {
            Reset66(sender);
            return BehaveResult.Success;
        }
        else if (res66 == BehaveResult.Failure)
        {
            Reset66(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }

    private void Reset66(Tree sender)
    {
        if (!rst66)
        {
            return;
        }
        init66 = true;
        sender.ResetAgent(94, sender, string.Empty, 0);
        rst66 = false;
    }
    /// <summary>
    /// Gate node: ref68 is ticked only in a frame where action 94 (Tick66) succeeds, and ref68's
    /// result is returned as Tick67's result.
    /// </summary>
    private BehaveResult Tick67(Tree sender)
    {
        rst67 = true;
        SetActiveComponent(67);
        switch (Tick66(sender))
        {
        case BehaveResult.Failure:
            Reset67(sender);
            return BehaveResult.Failure;
        case BehaveResult.Running:
            return BehaveResult.Running;
        default:
            return Tick68(sender);
        }
    }

    /// <summary>
    /// Resets ref68 before the action 94 leaf, then clears rst67.
    /// </summary>
    private void Reset67(Tree sender)
    {
        if (!rst67)
        {
            return;
        }
        Reset68(sender);
        Reset66(sender);
        rst67 = false;
    }

    /// <summary>
    /// Same pattern as Tick52, using ref68 with the tree's active agent and data.
    /// </summary>
    private BehaveResult Tick68(Tree sender)
    {
        rst68 = true;
        SetActiveComponent(68);
        var res68 = ref68.Tick(sender.ActiveAgent, sender, sender.ActiveData);
        switch (res68)
        {
        case BehaveResult.Success:
            Reset68(sender);
            return BehaveResult.Success;
        case BehaveResult.Failure:
            Reset68(sender);
            return BehaveResult.Failure;
        default:
            return BehaveResult.Running;
        }
    }

    /// <summary>
    /// Calls ref68.Reset only if Tick68 has run since the last reset.
    /// </summary>
    private void Reset68(Tree sender)
    {
        if (!rst68)
        {
            return;
        }
        ref68.Reset(sender.ActiveAgent, sender, sender.ActiveData);
        rst68 = false;
    }

    /// <summary>
    /// Gate node: the Tick51 sequence runs only in a frame where the inverted Tick70 succeeds,
    /// which happens when action 61 reports Failure.
    /// </summary>
    private BehaveResult Tick69(Tree sender)
    {
        rst69 = true;
        SetActiveComponent(69);
        switch (Tick70(sender))
        {
        case BehaveResult.Failure:
            Reset69(sender);
            return BehaveResult.Failure;
        case BehaveResult.Running:
            return BehaveResult.Running;
        default:
            return Tick51(sender);
        }
    }

    private void Reset69(Tree sender)
    {
        if (!rst69)
        {
            return;
        }
        Reset51(sender);
        Reset70(sender);
        rst69 = false;
    }

    /// <summary>
    /// Inverted leaf for action 61, the mirror of Tick57: the action's Failure lets Tick69 go on,
    /// and its Success blocks it.
    /// </summary>
    private BehaveResult Tick70(Tree sender)
    {
        rst70 = true;
        SetActiveComponent(70);
        var res70 = sender.TickAgent(61, init70, sender, string.Empty, 0);
        sender.LastTickedAction = 61;
        init70 = res70 != BehaveResult.Running;
        if (res70 == BehaveResult.Success)
        {
            Reset70(sender);
            return BehaveResult.Failure;
        }
        else if (res70 == BehaveResult.Failure)
        {
            Reset70(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }

    private void Reset70(Tree sender)
    {
        if (!rst70)
        {
            return;
        }
        init70 = true;
        sender.ResetAgent(61, sender, string.Empty, 0);
        rst70 = false;
    }
    /// <summary>
    /// Gate node: action 93 (Tick54) must succeed in the current frame before the Tick55 selector
    /// is ticked.
    /// </summary>
    private BehaveResult Tick71(Tree sender)
    {
        rst71 = true;
        SetActiveComponent(71);
        switch (Tick54(sender))
        {
        case BehaveResult.Failure:
            Reset71(sender);
            return BehaveResult.Failure;
        case BehaveResult.Running:
            return BehaveResult.Running;
        default:
            return Tick55(sender);
        }
    }

    private void Reset71(Tree sender)
    {
        if (!rst71)
        {
            return;
        }
        Reset55(sender);
        Reset54(sender);
        rst71 = false;
    }
    /// <summary>
    /// Gate node: action 12 (Tick65) must succeed before Tick71 runs. Because gates store no child
    /// index, each call to Tick72 runs Tick65 and then Tick54 again before it reaches the Tick55
    /// selector. A Running result at either gate stops the descent for that frame.
    /// </summary>
    private BehaveResult Tick72(Tree sender)
    {
        rst72 = true;
        SetActiveComponent(72);
        switch (Tick65(sender))
        {
        case BehaveResult.Failure:
            Reset72(sender);
            return BehaveResult.Failure;
        case BehaveResult.Running:
            return BehaveResult.Running;
        default:
            return Tick71(sender);
        }
    }

    private void Reset72(Tree sender)
    {
        if (!rst72)
        {
            return;
        }
        Reset71(sender);
        Reset65(sender);
        rst72 = false;
    }

    /// <summary>
    /// Plain leaf for action 2, with the same init73 rule as in Tick47.
    /// </summary>
    private BehaveResult Tick73(Tree sender)
    {
        rst73 = true;
        SetActiveComponent(73);
        var res73 = sender.TickAgent(2, init73, sender, string.Empty, 0);
        sender.LastTickedAction = 2;
        init73 = res73 != BehaveResult.Running;
        if (res73 == BehaveResult.Success)
        {
            Reset73(sender);
            return BehaveResult.Success;
        }
        else if (res73 == BehaveResult.Failure)
        {
            Reset73(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }

    private void Reset73(Tree sender)
    {
        if (!rst73)
        {
            return;
        }
        init73 = true;
        sender.ResetAgent(2, sender, string.Empty, 0);
        rst73 = false;
    }
    /// <summary>
    /// Plain leaf for action 47, with its own init74 flag, separate from the other nodes that tick
    /// this action number.
    /// </summary>
    private BehaveResult Tick74(Tree sender)
    {
        rst74 = true;
        SetActiveComponent(74);
        var res74 = sender.TickAgent(47, init74, sender, string.Empty, 0);
        sender.LastTickedAction = 47;
        init74 = res74 != BehaveResult.Running;
        if (res74 == BehaveResult.Success)
        {
            Reset74(sender);
            return BehaveResult.Success;
        }
        else if (res74 == BehaveResult.Failure)
        {
            Reset74(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }

    private void Reset74(Tree sender)
    {
        if (!rst74)
        {
            return;
        }
        init74 = true;
        sender.ResetAgent(47, sender, string.Empty, 0);
        rst74 = false;
    }
    /// <summary>
    /// Plain leaf for action 2, the middle step of the Tick61 sequence. It uses init75, separate
    /// from Tick73's flag for the same action.
    /// </summary>
    private BehaveResult Tick75(Tree sender)
    {
        rst75 = true;
        SetActiveComponent(75);
        var res75 = sender.TickAgent(2, init75, sender, string.Empty, 0);
        sender.LastTickedAction = 2;
        init75 = res75 != BehaveResult.Running;
        if (res75 == BehaveResult.Success)
        {
            Reset75(sender);
            return BehaveResult.Success;
        }
        else if (res75 == BehaveResult.Failure)
        {
            Reset75(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }

    private void Reset75(Tree sender)
    {
        if (!rst75)
        {
            return;
        }
        init75 = true;
        sender.ResetAgent(2, sender, string.Empty, 0);
        rst75 = false;
    }
}
