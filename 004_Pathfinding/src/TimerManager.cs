using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named timers, driven once per frame by this component. A timer counts game time (Time.deltaTime,
/// so it stops while Time.timeScale is 0) or real time (AddRealTimer*, Time.unscaledDeltaTime), each
/// multiplied by its own scale. Adding a timer under a name already in use replaces the old one. A
/// timer whose handler belongs to a destroyed Unity object is dropped without firing. A repeating
/// timer fires at most once per frame.
/// </summary>
public class TimerManager : MonoBehaviour
{
    public delegate void TimerManagerHandler();

    public class Timer
    {
        private string m_Name;
        private float m_Interval;
        private bool m_IsRepeat;
        private bool m_IsRealTime;
        private float m_Elapsed = 0f;
        private float m_Scale = 1f;
        private bool m_IsPaused = false;
        private bool m_IsDestroyed = false;
        private TimerManagerHandler m_Handler;
        private CommonObjectDelegate m_ArgsHandler;
        private object[] m_Args;

        public Timer(string name, float interval, bool isRepeat, bool isRealTime, TimerManagerHandler handler, CommonObjectDelegate argsHandler, object[] args)
        {
            m_Name = name;
            m_Interval = interval;
            m_IsRepeat = isRepeat;
            m_IsRealTime = isRealTime;
            m_Handler = handler;
            m_ArgsHandler = argsHandler;
            m_Args = args;
        }

        public string Name
        {
            get { return m_Name; }
        }

        /// <summary>
        /// The object whose method the timer calls, or null for a static method.
        /// </summary>
        public object Target
        {
            get { return m_Handler != null ? m_Handler.Target : m_ArgsHandler.Target; }
        }

        public bool IsPaused
        {
            get { return m_IsPaused; }
        }

        public bool IsDestroyed
        {
            get { return m_IsDestroyed; }
        }

        /// <summary>
        /// Speed of the timer: 2 makes it fire in half the time.
        /// </summary>
        public void SetScale(float scale)
        {
            m_Scale = scale;
        }

        public void SetPaused(bool isPaused)
        {
            m_IsPaused = isPaused;
        }

        public void Destroy()
        {
            m_IsDestroyed = true;
        }

        /// <summary>
        /// True when the handler's owner is a Unity object that has been destroyed.
        /// </summary>
        public bool IsTargetDestroyed()
        {
            Object unityTarget = Target as Object;
            return !ReferenceEquals(unityTarget, null) && unityTarget == null;
        }

        /// <summary>
        /// Advances the timer by one frame and tells whether it is due.
        /// </summary>
        public bool Advance(float deltaTime, float realDeltaTime)
        {
            if (m_IsPaused || m_IsDestroyed)
            {
                return false;
            }
            m_Elapsed += (m_IsRealTime ? realDeltaTime : deltaTime) * m_Scale;
            if (m_Elapsed < m_Interval)
            {
                return false;
            }
            if (m_IsRepeat)
            {
                // Keeps the phase of the interval; a backlog longer than one interval is dropped.
                m_Elapsed = m_Interval > 0f ? (m_Elapsed - m_Interval) % m_Interval : 0f;
            }
            else
            {
                m_IsDestroyed = true;
            }
            return true;
        }

        public void Fire()
        {
            if (m_Handler != null)
            {
                m_Handler();
            }
            else
            {
                m_ArgsHandler(m_Args);
            }
        }
    }

    private static TimerManager m_Instance = null;
    public static TimerManager Instance
    {
        get
        {
            // A destroyed manager compares equal to null, so a new host is made after a reset.
            if (m_Instance == null)
            {
                GameObject host = new GameObject("TimerManager");
                DontDestroyOnLoad(host);
                m_Instance = host.AddComponent<TimerManager>();
            }
            return m_Instance;
        }
    }

    private Dictionary<string, Timer> m_TimerDic = new Dictionary<string, Timer>();
    private List<Timer> m_UpdateList = new List<Timer>();

    void Awake()
    {
        m_Instance = this;
    }

    void Update()
    {
        float deltaTime = Time.deltaTime;
        float realDeltaTime = Time.unscaledDeltaTime;
        // Handlers may add or destroy timers; a timer added during this pass starts next frame and
        // one destroyed during it does not fire.
        m_UpdateList.Clear();
        m_UpdateList.AddRange(m_TimerDic.Values);
        for (int i = 0; i < m_UpdateList.Count; i++)
        {
            Timer timer = m_UpdateList[i];
            if (timer.IsDestroyed)
            {
                continue;
            }
            if (timer.IsTargetDestroyed())
            {
                Remove(timer);
                continue;
            }
            if (timer.Advance(deltaTime, realDeltaTime))
            {
                // A one-shot timer leaves the table before its handler runs, so the handler may
                // add a new timer under the same name.
                if (timer.IsDestroyed)
                {
                    Remove(timer);
                }
                timer.Fire();
            }
        }
        m_UpdateList.Clear();
    }

    public Timer AddTimer(string name, float time, TimerManagerHandler handler)
    {
        return Add(new Timer(name, time, false, false, handler, null, null));
    }

    public Timer AddTimer(string name, float time, CommonObjectDelegate handler, params object[] args)
    {
        return Add(new Timer(name, time, false, false, null, handler, args));
    }

    public Timer AddTimerRepeat(string name, float time, TimerManagerHandler handler)
    {
        return Add(new Timer(name, time, true, false, handler, null, null));
    }

    public Timer AddTimerRepeat(string name, float time, CommonObjectDelegate handler, params object[] args)
    {
        return Add(new Timer(name, time, true, false, null, handler, args));
    }

    public Timer AddRealTimer(string name, float time, TimerManagerHandler handler)
    {
        return Add(new Timer(name, time, false, true, handler, null, null));
    }

    public Timer AddRealTimer(string name, float time, CommonObjectDelegate handler, params object[] args)
    {
        return Add(new Timer(name, time, false, true, null, handler, args));
    }

    public Timer AddRealTimerRepeat(string name, float time, TimerManagerHandler handler)
    {
        return Add(new Timer(name, time, true, true, handler, null, null));
    }

    public Timer AddRealTimerRepeat(string name, float time, CommonObjectDelegate handler, params object[] args)
    {
        return Add(new Timer(name, time, true, true, null, handler, args));
    }

    public Timer GetTimer(string name)
    {
        Timer timer = null;
        m_TimerDic.TryGetValue(name, out timer);
        return timer;
    }

    public void Destroy(string name)
    {
        Timer timer = GetTimer(name);
        if (timer != null)
        {
            Remove(timer);
        }
    }

    /// <summary>
    /// Destroys every timer whose handler is a method of target.
    /// </summary>
    public void DestroyByTarget(object target)
    {
        List<Timer> timers = new List<Timer>(m_TimerDic.Values);
        for (int i = 0; i < timers.Count; i++)
        {
            if (timers[i].Target == target)
            {
                Remove(timers[i]);
            }
        }
    }

    public void ClearTimerWithPrefix(string prefix)
    {
        List<Timer> timers = new List<Timer>(m_TimerDic.Values);
        for (int i = 0; i < timers.Count; i++)
        {
            if (timers[i].Name.StartsWith(prefix))
            {
                Remove(timers[i]);
            }
        }
    }

    public void Paused(string name, bool isPaused)
    {
        Timer timer = GetTimer(name);
        if (timer != null)
        {
            timer.SetPaused(isPaused);
        }
    }

    public void SetScale(string name, float scale)
    {
        Timer timer = GetTimer(name);
        if (timer != null)
        {
            timer.SetScale(scale);
        }
    }

    private Timer Add(Timer timer)
    {
        Destroy(timer.Name);
        m_TimerDic.Add(timer.Name, timer);
        return timer;
    }

    private void Remove(Timer timer)
    {
        timer.Destroy();
        Timer current = null;
        if (m_TimerDic.TryGetValue(timer.Name, out current) && current == timer)
        {
            m_TimerDic.Remove(timer.Name);
        }
    }
}
