/*
 * Checks the order in which behaviour trees built by BLMiliBase.InstantiateTree call their agent's
 * actions, for the follow tree and the gate tree. RecordingAgent logs each action call, and its
 * Hold, Dead and Begun flags steer which branch succeeds. Pump runs one tick and returns only that
 * tick's calls, so each assertion covers exactly one tick. The tests change a flag between pumps
 * and compare the logged sequence and the tick result.
 */
using System.Collections.Generic;
using Behave.Runtime;
using Xunit;

namespace Game.Tests
{
    public class BehaviourTreeTests
    {
        /// <summary>An agent whose action methods the tree binds by name; it records each call.</summary>
        class RecordingAgent : IAgent
        {
            public readonly List<string> Calls = new List<string>();
            public bool Hold, Dead, Begun;

            /// <summary>
            /// Condition actions go through here: the name is logged first, then the flag becomes
            /// Success when true and Failure when false.
            /// </summary>
            BehaveResult Check(string name, bool value)
            {
                Calls.Add(name);
                return value ? BehaveResult.Success : BehaveResult.Failure;
            }

            public BehaveResult TickIsHoldAction(Tree sender) { return Check("IsHold", Hold); }
            public BehaveResult TickIsDeadAction(Tree sender) { return Check("IsDead", Dead); }
            public BehaveResult TickGameBeginAction(Tree sender) { return Check("GameBegin", Begun); }
            public BehaveResult TickIdleAction(Tree sender) { Calls.Add("Idle"); return BehaveResult.Running; }
            public void ResetIdleAction(Tree sender) { Calls.Add("ResetIdle"); }
            public BehaveResult TickFollowAction(Tree sender) { Calls.Add("Follow"); return BehaveResult.Running; }
            public BehaveResult InitDeadAction(Tree sender) { Calls.Add("InitDead"); return BehaveResult.Success; }
            public BehaveResult TickDeadAction(Tree sender) { Calls.Add("Dead"); return BehaveResult.Running; }

            /// <summary>
            /// Generic handler: it logs "Unhandled" with the tree's active ID and fails, so any
            /// call that lands here shows up in the recorded sequence and breaks the expected
            /// arrays.
            /// </summary>
            public BehaveResult Tick(Tree sender) { Calls.Add("Unhandled " + sender.ActiveID); return BehaveResult.Failure; }
            public void Reset(Tree sender) { }
        }

        /// <summary>Ticks the tree the way the agents' pump does, returning the calls of that tick.</summary>
        static string[] Pump(Tree tree, RecordingAgent agent, out BehaveResult result)
        {
            // Clearing the log first keeps calls from earlier ticks out of the returned array.
            agent.Calls.Clear();
            result = tree.Tick();
            // The tree is reset only after a finished tick (Success or Failure). A Running action
            // is left in place, so the next tick can resume it instead of starting from the root.
            if (result != BehaveResult.Running)
            {
                tree.Reset();
            }
            return agent.Calls.ToArray();
        }

        [Fact]
        public void FollowTreeIdlesWhileHeldThenFollows()
        {
            RecordingAgent agent = new RecordingAgent { Hold = true };
            Tree tree = BLMiliBase.InstantiateTree(BLMiliBase.TreeType.Army_Follow, agent);
            BehaveResult result;

            Assert.Equal(new[] { "IsHold", "Idle" }, Pump(tree, agent, out result));
            Assert.Equal(BehaveResult.Running, result);
            // The second tick repeats the first exactly, so a held agent idles tick after tick.
            Assert.Equal(new[] { "IsHold", "Idle" }, Pump(tree, agent, out result));

            agent.Hold = false;
            // Once the hold is released, the idle action is reset before Follow starts. IsHold is
            // queried twice in this single tick, and the tick still ends Running.
            Assert.Equal(new[] { "IsHold", "ResetIdle", "IsHold", "Follow" }, Pump(tree, agent, out result));
            Assert.Equal(BehaveResult.Running, result);
        }

        [Fact]
        public void GateTreeWaitsForBattleIdlesAndDies()
        {
            RecordingAgent agent = new RecordingAgent();
            Tree tree = BLMiliBase.InstantiateTree(BLMiliBase.TreeType.Gate, agent);
            Assert.Equal(BLMiliBase.TreeType.Gate, BLMiliBase.Type(tree));
            BehaveResult result;

            // A failing GameBegin stops the live sequence before Idle; the death branch fails too.
            Assert.Equal(new[] { "IsDead", "GameBegin", "IsDead" }, Pump(tree, agent, out result));
            // This Failure makes Pump reset the tree, so the next tick starts from the first
            // IsDead check again.
            Assert.Equal(BehaveResult.Failure, result);

            agent.Begun = true;
            Assert.Equal(new[] { "IsDead", "GameBegin", "Idle" }, Pump(tree, agent, out result));
            Assert.Equal(BehaveResult.Running, result);

            agent.Dead = true;
            // Death in one tick: the running Idle is reset, then InitDead runs once before Dead
            // starts.
            Assert.Equal(new[] { "IsDead", "ResetIdle", "IsDead", "InitDead", "Dead" }, Pump(tree, agent, out result));
            // The following tick goes straight to the running Dead action. IsDead is not checked
            // again and InitDead does not repeat.
            Assert.Equal(new[] { "Dead" }, Pump(tree, agent, out result));
            Assert.Equal(BehaveResult.Running, result);
        }
    }
}
