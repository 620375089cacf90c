global using Quaberex.Tools;
using UnityEngine;

namespace Quaberex.Tools
{
    /// <summary>
    /// The game's log front: every call writes one line through UnityEngine.Debug. The global using
    /// above lets the bare name Debuger reach this class everywhere, as Quaberex.Tools.Debuger does.
    /// </summary>
    public static class Debuger
    {
        public static void Log(object message)
        {
            Debug.Log(message);
        }

        public static void Log(object message, Object context)
        {
            Debug.Log(message, context);
        }

        public static void LogWarning(object message)
        {
            Debug.LogWarning(message);
        }

        public static void LogWarning(object message, Object context)
        {
            Debug.LogWarning(message, context);
        }

        public static void LogError(object message)
        {
            Debug.LogError(message);
        }

        public static void LogError(object message, Object context)
        {
            Debug.LogError(message, context);
        }
    }
}
