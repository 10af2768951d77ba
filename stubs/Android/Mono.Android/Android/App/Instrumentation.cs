// Stand-in for Android.App.Instrumentation (Mono.Android): what the Android system does to an app,
// for a host program or test. It creates the application and activities and calls their lifecycle
// methods; a host may also set how the "user" answers permission prompts and system activities.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public class Instrumentation
    {
        /// <summary>How the user answers a permission prompt; allows by default.</summary>
        public static Func<string, bool> PermissionAnswer { get; set; } = permission => true;

        /// <summary>System activities started for a result, by intent action (answer Canceled if none).</summary>
        public static IDictionary<string, Func<Intent, (Result result, Intent data)>> ActivityResults { get; } =
            new Dictionary<string, Func<Intent, (Result, Intent)>>();

        internal static (Result result, Intent data) AnswerActivity(Intent intent)
        {
            Func<Intent, (Result, Intent)> answer;
            lock (ActivityResults)
                ActivityResults.TryGetValue(intent.Action ?? "", out answer);
            return answer?.Invoke(intent) ?? (Result.Canceled, null);
        }

        /// <summary>Grants a permission as if the user had allowed it earlier.</summary>
        public static void GrantPermission(string permission) => Context.GrantedPermissions[permission] = true;

        public static void RevokePermission(string permission) => Context.GrantedPermissions.TryRemove(permission, out _);

        public Application NewApplication(Type applicationType, string packageName)
        {
            Application.PackageNameValue = packageName;
            var app = (Application)Create(applicationType);
            Application.SetCurrent(app);
            return app;
        }

        public void CallApplicationOnCreate(Application app) => app.OnCreate();

        public Activity NewActivity(Type activityType, Application application, Intent intent)
        {
            var activity = (Activity)Create(activityType);
            activity.Application = application ?? (Application)Application.Context;
            activity.Intent = intent;
            return activity;
        }

        /// <summary>Like Android: the default constructor, else the (handle, ownership) one with a new peer handle.</summary>
        static object Create(Type type)
        {
            if (type.GetConstructor(Type.EmptyTypes) != null)
                return Activator.CreateInstance(type);
            var handle = Android.Runtime.JNIEnv.StartCreateInstance(type.FullName, "()V");
            return Activator.CreateInstance(type, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { handle, Android.Runtime.JniHandleOwnership.TransferLocalRef }, null);
        }

        public void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.PerformCreate(icicle);

        public void CallActivityOnStart(Activity activity) => activity.PerformStart();

        public void CallActivityOnResume(Activity activity) => activity.PerformResume();

        public void CallActivityOnPause(Activity activity) => activity.PerformPause();

        public void CallActivityOnStop(Activity activity) => activity.PerformStop();

        public void CallActivityOnDestroy(Activity activity) => activity.PerformDestroy();
    }
}
