// Replacement of the Behave runtime: the services the generated trees call (clock, error log, forward removal).
using System;

namespace Behave.Runtime
{
    public static class Resources
    {
        internal static Func<float> clock;

        /// <summary>The game time trees stamp their ticks with; 0 until Core.Init has run.</summary>
        public static float Time
        {
            get { return clock != null ? clock() : 0f; }
        }

        public static void LogError(string message, params object[] args)
        {
            UnityEngine.Debug.LogError(args.Length > 0 ? string.Format(message, args) : message);
        }

        /// <summary>
        /// Removes from the forward every handler bound to target; handlers of other objects stay.
        /// </summary>
        public static void ClearDelegate<T>(ref T forward, object target) where T : Delegate
        {
            if (forward == null)
            {
                return;
            }
            Delegate kept = null;
            foreach (Delegate handler in forward.GetInvocationList())
            {
                if (handler.Target != target)
                {
                    kept = Delegate.Combine(kept, handler);
                }
            }
            forward = kept as T;
        }

        public static class GameData
        {
            /// <summary>Named by the trees' type aliases only; no member of it is read.</summary>
            public class TriggerInfo<T>
            {
            }
        }
    }
}
