// Stand-in for Xamarin.Essentials.Geolocation on Android: reads the device's location provider (the
// Android stand-in's LocationManager), which knows a position only if a host or test set one; without
// one both lookups return null.
using System;
using System.Threading.Tasks;
using Android.Locations;

namespace Xamarin.Essentials
{
    public enum GeolocationAccuracy
    {
        Default = 0,
        Lowest = 1,
        Low = 2,
        Medium = 3,
        High = 4,
        Best = 5,
    }

    public class GeolocationRequest
    {
        public GeolocationRequest()
        {
        }

        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
        {
            DesiredAccuracy = accuracy;
            Timeout = timeout;
        }

        public GeolocationAccuracy DesiredAccuracy { get; set; }

        public TimeSpan Timeout { get; set; }
    }

    public class Location
    {
        public DateTimeOffset Timestamp { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double? Altitude { get; set; }

        public double? Accuracy { get; set; }

        public double? Speed { get; set; }

        public double? Course { get; set; }
    }

    public static class Geolocation
    {
        public static async Task<Location> GetLastKnownLocationAsync()
        {
            var manager = await LocationManagerAsync();
            return ToLocation(manager.GetLastKnownLocation(LocationManager.GpsProvider) ?? manager.GetLastKnownLocation(LocationManager.NetworkProvider));
        }

        /// <summary>
        /// Returns the provider's last known position and ignores Timeout, where Essentials asks
        /// the provider for a new fix and waits up to Timeout.
        /// </summary>
        public static async Task<Location> GetLocationAsync(GeolocationRequest request)
        {
            var manager = await LocationManagerAsync();
            var provider = request.DesiredAccuracy <= GeolocationAccuracy.Low ? LocationManager.NetworkProvider : LocationManager.GpsProvider;
            // When neither provider is enabled this falls through to the other one instead of
            // throwing FeatureNotEnabledException as Essentials does.
            if (!manager.IsProviderEnabled(provider))
                provider = provider == LocationManager.GpsProvider ? LocationManager.NetworkProvider : LocationManager.GpsProvider;
            return ToLocation(manager.GetLastKnownLocation(provider));
        }

        static async Task<LocationManager> LocationManagerAsync()
        {
            if (await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>() != PermissionStatus.Granted)
                throw new PermissionException("LocationWhenInUse permission was not granted: Denied");
            return (LocationManager)Platform.AppContext.GetSystemService(Android.Content.Context.LocationService);
        }

        static Location ToLocation(Android.Locations.Location l) => l == null ? null : new Location
        {
            Latitude = l.Latitude,
            Longitude = l.Longitude,
            Altitude = l.HasAltitude ? l.Altitude : (double?)null,
            Accuracy = l.Accuracy,
            Speed = l.Speed,
            Course = l.Bearing,
            Timestamp = DateTimeOffset.FromUnixTimeMilliseconds(l.Time),
        };
    }
}
