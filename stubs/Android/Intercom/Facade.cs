// Stand-in for the Intercom Android SDK's client facade as the app calls it (Intercom, Registration,
// UserAttributes.Builder). There is no Intercom server here: the client keeps the identity, user hash,
// attributes, logged events and visibility in memory, where a host or test can read them.
using System;
using System.Collections.Generic;
using System.Linq;
using IO.Intercom.Android.Identity;

namespace IO.Intercom.Android
{
    public sealed class Intercom : Java.Lang.Object
    {
        static Intercom client;
        readonly List<string> events = new List<string>();

        Intercom(string apiKey, string appId)
        {
            ApiKey = apiKey;
            AppId = appId;
        }

        public sealed class Visibility : Java.Lang.Object
        {
            Visibility(string name)
            {
                Name = name;
            }

            public string Name { get; }

            public static Visibility Gone { get; } = new Visibility("GONE");

            public static Visibility Visible { get; } = new Visibility("VISIBLE");

            public override string ToString() => Name;
        }

        /// <summary>
        /// The application argument is ignored here, unlike the Intercom SDK, which uses it to set
        /// itself up; no connection to Intercom is made.
        /// </summary>
        public static void Initialize(global::Android.App.Application application, string apiKey, string appId) => client = new Intercom(apiKey, appId);

        public static Intercom Client() =>
            client ?? throw new Java.Lang.IllegalStateException("Please call Intercom.initialize() before requesting the client.");

        public string ApiKey { get; }

        public string AppId { get; }

        /// <summary>The registered user: null when logged out, a Registration, or the unidentified user.</summary>
        public Registration User { get; private set; }

        public bool IsUnidentifiedUser { get; private set; }

        public string UserHash { get; private set; }

        public IDictionary<string, object> CustomAttributes { get; } = new Dictionary<string, object>();

        public IList<string> LoggedEvents
        {
            get
            {
                lock (events)
                    return events.ToList();
            }
        }

        public Visibility LauncherVisibility { get; private set; } = Visibility.Gone;

        public Visibility InAppMessageVisibility { get; private set; } = Visibility.Visible;

        public int BottomPadding { get; private set; }

        /// <summary>The screen the SDK shows: null, "composer" or "help center".</summary>
        public string OpenScreen { get; private set; }

        /// <summary>
        /// Always 0 in this stub, unlike the SDK, which reports the current user's unread
        /// conversations.
        /// </summary>
        public int UnreadConversationCount => 0;

        public void RegisterIdentifiedUser(Registration registration)
        {
            User = registration ?? throw new ArgumentNullException(nameof(registration));
            IsUnidentifiedUser = false;
        }

        public void RegisterUnidentifiedUser()
        {
            User = null;
            IsUnidentifiedUser = true;
        }

        public void Logout()
        {
            User = null;
            IsUnidentifiedUser = false;
            UserHash = null;
            CustomAttributes.Clear();
        }

        public void SetUserHash(string hash) => UserHash = hash;

        public void LogEvent(string name) => LogEvent(name, null);

        public void LogEvent(string name, IDictionary<string, object> metaData)
        {
            if (User == null && !IsUnidentifiedUser)
                return; // The SDK drops events while no user is registered.
            lock (events)
                events.Add(metaData == null ? name : name + "{" + string.Join(",", metaData.Select(m => m.Key + "=" + m.Value)) + "}");
        }

        public void UpdateUser(UserAttributes.Attributes attributes)
        {
            foreach (var a in attributes.Custom)
                CustomAttributes[a.Key] = a.Value;
        }

        public void SetLauncherVisibility(Visibility visibility) => LauncherVisibility = visibility;

        public void SetInAppMessageVisibility(Visibility visibility) => InAppMessageVisibility = visibility;

        public void SetBottomPadding(int bottomPadding) => BottomPadding = bottomPadding;

        /// <summary>Handles a push message in the launch intent; none arrives here.</summary>
        public void HandlePushMessage()
        {
        }

        /// <summary>
        /// Nothing is shown here, and DisplayHelpCenter below works the same way: only OpenScreen
        /// records the request, whereas the SDK opens its own screens.
        /// </summary>
        public void DisplayMessageComposer() => OpenScreen = "composer";

        public void DisplayHelpCenter() => OpenScreen = "help center";
    }
}

namespace IO.Intercom.Android.Identity
{
    public sealed class Registration : Java.Lang.Object
    {
        Registration()
        {
        }

        public string UserId { get; private set; }

        public string Email { get; private set; }

        public static Registration Create() => new Registration();

        public Registration WithUserId(string userId)
        {
            UserId = userId;
            return this;
        }

        public Registration WithEmail(string email)
        {
            Email = email;
            return this;
        }
    }
}

namespace IO.Intercom.Android.UserAttributes
{
    public sealed class Attributes : Java.Lang.Object
    {
        internal Attributes(IDictionary<string, object> custom)
        {
            Custom = custom;
        }

        public IDictionary<string, object> Custom { get; }
    }

    public sealed class Builder : Java.Lang.Object
    {
        readonly Dictionary<string, object> custom = new Dictionary<string, object>();

        public Builder WithCustomAttributes(IDictionary<string, object> attributes)
        {
            foreach (var a in attributes)
                custom[a.Key] = a.Value;
            return this;
        }

        public Attributes Build() => new Attributes(new Dictionary<string, object>(custom));
    }
}
