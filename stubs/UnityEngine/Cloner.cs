// Stand-in of the Unity engine: Instantiate's copy of a hierarchy and its components (field copy by reflection).
#pragma warning disable SYSLIB0050 // the engine's own notion of serialized fields, not formatter serialization
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Clones objects as Instantiate does. Scripts' fields are copied when the engine would save them (public or
    /// [SerializeField], not [NonSerialized], not delegates); fields of the stand-ins' own types are all copied
    /// (except [NonSerialized] and delegates). References to objects inside the cloned hierarchy point at the clones.
    /// </summary>
    internal static class Cloner
    {
        static readonly object Skip = new object();
        static readonly Assembly StubAssembly = typeof(Object).Assembly;

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                Object copy = (Object)CopyPlain(original);
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            GameObject dst = CreateTree(srcGo, map);
            foreach (var pair in new List<KeyValuePair<Object, Object>>(map))
                if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)pair.Value, map);
            dst.name = srcGo.name + "(Clone)";

            Transform t = dst.transform;
            if (position.HasValue) t.position = position.Value;
            if (rotation.HasValue) t.rotation = rotation.Value;

            if (dst.activeInHierarchy)
                foreach (Transform x in t.AllInHierarchy())
                {
                    if (!x.gameObject.activeInHierarchy) continue;
                    foreach (Component c in x.gameObject.m_Components.ToArray())
                        if (c is MonoBehaviour mb && !mb.m_Destroyed && x.gameObject.activeInHierarchy) mb.DoAwakeAndEnable();
                }
            return map[original];
        }

        static GameObject CreateTree(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name, true)
            {
                tag = src.tag, layer = src.layer,
                m_Placeholder = src.m_Placeholder, m_ActiveSelf = src.m_ActiveSelf
            };
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                dst.AttachComponent(nc);
                map[c] = nc;
            }
            foreach (Transform child in src.transform.m_Children)
            {
                GameObject cc = CreateTree(child.gameObject, map);
                cc.transform.SetParentInternal(dst.transform);
            }
            return dst;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour b) ((Behaviour)dst).enabledRaw = b.enabledRaw;
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                CopyDeclaredFields(t, src, dst, map, 0);
        }

        static void CopyDeclaredFields(Type t, object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            bool stub = t.Assembly == StubAssembly;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0 || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                if (!stub && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                object v = CopyValue(f.GetValue(src), map, depth);
                if (v != Skip) f.SetValue(dst, v);
            }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            // A null field stays null here, where Unity's serializer, having no null for them,
            // gives the clone an empty array or list or a new instance of a [Serializable] class.
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            Type t = v.GetType();
            // Every value type is copied as is, and so is a System.Type reference, while Unity's
            // serializer drops structs not marked [Serializable] and Type fields, so the clone
            // keeps its constructed value there.
            if (t.IsValueType || v is string || v is Type) return v;
            if (v is Delegate) return Skip;
            if (depth > 7) return Skip;
            if (v is Array a)
            {
                if (!Copyable(t.GetElementType())) return Skip;
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { object e = CopyValue(a.GetValue(i), map, depth + 1); na.SetValue(e == Skip ? null : e, i); }
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                if (!Copyable(t.GetGenericArguments()[0])) return Skip;
                var nl = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) { object c = CopyValue(e, map, depth + 1); nl.Add(c == Skip ? null : c); }
                return nl;
            }
            if (!Copyable(t)) return Skip;
            object copy = RuntimeHelpers.GetUninitializedObject(t);
            for (Type x = t; x != null && x != typeof(object); x = x.BaseType)
                CopyDeclaredFields(x, v, copy, map, depth + 1);
            return copy;
        }

        /// <summary>Values the engine would save: plain values, strings, engine objects, and classes of the stand-ins or marked [Serializable].</summary>
        static bool Copyable(Type t)
        {
            if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Copyable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Copyable(t.GetGenericArguments()[0]);
            return !t.IsInterface && t != typeof(object) && !IsFramework(t) && (t.Assembly == StubAssembly || (t.Attributes & TypeAttributes.Serializable) != 0);
        }

        static bool IsFramework(Type t)
        {
            string n = t.Assembly.GetName().Name;
            return n.StartsWith("System") || n.StartsWith("Microsoft") || n == "mscorlib" || n == "netstandard";
        }

        /// <summary>Copy of an asset (material, text asset...): all fields, its own arrays and tables, a new identity.</summary>
        static object CopyPlain(Object original)
        {
            var copy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
            for (Type x = original.GetType(); x != null; x = x.BaseType)
                foreach (FieldInfo f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(original);
                    if (v is Array arr) v = arr.Clone();
                    else if (v is IDictionary d)
                    {
                        var nd = (IDictionary)Activator.CreateInstance(v.GetType());
                        foreach (DictionaryEntry e in d) nd[e.Key] = e.Value;
                        v = nd;
                    }
                    f.SetValue(copy, v);
                }
            copy.m_InstanceID = Object.NewInstanceID();
            copy.m_DestroyQueued = false;
            return copy;
        }

        sealed class ReferenceComparer : IEqualityComparer<Object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();
            public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Object o) { return RuntimeHelpers.GetHashCode(o); }
        }
    }
}
