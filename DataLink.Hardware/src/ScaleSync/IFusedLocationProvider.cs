using System.Threading.Tasks;

namespace DataLink.Hardware.ScaleSync
{
    /// <summary>
    /// Defines the contract for a single time location update using the
    /// local device's GPS services.
    /// </summary>
    public interface IFusedLocationProvider
    {
        /// <summary>
        /// Starts the locations updates service.
        /// </summary>
        Task StartLocationUpdatesAsync();

        /// <summary>
        /// Gets the last known location from the location updates service
        /// or null if location tracking is disabled.
        /// </summary>
        Task<GpsLocationPoint> GetLastKnownLocationAsync();
    }
}
