// Stand-in for Google Play services: availability, and the fused location provider, which here reads
// the device's location provider (the Android stand-in's LocationManager, set by a host or test).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;

namespace Android.Gms.Common
{
    public class ConnectionResult : Java.Lang.Object
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
    }

    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        /// <summary>Play services are present in this stand-in.</summary>
        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;

        /// <summary>
        /// Only ServiceMissing counts as resolvable in this stub; Google Play services also treats
        /// other codes, such as a required update or disabled services, as resolvable by the user.
        /// </summary>
        public bool IsUserResolvableError(int errorCode) => errorCode == ConnectionResult.ServiceMissing;

        public string GetErrorString(int errorCode) => errorCode == ConnectionResult.Success ? "SUCCESS" : errorCode == ConnectionResult.ServiceMissing ? "SERVICE_MISSING" : "UNKNOWN_ERROR_CODE(" + errorCode + ")";
    }
}

namespace Android.Gms.Location
{
    using Location = Android.Locations.Location;

    public class LocationRequest : Java.Lang.Object
    {
        public const int PriorityHighAccuracy = 100;
        public const int PriorityBalancedPowerAccuracy = 102;

        public int Priority { get; private set; } = PriorityBalancedPowerAccuracy;

        public long Interval { get; private set; } = 3600000;

        public long FastestInterval { get; private set; } = 600000;

        public LocationRequest SetPriority(int priority) { Priority = priority; return this; }

        public LocationRequest SetInterval(long millis) { Interval = millis; return this; }

        public LocationRequest SetFastestInterval(long millis) { FastestInterval = millis; return this; }
    }

    public class LocationAvailability : Java.Lang.Object
    {
        internal LocationAvailability(bool available)
        {
            IsLocationAvailable = available;
        }

        public bool IsLocationAvailable { get; }
    }

    public class LocationResult : Java.Lang.Object
    {
        internal LocationResult(IList<Location> locations)
        {
            Locations = locations;
        }

        public IList<Location> Locations { get; }
    }

    public class LocationCallback : Java.Lang.Object
    {
        public virtual void OnLocationAvailability(LocationAvailability locationAvailability)
        {
        }

        public virtual void OnLocationResult(LocationResult result)
        {
        }
    }

    public interface IFusedLocationProviderClient : Android.Runtime.IJavaObject
    {
        Task<Location> GetLastLocationAsync();

        Task RequestLocationUpdatesAsync(LocationRequest request, LocationCallback callback, Looper looper);

        Task RemoveLocationUpdatesAsync(LocationCallback callback);
    }

    public static class LocationServices
    {
        public static IFusedLocationProviderClient GetFusedLocationProviderClient(Activity activity) => new FusedLocationProviderClient(activity);

        sealed class FusedLocationProviderClient : Java.Lang.Object, IFusedLocationProviderClient
        {
            readonly Context context;
            readonly Dictionary<LocationCallback, Timer> updates = new Dictionary<LocationCallback, Timer>();

            public FusedLocationProviderClient(Context context)
            {
                this.context = context;
            }

            Location Current()
            {
                var manager = (LocationManager)context.GetSystemService(Context.LocationService);
                return manager.GetLastKnownLocation(LocationManager.GpsProvider) ?? manager.GetLastKnownLocation(LocationManager.NetworkProvider);
            }

            public Task<Location> GetLastLocationAsync() => Task.FromResult(Current());

            /// <summary>Calls back on the looper (the main one if null) at once and then every interval, while a location is known.</summary>
            public Task RequestLocationUpdatesAsync(LocationRequest request, LocationCallback callback, Looper looper)
            {
                var handler = new Handler(looper ?? Looper.MainLooper);
                // This stub ignores the request's priority and fastest interval, fires at once and
                // then every interval, and calls OnLocationAvailability on every tick; Google Play
                // services calls it only when availability changes.
                var timer = new Timer(_ => handler.Post(() =>
                {
                    var location = Current();
                    callback.OnLocationAvailability(new LocationAvailability(location != null));
                    if (location != null)
                        callback.OnLocationResult(new LocationResult(new List<Location> { location }));
                }), null, 0, Math.Max(1, request.Interval));
                lock (updates)
                {
                    if (updates.TryGetValue(callback, out var old))
                        old.Dispose();
                    updates[callback] = timer;
                }
                return Task.CompletedTask;
            }

            public Task RemoveLocationUpdatesAsync(LocationCallback callback)
            {
                lock (updates)
                    if (updates.TryGetValue(callback, out var timer))
                    {
                        timer.Dispose();
                        updates.Remove(callback);
                    }
                return Task.CompletedTask;
            }
        }
    }
}
