// Stand-in of the Unity engine: Component, Behaviour and MonoBehaviour (lifecycle, coroutines).
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject?.transform; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public NetworkView networkView { get { return GetComponent<NetworkView>(); } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            // Destroying a Transform here destroys its whole GameObject, unlike Unity, which
            // refuses to destroy a Transform component and logs an error instead.
            if (this is Transform) { m_GameObject?.DestroyNow(); return; }
            DestroyComponent(m_GameObject != null && m_GameObject.activeInHierarchy);
        }

        internal virtual void DestroyComponent(bool wasActive)
        {
            m_Destroyed = true;
            m_GameObject?.m_Components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb) mb.EnabledChanged(value);
            }
        }

        public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }

        internal bool enabledRaw { get { return m_Enabled; } set { m_Enabled = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Started, m_OnEnableCalled;

        // ---- lifecycle (driven by PlayerLoop) ----
        internal void DoAwakeAndEnable()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                PlayerLoop.Register(this);
                PlayerLoop.CallLifecycle(this, "Awake");
                if (m_Destroyed) return;
            }
            if (enabledRaw && !m_OnEnableCalled && m_GameObject.activeInHierarchy)
            {
                m_OnEnableCalled = true;
                PlayerLoop.CallLifecycle(this, "OnEnable");
            }
        }

        internal void DoDisable()
        {
            if (!m_OnEnableCalled) return;
            m_OnEnableCalled = false;
            PlayerLoop.CallLifecycle(this, "OnDisable");
        }

        internal void EnabledChanged(bool value)
        {
            if (m_GameObject == null || !m_GameObject.m_InScene || !m_GameObject.activeInHierarchy) return;
            if (value) DoAwakeAndEnable(); else DoDisable();
        }

        internal override void DestroyComponent(bool wasActive)
        {
            if (m_Destroyed) return;
            if (wasActive) DoDisable();
            PlayerLoop.StopCoroutines(this);
            if (m_Awoken) PlayerLoop.CallLifecycle(this, "OnDestroy");
            base.DestroyComponent(wasActive);
            PlayerLoop.Unregister(this);
        }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine); }
        public void StopCoroutine(IEnumerator routine) { PlayerLoop.StopCoroutine(this, routine); }
        public void StopCoroutine(Coroutine routine) { PlayerLoop.Stop(routine); }
    }
}
