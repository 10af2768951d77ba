// Stand-in for App Center analytics and crashes. There is no App Center server here: tracked events
// are kept in memory while analytics are enabled.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static bool Configured { get; private set; }

        /// <summary>
        /// The secret and services are ignored here, while App Center's Start starts each listed
        /// service.
        /// </summary>
        public static void Start(string appSecret, params System.Type[] services) => Configured = true;
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        static readonly List<string> tracked = new List<string>();
        static bool enabled = true;

        public static IList<string> TrackedEvents
        {
            get
            {
                lock (tracked)
                    return tracked.ToList();
            }
        }

        public static Task<bool> IsEnabledAsync() => Task.FromResult(enabled);

        public static Task SetEnabledAsync(bool enabled)
        {
            Analytics.enabled = enabled;
            return Task.CompletedTask;
        }

        /// <summary>
        /// The properties are dropped, and only the name is kept.
        /// </summary>
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            if (!enabled)
                return;
            lock (tracked)
                tracked.Add(name);
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        static bool enabled = true;

        public static Task<bool> IsEnabledAsync() => Task.FromResult(enabled);

        public static Task SetEnabledAsync(bool enabled)
        {
            Crashes.enabled = enabled;
            return Task.CompletedTask;
        }
    }
}
