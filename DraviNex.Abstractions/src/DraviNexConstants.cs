/*
 * Defines the string keys under which drivers are registered in the drivers dictionary.
 */
namespace DraviNex.Abstractions
{
    public class DraviNexConstants
    {
        public static string KBluetoothClassicDriver = "BluetoothClassicDriverKey";
        public static string KBluetoothLowEnergyDriver = "BluetoothLowEnergyDriverKey";
        public static string KWifiDriver = "WifiDriverKey";
    }
}
