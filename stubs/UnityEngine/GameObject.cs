// Stand-in of the Unity engine: GameObject with a real hierarchy, active state, components and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { DontRequireReceiver }

    public sealed class GameObject : Object
    {
        static readonly List<GameObject> s_Scene = new List<GameObject>();

        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_InScene;       // false for assets (loaded prefabs), which get no lifecycle calls
        internal bool m_Placeholder;   // made for an asset the repository does not hold: lenient Find/GetComponent
        internal bool m_DontDestroy;
        HashSet<Type> m_AutoAdded;
        Transform m_Transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_InScene = inScene;
            if (inScene) s_Scene.Add(this);
            m_Transform = new Transform();
            AttachComponent(m_Transform);
        }

        internal static IEnumerable<GameObject> SceneObjects() { return s_Scene.Where(g => !g.m_Destroyed).ToList(); }
        internal static void ClearScene() { s_Scene.Clear(); }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.gameObject.m_ActiveSelf) return false;
                return !m_Destroyed;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool wasActive = activeInHierarchy;
            m_ActiveSelf = value;
            bool nowActive = activeInHierarchy;
            if (wasActive != nowActive) m_Transform.HierarchyActiveChanged(nowActive);
        }

        // ---- components ----
        internal void AttachComponent(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return m_Transform;
            return AddComponent(componentType, false);
        }

        /// <summary>A component the code adds keeps its defaults, as in the engine; one that a placeholder's prefab
        /// would hold (its first GetComponent) also gets its serialized fields wired, before Awake, and is awake even on
        /// an object made inactive since, as the prefab's component woke when the prefab was instantiated.</summary>
        Component AddComponent(Type componentType, bool wire)
        {
            var c = (Component)Activator.CreateInstance(componentType, true);
            AttachComponent(c);
            if (wire) WirePlaceholderFields(c);
            if (c is MonoBehaviour mb && m_InScene && (activeInHierarchy || wire)) mb.DoAwakeAndEnable();
            return c;
        }

        static int s_WireDepth;

        /// <summary>
        /// A game script on a placeholder gets what its prefab would have wired: each unset GameObject or component
        /// field that the engine serializes points at a placeholder child named after the field; unset lists and arrays
        /// are empty, as the engine loads them. An NGUI component gets its widgets and bars wired the same way (a scroll
        /// view's scroll bars, a progress bar's foreground); what NGUI finds or defaults itself stays unset.
        /// </summary>
        void WirePlaceholderFields(Component c)
        {
            bool ngui = c.GetType().Assembly == typeof(GameObject).Assembly;
            if ((ngui && c.GetType().Namespace != null) || s_WireDepth > 2) return;
            s_WireDepth++;
            try
            {
                foreach (var f in c.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), true)) || f.IsNotSerialized || f.GetValue(c) != null) continue;
                    // A field NGUI declares (also one a game subclass inherits, e.g. UIPlayTween.tweenTarget) follows NGUI's rule.
                    bool nguiField = f.DeclaringType.Assembly == typeof(GameObject).Assembly;
                    if (nguiField && !(typeof(UIWidget).IsAssignableFrom(f.FieldType) || typeof(UIProgressBar).IsAssignableFrom(f.FieldType))) continue;
                    // NGUI's own references are made beside the hierarchy, so the children the game enumerates stay as the prefab's.
                    GameObject target = nguiField ? new GameObject(f.Name, m_InScene) { m_Placeholder = true, layer = layer } : m_Transform.Find(f.Name).gameObject;
                    if (f.FieldType == typeof(GameObject)) f.SetValue(c, target);
                    else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract) f.SetValue(c, target.GetComponent(f.FieldType));
                    else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
                }
            }
            finally { s_WireDepth--; }
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            if (m_Placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                if (m_AutoAdded == null) m_AutoAdded = new HashSet<Type>();
                if (m_AutoAdded.Add(type)) return AddComponent(type, true);
            }
            return null;
        }

        public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }
        public Component[] GetComponents(Type type) { return m_Components.Where(c => !c.m_Destroyed && type.IsInstanceOfType(c)).ToArray(); }

        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (Transform t in m_Transform.AllInHierarchy())
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren(typeof(T), false).Cast<T>().ToArray(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var list = new List<Component>();
            foreach (Transform t in m_Transform.AllInHierarchy())
                if (includeInactive || t.gameObject.activeInHierarchy) list.AddRange(t.gameObject.GetComponents(type));
            return list.ToArray();
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        public Component GetComponentInParent(Type type)
        {
            // A component already on the object or up the chain wins, as the prefab would hold it there; only when
            // there is none does a placeholder make one on first lookup.
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                Component c = t.gameObject.GetComponents(type).FirstOrDefault();
                if (c != null) return c;
            }
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        /// <summary>Calls the method of that name (with the value, or with no argument) on every script of the object.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            foreach (Component c in m_Components.ToArray())
                if (c is MonoBehaviour mb && !c.m_Destroyed) PlayerLoop.CallMessage(mb, methodName, value);
        }

        // ---- lookups ----
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name.StartsWith("/");
            string path = name.TrimStart('/');
            string first = path.Split('/')[0];
            string rest = path.Length > first.Length ? path.Substring(first.Length + 1) : null;
            foreach (GameObject go in SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (rest == null)
                {
                    if (go.name == first && (!rooted || go.transform.parent == null)) return go;
                }
                else if (go.name == first && (!rooted || go.transform.parent == null))
                {
                    Transform t = go.transform.Find(rest);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) { return SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag); }

        // ---- component shortcuts (legacy properties) ----
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            Transform t = m_Transform;
            foreach (Transform child in t.m_Children.ToArray()) child.gameObject.DestroyNow();
            bool active = activeInHierarchy;
            foreach (Component c in m_Components.ToArray())
                if (!c.m_Destroyed) c.DestroyComponent(active);
            t.SetParentInternal(null);
            m_Destroyed = true;
            s_Scene.Remove(this);
        }
    }
}
