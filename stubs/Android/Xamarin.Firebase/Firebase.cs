// Stand-in for Firebase on Android: the app registry, the instance id and analytics. There is no
// Firebase server here: analytics are kept in memory (Logged) where a host or test can read them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;

namespace Firebase
{
    public sealed class FirebaseOptions : Java.Lang.Object
    {
        FirebaseOptions()
        {
        }

        public string ApplicationId { get; private set; }
        public string ApiKey { get; private set; }
        public string DatabaseUrl { get; private set; }
        public string ProjectId { get; private set; }

        public sealed class Builder : Java.Lang.Object
        {
            readonly FirebaseOptions o = new FirebaseOptions();

            public Builder SetApplicationId(string applicationId) { o.ApplicationId = applicationId; return this; }
            public Builder SetApiKey(string apiKey) { o.ApiKey = apiKey; return this; }
            public Builder SetDatabaseUrl(string databaseUrl) { o.DatabaseUrl = databaseUrl; return this; }
            public Builder SetProjectId(string projectId) { o.ProjectId = projectId; return this; }

            /// <summary>Firebase requires an application id.</summary>
            public FirebaseOptions Build() =>
                string.IsNullOrEmpty(o.ApplicationId) ? throw new Java.Lang.IllegalStateException("ApplicationId must be set.") : o;
        }
    }

    public sealed class FirebaseApp : Java.Lang.Object
    {
        public const string DefaultAppName = "[DEFAULT]";
        static readonly List<FirebaseApp> apps = new List<FirebaseApp>();

        FirebaseApp(string name, FirebaseOptions options)
        {
            Name = name;
            Options = options;
        }

        public string Name { get; }

        public FirebaseOptions Options { get; }

        public static IList<FirebaseApp> GetApps(Context context)
        {
            lock (apps)
                return apps.ToList();
        }

        public static FirebaseApp Instance
        {
            get
            {
                lock (apps)
                    return apps.FirstOrDefault(a => a.Name == DefaultAppName) ?? throw new Java.Lang.IllegalStateException("Default FirebaseApp is not initialized in this process.");
            }
        }

        public static FirebaseApp InitializeApp(Context context, FirebaseOptions options)
        {
            lock (apps)
            {
                if (apps.Any(a => a.Name == DefaultAppName))
                    throw new Java.Lang.IllegalStateException("FirebaseApp name " + DefaultAppName + " already exists!");
                var app = new FirebaseApp(DefaultAppName, options);
                apps.Add(app);
                return app;
            }
        }
    }
}

namespace Firebase.Iid
{
    public sealed class FirebaseInstanceId : Java.Lang.Object
    {
        string token;

        FirebaseInstanceId()
        {
        }

        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        /// <summary>Null until a Firebase app exists; then an id made once for this installation.</summary>
        public string Token
        {
            // The id is a random GUID as 32 hex digits, made on the first read after an app exists
            // and kept in memory for this process only; Firebase's token comes from its servers
            // and lasts across launches.
            get
            {
                if (token == null && FirebaseApp.GetApps(Application.Context).Count > 0)
                    token = Guid.NewGuid().ToString("N");
                return token;
            }
        }
    }

    public class FirebaseInstanceIdService : Service
    {
        /// <summary>
        /// Nothing here calls this, since Token never changes once made, while Firebase calls it
        /// when its token is refreshed.
        /// </summary>
        public virtual void OnTokenRefresh()
        {
        }
    }
}

namespace Firebase.Analytics
{
    public sealed class FirebaseAnalytics : Java.Lang.Object
    {
        static readonly FirebaseAnalytics instance = new FirebaseAnalytics();
        readonly List<string> logged = new List<string>();

        FirebaseAnalytics()
        {
        }

        public static FirebaseAnalytics GetInstance(Context context) => instance;

        /// <summary>What was recorded, oldest first, e.g. "event:Login{Method=Email}".</summary>
        public IList<string> Logged
        {
            get
            {
                lock (logged)
                    return logged.ToList();
            }
        }

        void Log(string entry)
        {
            lock (logged)
                logged.Add(entry);
        }

        public void LogEvent(string name, Bundle parameters) =>
            Log("event:" + name + "{" + string.Join(",", (parameters?.KeySet() ?? new string[0]).Select(k => k + "=" + parameters.GetString(k))) + "}");

        public void SetUserProperty(string name, string value) => Log("property:" + name + "=" + value);

        public void SetCurrentScreen(Activity activity, string screenName, string screenClassOverride) => Log("screen:" + screenName + "/" + screenClassOverride);

        public void SetUserId(string id) => Log("user:" + id);
    }
}
