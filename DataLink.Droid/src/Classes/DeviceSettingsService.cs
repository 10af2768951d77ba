/*
 * Opens Android system settings screens (location sources, this app's details page and Wi-Fi) by
 * starting the matching intents from the current MainActivity. That activity must be non-null
 * whenever any of these methods is called.
 */
using Android.App;
using Android.Content;
using Android.Net;
using DataLink.Services.Interfaces;

namespace DataLink.Droid.Classes
{
    public class DeviceSettingsService : IDeviceSettingsService
    {
        public void ShowLocationSettings()
        {
            var intent = new Intent(global::Android.Provider.Settings.ActionLocationSourceSettings);
            MainActivity.Instance.StartActivity(intent);
        }

        public void ShowAppPermissionsSettings()
        {
            var intent = new Intent();
            intent.SetAction(global::Android.Provider.Settings.ActionApplicationDetailsSettings);
            // The package URI names this app, so the details screen opens on its own entry, where
            // its permissions can be changed.
            var uri = Uri.FromParts("package", MainActivity.Instance.PackageName, null);
            intent.SetData(uri);
            MainActivity.Instance.StartActivity(intent);
        }

        public void ShowWifiSettings()
        {
            var intent = new Intent(global::Android.Provider.Settings.ActionWifiSettings);
            MainActivity.Instance.StartActivity(intent);
        }
    }
}
