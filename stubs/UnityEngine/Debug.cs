// Stand-in of the Unity engine: Debug (each log call writes one line to standard output).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Writes one tagged line to standard output; the context argument is ignored, unlike Unity,
    /// which links the message to it.
    /// </summary>
    public static class Debug
    {
        static void Write(string level, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Out.WriteLine("[" + level + "] " + text.Replace("\r", "").Replace('\n', ' '));
        }

        public static void Log(object message) { Write("Log", message); }
        public static void Log(object message, Object context) { Write("Log", message); }
        public static void LogWarning(object message) { Write("Warning", message); }
        public static void LogWarning(object message, Object context) { Write("Warning", message); }
        public static void LogError(object message) { Write("Error", message); }
        public static void LogError(object message, Object context) { Write("Error", message); }
        internal static void LogException(Exception exception) { Write("Exception", exception); }
    }
}
