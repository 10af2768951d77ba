using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Android.App;
using Android.Runtime;
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;

namespace DataLink.Droid
{
    /// <summary>
    /// The Android application object: created by the system before any activity or job, it
    /// hooks the process-wide exception handlers.
    /// </summary>
    [Application]
    public class MainApplication : Application
    {
        private static NLog.ILogger logger = NLogManager.GetLogger();
        private static bool handlersRegistered;

        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            AndroidStrictMode.Init();
            RegisterUnhandledExceptionHandlers();
        }

        /// <summary>
        /// Logs unhandled exceptions and unobserved task exceptions to the audit storage; debug
        /// builds also turn failed assertions into exceptions. Registers once per process.
        /// </summary>
        public static void RegisterUnhandledExceptionHandlers()
        {
            if (handlersRegistered)
            {
                return;
            }
            handlersRegistered = true;

            AppDomain.CurrentDomain.UnhandledException += (sender, e) => LogException(e.ExceptionObject as Exception);
            TaskScheduler.UnobservedTaskException += (sender, e) => LogException(e.Exception);
            AndroidEnvironment.UnhandledExceptionRaiser += (sender, e) => LogException(e.Exception);

            if (Constants.IsTargetDebugBuild)
            {
                Trace.Listeners.Add(new StrongTraceListener());
            }
        }

        private static void LogException(Exception exception)
        {
            if (exception == null)
            {
                return;
            }

            logger.Error(exception, "Unhandled exception");
            BasicDependencyService.Get<IMiHubLivestockService>()?.LogExceptionToAuditStorageAsync(exception);
        }
    }
}
