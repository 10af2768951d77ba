using DraviNex.Abstractions;
using DraviNex.Abstractions.HardwareDrivers;
using DraviNex.Portable;

namespace DataLink.Services.Extensions
{
    /// <summary>
    /// These are thin wrappers over the shared DraviNexManager. Each call asks the manager
    /// again; nothing is cached here.
    /// </summary>
    public static class DriverManagerExtensions
    {
        public static IHardwareDriver GetBluetoothClassicDriver()
        {
            return GetDriver(DraviNexConstants.KBluetoothClassicDriver);
        }

        public static IHardwareDriver GetBluetoothLowEnergyDriver()
        {
            return GetDriver(DraviNexConstants.KBluetoothLowEnergyDriver);
        }

        public static IHardwareDriver GetWifiDriver()
        {
            return GetDriver(DraviNexConstants.KWifiDriver);
        }

        static IHardwareDriver GetDriver(string driverType)
        {
            return DraviNexManager.SharedInstance.GetDriver(driverType);
        }
    }
}
