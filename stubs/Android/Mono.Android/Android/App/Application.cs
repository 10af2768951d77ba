// Stand-in for Android.App.Application (Mono.Android): the process's application object and its
// system services. Application.Context is the application created by Instrumentation.NewApplication,
// or a plain one if the host made none (as in unit tests).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        static Application current;
        static readonly ConcurrentDictionary<string, Java.Lang.Object> services = new ConcurrentDictionary<string, Java.Lang.Object>();

        public Application()
        {
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public static Context Context
        {
            get
            {
                if (current == null)
                    Interlocked.CompareExchange(ref current, new Application(), null);
                return current;
            }
        }

        internal static void SetCurrent(Application app) => current = app;

        /// <summary>The package name: the host's entry assembly name, lower case.</summary>
        internal static string PackageNameValue { get; set; } =
            (Assembly.GetEntryAssembly()?.GetName().Name ?? "app").ToLowerInvariant();

        /// <summary>Intents passed to StartActivity, newest last (there is no other activity to start).</summary>
        public static IList<Intent> StartedIntents => Started;

        internal static readonly List<Intent> Started = new List<Intent>();

        internal static Java.Lang.Object SystemService(string name, Context context) =>
            services.GetOrAdd(name, n => SystemServices.Create(n));

        public virtual void OnCreate()
        {
        }

        public virtual void OnTerminate()
        {
        }
    }

    /// <summary>Creates the system service of a name (filled in by the service types of this stand-in).</summary>
    static partial class SystemServices
    {
        public static Java.Lang.Object Create(string name)
        {
            Java.Lang.Object service = null;
            CreateService(name, ref service);
            return service;
        }

        static partial void CreateService(string name, ref Java.Lang.Object service);
    }
}
