// Stand-in of the Unity engine: the frame loop (lifecycle calls, coroutines, deferred Destroy) and Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Drives the stand-in engine: each Step() is one frame of a fixed length, so runs repeat exactly.</summary>
    public static class PlayerLoop
    {
        /// <summary>Length of one frame in seconds (unscaled).</summary>
        public static float FrameTime = 1f / 30f;

        /// <summary>Exceptions thrown by game callbacks; like the engine, the loop logs them and goes on.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();
        static readonly List<Action> s_EndOfFrame = new List<Action>();
        static readonly List<AsyncOperation> s_Operations = new List<AsyncOperation>();
        static int s_PhaseSerial;

        // ---------------- frame ----------------
        public static void RunFrames(int n) { for (int i = 0; i < n; i++) Step(); }

        public static void Step()
        {
            Time.Advance(FrameTime);
            Input.BeginFrame();
            s_Operations.RemoveAll(op => op.isDone);

            foreach (MonoBehaviour mb in Snapshot())
                if (Runnable(mb) && !mb.m_Started) { mb.m_Started = true; CallLifecycle(mb, "Start"); }

            // FixedUpdate runs exactly once per Step whatever fixedDeltaTime holds, unlike Unity,
            // which runs it as many times as whole fixed steps fit into the elapsed time, possibly
            // none in a short frame.
            foreach (MonoBehaviour mb in Snapshot()) if (Runnable(mb) && mb.m_Started) CallLifecycle(mb, "FixedUpdate");
            ResumeCoroutines(Coroutine.Kind.FixedUpdate);

            foreach (MonoBehaviour mb in Snapshot()) if (Runnable(mb) && mb.m_Started) CallLifecycle(mb, "Update");

            NavMeshAgent.MoveAll(Time.deltaTime);
            Animation.TickEvents();
            ResumeCoroutines(Coroutine.Kind.Frame);

            foreach (MonoBehaviour mb in Snapshot()) if (Runnable(mb) && mb.m_Started) CallLifecycle(mb, "LateUpdate");

            ResumeCoroutines(Coroutine.Kind.EndOfFrame);
            Action[] end = s_EndOfFrame.ToArray();
            s_EndOfFrame.Clear();
            foreach (Action a in end) Guard(a);
            ProcessDestroyQueue();
        }

        /// <summary>Destroys every object, stops all coroutines, and sets the clock back to zero (for tests).</summary>
        public static void Reset()
        {
            // An OnDestroy may make an object (a singleton's host) while the scene is torn down: it is destroyed in a next pass.
            for (int pass = 0; pass < 3 && GameObject.SceneObjects().Any(); pass++)
                foreach (GameObject go in GameObject.SceneObjects().ToArray())
                    if (go.transform.parent == null) Guard(() => go.DestroyNow());
            GameObject.ClearScene();
            s_Behaviours.Clear(); s_Coroutines.Clear(); s_DestroyQueue.Clear(); s_EndOfFrame.Clear(); s_Operations.Clear();
            Exceptions.Clear();
            Time.ResetClock();
            Random.InitState(0);
            Input.ResetState();
            Camera.ResetCameras();
            Resources.ClearCache();
            PlayerPrefs.Reload();
        }

        internal static void AtEndOfFrame(Action a) { s_EndOfFrame.Add(a); }

        /// <summary>Completes the operation at the start of its frame even if nobody asks it.</summary>
        internal static void Track(AsyncOperation op) { s_Operations.Add(op); }

        static List<MonoBehaviour> Snapshot() { return s_Behaviours.ToList(); }

        static bool Runnable(MonoBehaviour mb) { return !mb.m_Destroyed && mb.enabledRaw && mb.m_GameObject != null && mb.m_GameObject.activeInHierarchy; }

        internal static void Register(MonoBehaviour mb) { if (mb.m_GameObject.m_InScene) s_Behaviours.Add(mb); }
        internal static void Unregister(MonoBehaviour mb) { s_Behaviours.Remove(mb); }

        // ---------------- destroy ----------------
        internal static void QueueDestroy(Object obj)
        {
            if (obj.m_DestroyQueued) return;
            obj.m_DestroyQueued = true;
            s_DestroyQueue.Add(obj);
        }

        static void ProcessDestroyQueue()
        {
            Object[] due = s_DestroyQueue.ToArray();
            s_DestroyQueue.Clear();
            foreach (Object o in due)
                if (Object.IsAlive(o)) Guard(() => o.DestroyNow());
        }

        // ---------------- reflection calls ----------------
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            if (s_Methods.TryGetValue(key, out MethodInfo m)) return m;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(flags).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount && !x.IsGenericMethodDefinition);
            return s_Methods[key] = m;
        }

        internal static void CallLifecycle(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 0);
            if (m == null) return;
            object result = Invoke(m, mb, null);
            if (result is IEnumerator e && !mb.m_Destroyed) StartCoroutine(mb, e);
        }

        /// <summary>Calls a method by name with the value, or with no argument; tells whether it exists.</summary>
        internal static bool CallMessage(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = value != null ? FindMethod(mb.GetType(), name, 1) ?? FindMethod(mb.GetType(), name, 0)
                                         : FindMethod(mb.GetType(), name, 0) ?? FindMethod(mb.GetType(), name, 1);
            if (m == null) return false;
            object r = Invoke(m, mb, m.GetParameters().Length == 0 ? null : new[] { value });
            if (r is IEnumerator e && !mb.m_Destroyed) StartCoroutine(mb, e);
            return true;
        }

        static object Invoke(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException ?? e); return null; }
            catch (ArgumentException e) { Report(e); return null; }
        }

        static void Guard(Action a)
        {
            try { a(); } catch (Exception e) { Report(e); }
        }

        static void Report(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogException(e);
        }

        // ---------------- coroutines ----------------
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(owner, routine);
            s_Coroutines.Add(c);
            Run(c);
            return c;
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in s_Coroutines.Where(c => c.Owner == owner && (c.Root == routine || c.Stack.Contains(routine))).ToList()) Stop(c);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_Coroutines.Where(c => c.Owner == owner).ToList()) Stop(c);
        }

        internal static void Stop(Coroutine c) { c.Done = true; s_Coroutines.Remove(c); }

        static void ResumeCoroutines(Coroutine.Kind phase)
        {
            int serial = ++s_PhaseSerial;
            foreach (Coroutine c in s_Coroutines.ToList())
            {
                if (c.Done || !Ready(c, phase, serial)) continue;
                Run(c);
            }
        }

        static bool Ready(Coroutine c, Coroutine.Kind phase, int serial)
        {
            if (c.Serial >= serial) return false;
            switch (c.WaitKind)
            {
                case Coroutine.Kind.Frame: return phase == Coroutine.Kind.Frame && Time.frameCount > c.YieldFrame;
                case Coroutine.Kind.Seconds: return phase == Coroutine.Kind.Frame && Time.frameCount > c.YieldFrame && Time.s_Time + 1e-9 >= c.Until;
                case Coroutine.Kind.FixedUpdate: return phase == Coroutine.Kind.FixedUpdate;
                case Coroutine.Kind.EndOfFrame: return phase == Coroutine.Kind.EndOfFrame;
                case Coroutine.Kind.Other: return phase == Coroutine.Kind.Frame && c.Other.IsDone();
                default: return false;
            }
        }

        static void Run(Coroutine c)
        {
            while (!c.Done)
            {
                if (c.Owner.m_Destroyed) { Stop(c); return; }
                IEnumerator top = c.Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Report(e); Stop(c); return; }
                if (c.Done) return;
                if (!moved)
                {
                    c.Stack.Pop();
                    if (c.Stack.Count == 0) { Stop(c); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.Stack.Push(nested); continue; }
                c.SetWait(y, s_PhaseSerial);
                return;
            }
        }

        /// <summary>Sends an engine message (e.g. OnServerInitialized) to every active behaviour.</summary>
        internal static void Broadcast(string message, object value = null)
        {
            foreach (MonoBehaviour mb in Snapshot()) if (Runnable(mb)) CallMessage(mb, message, value);
        }
    }

    /// <summary>Something a coroutine can wait on until it is done (WWW, AsyncOperation, Coroutine).</summary>
    internal interface IYieldWaitable { bool IsDone(); }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction, IYieldWaitable
    {
        internal enum Kind { Frame, Seconds, FixedUpdate, EndOfFrame, Other }

        internal readonly MonoBehaviour Owner;
        internal readonly IEnumerator Root;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal bool Done;
        internal Kind WaitKind;
        internal int YieldFrame, Serial;
        internal double Until;
        internal IYieldWaitable Other;

        internal Coroutine(MonoBehaviour owner, IEnumerator root)
        {
            Owner = owner; Root = root;
            Stack.Push(root);
        }

        bool IYieldWaitable.IsDone() { return Done; }

        internal void SetWait(object y, int serial)
        {
            YieldFrame = Time.frameCount; Serial = serial; Other = null;
            switch (y)
            {
                case WaitForSeconds w: WaitKind = Kind.Seconds; Until = Time.s_Time + w.m_Seconds; break;
                case WaitForFixedUpdate _: WaitKind = Kind.FixedUpdate; break;
                case WaitForEndOfFrame _: WaitKind = Kind.EndOfFrame; break;
                case IYieldWaitable w: WaitKind = Kind.Other; Other = w; break;
                default: WaitKind = Kind.Frame; break;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>The stand-in clock: it moves only when PlayerLoop steps a frame.</summary>
    public static class Time
    {
        internal static double s_Time, s_Unscaled;
        static float s_Delta, s_UnscaledDelta;

        internal static void Advance(float frame)
        {
            frameCount++;
            s_UnscaledDelta = frame;
            s_Delta = frame * timeScale;
            s_Unscaled += frame;
            s_Time += s_Delta;
        }

        internal static void ResetClock()
        {
            s_Time = s_Unscaled = 0; s_Delta = s_UnscaledDelta = 0f;
            frameCount = 0; timeScale = 1f;
        }

        /// <summary>
        /// This gives the frame's scaled step even when read inside FixedUpdate, unlike Unity,
        /// which returns fixedDeltaTime there.
        /// </summary>
        public static float deltaTime { get { return s_Delta; } }
        public static float unscaledDeltaTime { get { return s_UnscaledDelta; } }
        public static float time { get { return (float)s_Time; } }
        public static float unscaledTime { get { return (float)s_Unscaled; } }
        /// <summary>
        /// This is the sum of stepped frame lengths, not wall-clock time as in Unity, so it stands
        /// still between Steps and ignores how long a frame really took.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)s_Unscaled; } }
        /// <summary>
        /// This equals time here, while in Unity it is the time at which the latest fixed step
        /// began.
        /// </summary>
        public static float fixedTime { get { return (float)s_Time; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
    }
}
