/*
 * Implements a block of behaviour-tree nodes as paired TickN/ResetN methods on the tree: each Tick
 * runs one node for the current frame and returns Success, Failure or Running, and each Reset
 * returns that node and its children to their starting state. Composite nodes call their
 * children's Tick methods directly, so control flows down from Tick0 through selectors, sequences
 * and a parallel node to leaf actions run through sender.TickAgent, or to objects held in refN
 * fields. Per-node fields (rstN, idxN, initN, compN_k) persist across frames, so a Running node
 * resumes where it stopped. Every Tick sets rstN before it does any work and every Reset clears
 * it, so a Reset only does work for a node that has run since its last reset.
 */
using UnityEngine;
using Behave.Runtime;

public partial class BTMiliBaseT4 : Tree {
	
	/// <summary>
	/// Selector over Tick33, Tick18 and Tick11, in that order. idx0 holds the child being tried. A
	/// Failure moves on to the next child in the same frame, and the first Success ends the node
	/// with Success. A Running child keeps idx0, so the next frame resumes at that child. Example:
	/// idx0 is 0 and Tick33 fails, so idx0 becomes 1 and Tick0 re-enters to tick Tick18; if Tick18
	/// returns Running, Tick0 returns Running with idx0 still 1.
	/// </summary>
	private BehaveResult Tick0(Tree sender) {
		// Without this flag the guard in Reset0 would skip the reset, leaving idx0 and the
		// children's state in place for the next activation.
		rst0=true;
		// Every Tick starts with this call using its own node number, and the children it ticks
		// make the same call after it.
		SetActiveComponent(0);
		BehaveResult result0;
		switch (idx0) {
			case 0: result0 = Tick33(sender); break;
			case 1: result0 = Tick18(sender); break;
			case 2: result0 = Tick11(sender); break;
			// An index past the last child means there is nothing left to try, so the node resets
			// and fails.
			default: Reset0(sender); return BehaveResult.Failure;
		}
		switch (result0) {
			case BehaveResult.Failure: idx0++;
				// After the third failure idx0 is 3 and every child has failed, so the selector
				// fails and the reset sets idx0 back to 0.
				if (idx0 >= 3) {
					Reset0(sender);
					return BehaveResult.Failure;
				}
				// Every branch re-enters Tick0, which dispatches on the incremented idx0 to try
				// the next child within this frame; the recursion depth is bounded by the number
				// of children.
				switch (idx0) {
					case 1: return Tick0(sender);
					case 2: return Tick0(sender);
					default: return Tick0(sender);
				}
			// Resetting on Success makes the next activation start again from Tick33.
			case BehaveResult.Success: Reset0(sender); return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	/// <summary>
	/// Clears the index and resets all three children in declaration order; the rst0 guard turns
	/// repeated calls on a node that has not run since its last reset into no-ops.
	/// </summary>
	private void Reset0(Tree sender) {
		if (!rst0) return;
		idx0 = 0;
		Reset33(sender);
		Reset18(sender);
		Reset11(sender);
		rst0=false;
	}
	
	/// <summary>
	/// Leaf that runs agent action 40 and inverts the outcome: the action's Success becomes
	/// Failure, its Failure becomes Success, and Running passes through. Tick2, Tick4 to Tick10,
	/// Tick21 and Tick25 follow the same pattern with other action ids.
	/// </summary>
	private BehaveResult Tick1(Tree sender) {
		rst1=true;
		SetActiveComponent(1);
		// try [(40)]
		BehaveResult result1 = sender.TickAgent(40, init1, sender, string.Empty, (float)0);
		// Written after the tick, so it names the last leaf action this tree ran.
		sender.LastTickedAction = 40;
		// init1 is passed to the next TickAgent call. It is true after a finished result or a
		// reset and false while the action is still Running, so only a call after a finished run
		// is flagged as a new start.
		init1 = (result1!=BehaveResult.Running);
		switch (result1) {
			// [(40)]
			case BehaveResult.Success: 
				// Either finished result resets the node, which restores init1 and calls
				// ResetAgent for action 40 before the inverted result goes back to the parent.
				Reset1(sender);
				return BehaveResult.Failure;
			// [(40)]
			case BehaveResult.Failure: 
				Reset1(sender);
				return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	/// <summary>
	/// Sets init1 so the next tick starts action 40 anew, and tells the agent to reset that action.
	/// </summary>
	private void Reset1(Tree sender) {
		if (!rst1) return;
		init1 = true;
		sender.ResetAgent(40, sender, string.Empty, (float)0);
		rst1=false;
	}
	
	/// <summary>
	/// Inverted leaf for agent action 41; it is the third child ticked by Tick3.
	/// </summary>
	private BehaveResult Tick2(Tree sender) {
		rst2=true;
		SetActiveComponent(2);
		// try [(41)]
		BehaveResult result2 = sender.TickAgent(41, init2, sender, string.Empty, (float)0);
		sender.LastTickedAction = 41;
		init2 = (result2!=BehaveResult.Running);
		switch (result2) {
			// [(41)]
			case BehaveResult.Success: 
				Reset2(sender);
				return BehaveResult.Failure;
			// [(41)]
			case BehaveResult.Failure: 
				Reset2(sender);
				return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset2(Tree sender) {
		if (!rst2) return;
		init2 = true;
		sender.ResetAgent(41, sender, string.Empty, (float)0);
		rst2=false;
	}
	
	/// <summary>
	/// Parallel node over eleven children. On each frame it ticks, in the listed order, every child
	/// whose flag in comp3_0 to comp3_10 is not yet set. A Success sets that child's flag, so the
	/// child is skipped on later frames. A Failure sets fail3, but the remaining children are still
	/// ticked in the same pass. The node fails if any child failed this frame, succeeds once all
	/// eleven flags are set, and otherwise stays Running.
	/// </summary>
	private BehaveResult Tick3(Tree sender) {
		rst3=true;
		SetActiveComponent(3);
		// This is a local, so a failure is acted on in the frame it occurs and never carried
		// across frames.
		bool fail3 = false;
		if (!comp3_0) {
			BehaveResult result3_0 = Tick1(sender);
			switch (result3_0) {
				case BehaveResult.Success: comp3_0=true; break;
				case BehaveResult.Failure: fail3=true; break;
			}
		}
		if (!comp3_1) {
			BehaveResult result3_1 = Tick34(sender);
			switch (result3_1) {
				case BehaveResult.Success: comp3_1=true; break;
				case BehaveResult.Failure: fail3=true; break;
			}
		}
		if (!comp3_2) {
			BehaveResult result3_2 = Tick2(sender);
			switch (result3_2) {
				case BehaveResult.Success: comp3_2=true; break;
				case BehaveResult.Failure: fail3=true; break;
			}
		}
		if (!comp3_3) {
			BehaveResult result3_3 = Tick4(sender);
			switch (result3_3) {
				case BehaveResult.Success: comp3_3=true; break;
				case BehaveResult.Failure: fail3=true; break;
			}
		}
		if (!comp3_4) {
			BehaveResult result3_4 = Tick5(sender);
			switch (result3_4) {
				case BehaveResult.Success: comp3_4=true; break;
				case BehaveResult.Failure: fail3=true; break;
			}
		}
		if (!comp3_5) {
			BehaveResult result3_5 = Tick6(sender);
			switch (result3_5) {
				case BehaveResult.Success: comp3_5=true; break;
				case BehaveResult.Failure: fail3=true; break;
			}
		}
		if (!comp3_6) {
			BehaveResult result3_6 = Tick7(sender);
			switch (result3_6) {
				case BehaveResult.Success: comp3_6=true; break;
				case BehaveResult.Failure: fail3=true; break;
			}
		}
		if (!comp3_7) {
			// Tick9 is ticked before Tick8 here, and Reset3 keeps the same order.
			BehaveResult result3_7 = Tick9(sender);
			switch (result3_7) {
				case BehaveResult.Success: comp3_7=true; break;
				case BehaveResult.Failure: fail3=true; break;
			}
		}
		if (!comp3_8) {
			BehaveResult result3_8 = Tick8(sender);
			switch (result3_8) {
				case BehaveResult.Success: comp3_8=true; break;
				case BehaveResult.Failure: fail3=true; break;
			}
		}
		if (!comp3_9) {
			BehaveResult result3_9 = Tick10(sender);
			switch (result3_9) {
				case BehaveResult.Success: comp3_9=true; break;
				case BehaveResult.Failure: fail3=true; break;
			}
		}
		if (!comp3_10) {
			BehaveResult result3_10 = Tick46(sender);
			switch (result3_10) {
				case BehaveResult.Success: comp3_10=true; break;
				case BehaveResult.Failure: fail3=true; break;
			}
		}
		// Failure takes precedence over completion: one failing child in this pass makes the node
		// fail and resets every child, including any that are still Running.
		if (fail3) {
			Reset3(sender);
			return BehaveResult.Failure;
		}
		// A child that succeeded on an earlier frame still counts here even though it was not
		// ticked this frame.
		if (comp3_0&&comp3_1&&comp3_2&&comp3_3&&comp3_4&&comp3_5&&comp3_6&&comp3_7&&comp3_8&&comp3_9&&comp3_10) {
			Reset3(sender);
			return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	/// <summary>
	/// Clears all completion flags, then resets each child in the order they are ticked, so the
	/// next activation runs every child from the start.
	/// </summary>
	private void Reset3(Tree sender) {
		if (!rst3) return;
		comp3_0=false;
		comp3_1=false;
		comp3_2=false;
		comp3_3=false;
		comp3_4=false;
		comp3_5=false;
		comp3_6=false;
		comp3_7=false;
		comp3_8=false;
		comp3_9=false;
		comp3_10=false;
		Reset1(sender);
		Reset34(sender);
		Reset2(sender);
		Reset4(sender);
		Reset5(sender);
		Reset6(sender);
		Reset7(sender);
		Reset9(sender);
		Reset8(sender);
		Reset10(sender);
		Reset46(sender);
		rst3=false;
	}
	
	/// <summary>
	/// Inverted leaf for agent action 30, following the Tick1 pattern.
	/// </summary>
	private BehaveResult Tick4(Tree sender) {
		rst4=true;
		SetActiveComponent(4);
		// try [(30)]
		BehaveResult result4 = sender.TickAgent(30, init4, sender, string.Empty, (float)0);
		sender.LastTickedAction = 30;
		init4 = (result4!=BehaveResult.Running);
		switch (result4) {
			// [(30)]
			case BehaveResult.Success: 
				Reset4(sender);
				return BehaveResult.Failure;
			// [(30)]
			case BehaveResult.Failure: 
				Reset4(sender);
				return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset4(Tree sender) {
		if (!rst4) return;
		init4 = true;
		sender.ResetAgent(30, sender, string.Empty, (float)0);
		rst4=false;
	}
	
	/// <summary>
	/// Inverted leaf for agent action 32.
	/// </summary>
	private BehaveResult Tick5(Tree sender) {
		rst5=true;
		SetActiveComponent(5);
		// try [(32)]
		BehaveResult result5 = sender.TickAgent(32, init5, sender, string.Empty, (float)0);
		sender.LastTickedAction = 32;
		init5 = (result5!=BehaveResult.Running);
		switch (result5) {
			// [(32)]
			case BehaveResult.Success: 
				Reset5(sender);
				return BehaveResult.Failure;
			// [(32)]
			case BehaveResult.Failure: 
				Reset5(sender);
				return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset5(Tree sender) {
		if (!rst5) return;
		init5 = true;
		sender.ResetAgent(32, sender, string.Empty, (float)0);
		rst5=false;
	}
	
	/// <summary>
	/// Inverted leaf for agent action 31.
	/// </summary>
	private BehaveResult Tick6(Tree sender) {
		rst6=true;
		SetActiveComponent(6);
		// try [(31)]
		BehaveResult result6 = sender.TickAgent(31, init6, sender, string.Empty, (float)0);
		sender.LastTickedAction = 31;
		init6 = (result6!=BehaveResult.Running);
		switch (result6) {
			// [(31)]
			case BehaveResult.Success: 
				Reset6(sender);
				return BehaveResult.Failure;
			// [(31)]
			case BehaveResult.Failure: 
				Reset6(sender);
				return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset6(Tree sender) {
		if (!rst6) return;
		init6 = true;
		sender.ResetAgent(31, sender, string.Empty, (float)0);
		rst6=false;
	}
	
	/// <summary>
	/// Inverted leaf for agent action 36.
	/// </summary>
	private BehaveResult Tick7(Tree sender) {
		rst7=true;
		SetActiveComponent(7);
		// try [(36)]
		BehaveResult result7 = sender.TickAgent(36, init7, sender, string.Empty, (float)0);
		sender.LastTickedAction = 36;
		init7 = (result7!=BehaveResult.Running);
		switch (result7) {
			// [(36)]
			case BehaveResult.Success: 
				Reset7(sender);
				return BehaveResult.Failure;
			// [(36)]
			case BehaveResult.Failure: 
				Reset7(sender);
				return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset7(Tree sender) {
		if (!rst7) return;
		init7 = true;
		sender.ResetAgent(36, sender, string.Empty, (float)0);
		rst7=false;
	}
	
	/// <summary>
	/// Inverted leaf for agent action 34; Tick3 ticks it after Tick9.
	/// </summary>
	private BehaveResult Tick8(Tree sender) {
		rst8=true;
		SetActiveComponent(8);
		// try [(34)]
		BehaveResult result8 = sender.TickAgent(34, init8, sender, string.Empty, (float)0);
		sender.LastTickedAction = 34;
		init8 = (result8!=BehaveResult.Running);
		switch (result8) {
			// [(34)]
			case BehaveResult.Success: 
				Reset8(sender);
				return BehaveResult.Failure;
			// [(34)]
			case BehaveResult.Failure: 
				Reset8(sender);
				return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset8(Tree sender) {
		if (!rst8) return;
		init8 = true;
		sender.ResetAgent(34, sender, string.Empty, (float)0);
		rst8=false;
	}
	
	/// <summary>
	/// Inverted leaf for agent action 62.
	/// </summary>
	private BehaveResult Tick9(Tree sender) {
		rst9=true;
		SetActiveComponent(9);
		// try [(62)]
		BehaveResult result9 = sender.TickAgent(62, init9, sender, string.Empty, (float)0);
		sender.LastTickedAction = 62;
		init9 = (result9!=BehaveResult.Running);
		switch (result9) {
			// [(62)]
			case BehaveResult.Success: 
				Reset9(sender);
				return BehaveResult.Failure;
			// [(62)]
			case BehaveResult.Failure: 
				Reset9(sender);
				return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset9(Tree sender) {
		if (!rst9) return;
		init9 = true;
		sender.ResetAgent(62, sender, string.Empty, (float)0);
		rst9=false;
	}
	
	/// <summary>
	/// Inverted leaf for agent action 35, the last leaf action ticked by Tick3 before Tick46.
	/// </summary>
	private BehaveResult Tick10(Tree sender) {
		rst10=true;
		SetActiveComponent(10);
		// try [(35)]
		BehaveResult result10 = sender.TickAgent(35, init10, sender, string.Empty, (float)0);
		sender.LastTickedAction = 35;
		init10 = (result10!=BehaveResult.Running);
		switch (result10) {
			// [(35)]
			case BehaveResult.Success: 
				Reset10(sender);
				return BehaveResult.Failure;
			// [(35)]
			case BehaveResult.Failure: 
				Reset10(sender);
				return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset10(Tree sender) {
		if (!rst10) return;
		init10 = true;
		sender.ResetAgent(35, sender, string.Empty, (float)0);
		rst10=false;
	}
	
	/// <summary>
	/// Two-step sequence. Tick3 is ticked first: while it is Running this node returns Running, and
	/// if it fails this node resets and fails. In the frame Tick3 succeeds, Tick40 is ticked at
	/// once and its result is returned unchanged. No state here records that Tick3 already
	/// succeeded, so Tick3 is ticked again on every frame.
	/// </summary>
	private BehaveResult Tick11(Tree sender) {
		rst11=true;
		SetActiveComponent(11);
		BehaveResult result11_0 = Tick3(sender);
		switch (result11_0) {
			case BehaveResult.Failure: 
				Reset11(sender);
				return BehaveResult.Failure;
			case BehaveResult.Running: return BehaveResult.Running;
		}
		BehaveResult result11_1 = Tick40(sender);
		return result11_1;
	}
	
	/// <summary>
	/// Resets the second child before the first, the reverse of tick order.
	/// </summary>
	private void Reset11(Tree sender) {
		if (!rst11) return;
		Reset40(sender);
		Reset3(sender);
		rst11=false;
	}
	
	/// <summary>
	/// Selector over Tick19 then Tick22, using idx12 with the same rules as Tick0: a Failure of
	/// Tick19 moves on to Tick22 in the same frame, and a Success or a second Failure ends the node
	/// and resets it.
	/// </summary>
	private BehaveResult Tick12(Tree sender) {
		rst12=true;
		SetActiveComponent(12);
		BehaveResult result12;
		switch (idx12) {
			case 0: result12 = Tick19(sender); break;
			case 1: result12 = Tick22(sender); break;
			default: Reset12(sender); return BehaveResult.Failure;
		}
		switch (result12) {
			case BehaveResult.Failure: idx12++;
				// idx12 reaching 2 means both children have failed.
				if (idx12 >= 2) {
					Reset12(sender);
					return BehaveResult.Failure;
				}
				switch (idx12) {
					case 1: return Tick12(sender);
					case 2: return Tick12(sender);
					default: return Tick12(sender);
				}
			case BehaveResult.Success: Reset12(sender); return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset12(Tree sender) {
		if (!rst12) return;
		idx12 = 0;
		Reset19(sender);
		Reset22(sender);
		rst12=false;
	}
	
	/// <summary>
	/// Hands the frame to the object in ref13, passing the tree's active agent and data. After a
	/// Success or Failure it resets that object and returns the result as is; on Running nothing is
	/// reset, so the object resumes next frame. Tick14, Tick15, Tick18 and Tick27 delegate the same
	/// way.
	/// </summary>
	private BehaveResult Tick13(Tree sender) {
		rst13=true;
		SetActiveComponent(13);
		BehaveResult result13 = ref13.Tick(sender.ActiveAgent, sender, (object)sender.ActiveData);
		switch (result13) {
			case BehaveResult.Success: Reset13(sender); return BehaveResult.Success;
			case BehaveResult.Failure: Reset13(sender); return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}
	
	/// <summary>
	/// Forwards the reset to ref13 with the same agent and data arguments used for ticking.
	/// </summary>
	private void Reset13(Tree sender) {
		if (!rst13) return;
		ref13.Reset(sender.ActiveAgent, sender, (object)sender.ActiveData);
		rst13=false;
	}
	
	private BehaveResult Tick14(Tree sender) {
		rst14=true;
		SetActiveComponent(14);
		BehaveResult result14 = ref14.Tick(sender.ActiveAgent, sender, (object)sender.ActiveData);
		switch (result14) {
			case BehaveResult.Success: Reset14(sender); return BehaveResult.Success;
			case BehaveResult.Failure: Reset14(sender); return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}
	
	private void Reset14(Tree sender) {
		if (!rst14) return;
		ref14.Reset(sender.ActiveAgent, sender, (object)sender.ActiveData);
		rst14=false;
	}
	
	private BehaveResult Tick15(Tree sender) {
		rst15=true;
		SetActiveComponent(15);
		BehaveResult result15 = ref15.Tick(sender.ActiveAgent, sender, (object)sender.ActiveData);
		switch (result15) {
			case BehaveResult.Success: Reset15(sender); return BehaveResult.Success;
			case BehaveResult.Failure: Reset15(sender); return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}
	
	private void Reset15(Tree sender) {
		if (!rst15) return;
		ref15.Reset(sender.ActiveAgent, sender, (object)sender.ActiveData);
		rst15=false;
	}
	
	// [(51)]
	private BehaveResult Tick16(Tree sender) {
		// Plain leaf for agent action 51. Unlike Tick1 it returns the action's Success and Failure
		// unchanged; Tick20, Tick24 and Tick28 follow this pattern.
		rst16=true;
		SetActiveComponent(16);
		// try [(51)]
		BehaveResult result16 = sender.TickAgent(51, init16, sender, string.Empty, (float)0);
		sender.LastTickedAction = 51;
		init16 = (result16!=BehaveResult.Running);
		switch (result16) {
			// [(51)]
			case BehaveResult.Success: 
				Reset16(sender);
				return BehaveResult.Success;
			// [(51)]
			case BehaveResult.Failure: 
				Reset16(sender);
				return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset16(Tree sender) {
		if (!rst16) return;
		init16 = true;
		sender.ResetAgent(51, sender, string.Empty, (float)0);
		rst16=false;
	}
	
	/// <summary>
	/// Sequence over Tick16 then Tick13. idx17 advances on Success and the node re-enters to tick
	/// the next child in the same frame; any Failure resets and fails the node. Example: action 51
	/// succeeds, idx17 becomes 1 and Tick13 runs at once; if Tick13 returns Running, the next frame
	/// resumes at Tick13 without running action 51 again.
	/// </summary>
	private BehaveResult Tick17(Tree sender) {
		rst17=true;
		SetActiveComponent(17);
		BehaveResult result17;
		switch (idx17) {
			case 0: result17 = Tick16(sender); break;
			case 1: result17 = Tick13(sender); break;
			// For a sequence, an out-of-range index means every child is done, so it returns
			// Success where the selectors here return Failure.
			default: Reset17(sender); return BehaveResult.Success;
		}
		switch (result17) {
			case BehaveResult.Success: idx17++;
				// idx17 reaching 2 means both children succeeded.
				if (idx17 >= 2) {
					Reset17(sender);
					return BehaveResult.Success;
				}
				switch (idx17) {
					case 1: return Tick17(sender);
					case 2: return Tick17(sender);
					default: return Tick17(sender);
				}
			case BehaveResult.Failure: Reset17(sender); return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset17(Tree sender) {
		if (!rst17) return;
		idx17 = 0;
		Reset16(sender);
		Reset13(sender);
		rst17=false;
	}

	/// <summary>
	/// Delegates to ref18 as Tick13 does; it is the second option of the Tick0 selector.
	/// </summary>
	private BehaveResult Tick18(Tree sender) {
		rst18=true;
		SetActiveComponent(18);
		BehaveResult result18 = ref18.Tick(sender.ActiveAgent, sender, (object)sender.ActiveData);
		switch (result18) {
			case BehaveResult.Success: Reset18(sender); return BehaveResult.Success;
			case BehaveResult.Failure: Reset18(sender); return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}
	
	private void Reset18(Tree sender) {
		if (!rst18) return;
		ref18.Reset(sender.ActiveAgent, sender, (object)sender.ActiveData);
		rst18=false;
	}
	
	/// <summary>
	/// Two-step sequence in which action 29, run through Tick20, acts as a gate. Only in a frame
	/// where it succeeds is the selector Tick23 ticked, and Tick23's result is returned directly.
	/// Tick20 is ticked again on every frame this node runs.
	/// </summary>
	private BehaveResult Tick19(Tree sender) {
		rst19=true;
		SetActiveComponent(19);
		BehaveResult result19_0 = Tick20(sender);
		switch (result19_0) {
			case BehaveResult.Failure: 
				Reset19(sender);
				return BehaveResult.Failure;
			case BehaveResult.Running: return BehaveResult.Running;
		}
		BehaveResult result19_1 = Tick23(sender);
		return result19_1;
	}
	
	/// <summary>
	/// Resets Tick23 before Tick20, the reverse of tick order.
	/// </summary>
	private void Reset19(Tree sender) {
		if (!rst19) return;
		Reset23(sender);
		Reset20(sender);
		rst19=false;
	}
	
	// [(29)]
	private BehaveResult Tick20(Tree sender) {
		rst20=true;
		SetActiveComponent(20);
		// try [(29)]
		BehaveResult result20 = sender.TickAgent(29, init20, sender, string.Empty, (float)0);
		sender.LastTickedAction = 29;
		init20 = (result20!=BehaveResult.Running);
		switch (result20) {
			// [(29)]
			case BehaveResult.Success: 
				Reset20(sender);
				return BehaveResult.Success;
			// [(29)]
			case BehaveResult.Failure: 
				Reset20(sender);
				return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset20(Tree sender) {
		if (!rst20) return;
		init20 = true;
		sender.ResetAgent(29, sender, string.Empty, (float)0);
		rst20=false;
	}
	
	/// <summary>
	/// Inverted form of action 29, the action Tick20 runs directly, with its own init21 flag. Under
	/// Tick12, when Tick20's failure makes Tick19 fail, the selector moves to Tick22, and action 29
	/// is ticked a second time in the same frame here.
	/// </summary>
	private BehaveResult Tick21(Tree sender) {
		rst21=true;
		SetActiveComponent(21);
		BehaveResult result21 = sender.TickAgent(29, init21, sender, string.Empty, (float)0);
		sender.LastTickedAction = 29;
		init21 = (result21!=BehaveResult.Running);
		switch (result21) {
			case BehaveResult.Failure: 
				Reset21(sender);
				return BehaveResult.Success;
			case BehaveResult.Success: 
				Reset21(sender);
				return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset21(Tree sender) {
		if (!rst21) return;
		init21 = true;
		sender.ResetAgent(29, sender, string.Empty, (float)0);
		rst21=false;
	}
	
	/// <summary>
	/// Sequence that ticks ref15 through Tick15 only after Tick21 succeeds, which happens when
	/// action 29 fails. Tick15's result is returned unchanged.
	/// </summary>
	private BehaveResult Tick22(Tree sender) {
		rst22=true;
		SetActiveComponent(22);
		BehaveResult result22_0 = Tick21(sender);
		switch (result22_0) {
			case BehaveResult.Failure: Reset22(sender); return BehaveResult.Failure;
			case BehaveResult.Running: return BehaveResult.Running;
		}
		BehaveResult result22_1 = Tick15(sender);
		return result22_1;
	}
	
	/// <summary>
	/// Resets Tick15 before Tick21, the reverse of tick order.
	/// </summary>
	private void Reset22(Tree sender) {
		if (!rst22) return;
		Reset15(sender);
		Reset21(sender);
		rst22=false;
	}
	
	/// <summary>
	/// Selector that first tries the Tick17 sequence (action 51, then ref13); if that sequence
	/// fails, it tries Tick31 within the same frame, with the same index rules as Tick0.
	/// </summary>
	private BehaveResult Tick23(Tree sender) {
		rst23=true;
		SetActiveComponent(23);
		BehaveResult result23;
		switch (idx23) {
			case 0: result23 = Tick17(sender); break;
			case 1: result23 = Tick31(sender); break;
			default: Reset23(sender); return BehaveResult.Failure;
		}
		switch (result23) {
			case BehaveResult.Failure: idx23++;
				if (idx23 >= 2) {
					Reset23(sender);
					return BehaveResult.Failure;
				}
				switch (idx23) {
					case 1: return Tick23(sender);
					case 2: return Tick23(sender);
					default: return Tick23(sender);
				}
			case BehaveResult.Success: Reset23(sender); return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset23(Tree sender) {
		if (!rst23) return;
		idx23 = 0;
		Reset17(sender);
		Reset31(sender);
		rst23=false;
	}
	
	/// <summary>
	/// Plain leaf for agent action 60. Tick25 runs the same action inverted, and each keeps its own
	/// init flag.
	/// </summary>
	private BehaveResult Tick24(Tree sender) {
		rst24=true;
		SetActiveComponent(24);
		BehaveResult result24 = sender.TickAgent(60, init24, sender, string.Empty, (float)0);
		sender.LastTickedAction = 60;
		init24 = (result24!=BehaveResult.Running);
		switch (result24) {
			case BehaveResult.Success: 
				Reset24(sender);
				return BehaveResult.Success;
			case BehaveResult.Failure: 
				Reset24(sender);
				return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	private void Reset24(Tree sender) {
		if (!rst24) return;
		init24 = true;
		sender.ResetAgent(60, sender, string.Empty, (float)0);
		rst24=false;
	}
	
	/// <summary>
	/// Inverted leaf for agent action 60: it succeeds when the action fails.
	/// </summary>
	private BehaveResult Tick25(Tree sender) {
		rst25=true;
		SetActiveComponent(25);
		BehaveResult result25 = sender.TickAgent(60, init25, sender, string.Empty, (float)0);
		sender.LastTickedAction = 60;
		init25 = (result25!=BehaveResult.Running);
		switch (result25) {
			case BehaveResult.Success: 
				Reset25(sender);
				return BehaveResult.Failure;
			case BehaveResult.Failure: 
				Reset25(sender);
				return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	private void Reset25(Tree sender) {
		if (!rst25) return;
		init25 = true;
		sender.ResetAgent(60, sender, string.Empty, (float)0);
		rst25=false;
	}
	
	/// <summary>
	/// Selector over Tick44 then Tick45, with the same index rules as Tick0.
	/// </summary>
	private BehaveResult Tick26(Tree sender) {
		rst26=true;
		SetActiveComponent(26);
		BehaveResult result26;
		switch (idx26) {
			case 0: result26 = Tick44(sender); break;
			case 1: result26 = Tick45(sender); break;
			default: Reset26(sender); return BehaveResult.Failure;
		}
		switch (result26) {
			case BehaveResult.Failure: idx26++;
				if (idx26 >= 2) {
					Reset26(sender);
					return BehaveResult.Failure;
				}
				switch (idx26) {
					case 1: return Tick26(sender);
					case 2: return Tick26(sender);
					default: return Tick26(sender);
				}
			case BehaveResult.Success: Reset26(sender); return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}

	/// <summary>
	/// Clears idx26 so the next activation tries Tick44 first again.
	/// </summary>
	private void Reset26(Tree sender) {
		if (!rst26) return;
		idx26 = 0;
		Reset44(sender);
		Reset45(sender);
		rst26=false;
	}
	
	/// <summary>
	/// Delegates to ref27 as Tick13 does; it lists the Failure case first, but the outcome is the
	/// same.
	/// </summary>
	private BehaveResult Tick27(Tree sender) {
		rst27=true;
		SetActiveComponent(27);
		BehaveResult result27 = ref27.Tick(sender.ActiveAgent, sender, (object)sender.ActiveData);
		switch (result27) {
			case BehaveResult.Failure: Reset27(sender); return BehaveResult.Failure;
			case BehaveResult.Success: Reset27(sender); return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}
	
	private void Reset27(Tree sender) {
		if (!rst27) return;
		ref27.Reset(sender.ActiveAgent, sender, (object)sender.ActiveData);
		rst27=false;
	}
	
	//[(9)]
	private BehaveResult Tick28(Tree sender) {
		// Plain leaf for agent action 9 that returns its result unchanged.
		rst28=true;
		SetActiveComponent(28);
		// try [(9)]
		BehaveResult result28 = sender.TickAgent(9, init28, sender, string.Empty, (float)0);
		sender.LastTickedAction = 9;
		init28 = (result28!=BehaveResult.Running);
		switch (result28) {
			// [(9)]
			case BehaveResult.Success: 
				Reset28(sender);
				return BehaveResult.Success;
			// [(9)]
			case BehaveResult.Failure: 
				Reset28(sender);
				return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}

	/// <summary>
	/// Sets init28 so the next tick starts action 9 anew, and tells the agent to reset that action.
	/// </summary>
	private void Reset28(Tree sender) {
		if (!rst28) return;
		init28 = true;
		sender.ResetAgent(9, sender, string.Empty, (float)0);
		rst28=false;
	}
}
