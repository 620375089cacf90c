/*
 * Checks TimerManager's one-shot, repeating, real-time and owner-bound timers, and
 * LogicEventDispatcher's listeners, by running PlayerLoop frames. Frames step time by a fixed
 * amount: 7 frames reach 0.233 s and 8 reach 0.267 s, so one frame is about 1/30 s. Timers are
 * keyed by name, which lets a test look one up with GetTimer or drop it with Destroy.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// TimerManager and LogicEventDispatcher. The stand-in engine is global, so these tests share
    /// the "Engine" collection and do not run beside other engine tests.
    /// </summary>
    [Collection("Engine")]
    public class FrameworkTests
    {
        /// <summary>A component whose method a timer calls.</summary>
        class Counter : MonoBehaviour
        {
            /// <summary>
            /// Count is read to show that Tick never ran once the owner was destroyed.
            /// </summary>
            public int Count;
            public void Tick() { Count++; }
        }

        public FrameworkTests()
        {
            // xUnit builds a new instance for each test, so every test starts from a reset loop.
            PlayerLoop.Reset();
        }

        [Fact]
        public void TimerFiresOnceAtItsTime()
        {
            int fired = 0;
            int realFired = 0;
            // 0.25 s falls between frame 7 (0.233 s) and frame 8 (0.267 s), so both timers fire on
            // frame 8.
            TimerManager.Instance.AddTimer("game", 0.25f, () => fired++);
            TimerManager.Instance.AddRealTimer("real", 0.25f, () => realFired++);

            PlayerLoop.RunFrames(7);                     // 0.233 s
            Assert.Equal(0, fired);
            PlayerLoop.RunFrames(1);                     // 0.267 s
            Assert.Equal(1, fired);
            Assert.Equal(1, realFired);
            PlayerLoop.RunFrames(30);
            Assert.Equal(1, fired);
            // A one-shot timer that has fired is removed, so GetTimer returns null for its name.
            Assert.Null(TimerManager.Instance.GetTimer("game"));

            // Game time stands still at time scale 0; real time goes on.
            Time.timeScale = 0f;
            TimerManager.Instance.AddTimer("game", 0.1f, () => fired++);
            TimerManager.Instance.AddRealTimer("real", 0.1f, () => realFired++);
            PlayerLoop.RunFrames(10);
            Assert.Equal(1, fired);
            // Ten frames, about 0.33 s, pass the real timer's 0.1 s, while the game timer sees no
            // time at scale 0 and fired stays at 1.
            Assert.Equal(2, realFired);
            Time.timeScale = 1f;
        }

        [Fact]
        public void RepeatTimerRepeatsUntilDestroyed()
        {
            List<object> args = new List<object>();
            // The extra argument reaches the callback as a[0] on each firing.
            TimerManager.Instance.AddTimerRepeat("repeat", 0.09f, a => args.Add(a[0]), "arg");

            PlayerLoop.RunFrames(30);                    // 1 s: fires at 0.09, 0.18, ... 0.99
            // 11 × 0.09 = 0.99 s fits in the 30 frames, and a twelfth firing at 1.08 s would not,
            // hence 11.
            Assert.Equal(11, args.Count);
            Assert.All(args, a => Assert.Equal("arg", a));

            TimerManager.Instance.Destroy("repeat");
            PlayerLoop.RunFrames(30);
            Assert.Equal(11, args.Count);
        }

        [Fact]
        public void TimerDiesWithItsTarget()
        {
            Counter counter = new GameObject("counter").AddComponent<Counter>();
            TimerManager.Instance.AddTimer("owned", 0.2f, counter.Tick);
            Object.Destroy(counter.gameObject);
            PlayerLoop.RunFrames(10);
            Assert.Equal(0, counter.Count);
            Assert.Null(TimerManager.Instance.GetTimer("owned"));

            // DestroyByTarget drops every timer of an object that is not a Unity object as well.
            List<int> calls = new List<int>();
            TimerManager.TimerManagerHandler handler = () => calls.Add(1);
            TimerManager.Instance.AddRealTimerRepeat("a", 0.05f, handler);
            TimerManager.Instance.AddRealTimer("b", 0.05f, handler);
            // Both timers share one delegate, so handler.Target, its closure object, is the same
            // for both and one call drops them both.
            TimerManager.Instance.DestroyByTarget(handler.Target);
            PlayerLoop.RunFrames(10);
            Assert.Empty(calls);
        }

        [Fact]
        public void EventsReachListenersUntilRemoved()
        {
            List<EventPackage> first = new List<EventPackage>();
            List<EventPackage> second = new List<EventPackage>();
            LogicEventHandler secondHandler = p => second.Add(p);
            LogicEventHandler firstHandler = p => first.Add(p);
            LogicEventDispatcher.Instance.AddListener(LogicEventType.GuideEvent, firstHandler);
            LogicEventDispatcher.Instance.AddListener(LogicEventType.GuideEvent, secondHandler);

            // The extra arguments arrive in EventPackage.EventObject as one array.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnViewShow", 7);
            Assert.Single(first);
            Assert.Single(second);
            Assert.Equal(LogicEventType.GuideEvent, first[0].EventType);
            Assert.Equal(new object[] { "OnViewShow", 7 }, first[0].EventObject);

            LogicEventDispatcher.Instance.RemoveListener(LogicEventType.GuideEvent, secondHandler);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "again");
            Assert.Equal(2, first.Count);
            Assert.Single(second);

            // A listener removed by an earlier one while the event is sent is not called for it.
            LogicEventHandler removing = p => LogicEventDispatcher.Instance.RemoveListener(LogicEventType.GuideEvent, firstHandler);
            // The order is removing, then firstHandler. The second send finds firstHandler already
            // gone, so first stays at 2.
            LogicEventDispatcher.Instance.RemoveListener(LogicEventType.GuideEvent, firstHandler);
            LogicEventDispatcher.Instance.AddListener(LogicEventType.GuideEvent, removing);
            LogicEventDispatcher.Instance.AddListener(LogicEventType.GuideEvent, firstHandler);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent);
            Assert.Equal(2, first.Count);
            // With firstHandler, secondHandler and removing all removed, none of this test's
            // handlers stay on GuideEvent.
            LogicEventDispatcher.Instance.RemoveListener(LogicEventType.GuideEvent, removing);
        }
    }
}
