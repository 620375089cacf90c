// Stand-in of the Unity engine: legacy Animation, clips, curves and particle systems; they animate nothing but keep their state and clock,
// and a playing clip raises its animation events (a message to the object's scripts) when its time passes them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default, Once, Loop, ClampForever }
    public enum PlayMode { StopSameLayer, StopAll }
    public enum QueueMode { CompleteOthers, PlayNow }

    public sealed class AnimationClip : Object
    {
        /// <summary>
        /// Settable here; in Unity, AnimationClip.length is read-only and derived from the clip's
        /// curves.
        /// </summary>
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 30f;
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
    }

    public sealed class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
        public string stringParameter { get; set; }
        public int intParameter { get; set; }
    }

    public sealed class AnimationState
    {
        internal AnimationState(string name, AnimationClip clip) { this.name = name; this.clip = clip; }

        public string name { get; set; }
        public AnimationClip clip { get; private set; }
        public bool enabled { get; set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; }
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
    }

    /// <summary>Plays clips on the stand-in clock: a clip that does not loop stops after its length.</summary>
    public sealed class Animation : Behaviour, IEnumerable
    {
        List<AnimationState> m_States = new List<AnimationState>();
        AnimationClip m_Clip;

        public AnimationClip clip { get { return m_Clip; } set { m_Clip = value; if (value != null && !m_States.Any(s => s.name == value.name)) AddClip(value, value.name); } }
        public WrapMode wrapMode { get; set; }
        public bool playAutomatically { get; set; } = true;
        public bool isPlaying { get { Tick(); return m_States.Any(s => s.enabled); } }

        /// <summary>The state of a clip; on a placeholder a clip asked for by name is there, of zero length (a layout gives more).</summary>
        public AnimationState this[string name]
        {
            get
            {
                AnimationState st = m_States.FirstOrDefault(s => s.name == name);
                if (st == null && name != null && gameObject != null && gameObject.m_Placeholder)
                {
                    AddClip(new AnimationClip { name = name, length = 0f }, name);
                    st = m_States.Last();
                }
                return st;
            }
        }

        public IEnumerator GetEnumerator() { return m_States.ToList().GetEnumerator(); }

        public void AddClip(AnimationClip clip, string newName)
        {
            m_States.RemoveAll(s => s.name == newName);
            m_States.Add(new AnimationState(newName, clip));
        }
        public AnimationClip GetClip(string name) { return this[name]?.clip; }

        float m_LastTick = -1f;

        void Tick()
        {
            float now = Time.time;
            if (m_LastTick < 0f) { m_LastTick = now; return; }
            float dt = now - m_LastTick;
            m_LastTick = now;
            if (dt <= 0f) return;
            foreach (AnimationState s in m_States.ToList())
            {
                if (!s.enabled) continue;
                float before = s.time;
                s.time += dt * s.speed;
                WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
                // A clip held at its end stays playing, unless it has no length (a placeholder's clip nobody laid out).
                bool ends = (w == WrapMode.Default || w == WrapMode.Once || (w == WrapMode.ClampForever && s.length == 0f)) && s.time >= s.length;
                RaiseEvents(s, before, ends ? Math.Max(s.time, s.length) : s.time);
                if (ends) { s.enabled = false; s.time = 0f; }
            }
        }

        /// <summary>Sends the clip's events whose time lies in (from, to] (from 0 on, when the clip has just started).</summary>
        void RaiseEvents(AnimationState s, float from, float to)
        {
            if (s.clip == null || s.clip.events.Length == 0 || gameObject == null) return;
            foreach (AnimationEvent e in s.clip.events)
                if ((e.time > from || (from == 0f && e.time == 0f)) && e.time <= to && !string.IsNullOrEmpty(e.functionName))
                    gameObject.SendMessage(e.functionName, string.IsNullOrEmpty(e.stringParameter) ? null : e.stringParameter, SendMessageOptions.DontRequireReceiver);
        }

        static readonly List<Animation> s_WithEvents = new List<Animation>();

        /// <summary>Each frame, the clock moves for the animations playing a clip with events, so the events come on time.</summary>
        internal static void TickEvents()
        {
            foreach (Animation a in s_WithEvents.ToList())
            {
                if (a.m_Destroyed || a.gameObject == null) { s_WithEvents.Remove(a); continue; }
                a.Tick();
                if (!a.m_States.Any(s => s.enabled && s.clip != null && s.clip.events.Length > 0)) s_WithEvents.Remove(a);
            }
        }

        public bool Play() { return m_Clip != null && Play(m_Clip.name, PlayMode.StopSameLayer); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

        public bool Play(string animation, PlayMode mode)
        {
            Tick();
            AnimationState st = this[animation];
            if (st == null) return false;
            foreach (AnimationState s in m_States)
                if (s != st && (mode == PlayMode.StopAll || s.layer == st.layer)) { s.enabled = false; s.time = 0f; }
            st.enabled = true; st.weight = 1f;
            if (st.time >= st.length) st.time = 0f;
            if (st.clip != null && st.clip.events.Length > 0 && !s_WithEvents.Contains(this)) s_WithEvents.Add(this);
            return true;
        }

        /// <summary>
        /// Both overloads start the clip at once; Unity blends to it over fadeLength (0.3 s by
        /// default), which this stub ignores.
        /// </summary>
        public void CrossFade(string animation) { Play(animation, PlayMode.StopSameLayer); }
        public void CrossFade(string animation, float fadeLength) { Play(animation, PlayMode.StopSameLayer); }

        /// <summary>
        /// Plays immediately, whatever queue says, and returns the clip's own state; Unity, with
        /// CompleteOthers, waits for the other clips to finish and returns a new, duplicated state.
        /// </summary>
        public AnimationState PlayQueued(string animation, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer)
        {
            Play(animation, mode);
            return this[animation];
        }

        public AnimationState CrossFadeQueued(string animation, float fadeLength = 0.3f, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer)
        {
            return PlayQueued(animation, queue, mode);
        }

        public bool IsPlaying(string name) { Tick(); AnimationState s = this[name]; return s != null && s.enabled; }
        public void Stop() { foreach (AnimationState s in m_States) { s.enabled = false; s.time = 0f; } }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }
        /// <summary>
        /// Empty in this stub; Unity's Sample applies the current states to the object once.
        /// </summary>
        public void Sample() { }
        public void Rewind() { foreach (AnimationState s in m_States) s.time = 0f; }
    }

    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    [Serializable]
    public sealed class AnimationCurve
    {
        public Keyframe[] keys = new Keyframe[0];

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }

        /// <summary>Cubic Hermite between keys, with their tangents; clamped at the ends.</summary>
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            if (time >= keys[keys.Length - 1].time) return keys[keys.Length - 1].value;
            int i = 1;
            while (keys[i].time < time) i++;
            Keyframe a = keys[i - 1], b = keys[i];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
            return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * dt * b.inTangent;
        }
    }

    /// <summary>Emits nothing; it keeps whether it plays and since when.</summary>
    public sealed class ParticleSystem : Component
    {
        bool m_Playing;
        float m_Started;

        public void Play() { m_Playing = true; m_Started = Time.time; }
        /// <summary>
        /// Unlike Unity, where Clear only removes particles and leaves the system playing, this
        /// stub marks the system as not playing.
        /// </summary>
        public void Clear() { m_Playing = false; }
        /// <summary>
        /// Only moves the start time back by t; Unity also pauses the system after simulating,
        /// while this stub ignores withChildren and leaves the playing flag as it is.
        /// </summary>
        public void Simulate(float t, bool withChildren, bool restart) { if (restart) m_Started = Time.time; m_Started -= t; }
    }
}
