// Stand-in of the Unity engine: the app and device (Application, Screen, Input, PlayerPrefs, SystemInfo, Handheld, Android bridge, immediate-mode GUI that draws nothing).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        static string s_DataPath = Path.Combine(Directory.GetCurrentDirectory(), "Data");
        static string s_PersistentDataPath;

        /// <summary>The installed app's folder: Resources/ and StreamingAssets/ are read under it. Settable by the host.</summary>
        public static string dataPath { get { return s_DataPath; } set { s_DataPath = value.Replace('\\', '/').TrimEnd('/'); } }

        /// <summary>Writable folder; &lt;dataPath&gt;/Persistent unless the host sets another.</summary>
        public static string persistentDataPath
        {
            get { return s_PersistentDataPath ?? dataPath + "/Persistent"; }
            set { s_PersistentDataPath = value?.Replace('\\', '/').TrimEnd('/'); }
        }

        public static string streamingAssetsPath { get { return "jar:file://" + dataPath + "!/assets"; } }
        public static bool isPlaying { get { return true; } }

        /// <summary>Nothing is opened; the URL is logged.</summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        public static void Quit() { PlayerLoop.Broadcast("OnApplicationQuit"); }

        /// <summary>No scenes are written: loading a level removes the objects that were not kept with DontDestroyOnLoad
        /// and puts a blank placeholder of the scene in their place: a root named after it (with what the scene's layout
        /// names, e.g. the ground) and its main camera (a placeholder too, so the camera scripts a scene holds, e.g. the
        /// fight's BattleCamera, come as the placeholder's components).</summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation(Time.frameCount + 1) { m_OnDone = () => FinishLoad(name) };
            PlayerLoop.Track(op);
            return op;
        }

        static void FinishLoad(string name)
        {
            foreach (GameObject go in GameObject.SceneObjects().ToArray())
                if (go.transform.parent == null && !go.m_DontDestroy) go.DestroyNow();
            Layout.Apply(new GameObject(name) { m_Placeholder = true }, name);
            var camera = new GameObject("Main Camera") { tag = "MainCamera", m_Placeholder = true };
            camera.AddComponent<Camera>();
            PlayerLoop.Broadcast("OnLevelWasLoaded", 0);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SystemInfo
    {
        public static bool supportsRenderTextures { get { return true; } }
    }

    public enum FullScreenMovieControlMode { Hidden }

    public static class Handheld
    {
        /// <summary>No video plays; the call returns at once as after the movie ends.</summary>
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { Debug.Log("PlayFullScreenMovie " + path); return true; }
    }

    public enum KeyCode { Escape }

    /// <summary>Keys pressed and released by the host or a test with SetKey; a press or release is seen for one frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>(), s_PendingUp = new HashSet<KeyCode>();

        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed) s_Held.Add(key);
            else if (s_Held.Remove(key)) s_PendingUp.Add(key);
        }

        internal static void BeginFrame()
        {
            s_Up.Clear();
            s_Up.UnionWith(s_PendingUp);
            s_PendingUp.Clear();
        }

        internal static void ResetState() { s_Held.Clear(); s_Up.Clear(); s_PendingUp.Clear(); }

        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
    }

    /// <summary>Kept in memory and saved as lines of key, type, value in &lt;persistentDataPath&gt;/PlayerPrefs.txt.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values != null) return s_Values;
                s_Values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string v = Uri.UnescapeDataString(p[2]);
                        s_Values[Uri.UnescapeDataString(p[0])] = p[1] == "i" ? int.Parse(v) : p[1] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
                    }
                return s_Values;
            }
        }

        internal static void Save()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllLines(FilePath, Values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" +
                    Uri.EscapeDataString(Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture))));
            }
            catch (IOException e) { Debug.LogWarning("PlayerPrefs not saved: " + e.Message); }
            catch (UnauthorizedAccessException e) { Debug.LogWarning("PlayerPrefs not saved: " + e.Message); }
        }

        /// <summary>Forgets the values in memory and reads them again from the file (for tests after a data path change).</summary>
        internal static void Reload() { s_Values = null; }

        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Values[key] = value; Save(); }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; Save(); }
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    /// <summary>No Java side: static calls reach nothing and answer the type's default.</summary>
    public class AndroidJavaClass : IDisposable
    {
        public AndroidJavaClass(string className) { this.className = className; }
        internal string className { get; }
        public void CallStatic(string methodName, params object[] args) { Debug.Log("AndroidJavaClass " + className + "." + methodName); }
        public T CallStatic<T>(string methodName, params object[] args) { Debug.Log("AndroidJavaClass " + className + "." + methodName); return default(T); }
        public void Dispose() { }
    }

    // ---- immediate-mode GUI: nothing is drawn ----
    public class GUIContent
    {
        public GUIContent(string text) { this.text = text; }
        internal string text { get; }
    }

    public enum FontStyle { Normal }

    public class GUIStyleState { public Color textColor { get; set; } }

    public class GUIStyle
    {
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawTexture(Rect position, Texture image) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
    }

    public sealed class GUIText : Behaviour { }

    /// <summary>Copy puts the content's text on the stand-in clipboard.</summary>
    public class TextEditor
    {
        internal static string clipboard = "";
        public GUIContent content { get; set; }
        public void OnFocus() { }
        public void Copy() { clipboard = content?.text ?? ""; }
    }
}
