// Stand-in for Android.Content.Context and ContextWrapper (Mono.Android). The app's permissions, files
// and system services live here; there is one app per process, so permission grants are process-wide.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using Android.Content.PM;
using Android.Runtime;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string JobSchedulerService = "jobscheduler";
        public const string NotificationService = "notification";
        public const string InputMethodService = "input_method";
        public const string LocationService = "location";
        public const string VibratorService = "vibrator";

        internal static readonly ConcurrentDictionary<string, bool> GrantedPermissions = new ConcurrentDictionary<string, bool>();

        protected Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public virtual Context ApplicationContext => Android.App.Application.Context;

        public virtual string PackageName => Android.App.Application.PackageNameValue;

        public virtual PackageManager PackageManager => PackageManager.Instance;

        public virtual ContentResolver ContentResolver => ContentResolver.Instance;

        public virtual Res.Resources Resources => Res.Resources.System;

        /// <summary>
        /// A permission counts as granted only if its name is a key in the process-wide
        /// GrantedPermissions; no dialog or grant record is consulted, as it is on Android.
        /// </summary>
        public virtual Permission CheckSelfPermission(string permission) =>
            GrantedPermissions.ContainsKey(permission) ? Permission.Granted : Permission.Denied;

        /// <summary>Files of the app: a folder under the temporary directory, per package.</summary>
        public virtual Java.IO.File GetExternalFilesDir(string type)
        {
            var dir = Path.Combine(Path.GetTempPath(), "android-" + PackageName, "files", type ?? "");
            Directory.CreateDirectory(dir);
            return new Java.IO.File(dir);
        }

        /// <summary>
        /// Here FilesDir is the same folder as GetExternalFilesDir(null); on Android the app's
        /// internal files folder is separate from its external one.
        /// </summary>
        public virtual Java.IO.File FilesDir => GetExternalFilesDir(null);

        public virtual Java.Lang.Object GetSystemService(string name) => Android.App.Application.SystemService(name, this);

        public virtual void StartActivity(Intent intent) => Android.App.Application.Started.Add(intent);

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (Receivers)
                Receivers.Add((receiver, filter, this));
            // Always returns null; Android returns the current sticky broadcast that matches the
            // filter, if there is one.
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (Receivers)
                Receivers.RemoveAll(r => r.receiver == receiver);
        }

        /// <summary>Delivers the intent to every registered receiver whose filter has its action.</summary>
        public virtual void SendBroadcast(Intent intent)
        {
            List<(BroadcastReceiver receiver, IntentFilter filter, Context context)> matching;
            lock (Receivers)
                matching = Receivers.FindAll(r => r.filter.HasAction(intent.Action));
            foreach (var r in matching)
                new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => r.receiver.OnReceive(r.context, intent));
        }

        internal static readonly List<(BroadcastReceiver receiver, IntentFilter filter, Context context)> Receivers = new List<(BroadcastReceiver, IntentFilter, Context)>();
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper()
        {
        }

        public ContextWrapper(Context baseContext)
        {
            BaseContext = baseContext;
        }

        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Nothing is delegated to BaseContext; Android's ContextWrapper forwards every call to it.
        /// </summary>
        public Context BaseContext { get; private set; }

        protected void AttachBaseContext(Context baseContext) => BaseContext = baseContext;
    }

    public sealed class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        public string VersionName { get; set; }

        public int VersionCode { get; set; }
    }

    /// <summary>Knows the one package of this process; a host sets its version.</summary>
    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        public static string VersionName { get; set; } = "1.0";

        public static int VersionCode { get; set; } = 1;

        public virtual PackageInfo GetPackageInfo(string packageName, int flags)
        {
            if (packageName != Android.App.Application.PackageNameValue)
                throw new NameNotFoundException(packageName);
            return new PackageInfo { PackageName = packageName, VersionName = VersionName, VersionCode = VersionCode };
        }

        public class NameNotFoundException : Android.Util.AndroidException
        {
            public NameNotFoundException(string name)
                : base(name)
            {
            }
        }
    }
}

namespace Android.Util
{
    public class AndroidException : Java.Lang.Exception
    {
        public AndroidException(string message)
            : base(message)
        {
        }
    }
}
