/*
 * Registered as a Xamarin.Forms dependency, this Android implementation starts periodic location
 * updates and reads the last known fix through MainActivity's static FusedLocationProviderClient.
 * Both methods do nothing when that client is null, which happens when Play Services is
 * unavailable.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using DataLink.UI.Views;
using DataLink;
using DataLink.Droid.Classes;
using DataLink.Hardware.ScaleSync;

[assembly: Dependency(typeof(DataLink.Droid.FusedLocationProvider))]

namespace DataLink.Droid
{
  public class FusedLocationProvider : IFusedLocationProvider
  {
    /// <summary>
    /// Stops a second callback being registered; it is never reset, so updates start only once per
    /// instance.
    /// </summary>
    bool doingUpdates = false;
    public async Task StartLocationUpdatesAsync()
    {
      if (MainActivity.FusedLocationProviderClient == null)
        return;

      if (!doingUpdates)
      {
        // Set before the await, so a second call made while the request is pending cannot register
        // another callback.
        doingUpdates = true;
        // Balanced-power accuracy, with updates about every 120000 ms (2 minutes) and no faster
        // than every 60000 ms.
        var locationRequest = new global::Android.Gms.Location.LocationRequest()
          .SetPriority(global::Android.Gms.Location.LocationRequest.PriorityBalancedPowerAccuracy)
          .SetInterval(120000L)
          .SetFastestInterval(60000L);

        var locationCallback = new FusedLocationProviderCallback(MainActivity.Instance);

        await MainActivity.FusedLocationProviderClient.RequestLocationUpdatesAsync(locationRequest, locationCallback, null);
      }
    }

    public async Task<GpsLocationPoint> GetLastKnownLocationAsync()
    {
      if (MainActivity.FusedLocationProviderClient == null)
        return null;

      // Null when the device has no cached fix yet.
      var lastLocation = await MainActivity.FusedLocationProviderClient.GetLastLocationAsync();
      if (lastLocation == null)
        return null;

      // Only latitude and longitude are carried over from the Android location.
      GpsLocationPoint gps = new GpsLocationPoint() { Latitude = lastLocation.Latitude, Longitude = lastLocation.Longitude };
      return gps;
    }
  }
}
