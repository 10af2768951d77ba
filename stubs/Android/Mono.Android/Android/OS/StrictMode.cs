// Stand-in for Android.OS.StrictMode (Mono.Android): keeps the policies the app sets; nothing here
// detects violations.
namespace Android.OS
{
    public sealed class StrictMode : Java.Lang.Object
    {
        /// <summary>
        /// Null until a policy is set; Android's initial thread policy is LAX.
        /// </summary>
        public static ThreadPolicy CurrentThreadPolicy { get; private set; }

        public static VmPolicy CurrentVmPolicy { get; private set; }

        /// <summary>
        /// One policy is kept for the whole process; Android applies a thread policy only to the
        /// calling thread.
        /// </summary>
        public static void SetThreadPolicy(ThreadPolicy policy) => CurrentThreadPolicy = policy;

        public static void SetVmPolicy(VmPolicy policy) => CurrentVmPolicy = policy;

        public sealed class ThreadPolicy : Java.Lang.Object
        {
            internal ThreadPolicy(string[] rules)
            {
                Rules = rules;
            }

            public string[] Rules { get; }

            public sealed class Builder : Java.Lang.Object
            {
                readonly System.Collections.Generic.List<string> rules = new System.Collections.Generic.List<string>();

                Builder Add(string rule) { rules.Add(rule); return this; }

                public Builder DetectDiskReads() => Add("diskReads");
                public Builder DetectDiskWrites() => Add("diskWrites");
                public Builder DetectNetwork() => Add("network");
                public Builder DetectAll() => Add("all");
                public Builder PenaltyLog() => Add("penaltyLog");
                public Builder PenaltyDeath() => Add("penaltyDeath");

                public ThreadPolicy Build() => new ThreadPolicy(rules.ToArray());
            }
        }

        public sealed class VmPolicy : Java.Lang.Object
        {
            internal VmPolicy(string[] rules)
            {
                Rules = rules;
            }

            public string[] Rules { get; }

            public sealed class Builder : Java.Lang.Object
            {
                readonly System.Collections.Generic.List<string> rules = new System.Collections.Generic.List<string>();

                Builder Add(string rule) { rules.Add(rule); return this; }

                public Builder PenaltyLog() => Add("penaltyLog");
                public Builder PenaltyDeath() => Add("penaltyDeath");

                public VmPolicy Build() => new VmPolicy(rules.ToArray());
            }
        }
    }
}

namespace Android.OS.Storage
{
    public class StorageManager : Java.Lang.Object
    {
    }
}
