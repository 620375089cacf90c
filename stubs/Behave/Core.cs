// Replacement of the Behave runtime: its start, which ties the runtime to the engine's clock.
namespace Behave.Runtime
{
    public static class Core
    {
        /// <summary>
        /// Every tree calls this before it is used; the first call makes Resources.Time read the
        /// engine's game time, later calls find it done.
        /// </summary>
        public static void Init()
        {
            if (Resources.clock == null)
            {
                Resources.clock = () => UnityEngine.Time.time;
            }
        }
    }
}
