/*
 * Static front for IThread that resolves the service lazily on first use and caches it. If
 * resolution fails, IsOnMainUserInterfaceThread reports true and the assert does nothing, so
 * callers keep working without the service.
 */
using DataLink.CrossCutting;

namespace DataLink.Hardware.Helpers
{
    public static class MainThread
    {
        private static bool initialized;
        private static IThread threadService;

        private static void Initialize()
        {
            try
            {
                threadService = BasicDependencyService.Get<IThread>();
            }
            catch
            {
                // Swallow any exception, this ensures MainThread methods will always
                // return a default if IThread is unavailable.
            }

            // Set even after a failed lookup, so resolution is attempted only once.
            initialized = true;
        }

        /// <inheritdoc cref="IThread"/>
        public static bool IsOnMainUserInterfaceThread
        {
            get
            {
                if (!initialized)
                    Initialize();

                // Defaults to true when no service was found.
                return threadService?.IsOnMainUserInterfaceThread ?? true;
            }
        }

        /// <inheritdoc cref="IThread"/>
        public static void DebugAssertIsOnMainUserInterfaceThread()
        {
            if (!initialized)
                Initialize();

            threadService?.DebugAssertIsOnMainUserInterfaceThread();
        }
    }
}
