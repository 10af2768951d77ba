/*
 * Keeps one lazily created manager that holds a registry of hardware drivers keyed by type. It
 * registers the BLE driver only on Android. GetDriver hands out a simulator driver for the classic
 * Bluetooth key when one has been set, and otherwise looks the key up in the registry.
 */
using System;
using DraviNex.Abstractions;
using Xamarin.Forms;
using DraviNex.Portable.HardwareDrivers.Ble;
using DraviNex.Abstractions.HardwareDrivers;
using DraviNex.HardwareDrivers;

namespace DraviNex.Portable
{
    public class DraviNexManager
	{
		/// <summary>
		/// Backed by the Lazy field below, so the private constructor runs once, on first access,
		/// and the default Lazy mode makes that creation thread-safe.
		/// </summary>
		public static DraviNexManager SharedInstance => lazy.Value;

        public IHardwareDriversList HDList = new HardwareDriversList();

        /// <summary>
        /// Reports true only for iOS or Android; any exception while reading the platform is
        /// swallowed and counts as unsupported.
        /// </summary>
        bool isBleSupported()
		{
			try
			{
				if (Device.RuntimePlatform == Device.iOS  
					|| Device.RuntimePlatform == Device.Android)
					return true;
			}
			catch
			{
			}

			return false;
		}

		DraviNexManager()
		{
			if (isBleSupported() && Device.RuntimePlatform == Device.Android)  // because no need of companion app for bluetooth low energy
			{
				HDList.HardwareDrivers.Add(DraviNexConstants.KBluetoothLowEnergyDriver, new BleHardwareDriver());
			}
		}

		public IHardwareDriver BluetoothSimulatorDriver
		{
			get; set;
		}

		public IHardwareDriver GetDriver(string type)
		{
			// The simulator only overrides the classic Bluetooth key; every other type, including
			// BLE, always comes from the registry.
			if (type == DraviNexConstants.KBluetoothClassicDriver && BluetoothSimulatorDriver != null)
			{
				return BluetoothSimulatorDriver;
			}
			return HDList.HardwareDrivers [type];
		}

		static readonly Lazy<DraviNexManager> lazy = new Lazy<DraviNexManager>(() => new DraviNexManager());
    }
}
