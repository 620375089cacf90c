// Stand-in of the Unity engine: assets read from the data folder (Resources, asset bundles as folders or zips of plain files, WWW, AsyncOperation).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        TextAsset() : this(new byte[0]) { }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes ?? new byte[0]; }

        public byte[] bytes { get { return m_Bytes; } }
        public string text { get { return Assets.DecodeText(m_Bytes); } }
        public override string ToString() { return text; }
    }

    /// <summary>Turns plain files into engine assets. Missing prefabs, sounds, textures load as blank placeholders.</summary>
    internal static class Assets
    {
        static readonly string[] TextExtensions = { ".txt", ".xml", ".bytes", ".json", ".csv", ".html", ".htm", ".yaml" };
        static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg" };

        internal static string DecodeText(byte[] b)
        {
            if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) return Encoding.UTF8.GetString(b, 3, b.Length - 3);
            return Encoding.UTF8.GetString(b);
        }

        internal static bool IsText(string ext) { return TextExtensions.Contains(ext.ToLowerInvariant()); }

        /// <summary>An asset from a file's bytes, as the asked type (null when the type cannot hold such a file).</summary>
        internal static Object FromBytes(string name, string ext, byte[] data, Type type)
        {
            type = type ?? typeof(Object);
            ext = (ext ?? "").ToLowerInvariant();
            if (type == typeof(TextAsset) || (type == typeof(Object) && IsText(ext)))
                return new TextAsset(data) { name = name };
            if (typeof(Texture).IsAssignableFrom(type) || (type == typeof(Object) && ImageExtensions.Contains(ext)))
            {
                if (!type.IsAssignableFrom(typeof(Texture2D))) return null;
                var t = new Texture2D(2, 2) { name = name };
                t.LoadImage(data);
                return t;
            }
            return Placeholder(name, type);
        }

        /// <summary>A blank stand-in for an asset the repository does not hold (or holds in a form the engine can't read).</summary>
        internal static Object Placeholder(string name, Type type)
        {
            type = type ?? typeof(Object);
            if (type == typeof(TextAsset)) return null;
            if (type == typeof(AudioClip)) return AudioClip.Create(name, 0, 1, 44100, false);
            if (type == typeof(Material)) return new Material((Shader)null) { name = name };
            if (typeof(Texture).IsAssignableFrom(type)) return type.IsAssignableFrom(typeof(Texture2D)) ? new Texture2D(2, 2) { name = name } : null;
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(name, false) { m_Placeholder = true };
                Layout.Apply(go, name);
                if (type == typeof(Object) || type == typeof(GameObject)) return go;
                return go.GetComponent(type);
            }
            return null;
        }

        internal static string ToLocalPath(string url, out string error)
        {
            error = null;
            string u = url.Replace('\\', '/');
            int q = u.IndexOf('?');
            if (q >= 0) u = u.Substring(0, q);
            if (u.StartsWith("jar:file://", StringComparison.OrdinalIgnoreCase))
            {
                string rest = u.Substring("jar:file://".Length);
                int bang = rest.IndexOf("!/assets", StringComparison.OrdinalIgnoreCase);
                if (bang < 0) { error = "Invalid jar URL: " + url; return null; }
                return rest.Substring(0, bang) + "/StreamingAssets" + rest.Substring(bang + "!/assets".Length);
            }
            if (u.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) return u.Substring("file://".Length);
            error = "Unsupported URL: " + url;
            return null;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        /// <summary>Reads &lt;dataPath&gt;/Resources/&lt;path&gt;.*; a missing prefab, sound or texture loads as a blank placeholder.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            string key = path + "|" + systemTypeInstance.FullName;
            if (s_Loaded.TryGetValue(key, out Object cached) && cached) return cached;
            string full = Path.Combine(Application.dataPath, "Resources", path);
            string dir = Path.GetDirectoryName(full), stem = Path.GetFileName(full);
            string file = Directory.Exists(dir)
                ? Directory.GetFiles(dir, stem + ".*").Where(f => !f.EndsWith(".meta")).OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault()
                : null;
            // A file that is found but cannot hold the asked type also gives a placeholder: a .txt
            // asked for as GameObject fails both tests in FromBytes and ends in Placeholder, which
            // builds a blank object, where Unity returns null for an asset of another type.
            Object asset = file != null
                ? Assets.FromBytes(stem, Path.GetExtension(file), File.ReadAllBytes(file), systemTypeInstance)
                : Assets.Placeholder(stem, systemTypeInstance);
            if (asset != null) s_Loaded[key] = asset;
            return asset;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        internal static void ClearCache() { s_Loaded.Clear(); }

        /// <summary>
        /// Nothing is unloaded; the operation only reports done from the next frame on, while Unity
        /// frees the assets no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(Time.frameCount + 1); }
    }

    /// <summary>An asset bundle is a folder of plain files (or a zip of them); an asset's name is its file name without extension.</summary>
    public sealed class AssetBundle : Object
    {
        readonly Dictionary<string, KeyValuePair<string, byte[]>> m_Files = new Dictionary<string, KeyValuePair<string, byte[]>>(StringComparer.OrdinalIgnoreCase);
        readonly List<string> m_Order = new List<string>();

        void Add(string fileName, byte[] data)
        {
            string key = Path.GetFileNameWithoutExtension(fileName);
            if (m_Files.ContainsKey(key)) return;
            m_Files[key] = new KeyValuePair<string, byte[]>(Path.GetExtension(fileName), data);
            m_Order.Add(key);
        }

        public static AssetBundle CreateFromFile(string path)
        {
            var b = new AssetBundle { name = Path.GetFileNameWithoutExtension(path ?? "") };
            if (Directory.Exists(path))
            {
                foreach (string f in Directory.GetFiles(path, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                    if (!f.EndsWith(".meta")) b.Add(f, File.ReadAllBytes(f));
                return b;
            }
            if (!File.Exists(path)) return null;
            byte[] binary = File.ReadAllBytes(path);
            if (binary.Length >= 4 && binary[0] == 'P' && binary[1] == 'K')
            {
                using (var zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read))
                    foreach (ZipArchiveEntry e in zip.Entries.Where(e => e.Name != "").OrderBy(e => e.FullName, StringComparer.Ordinal))
                        using (var s = e.Open()) using (var m = new MemoryStream()) { s.CopyTo(m); b.Add(e.Name, m.ToArray()); }
            }
            else b.Add(b.name, binary);
            return b;
        }

        /// <summary>
        /// The first file added, in ordinal path order for a folder and entry order for a zip, not
        /// an asset chosen when the bundle is built as in Unity.
        /// </summary>
        public Object mainAsset { get { return m_Order.Count == 0 ? null : Load(m_Order[0], typeof(Object)); } }

        public Object Load(string name, Type type)
        {
            if (!m_Files.TryGetValue(name, out var file)) return null;
            return Assets.FromBytes(name, file.Key, file.Value, type);
        }

        /// <summary>
        /// The argument is ignored: only the bundle's file table is emptied and assets already
        /// loaded from it stay, whereas Unity destroys them when the argument is true.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { m_Files.Clear(); m_Order.Clear(); }
    }

    /// <summary>Done from the given frame on; a coroutine that yields it waits until then.</summary>
    public class AsyncOperation : YieldInstruction, IYieldWaitable
    {
        readonly int m_DoneFrame;
        internal Action m_OnDone;
        bool m_Fired;

        internal AsyncOperation(int doneFrame) { m_DoneFrame = doneFrame; }

        public bool isDone
        {
            get
            {
                bool done = Time.frameCount >= m_DoneFrame && allowSceneActivation;
                if (done && !m_Fired) { m_Fired = true; m_OnDone?.Invoke(); }
                return done;
            }
        }

        public float progress { get { return isDone ? 1f : 0.9f * Math.Min(1f, Time.frameCount / (float)Math.Max(1, m_DoneFrame)); } }
        public bool allowSceneActivation { get; set; } = true;
        bool IYieldWaitable.IsDone() { return isDone; }
    }

    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        internal byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", m_Fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)))); } }
    }

    /// <summary>
    /// file:// and jar:file://&lt;dataPath&gt;!/assets/... read files (the latter from &lt;dataPath&gt;/StreamingAssets);
    /// http://127.0.0.1 and http://localhost make real requests; any other host is refused.
    /// </summary>
    public sealed class WWW : IDisposable, IYieldWaitable
    {
        static readonly HttpClient s_Http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        readonly Task<KeyValuePair<byte[], string>> m_Request;
        byte[] m_Bytes;
        string m_Error;
        bool m_Done;

        public WWW(string url) : this(url, (byte[])null) { }
        public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data) { }

        WWW(string url, byte[] postData)
        {
            this.url = url;
            if (url != null && (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
            {
                if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri)) { Finish(null, "Malformed URL: " + url); return; }
                if (!uri.IsLoopback) { Finish(null, "Couldn't resolve host '" + uri.Host + "' (the stand-in engine reaches only the loopback host)"); return; }
                m_Request = Send(uri, postData);
                return;
            }
            string path = url == null ? null : Assets.ToLocalPath(url, out m_Error);
            if (path == null) { Finish(null, m_Error ?? "Empty URL"); return; }
            try { Finish(File.ReadAllBytes(path), null); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { Finish(null, "Couldn't open file " + path); }
        }

        static async Task<KeyValuePair<byte[], string>> Send(Uri uri, byte[] postData)
        {
            try
            {
                HttpResponseMessage res;
                if (postData != null)
                {
                    var c = new ByteArrayContent(postData);
                    c.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
                    res = await s_Http.PostAsync(uri, c).ConfigureAwait(false);
                }
                else res = await s_Http.GetAsync(uri).ConfigureAwait(false);
                byte[] body = await res.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                string err = res.IsSuccessStatusCode ? null : (int)res.StatusCode + " " + res.ReasonPhrase;
                return new KeyValuePair<byte[], string>(body, err);
            }
            catch (Exception e) { return new KeyValuePair<byte[], string>(null, e.Message); }
        }

        void Finish(byte[] bytes, string error) { m_Bytes = bytes; m_Error = error; m_Done = true; }

        readonly string url;

        public bool isDone
        {
            get
            {
                if (!m_Done && m_Request != null && m_Request.IsCompleted) Finish(m_Request.Result.Key, m_Request.Result.Value);
                return m_Done;
            }
        }

        public string error { get { return isDone ? m_Error : null; } }
        public byte[] bytes { get { return isDone && m_Bytes != null ? m_Bytes : new byte[0]; } }
        public string text { get { return Assets.DecodeText(bytes); } }

        bool IYieldWaitable.IsDone() { return isDone; }

        public void Dispose() { }
    }

    /// <summary>The old type lookup by full name and assembly name.</summary>
    public static class Types
    {
        /// <summary>
        /// The assembly name is ignored: every loaded assembly is searched and the first that knows
        /// the full name wins, unlike Unity, which looks in the named assembly.
        /// </summary>
        public static Type GetType(string typeName, string assemblyName)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = asm.GetType(typeName);
                if (t != null) return t;
            }
            return null;
        }
    }
}
