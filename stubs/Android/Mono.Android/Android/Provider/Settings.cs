// Stand-in for Android.Provider.Settings (Mono.Android): settings screen actions and the secure
// ANDROID_ID, which is stable for this machine and package as on a device.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Android.Content;

namespace Android.Provider
{
    public sealed class Settings : Java.Lang.Object
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
        public const string ActionWifiSettings = "android.settings.WIFI_SETTINGS";

        public sealed class Secure : Java.Lang.Object
        {
            public const string AndroidId = "android_id";

            public static string GetString(ContentResolver resolver, string name)
            {
                // Every name but AndroidId gives null here, and the resolver is ignored; Android's
                // resolver holds many secure settings.
                if (name != AndroidId)
                    return null;
                using (var sha = SHA256.Create())
                {
                    var bytes = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Android.App.Application.Context.PackageName));
                    return string.Concat(bytes.Take(8).Select(b => b.ToString("x2")));
                }
            }
        }
    }
}
