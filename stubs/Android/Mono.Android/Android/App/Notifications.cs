// Stand-in for Android notifications (Mono.Android): NotificationManager keeps the posted
// notifications and the channels, so a host or test can read what the app showed.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    public enum NotificationImportance
    {
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
        High = 4,
    }

    public enum NotificationPriority
    {
        Min = -2,
        Low = -1,
        Default = 0,
        High = 1,
        Max = 2,
    }

    [Register("android/app/NotificationChannel", DoNotGenerateAcw = true)]
    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, Java.Lang.ICharSequence name, NotificationImportance importance)
        {
            Id = id;
            Name = name?.ToString();
            Importance = importance;
        }

        public NotificationChannel(string id, string name, NotificationImportance importance)
            : this(id, name == null ? null : new Java.Lang.String(name), importance)
        {
        }

        public string Id { get; }

        public string Name { get; }

        public NotificationImportance Importance { get; }

        public string Description { get; set; }
    }

    [Register("android/app/Notification", DoNotGenerateAcw = true)]
    public class Notification : Java.Lang.Object
    {
        internal Notification()
        {
        }

        public string ChannelId { get; internal set; }

        public int SmallIcon { get; internal set; }

        public string ContentTitle { get; internal set; }

        public string ContentText { get; internal set; }

        public int Priority { get; internal set; }

        public PendingIntent ContentIntent { get; internal set; }

        public class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();

            public Builder(Context context, string channelId)
            {
                n.ChannelId = channelId;
            }

            public Builder(Context context)
            {
            }

            public Builder SetSmallIcon(int icon) { n.SmallIcon = icon; return this; }

            public Builder SetContentTitle(string title) { n.ContentTitle = title; return this; }

            public Builder SetContentText(string text) { n.ContentText = text; return this; }

            public Builder SetPriority(int priority) { n.Priority = priority; return this; }

            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }

            public Notification Build() => n;
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        Immutable = 0x04000000,
    }

    [Register("android/app/PendingIntent", DoNotGenerateAcw = true)]
    public sealed class PendingIntent : Java.Lang.Object
    {
        PendingIntent(Intent intent, int requestCode, PendingIntentFlags flags)
        {
            Intent = intent;
            RequestCode = requestCode;
            Flags = flags;
        }

        public Intent Intent { get; }

        public int RequestCode { get; }

        public PendingIntentFlags Flags { get; }

        /// <summary>
        /// Each call makes a new object and checks no flags; Android gives back the existing
        /// PendingIntent for an equal intent and request code, and for apps targeting Android 12 or
        /// later throws when neither FLAG_IMMUTABLE nor FLAG_MUTABLE is set.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            new PendingIntent(intent, requestCode, flags);
    }

    /// <summary>The status bar: posted notifications by id, and the channels.</summary>
    [Register("android/app/NotificationManager", DoNotGenerateAcw = true)]
    public class NotificationManager : Java.Lang.Object
    {
        readonly ConcurrentDictionary<int, Notification> active = new ConcurrentDictionary<int, Notification>();
        readonly ConcurrentDictionary<string, NotificationChannel> channels = new ConcurrentDictionary<string, NotificationChannel>();

        internal NotificationManager()
        {
        }

        public IDictionary<int, Notification> ActiveNotifications => new Dictionary<int, Notification>(active);

        public IList<NotificationChannel> NotificationChannels => new List<NotificationChannel>(channels.Values);

        public void CreateNotificationChannel(NotificationChannel channel) => channels[channel.Id] = channel;

        public void Notify(int id, Notification notification)
        {
            // A notification with no channel id is kept here on any SDK, while Android 8.0 and
            // later drop it for an app targeting API 26 or higher.
            if (notification.ChannelId != null && (int)Android.OS.Build.VERSION.SdkInt >= 26 && !channels.ContainsKey(notification.ChannelId))
                return; // Android drops a notification posted to a channel that does not exist.
            active[id] = notification;
        }

        public void Cancel(int id) => active.TryRemove(id, out _);

        public void CancelAll() => active.Clear();
    }
}
