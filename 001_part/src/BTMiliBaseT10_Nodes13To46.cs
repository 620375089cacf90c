/*
 * Implements nodes 13 to 46 of a behaviour tree as paired TickN and ResetN methods that call each
 * other directly by node number. Leaf nodes either pass a numeric action id to the sender's
 * TickAgent and ResetAgent, or forward to an object held in a refN field. Composite nodes combine
 * child results into Success, Failure or Running: guard pairs, sequences and selectors that keep a
 * child index across ticks, and one concurrent sequence. Each TickN raises its rstN flag first,
 * and each ResetN does nothing unless that flag is set, then clears it, so a reset only does work
 * for nodes ticked since their last reset. Child indexes, completion flags and initN flags persist
 * between ticks in fields shared with the rest of the partial class.
 */
using UnityEngine;
using Behave.Runtime;

public partial class BTMiliBaseT10 : Tree {
    /// <summary>
    /// Resets the two children of node 13, forwarding node 21 and then action node 15; nothing
    /// happens, not even in the children, when node 13 has not been ticked since its last reset.
    /// </summary>
    private void Reset13(Tree sender) {
        if(!rst13) return;
        Reset21(sender);
        Reset15(sender);
        rst13 = false;
    }
    /// <summary>
    /// Inverted action node for agent action 47: Success from the action becomes Failure and
    /// Failure becomes Success, while Running passes through unchanged.
    /// </summary>
    private 
    BehaveResult Tick14(Tree sender) {
        // rst14 is raised before the action runs, so even an action left Running is later
        // reachable by Reset14.
        rst14 = true; SetActiveComponent(14);
        // ActionNode Cache and Constants
        var res14 = sender.TickAgent(47, init14, sender, string.Empty, 0f);
        sender.LastTickedAction = 47;
        // init14 is true after a Success or Failure and false only while Running, so each
        // TickAgent call is told whether the previous call left this action mid-run.
        init14 = (res14 != BehaveResult.Running);
        if(res14 == BehaveResult.Success) {
            // Resetting on completion restores init14 to true and calls ResetAgent for action 47
            // before the inverted result leaves the node.
            Reset14(sender);
            return BehaveResult.Failure;
        }
        if(res14 == BehaveResult.Failure) {
            Reset14(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
        // FAIL/INVERT
    }
    /// <summary>
    /// Guarded by rst14 so ResetAgent for action 47 is only called when this node ran since its
    /// last reset; init14 is restored so the next TickAgent call is flagged as a first call.
    /// </summary>
    private void Reset14(Tree sender) {
        if(!rst14) return;
        init14 = true;
        sender.ResetAgent(47, sender, string.Empty, 0f);
        rst14 = false;
    }
    /// <summary>
    /// Plain action node for agent action 94: same flow as Tick14 but the finished result is
    /// returned as is.
    /// </summary>
    private 
    BehaveResult Tick15(Tree sender) {
        rst15 = true; SetActiveComponent(15);
        // ActionNode Cache and Constants
        var res15 = sender.TickAgent(94, init15, sender, string.Empty, 0f);
        sender.LastTickedAction = 94;
        init15 = (res15 != BehaveResult.Running);
        if(res15 == BehaveResult.Success) {
            Reset15(sender);
            return BehaveResult.Success;
        }
        if(res15 == BehaveResult.Failure) {
            Reset15(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
        // NONE
    }
    private void Reset15(Tree sender) {
        if(!rst15) return;
        init15 = true;
        sender.ResetAgent(94, sender, string.Empty, 0f);
        rst15 = false;
    }
    /// <summary>
    /// Plain action node for agent action 3, the third child of the sequence in Tick19.
    /// </summary>
    private 
    BehaveResult Tick16(Tree sender) {
        rst16 = true; SetActiveComponent(16);
        // ActionNode Cache and Constants
        var res16 = sender.TickAgent(3, init16, sender, string.Empty, 0f);
        sender.LastTickedAction = 3;
        init16 = (res16 != BehaveResult.Running);
        if(res16 == BehaveResult.Success) {
            Reset16(sender);
            return BehaveResult.Success;
        }
        if(res16 == BehaveResult.Failure) {
            Reset16(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
        // NONE
    }
    private void Reset16(Tree sender) {
        if(!rst16) return;
        init16 = true;
        sender.ResetAgent(3, sender, string.Empty, 0f);
        rst16 = false;
    }
    /// <summary>
    /// Inverted action node for agent action 42, used by Tick18 as the guard before node 0.
    /// </summary>
    private 
    BehaveResult Tick17(Tree sender) {
        rst17 = true; SetActiveComponent(17);
        // ActionNode Cache and Constants
        var res17 = sender.TickAgent(42, init17, sender, string.Empty, 0f);
        sender.LastTickedAction = 42;
        init17 = (res17 != BehaveResult.Running);
        if(res17 == BehaveResult.Success) {
            Reset17(sender);
            return BehaveResult.Failure;
        }
        if(res17 == BehaveResult.Failure) {
            Reset17(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
        // FAIL/INVERT
    }
    private void Reset17(Tree sender) {
        if(!rst17) return;
        init17 = true;
        sender.ResetAgent(42, sender, string.Empty, 0f);
        rst17 = false;
    }
    /// <summary>
    /// Guard pair: node 17 is ticked on every call, and only when it returns Success is node 0
    /// ticked in the same call, with node 0's result returned directly.
    /// </summary>
    private 
    BehaveResult Tick18(Tree sender) {
        rst18 = true; SetActiveComponent(18);
        // Tick17 resets itself on every finished result, so the guard is re-checked each tick
        // rather than remembered; for example, if Tick17 succeeds on tick one and node 0 returns
        // Running, tick two checks action 42 again, and if Tick17 now fails, Reset18 also resets
        // node 0.
        switch(Tick17(sender)) {
            case BehaveResult.Failure: Reset18(sender);
                return BehaveResult.Failure;
            case BehaveResult.Running:
                return BehaveResult.Running;
        }
        // Node 18 does not call Reset18 when node 0 finishes; its rst18 flag stays raised until a
        // later Reset18.
        return Tick0(sender);
        // Fail when child(1) fails.
    }
    /// <summary>
    /// Resets the second child before the guard child; either call does nothing for a child whose
    /// own rst flag is already clear.
    /// </summary>
    private void Reset18(Tree sender) {
        if(!rst18) return;
        Reset0(sender);
        Reset17(sender);
        rst18 = false;
    }
    /// <summary>
    /// Sequence over nodes 74, 73 and 16 that keeps its place in idx19: a Running child is resumed
    /// on the next tick, a Success moves to the next child in the same tick, and the first Failure
    /// ends the node with Failure.
    /// </summary>
    private 
    BehaveResult Tick19(Tree sender) {
        rst19 = true; SetActiveComponent(19);
        // Unconditional selector
        BehaveResult res19;
        // An idx19 outside 0..2 is treated as a finished sequence: the node resets, which sets
        // idx19 back to 0, and reports Success.
        switch(idx19) {
          case 0: res19 = Tick74(sender);
            break;
          case 1: res19 = Tick73(sender);
            break;
          case 2: res19 = Tick16(sender);
            break;
          default: Reset19(sender);
            return BehaveResult.Success;
        }
        switch(res19) {
          case BehaveResult.Success:
            // Example: node 74 succeeds with idx19 at 0, so idx19 becomes 1 and the recursive call
            // ticks node 73 at once; if that returns Running, the method returns Running and the
            // next tick starts at node 73.
            idx19++;
            // After the third child succeeds idx19 reaches 3, so the node resets and succeeds
            // instead of recursing.
            if(idx19 >= 3) {
                Reset19(sender);
                return BehaveResult.Success;
            } // Perform a fast recursive call
            // Recursion depth is bounded by the child count, since each level raises idx19 by one.
            switch (idx19-1) {
              case 0:
                return Tick19(sender);
              case 1:
                return Tick19(sender);
              case 2:
                return Tick19(sender);
            }
            return BehaveResult.Running;
          case BehaveResult.Failure:
            // Resetting sets idx19 to 0 and resets all three children, so the next tick restarts
            // at node 74.
            Reset19(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Clears the index and then resets every child, not only the one at idx19; children never
    /// ticked skip the work through their own rst flags.
    /// </summary>
    private void Reset19(Tree sender) {
        if(!rst19) return;
        idx19 = 0;
        Reset74(sender);
        Reset73(sender);
        Reset16(sender);
        rst19 = false;
    }
    /// <summary>
    /// Guard pair with node 3 as the guard and node 4 as the child whose result is returned once
    /// the guard succeeds; a guard Failure resets both.
    /// </summary>
    private 
    BehaveResult Tick20(Tree sender) {
        rst20 = true; SetActiveComponent(20);
        switch(Tick3(sender)) {
            case BehaveResult.Failure: Reset20(sender);
                return BehaveResult.Failure;
            case BehaveResult.Running:
                return BehaveResult.Running;
        }
        return Tick4(sender);
        // Fail when child(1) fails.
    }
    private void Reset20(Tree sender) {
        if(!rst20) return;
        Reset4(sender);
        Reset3(sender);
        rst20 = false;
    }
    /// <summary>
    /// Forwards the tick to the object in ref21 and returns its result unchanged, resetting the
    /// node on Success or Failure.
    /// </summary>
    private 
    BehaveResult Tick21(Tree sender) {
        rst21 = true; SetActiveComponent(21);
        // ActiveAgent and ActiveData are read from the sender at each call, and Reset21 reads them
        // again, so both see what the sender holds at that moment.
        var res21 = ref21.Tick(sender.ActiveAgent, sender, sender.ActiveData);
        switch(res21) {
            case
            BehaveResult.Success: Reset21(sender);
                // Return the child status, success
                return BehaveResult.Success;
            case BehaveResult.Failure: Reset21(sender);
                // Return the child status, failure
                return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Passes the reset on to ref21 with the same agent and data arguments as the tick, only if
    /// node 21 ran since its last reset.
    /// </summary>
    private void Reset21(Tree sender) {
        if(!rst21) return;
        ref21.Reset(sender.ActiveAgent, sender, sender.ActiveData);
        rst21 = false;
    }
    /// <summary>
    /// Same forwarding node as Tick21, over the object in ref22.
    /// </summary>
    private 
    BehaveResult Tick22(Tree sender) {
        rst22 = true; SetActiveComponent(22);
        var res22 = ref22.Tick(sender.ActiveAgent, sender, sender.ActiveData);
        switch(res22) {
            case
            BehaveResult.Success: Reset22(sender);
                // Return the child status, success
                return BehaveResult.Success;
            case BehaveResult.Failure: Reset22(sender);
                // Return the child status, failure
                return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    private void Reset22(Tree sender) {
        if(!rst22) return;
        ref22.Reset(sender.ActiveAgent, sender, sender.ActiveData);
        rst22 = false;
    }
    /// <summary>
    /// Guard pair: action 61 through Tick28 must succeed before node 12 is ticked; it is the first
    /// branch the selector in Tick27 tries.
    /// </summary>
    private 
    BehaveResult Tick23(Tree sender) {
        rst23 = true; SetActiveComponent(23);
        switch(Tick28(sender)) {
            case BehaveResult.Failure: Reset23(sender);
                return BehaveResult.Failure;
            case BehaveResult.Running:
                return BehaveResult.Running;
        }
        return Tick12(sender);
        // Fail when child(1) fails.
    }
    private void Reset23(Tree sender) {
        if(!rst23) return;
        Reset12(sender);
        Reset28(sender);
        rst23 = false;
    }
    /// <summary>
    /// Two-step sequence: inverted action 61 through Tick25, then action 4 through Tick26, with the
    /// current step kept in idx24 across ticks.
    /// </summary>
    private 
    BehaveResult Tick24(Tree sender) {
        rst24 = true; SetActiveComponent(24);
        // Unconditional selector
        BehaveResult res24;
        switch(idx24) {
          case 0: res24 = Tick25(sender);
            break;
          case 1: res24 = Tick26(sender);
            break;
          // Reached when idx24 is outside 0..1; the node then resets and reports Success.
          default: Reset24(sender);
            return BehaveResult.Success;
        }
        switch(res24) {
          case BehaveResult.Success:
            idx24++;
            // With two children the sequence completes when idx24 reaches 2.
            if(idx24 >= 2) {
                Reset24(sender);
                return BehaveResult.Success;
            } // Perform a fast recursive call
            switch (idx24-1) {
              case 0:
                return Tick24(sender);
              case 1:
                return Tick24(sender);
            }
            return BehaveResult.Running;
          case BehaveResult.Failure:
            Reset24(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    private void Reset24(Tree sender) {
        if(!rst24) return;
        idx24 = 0;
        Reset25(sender);
        Reset26(sender);
        rst24 = false;
    }
    /// <summary>
    /// Inverted action node for agent action 61, the same action Tick28 ticks without inversion, so
    /// a finished action gives the two nodes opposite results.
    /// </summary>
    private 
    BehaveResult Tick25(Tree sender) {
        rst25 = true; SetActiveComponent(25);
        // ActionNode Cache and Constants
        var res25 = sender.TickAgent(61, init25, sender, string.Empty, 0f);
        sender.LastTickedAction = 61;
        init25 = (res25 != BehaveResult.Running);
        if(res25 == BehaveResult.Success) {
            Reset25(sender);
            return BehaveResult.Failure;
        }
        if(res25 == BehaveResult.Failure) {
            Reset25(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
        // FAIL/INVERT
    }
    private void Reset25(Tree sender) {
        if(!rst25) return;
        init25 = true;
        sender.ResetAgent(61, sender, string.Empty, 0f);
        rst25 = false;
    }
    /// <summary>
    /// Plain action node for agent action 4, the second step of Tick24.
    /// </summary>
    private 
    BehaveResult Tick26(Tree sender) {
        rst26 = true; SetActiveComponent(26);
        // ActionNode Cache and Constants
        var res26 = sender.TickAgent(4, init26, sender, string.Empty, 0f);
        sender.LastTickedAction = 4;
        init26 = (res26 != BehaveResult.Running);
        if(res26 == BehaveResult.Success) {
            Reset26(sender);
            return BehaveResult.Success;
        }
        if(res26 == BehaveResult.Failure) {
            Reset26(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
        // NONE
    }
    private void Reset26(Tree sender) {
        if(!rst26) return;
        init26 = true;
        sender.ResetAgent(4, sender, string.Empty, 0f);
        rst26 = false;
    }
    /// <summary>
    /// Selector over nodes 23 and 24 that keeps its place in idx27: a child Failure moves to the
    /// next child in the same tick, the first Success ends the node with Success, and Failure is
    /// returned only after both children fail.
    /// </summary>
    private 
    BehaveResult Tick27(Tree sender) {
        rst27 = true; SetActiveComponent(27);
        // Unconditional selector
        BehaveResult res27;
        switch(idx27) {
          case 0: res27 = Tick23(sender);
            break;
          case 1: res27 = Tick24(sender);
            break;
          // An idx27 outside 0..1 is treated as an exhausted selector: the node resets and reports
          // Failure.
          default: Reset27(sender);
            return BehaveResult.Failure;
        }
        switch(res27) {
          case BehaveResult.Failure:
            // Example: if action 61 fails, Tick28 fails, node 23 fails, idx27 becomes 1 and node
            // 24 runs at once; there Tick25 turns that action failure into Success and action 4
            // decides the outcome.
            idx27++;
            if(idx27 >= 2) {
                Reset27(sender);
                return BehaveResult.Failure;
            } // Perform a fast recursive call
            switch (idx27-1) {
              case 0:
                return Tick27(sender);
              case 1:
                return Tick27(sender);
            }
            return BehaveResult.Running;
          case BehaveResult.Success:
            Reset27(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Resets both branches so the next tick of node 27 starts at node 23 again.
    /// </summary>
    private void Reset27(Tree sender) {
        if(!rst27) return;
        idx27 = 0;
        Reset23(sender);
        Reset24(sender);
        rst27 = false;
    }
    /// <summary>
    /// Plain action node for agent action 61, used as the guard in Tick23.
    /// </summary>
    private 
    BehaveResult Tick28(Tree sender) {
        rst28 = true; SetActiveComponent(28);
        // ActionNode Cache and Constants
        var res28 = sender.TickAgent(61, init28, sender, string.Empty, 0f);
        sender.LastTickedAction = 61;
        init28 = (res28 != BehaveResult.Running);
        if(res28 == BehaveResult.Success) {
            Reset28(sender);
            return BehaveResult.Success;
        }
        if(res28 == BehaveResult.Failure) {
            Reset28(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
        // NONE
    }
    private void Reset28(Tree sender) {
        if(!rst28) return;
        init28 = true;
        sender.ResetAgent(61, sender, string.Empty, 0f);
        rst28 = false;
    }
    /// <summary>
    /// Selector over node 30, a guarded concurrent sequence, then node 34, a sequence, then node
    /// 44, a forwarding node, with idx29 held across ticks.
    /// </summary>
    private 
    BehaveResult Tick29(Tree sender) {
        rst29 = true; SetActiveComponent(29);
        // Unconditional selector
        BehaveResult res29;
        switch(idx29) {
          case 0: res29 = Tick30(sender);
            break;
          case 1: res29 = Tick34(sender);
            break;
          case 2: res29 = Tick44(sender);
            break;
          default: Reset29(sender);
            return BehaveResult.Failure;
        }
        switch(res29) {
          case BehaveResult.Failure:
            idx29++;
            // Failure is returned only after the third child fails, when idx29 reaches 3.
            if(idx29 >= 3) {
                Reset29(sender);
                return BehaveResult.Failure;
            } // Perform a fast recursive call
            switch (idx29-1) {
              case 0:
                return Tick29(sender);
              case 1:
                return Tick29(sender);
              case 2:
                return Tick29(sender);
            }
            return BehaveResult.Running;
          case BehaveResult.Success:
            // A Success from any child ends the selector and resets it, so the next tick starts
            // again at node 30.
            Reset29(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    private void Reset29(Tree sender) {
        if(!rst29) return;
        idx29 = 0;
        Reset30(sender);
        Reset34(sender);
        Reset44(sender);
        rst29 = false;
    }
    /// <summary>
    /// Guard pair: inverted action 52 must succeed before the concurrent sequence in Tick33 is
    /// ticked.
    /// </summary>
    private 
    BehaveResult Tick30(Tree sender) {
        rst30 = true; SetActiveComponent(30);
        switch(Tick31(sender)) {
            case BehaveResult.Failure: Reset30(sender);
                return BehaveResult.Failure;
            case BehaveResult.Running:
                return BehaveResult.Running;
        }
        return Tick33(sender);
        // Fail when child(1) fails.
    }
    private void Reset30(Tree sender) {
        if(!rst30) return;
        Reset33(sender);
        Reset31(sender);
        rst30 = false;
    }
    /// <summary>
    /// Inverted action node for agent action 52; it returns Success when the action fails.
    /// </summary>
    private 
    BehaveResult Tick31(Tree sender) {
        rst31 = true; SetActiveComponent(31);
        // ActionNode Cache and Constants
        var res31 = sender.TickAgent(52, init31, sender, string.Empty, 0f);
        sender.LastTickedAction = 52;
        init31 = (res31 != BehaveResult.Running);
        if(res31 == BehaveResult.Success) {
            Reset31(sender);
            return BehaveResult.Failure;
        }
        if(res31 == BehaveResult.Failure) {
            Reset31(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
        // FAIL/INVERT
    }
    private void Reset31(Tree sender) {
        if(!rst31) return;
        init31 = true;
        sender.ResetAgent(52, sender, string.Empty, 0f);
        rst31 = false;
    }
    /// <summary>
    /// Plain action node for agent action 75, the second branch of the concurrent sequence in
    /// Tick33.
    /// </summary>
    private 
    BehaveResult Tick32(Tree sender) {
        rst32 = true; SetActiveComponent(32);
        // ActionNode Cache and Constants
        var res32 = sender.TickAgent(75, init32, sender, string.Empty, 0f);
        sender.LastTickedAction = 75;
        init32 = (res32 != BehaveResult.Running);
        if(res32 == BehaveResult.Success) {
            Reset32(sender);
            return BehaveResult.Success;
        }
        if(res32 == BehaveResult.Failure) {
            Reset32(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
        // NONE
    }
    private void Reset32(Tree sender) {
        if(!rst32) return;
        init32 = true;
        sender.ResetAgent(75, sender, string.Empty, 0f);
        rst32 = false;
    }
    /// <summary>
    /// Concurrent sequence over nodes 6 and 32: each call ticks every child not yet marked
    /// complete, records a Success in comp33_0 or comp33_1, and returns Success only once both
    /// flags are set.
    /// </summary>
    private 
    BehaveResult Tick33(Tree sender) {
        rst33 = true; SetActiveComponent(33);
        // wasFailure only covers results from this call; a child that succeeded on an earlier tick
        // is not ticked again and cannot set it.
        bool wasFailure = false;
        // Concurrent Sequence
        if(!comp33_0) {
            var status = Tick6(sender);
            if(status == BehaveResult.Success) {
                comp33_0 = true;
            } else if(status == BehaveResult.Failure) {
                wasFailure = true;
            }
        }
        // Node 32 is ticked even when node 6 has just failed in this call; the failure is acted on
        // only after both children have had their turn.
        if(!comp33_1) {
            var status = Tick32(sender);
            if(status == BehaveResult.Success) {
                comp33_1 = true;
            } else if(status == BehaveResult.Failure) {
                wasFailure = true;
            }
        }
        // Failure wins over completion: if node 6 succeeds on tick one while node 32 runs, and
        // node 32 fails on tick two, the node clears both flags, resets both children and returns
        // Failure.
        if(wasFailure) {
            Reset33(sender);
            return BehaveResult.Failure;
        } else if(comp33_0 && comp33_1) {
            Reset33(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Clears both completion flags so a restarted sequence ticks both children again.
    /// </summary>
    private void Reset33(Tree sender) {
        if(!rst33) return;
        comp33_0 = false;
        comp33_1 = false;
        Reset6(sender);
        Reset32(sender);
        rst33 = false;
    }
    /// <summary>
    /// Two-step sequence: action 51 through Tick35, then the forwarding node Tick45, with idx34
    /// held across ticks.
    /// </summary>
    private 
    BehaveResult Tick34(Tree sender) {
        rst34 = true; SetActiveComponent(34);
        // Unconditional selector
        BehaveResult res34;
        switch(idx34) {
          case 0: res34 = Tick35(sender);
            break;
          case 1: res34 = Tick45(sender);
            break;
          // Reached when idx34 is outside 0..1; the node resets and reports Success.
          default: Reset34(sender);
            return BehaveResult.Success;
        }
        switch(res34) {
          case BehaveResult.Success:
            idx34++;
            if(idx34 >= 2) {
                Reset34(sender);
                return BehaveResult.Success;
            } // Perform a fast recursive call
            switch (idx34-1) {
              case 0:
                return Tick34(sender);
              case 1:
                return Tick34(sender);
            }
            return BehaveResult.Running;
          case BehaveResult.Failure:
            Reset34(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    private void Reset34(Tree sender) {
        if(!rst34) return;
        idx34 = 0;
        Reset35(sender);
        Reset45(sender);
        rst34 = false;
    }
    /// <summary>
    /// Plain action node for agent action 51, the first step of Tick34.
    /// </summary>
    private 
    BehaveResult Tick35(Tree sender) {
        rst35 = true; SetActiveComponent(35);
        // ActionNode Cache and Constants
        var res35 = sender.TickAgent(51, init35, sender, string.Empty, 0f);
        sender.LastTickedAction = 51;
        init35 = (res35 != BehaveResult.Running);
        if(res35 == BehaveResult.Success) {
            Reset35(sender);
            return BehaveResult.Success;
        }
        if(res35 == BehaveResult.Failure) {
            Reset35(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
        // NONE
    }
    private void Reset35(Tree sender) {
        if(!rst35) return;
        init35 = true;
        sender.ResetAgent(51, sender, string.Empty, 0f);
        rst35 = false;
    }
    /// <summary>
    /// Selector over node 1 and node 37; node 37, which leads into the selector in Tick29, is
    /// ticked only after node 1 fails.
    /// </summary>
    private 
    BehaveResult Tick36(Tree sender) {
        rst36 = true; SetActiveComponent(36);
        // Unconditional selector
        BehaveResult res36;
        switch(idx36) {
          case 0: res36 = Tick1(sender);
            break;
          case 1: res36 = Tick37(sender);
            break;
          default: Reset36(sender);
            // An idx36 outside 0..1 is treated as exhausted: the node resets and reports Failure.
            return BehaveResult.Failure;
        }
        switch(res36) {
          case BehaveResult.Failure:
            idx36++;
            if(idx36 >= 2) {
                Reset36(sender);
                return BehaveResult.Failure;
            } // Perform a fast recursive call
            switch (idx36-1) {
              case 0:
                return Tick36(sender);
              case 1:
                return Tick36(sender);
            }
            return BehaveResult.Running;
          case BehaveResult.Success:
            Reset36(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    private void Reset36(Tree sender) {
        if(!rst36) return;
        idx36 = 0;
        Reset1(sender);
        Reset37(sender);
        rst36 = false;
    }
    /// <summary>
    /// Guard pair: inverted action 44 through Tick40 must succeed before selector 29 is ticked;
    /// when the guard fails, Reset37 also resets node 29 and its subtree.
    /// </summary>
    private 
    BehaveResult Tick37(Tree sender) {
        rst37 = true; SetActiveComponent(37);
        switch(Tick40(sender)) {
            case BehaveResult.Failure: Reset37(sender);
                return BehaveResult.Failure;
            case BehaveResult.Running:
                return BehaveResult.Running;
        }
        return Tick29(sender);
        // Fail when child(1) fails.
    }
    private void Reset37(Tree sender) {
        if(!rst37) return;
        Reset29(sender);
        Reset40(sender);
        rst37 = false;
    }
    /// <summary>
    /// Plain action node for agent action 45, the guard of Tick41.
    /// </summary>
    private 
    BehaveResult Tick38(Tree sender) {
        rst38 = true; SetActiveComponent(38);
        // ActionNode Cache and Constants
        var res38 = sender.TickAgent(45, init38, sender, string.Empty, 0f);
        sender.LastTickedAction = 45;
        init38 = (res38 != BehaveResult.Running);
        if(res38 == BehaveResult.Success) {
            Reset38(sender);
            return BehaveResult.Success;
        }
        if(res38 == BehaveResult.Failure) {
            Reset38(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
        // NONE
    }
    private void Reset38(Tree sender) {
        if(!rst38) return;
        init38 = true;
        sender.ResetAgent(45, sender, string.Empty, 0f);
        rst38 = false;
    }
    /// <summary>
    /// Inverted action node over the same agent action 45 as Tick38, returning the opposite
    /// finished result.
    /// </summary>
    private 
    BehaveResult Tick39(Tree sender) {
        rst39 = true; SetActiveComponent(39);
        // ActionNode Cache and Constants
        var res39 = sender.TickAgent(45, init39, sender, string.Empty, 0f);
        sender.LastTickedAction = 45;
        init39 = (res39 != BehaveResult.Running);
        if(res39 == BehaveResult.Success) {
            Reset39(sender);
            return BehaveResult.Failure;
        }
        if(res39 == BehaveResult.Failure) {
            Reset39(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
        // FAIL/INVERT
    }
    private void Reset39(Tree sender) {
        if(!rst39) return;
        init39 = true;
        sender.ResetAgent(45, sender, string.Empty, 0f);
        rst39 = false;
    }
    /// <summary>
    /// Inverted action node for agent action 44, the guard of Tick37.
    /// </summary>
    private 
    BehaveResult Tick40(Tree sender) {
        rst40 = true; SetActiveComponent(40);
        // ActionNode Cache and Constants
        var res40 = sender.TickAgent(44, init40, sender, string.Empty, 0f);
        sender.LastTickedAction = 44;
        init40 = (res40 != BehaveResult.Running);
        if(res40 == BehaveResult.Success) {
            Reset40(sender);
            return BehaveResult.Failure;
        }
        if(res40 == BehaveResult.Failure) {
            Reset40(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
        // FAIL/INVERT
    }
    private void Reset40(Tree sender) {
        if(!rst40) return;
        init40 = true;
        sender.ResetAgent(44, sender, string.Empty, 0f);
        rst40 = false;
    }
    /// <summary>
    /// Guard pair: action 45 through Tick38 must succeed before the object in ref43 is ticked
    /// through Tick43.
    /// </summary>
    private 
    BehaveResult Tick41(Tree sender) {
        rst41 = true; SetActiveComponent(41);
        switch(Tick38(sender)) {
            case BehaveResult.Failure: Reset41(sender);
                return BehaveResult.Failure;
            case BehaveResult.Running:
                return BehaveResult.Running;
        }
        return Tick43(sender);
        // Fail when child(1) fails.
    }
    private void Reset41(Tree sender) {
        if(!rst41) return;
        Reset43(sender);
        Reset38(sender);
        rst41 = false;
    }
    /// <summary>
    /// Plain action node for agent action 71, returning its finished result unchanged after
    /// resetting the node.
    /// </summary>
    private 
    BehaveResult Tick42(Tree sender) {
        rst42 = true; SetActiveComponent(42);
        // ActionNode Cache and Constants
        var res42 = sender.TickAgent(71, init42, sender, string.Empty, 0f);
        sender.LastTickedAction = 71;
        init42 = (res42 != BehaveResult.Running);
        if(res42 == BehaveResult.Success) {
            Reset42(sender);
            return BehaveResult.Success;
        }
        if(res42 == BehaveResult.Failure) {
            Reset42(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
        // NONE
    }
    private void Reset42(Tree sender) {
        if(!rst42) return;
        init42 = true;
        sender.ResetAgent(71, sender, string.Empty, 0f);
        rst42 = false;
    }
    /// <summary>
    /// Forwarding node over ref43, which it resets as soon as ref43 reports Success or Failure.
    /// </summary>
    private 
    BehaveResult Tick43(Tree sender) {
        rst43 = true; SetActiveComponent(43);
        var res43 = ref43.Tick(sender.ActiveAgent, sender, sender.ActiveData);
        switch(res43) {
            case
            BehaveResult.Success: Reset43(sender);
                // Return the child status, success
                return BehaveResult.Success;
            case BehaveResult.Failure: Reset43(sender);
                // Return the child status, failure
                return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    private void Reset43(Tree sender) {
        if(!rst43) return;
        ref43.Reset(sender.ActiveAgent, sender, sender.ActiveData);
        rst43 = false;
    }
    /// <summary>
    /// Forwarding node over ref44, the last branch of the selector in Tick29.
    /// </summary>
    private 
    BehaveResult Tick44(Tree sender) {
        rst44 = true; SetActiveComponent(44);
        var res44 = ref44.Tick(sender.ActiveAgent, sender, sender.ActiveData);
        switch(res44) {
            case
            BehaveResult.Success: Reset44(sender);
                // Return the child status, success
                return BehaveResult.Success;
            case BehaveResult.Failure: Reset44(sender);
                // Return the child status, failure
                return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    private void Reset44(Tree sender) {
        if(!rst44) return;
        ref44.Reset(sender.ActiveAgent, sender, sender.ActiveData);
        rst44 = false;
    }
    /// <summary>
    /// Forwarding node over ref45, the second step of the sequence in Tick34.
    /// </summary>
    private 
    BehaveResult Tick45(Tree sender) {
        rst45 = true; SetActiveComponent(45);
        var res45 = ref45.Tick(sender.ActiveAgent, sender, sender.ActiveData);
        switch(res45) {
            case
            BehaveResult.Success: Reset45(sender);
                // Return the child status, success
                return BehaveResult.Success;
            case BehaveResult.Failure: Reset45(sender);
                // Return the child status, failure
                return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    private void Reset45(Tree sender) {
        if(!rst45) return;
        ref45.Reset(sender.ActiveAgent, sender, sender.ActiveData);
        rst45 = false;
    }
    /// <summary>
    /// Guard pair: node 47 is ticked first and node 72 only after it succeeds, with node 72's
    /// result returned.
    /// </summary>
    private 
    BehaveResult Tick46(Tree sender) {
        rst46 = true; SetActiveComponent(46);
        switch(Tick47(sender)) {
            case BehaveResult.Failure: Reset46(sender);
                return BehaveResult.Failure;
            case BehaveResult.Running:
                return BehaveResult.Running;
        }
        return Tick72(sender);
        // Fail when child(1) fails.
    }
    /// <summary>
    /// Resets node 72 before the guard node 47, matching the order the other guard pairs use.
    /// </summary>
    private void Reset46(Tree sender) {
        if(!rst46) return;
        Reset72(sender);
        Reset47(sender);
        rst46 = false;
    }
}
