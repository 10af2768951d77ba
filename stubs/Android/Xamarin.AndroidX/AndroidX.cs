// Stand-in for the AndroidX members the app and the drivers call (ContextCompat, ActivityCompat,
// NotificationCompat, AppCompatActivity), over the Android stand-in.
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;

namespace AndroidX.Core.Content
{
    public class ContextCompat : Java.Lang.Object
    {
        public static Permission CheckSelfPermission(Context context, string permission) => context.CheckSelfPermission(permission);
    }
}

namespace AndroidX.Core.App
{
    public class ActivityCompat : AndroidX.Core.Content.ContextCompat
    {
        /// <summary>
        /// Always forwards to the platform call, where ActivityCompat answers at once from
        /// CheckSelfPermission below Android 6.
        /// </summary>
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) =>
            activity.RequestPermissions(permissions, requestCode);
    }

    public class NotificationCompat : Java.Lang.Object
    {
        /// <summary>Builds a platform notification (no channel, as below Android 8).</summary>
        public class Builder : Java.Lang.Object
        {
            readonly Notification.Builder builder;

            public Builder(Context context)
            {
                builder = new Notification.Builder(context);
            }

            public Builder(Context context, string channelId)
            {
                builder = new Notification.Builder(context, channelId);
            }

            public Builder SetSmallIcon(int icon) { builder.SetSmallIcon(icon); return this; }

            public Builder SetContentTitle(string title) { builder.SetContentTitle(title); return this; }

            public Builder SetContentText(string text) { builder.SetContentText(text); return this; }

            public Builder SetPriority(int priority) { builder.SetPriority(priority); return this; }

            public Builder SetContentIntent(PendingIntent intent) { builder.SetContentIntent(intent); return this; }

            public Notification Build() => builder.Build();
        }
    }
}

namespace AndroidX.AppCompat.App
{
    /// <summary>
    /// Adds nothing to Activity here; the AndroidX class also sets up its AppCompat delegate,
    /// action bar and themes.
    /// </summary>
    public class AppCompatActivity : Activity
    {
        public AppCompatActivity()
        {
        }

        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}
