using System.Linq;
using Android.Gms.Location;

namespace DataLink.Droid.Classes
{
    /// <summary>
    /// A subclass of the <see cref="global::Android.Gms.Location.LocationCallback"/>
    /// class to receive callbacks relating to location updates
    /// </summary>
    public class FusedLocationProviderCallback : LocationCallback
    {
        private readonly MainActivity activity;

        /// <summary>
        /// Holds the activity it was created for; the shown callbacks never use it.
        /// </summary>
        public FusedLocationProviderCallback(MainActivity activity)
        {
            this.activity = activity;
        }

        public override void OnLocationAvailability(LocationAvailability locationAvailability)
        {
        }

        /// <summary>
        /// Only the first location in a batch is read.
        /// </summary>
        public override void OnLocationResult(LocationResult result)
        {
            if (result.Locations.Any())
            {
                var location = result.Locations.First();
            }
        }
    }
}
