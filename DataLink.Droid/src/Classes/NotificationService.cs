/*
 * Posts local notifications that reopen MainActivity when tapped. The notification manager is
 * fetched lazily from MainActivity and cached per instance. On Android 8.0 and later, the first
 * fetch also creates the channel those notifications are posted to. Each notification takes the
 * next value of a static counter as its id, so new notifications add to earlier ones rather than
 * replacing them.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.App;
using DataLink.Services;
using Xamarin.Forms;

namespace DataLink.Droid.Classes
{
    class NotificationService : INotificationService
    {
        private static int notificationId = 0;

        private NotificationManager notificationManager;

        const string CHANNEL_ID = "Data Link channel 1";

        /// <summary>
        /// The channel is created here, before the first Notify call, so it exists when an Android
        /// 8.0+ notification names CHANNEL_ID.
        /// </summary>
        NotificationManager GetNotificationManager()
        {
            if(!(notificationManager is null))
            {
                return notificationManager;
            }

            notificationManager =
                (NotificationManager)MainActivity.Instance.GetSystemService(global::Android.Content.Context.NotificationService);

            // Notification channels exist only from API 26, so older versions skip creating one.
            if (global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.O)
            {
                NotificationImportance importance = NotificationImportance.Default;

                NotificationChannel name = new NotificationChannel(CHANNEL_ID, DataLink.UI.Translations.ExternalExport.AndroidNotificationsChannelName, importance)
                {
                    Description = DataLink.UI.Translations.ExternalExport.AndroidNotificationsChannelDescription
                };

                notificationManager.CreateNotificationChannel(name);
            }

            return notificationManager;
        }


        /// <summary>
        /// Does nothing when no MainActivity instance exists, since the intent, pending intent and
        /// builders all use it as context.
        /// </summary>
        public void SendLocalNotification(string title, string message)
        {
            if (MainActivity.Instance != null)
            {
                var resultIntent = new Intent(MainActivity.Instance, typeof(MainActivity));
                // ClearTask together with NewTask starts MainActivity in a fresh task and discards
                // the activities already in it.
                resultIntent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
                // Request code 0 and the same intent yield the same pending intent for every
                // notification. Immutable is passed from API 23, where that flag exists, and no
                // flags are passed on earlier versions.
                PendingIntent resultPendingIntent = PendingIntent.GetActivity(MainActivity.Instance, 0, resultIntent, global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.M ? PendingIntentFlags.Immutable : (PendingIntentFlags)0);
                

                if (global::Android.OS.Build.VERSION.SdkInt < global::Android.OS.BuildVersionCodes.O)
                {
                    // Pre Oreo (Android 8)
                    var builder = new NotificationCompat.Builder(MainActivity.Instance)
                        .SetSmallIcon(Resource.Drawable.DataLinkNotification)
                        .SetContentTitle(title)
                        .SetContentText(message)
                        .SetPriority((int)NotificationPriority.Default)
                        .SetContentIntent(resultPendingIntent);

                    // Display the notification
                    GetNotificationManager().Notify(notificationId++, builder.Build());
                }
                else
                {
                    // Oreo and Later (Android 8.0 and Later)
                    var builder = new Notification.Builder(MainActivity.Instance, CHANNEL_ID)
                        .SetSmallIcon(Resource.Drawable.DataLinkNotification)
                        .SetContentTitle(title)
                        .SetContentText(message)
                        .SetContentIntent(resultPendingIntent);

                    // Post-increment gives ids 0, 1, 2 and so on across all instances, because the
                    // counter is static.
                    GetNotificationManager().Notify(notificationId++, builder.Build());
                }
            }
        }
    }
}
