/*
 * Stores hardware drivers in one dictionary, one driver per key.
 */
using System.Collections.Generic;
using DraviNex.Abstractions.HardwareDrivers;

namespace DraviNex.HardwareDrivers
{
    /// <summary>
    /// Hardware driver list.
    /// </summary>
    public class HardwareDriversList : IHardwareDriversList
    {
        /// <summary>
        /// Exposes the live dictionary, so callers register drivers by adding to it directly.
        /// </summary>
        public Dictionary<string, IHardwareDriver> HardwareDrivers => hardwareDrivers;

        private Dictionary<string, IHardwareDriver> hardwareDrivers = new Dictionary<string, IHardwareDriver>();
    }
}
