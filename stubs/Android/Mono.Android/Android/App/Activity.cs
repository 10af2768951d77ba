// Stand-in for Android.App.Activity (Mono.Android): keeps its lifecycle state. The host drives it
// through Instrumentation in Android's order; each step checks the previous one and that the override
// called base, as Android does.
using System;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1,
    }

    public enum ActivityState
    {
        Initialized,
        Created,
        Started,
        Resumed,
        Paused,
        Stopped,
        Destroyed,
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper()
        {
        }

        protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    public partial class Activity : ContextThemeWrapper
    {
        bool superCalled;

        public Activity()
        {
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public ActivityState State { get; private set; } = ActivityState.Initialized;

        public Application Application { get; internal set; }

        public Intent Intent { get; set; }

        public bool IsFinishing { get; private set; }

        public bool HasWindowFocus { get; private set; }

        /// <summary>Set by MoveTaskToBack: the task went behind the launcher.</summary>
        public bool IsTaskInBackground { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState) => superCalled = true;

        protected virtual void OnStart() => superCalled = true;

        protected virtual void OnResume() => superCalled = true;

        protected virtual void OnPause() => superCalled = true;

        protected virtual void OnStop() => superCalled = true;

        protected virtual void OnDestroy() => superCalled = true;

        public virtual void OnBackPressed() => Finish();

        public virtual void OnWindowFocusChanged(bool hasFocus) => HasWindowFocus = hasFocus;

        public virtual void Finish() => IsFinishing = true;

        /// <summary>
        /// nonRoot is ignored and the call always succeeds. Android moves the task only when
        /// nonRoot is true or this activity is the root of its task, and returns false otherwise.
        /// </summary>
        public virtual bool MoveTaskToBack(bool nonRoot)
        {
            IsTaskInBackground = true;
            return true;
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        /// <summary>The answer comes from the stand-in system (Instrumentation.ActivityResults), on the main looper.</summary>
        public virtual void StartActivityForResult(Intent intent, int requestCode)
        {
            var answer = Instrumentation.AnswerActivity(intent);
            new Handler(Looper.MainLooper).Post(() => OnActivityResult(requestCode, answer.result, answer.data));
        }

        /// <summary>The user answers through Instrumentation.PermissionAnswer; the result arrives on the main looper.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var results = permissions.Select(p =>
            {
                if (Instrumentation.PermissionAnswer(p))
                    GrantedPermissions[p] = true;
                return CheckSelfPermission(p);
            }).ToArray();
            new Handler(Looper.MainLooper).Post(() => OnRequestPermissionsResult(requestCode, permissions, results));
        }

        internal void Perform(ActivityState from, ActivityState to, Action step, string name)
        {
            // Stopped to Started is accepted, but no OnRestart is called first. Android calls
            // onRestart before onStart when an activity comes back from stopped.
            if (State != from && !(to == ActivityState.Started && State == ActivityState.Stopped))
                throw new InvalidOperationException($"{name} called in state {State}; expected {from}");
            superCalled = false;
            step();
            if (!superCalled)
                throw new SuperNotCalledException($"Activity {GetType().Name} did not call through to super.{name}()");
            State = to;
        }

        internal void PerformCreate(Bundle b) => Perform(ActivityState.Initialized, ActivityState.Created, () => OnCreate(b), "onCreate");
        internal void PerformStart() => Perform(ActivityState.Created, ActivityState.Started, OnStart, "onStart");
        internal void PerformResume()
        {
            if (State == ActivityState.Paused)
                Perform(ActivityState.Paused, ActivityState.Resumed, OnResume, "onResume");
            else
                Perform(ActivityState.Started, ActivityState.Resumed, OnResume, "onResume");
        }
        internal void PerformPause() => Perform(ActivityState.Resumed, ActivityState.Paused, OnPause, "onPause");
        internal void PerformStop() => Perform(ActivityState.Paused, ActivityState.Stopped, OnStop, "onStop");
        internal void PerformDestroy() => Perform(ActivityState.Stopped, ActivityState.Destroyed, OnDestroy, "onDestroy");
    }

    public class SuperNotCalledException : Android.Util.AndroidException
    {
        public SuperNotCalledException(string message)
            : base(message)
        {
        }
    }
}
