using System.Threading.Tasks;

namespace DraviNex.Abstractions.HardwareDrivers
{
    /// <summary>
    /// Debug methods for the drivers.
    /// </summary>
    public interface IHardwareDriverDebug
    {
        /// <summary>
        /// Requests the location permission async.
        /// </summary>
        /// <returns>The location permission async.</returns>
        Task<bool> RequestLocationPermissionAsync();
    }
}
