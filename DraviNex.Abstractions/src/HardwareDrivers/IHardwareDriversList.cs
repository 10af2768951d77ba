using System.Collections.Generic;

namespace DraviNex.Abstractions.HardwareDrivers
{
    /// <summary>
    /// Hardware driver list.
    /// </summary>
    public interface IHardwareDriversList
    {
        /// <summary>
        /// Keyed by driver key, such as the values in DraviNexConstants; one driver per key.
        /// </summary>
        Dictionary<string, IHardwareDriver> HardwareDrivers { get; }
    }
}
