// Stand-in of the Unity engine: the layouts that ship with the client's data for prefabs and scenes the repository does
// not hold; a placeholder made for such an asset gets the children, components, layers and clips its layout names.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Reads &lt;dataPath&gt;/Layout/&lt;asset name&gt;.xml when a placeholder of that asset is made. The file holds
    /// only what the code enumerates or reads and no lookup makes:
    /// <code>
    /// &lt;Layout&gt;
    ///   &lt;Object path="TabGrid/1" layer="0" active="true" position="0,0,0"&gt;   (path "" is the root)
    ///     &lt;UIToggle group="3" /&gt;                        (a component, its fields or properties by name)
    ///     &lt;UIToggledObjects activate="Content/1" /&gt;     (a list of objects reads their paths from the root, comma-separated)
    ///     &lt;UITexture texture="ForceView_BgColor.ppm" /&gt;  (a texture member reads an image beside the layout)
    ///     &lt;Animation&gt;&lt;Clip name="show" length="0.5"&gt;&lt;Event time="0.5" function="Finish" string="" /&gt;&lt;/Clip&gt;&lt;/Animation&gt;
    ///   &lt;/Object&gt;
    /// &lt;/Layout&gt;
    /// </code>
    /// </summary>
    internal static class Layout
    {
        internal static string Folder { get { return Path.Combine(Application.dataPath, "Layout"); } }

        internal static void Apply(GameObject root, string name)
        {
            if (root == null || string.IsNullOrEmpty(name) || Application.dataPath == null) return;
            string file = Path.Combine(Folder, name + ".xml");
            if (!File.Exists(file)) return;
            XElement layout = XDocument.Load(file).Root;
            foreach (XElement node in layout.Elements("Object"))
            {
                string path = (string)node.Attribute("path") ?? "";
                GameObject go = path.Length == 0 ? root : root.transform.Find(path).gameObject;
                foreach (XAttribute a in node.Attributes())
                {
                    switch (a.Name.LocalName)
                    {
                        case "layer": go.layer = int.Parse(a.Value, CultureInfo.InvariantCulture); break;
                        case "tag": go.tag = a.Value; break;
                        case "active": go.SetActive(bool.Parse(a.Value)); break;
                        case "position": go.transform.localPosition = (Vector3)Parse(typeof(Vector3), a.Value); break;
                    }
                }
                foreach (XElement e in node.Elements())
                {
                    Type type = FindType(e.Name.LocalName);
                    if (type == null) throw new InvalidDataException(file + ": no component type " + e.Name.LocalName);
                    Component c = go.GetComponent(type) ?? go.AddComponent(type);
                    foreach (XAttribute a in e.Attributes()) Set(c, a.Name.LocalName, a.Value);
                    if (c is Animation anim)
                        foreach (XElement clip in e.Elements("Clip")) AddClip(anim, clip);
                }
            }
        }

        static void AddClip(Animation anim, XElement x)
        {
            var clip = new AnimationClip
            {
                name = (string)x.Attribute("name"),
                length = x.Attribute("length") == null ? 0f : float.Parse((string)x.Attribute("length"), CultureInfo.InvariantCulture),
                events = x.Elements("Event").Select(ev => new AnimationEvent
                {
                    time = float.Parse((string)ev.Attribute("time") ?? "0", CultureInfo.InvariantCulture),
                    functionName = (string)ev.Attribute("function"),
                    stringParameter = (string)ev.Attribute("string"),
                }).ToArray(),
            };
            if (anim.clip == null) anim.clip = clip; else anim.AddClip(clip, clip.name);
        }

        static Type FindType(string name)
        {
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = asm.GetType(name) ?? asm.GetType("UnityEngine." + name);
                if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
            }
            return null;
        }

        /// <summary>Sets a field or property by name (public or not), the text read as its type.</summary>
        static void Set(Component c, string member, string text)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(member, flags | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) { p.SetValue(c, Parse(p.PropertyType, text, c.transform.root)); return; }
                FieldInfo f = t.GetField(member, flags | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(c, Parse(f.FieldType, text, c.transform.root)); return; }
            }
            throw new InvalidDataException(c.GetType().Name + " has no member " + member);
        }

        static object Parse(Type type, string text, Transform root = null)
        {
            if (type == typeof(string)) return text;
            if (type == typeof(System.Collections.Generic.List<GameObject>)) return text.Split(',').Select(p => root.Find(p).gameObject).ToList();
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(Vector3) || type == typeof(Color))
            {
                float[] v = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                if (type == typeof(Vector3)) return new Vector3(v[0], v[1], v[2]);
                return new Color(v[0], v[1], v[2], v.Length > 3 ? v[3] : 1f);
            }
            if (typeof(Texture).IsAssignableFrom(type))
            {
                var tex = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(text) };
                tex.LoadImage(File.ReadAllBytes(Path.Combine(Folder, text)));
                return tex;
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
