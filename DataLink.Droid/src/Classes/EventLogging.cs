/*
 * Sends analytics to Firebase Analytics by copying each dictionary into a Bundle of string
 * parameters. Every call obtains the analytics instance with the current MainActivity as context,
 * so that activity must exist.
 */
using System.Collections.Generic;
using Android.OS;
using DataLink.Cloud.EventLogging;
using Firebase.Analytics;

namespace DataLink.Droid.Classes
{
    class EventLogging : IEventLogging
    {
        void IEventLogging.LogEvent(EventType name, IDictionary<EventType, string> dict)
        {
            var bundle = new Bundle();

            // Enum keys, like the event name, are sent as their member names via ToString.
            foreach (var item in dict)
            {
                bundle.PutString(item.Key.ToString(), item.Value);
            }

            FirebaseAnalytics.GetInstance(MainActivity.Instance).LogEvent(name.ToString(), bundle);
        }

        public void LogCustomEvent(string name, IDictionary<string, object> dict)
        {
            var bundle = new Bundle();

            foreach (var item in dict)
            {
                // Each value is converted to a string, and null values are stored as null strings
                // instead of throwing.
                bundle.PutString(item.Key, item.Value?.ToString());
            }

            FirebaseAnalytics.GetInstance(MainActivity.Instance).LogEvent(name, bundle);
        }

        public void SetUserProperty(string name, string value)
        {
            FirebaseAnalytics.GetInstance(MainActivity.Instance).SetUserProperty(name, value);
        }

        public void SetCurrentScreen(string screenName, string screenClass)
        {
            // Screen tracking is tied to MainActivity itself as the current activity.
            FirebaseAnalytics.GetInstance(MainActivity.Instance).SetCurrentScreen(MainActivity.Instance, screenName, screenClass);
        }

        public void SetCurrentUser(string userId)
        {
            FirebaseAnalytics.GetInstance(MainActivity.Instance).SetUserId(userId);
        }
    }
}
