// Stand-in for Android.Locations.Location and LocationManager (Mono.Android). There is no GPS here: a
// location exists only once a host or test sets one through the test provider (as Android's mock
// locations do); until then every lookup finds none.
using System;
using System.Collections.Concurrent;

namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        public Location(string provider)
        {
            Provider = provider;
        }

        public string Provider { get; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double Altitude { get; set; }

        public bool HasAltitude { get; set; }

        public float Accuracy { get; set; }

        public float Bearing { get; set; }

        public float Speed { get; set; }

        /// <summary>UTC time of the fix in milliseconds since 1970.</summary>
        public long Time { get; set; }
    }

    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        static readonly ConcurrentDictionary<string, Location> lastKnown = new ConcurrentDictionary<string, Location>();

        internal LocationManager()
        {
        }

        /// <summary>
        /// The provider is stored without checks; Android throws unless it was first added as a
        /// test provider.
        /// </summary>
        public void SetTestProviderLocation(string provider, Location location) => lastKnown[provider] = location;

        /// <summary>
        /// No location permission is checked here; Android throws a SecurityException without one.
        /// </summary>
        public Location GetLastKnownLocation(string provider) => lastKnown.TryGetValue(provider, out var l) ? l : null;

        /// <summary>
        /// A provider counts as enabled only once a location has been set for it, not by device
        /// settings.
        /// </summary>
        public bool IsProviderEnabled(string provider) => lastKnown.ContainsKey(provider);
    }
}

namespace Android.App
{
    static partial class SystemServices
    {
        static partial void CreateService(string name, ref Java.Lang.Object service)
        {
            switch (name)
            {
                case Android.Content.Context.LocationService: service = new Android.Locations.LocationManager(); break;
                case Android.Content.Context.NotificationService: service = new NotificationManager(); break;
                case Android.Content.Context.JobSchedulerService: service = new Android.App.Job.JobScheduler(); break;
                case Android.Content.Context.VibratorService: service = new Android.OS.Vibrator(); break;
                case Android.Content.Context.InputMethodService: service = new Android.Views.InputMethods.InputMethodManager(); break;
                default: CreateMoreServices(name, ref service); break;
            }
        }

        static partial void CreateMoreServices(string name, ref Java.Lang.Object service);
    }
}
