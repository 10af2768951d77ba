/*
 * Wraps the Plugin.BLE adapter as a hardware driver. The constructor subscribes to the adapter's
 * discovery event, and each discovered device is handed to the main thread, where it is either
 * refreshed or added to Devices. PerformScanForDevicesAsync turns the adapter on through the
 * Bluetooth Classic driver if needed. It then starts scans over and over until the requested time
 * has passed or CancelScanForDevicesAsync sets the shared _cancelled flag. IsScanning is set
 * around both operations, and its change notifications are posted to the main thread.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

using DraviNex.Abstractions;
using DraviNex.Abstractions.HardwareDrivers;

using Plugin.BLE.Abstractions.Contracts;

namespace DraviNex.Portable.HardwareDrivers.Ble
{
	public class BleHardwareDriver : IHardwareDriver, System.ComponentModel.INotifyPropertyChanged
	{
		IAdapter bleAdapter;

		public event EventHandler<string> DebugMessageEvent;

		public string DeviceDriverType => DraviNexConstants.KBluetoothLowEnergyDriver;

		/// <summary>
		/// Set true only after the Classic driver's TurnOnAdapterAsync completes; nothing here sets
		/// it back to false.
		/// </summary>
		bool _isBleAdapterOn = false;

		ObservableCollection<IHardwareDevice> devices = new ObservableCollection<IHardwareDevice>();

		/// <summary>
		/// Holds at most one UUID, because the ConnectionParameter setter clears the list before
		/// adding. When it is empty, scans pass null UUIDs and so filter on no service.
		/// </summary>
		List<Guid> serviceUuids = new List<Guid>(); // Used as filter
		bool _isScanning = false;
		/// <summary>
		/// Reset at the start of each scan and set by CancelScanForDevicesAsync; the scan loop
		/// checks it only before starting the next scan.
		/// </summary>
		bool _cancelled = false;

		public BleHardwareDriver()
		{
			bleAdapter = Plugin.BLE.CrossBluetoothLE.Current.Adapter;
			bleAdapter.DeviceDiscovered += BleAdapter_DeviceDiscovered;

			// Debug info
			Plugin.BLE.Abstractions.Trace.TraceImplementation = TraceWriteLine;
		}

		public void TraceWriteLine(string format, params object[] arg)
		{
			DebugMessageEvent?.Invoke(this, string.Format("Plugin.BLE TraceWriteLine: " + format, arg));
		}

		public bool IsAdapterOn => _isBleAdapterOn;

		public async Task TurnOnAdapterAsync() {

			try {
				if (!IsAdapterOn) {
					// Assuming that enabling Bluetooth Classic will also enable BLE
					DraviNexManager manager = DraviNexManager.SharedInstance;
					IHardwareDriver bluetoothClassicAdapter = manager.GetDriver(DraviNexConstants.KBluetoothClassicDriver);
					await bluetoothClassicAdapter.TurnOnAdapterAsync();
					_isBleAdapterOn = true;
				}
			}catch(Exception e) {
				// Every failure, including one thrown by the Classic driver itself, is rethrown as
				// InvalidOperationException with the original as the inner exception.
				throw new InvalidOperationException("Failed to turn on the adapter because there is no BT Classic driver available", e);
			}
		}

		void BleAdapter_DeviceDiscovered(object sender, Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs e)
		{
			// Work on Devices is deferred to the main thread, so the lookup and add below run
			// there rather than on the thread that raised the event.
			Device.BeginInvokeOnMainThread(() =>
			{
				BleAdapter_DeviceDiscoveredOnMainThread(e.Device);
			});
		}

		void BleAdapter_DeviceDiscoveredOnMainThread(IDevice discoveredDevice) {
			try {
				// A known device is found by matching SerialNumber against the string form of the
				// plugin's device Id. A repeat discovery then only refreshes its last-seen time
				// instead of adding a second entry.
				IHardwareDevice device = devices.FirstOrDefault(d => d.SerialNumber == discoveredDevice.Id.ToString());
				if (device != null) {
					(device as BleHardwareDevice).UpdateLastSeen();
				} else {
					device = new BleHardwareDevice(discoveredDevice, this);
					(device as BleHardwareDevice).UpdateLastSeen();
					devices.Add(device);
				}
			}catch(Exception e) {
				DebugMessage("Exception while doing BleHardwareDriver.BleAdapter_DeviceDiscoveredOnMainThread(): " + e.ToString());
			}
		}

		public bool IsScanning { 
			get
			{
				return _isScanning;
			}

			set
			{
				// Assigning the current value returns early, so no PropertyChanged is raised for a
				// no-op.
				if (value == _isScanning) return;

				_isScanning = value;
				SendPropertyChangedEvent("IsScanning");
			}
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		public string ConnectionParameter
		{
			set
			{
				serviceUuids.Clear();
				// new Guid throws on text that is not a GUID, and by then the list has already
				// been cleared, which leaves scans unfiltered.
				serviceUuids.Add(new Guid(value));
			}

			get { return serviceUuids.Count == 0 ? "" : serviceUuids[0].ToString(); }
		}

		public ObservableCollection<IHardwareDevice> Devices
		{
			get { return devices; }
		}

		internal void DebugMessage(string message)
		{
			DebugMessageEvent?.Invoke(this, "Bluetooth BLE: " + message);
		}

		public async Task PerformScanForDevicesAsync(TimeSpan scanDuration)
		{
			await PerformScanForDevicesAsync(scanDuration, null);
		}

		public async Task PerformScanForDevicesAsync(TimeSpan scanDuration, Func<string, bool> filter)
		{
			try
			{
				IsScanning = true;

				if (!IsAdapterOn)
				{
					await TurnOnAdapterAsync();
				}

				// Set adapter settings
				Guid[] uuids = null;
				if (serviceUuids.Count > 0) uuids = serviceUuids.ToArray();

				// For a 10 s scanDuration, ScanTimeout becomes 10000. The loop below also stops
				// once 10000 ms have passed since startTime, but it checks only before each new
				// scan, so total time can run past the duration by up to one scan.
				bleAdapter.ScanTimeout = (int)scanDuration.TotalMilliseconds;

				// Start scan and add a delay between scans in case there is an exception
				DateTime startTime = DateTime.Now;
				_cancelled = false;
				while (DateTime.Now.Subtract(startTime).TotalMilliseconds < scanDuration.TotalMilliseconds && !_cancelled)
				{
					DebugMessage(string.Format("Duration: {0} msec", DateTime.Now.Subtract(startTime).TotalMilliseconds));

					try
					{
						await Task.Delay(100);

						DebugMessage(string.Format("Starting BLE scan at {0}", DateTime.Now));
						// The filter receives the device name, with an empty string used when the
						// device or its name is null.
						if (filter != null)
						{
							// Scan using the device filter
							await bleAdapter.StartScanningForDevicesAsync(uuids, device => filter(device?.Name ?? ""));
						}
						else
						{
							// Scan without a device filter
							await bleAdapter.StartScanningForDevicesAsync(uuids, null);
						}
						DebugMessage(string.Format("Finished BLE scan at {0}", DateTime.Now));

						await Task.Delay(100);
					}
					catch (Exception)
					{
						// A failed scan is logged and swallowed, and the loop retries after 100 ms
						// until the time is up or the scan is cancelled.
						DebugMessage("Exception while doing BleHardwareDriver.PerformScanForDevicesAsync()!");
						await Task.Delay(100);
					}
				}

				if (_cancelled)
					DebugMessage("BLE scan was cancelled!");
			}
			finally
			{
				// Runs even when TurnOnAdapterAsync throws, so IsScanning never stays true after a
				// failed start.
				IsScanning = false;
			}
		}

		public async Task CancelScanForDevicesAsync()
		{
			if (IsScanning)
			{
				try
				{
					// Retry a few times in case of failure.
					for (int i = 0; i < 3; i++)
					{
						try
						{

							// Setting the flag before stopping keeps the scan loop from starting
							// another scan once the stopped one returns.
							_cancelled = true;
							await Task.Delay(100);
							await bleAdapter.StopScanningForDevicesAsync();
							await Task.Delay(100);

							break;
						}
						catch (Exception e)
						{
							DebugMessage("Exception while doing BleHardwareDriver.StopScanningForDevicesAsync()!");

							// On the third failure the last exception is wrapped and thrown; the
							// finally below still clears IsScanning.
							if (i == 2)
								throw new InvalidOperationException("BleHardwareDriver.StopScanningForDevicesAsync failed", e);
							
							await Task.Delay(100);
						}
					}

				}
				finally
				{
					IsScanning = false;
				}
			}
		}

        void SendPropertyChangedEvent(string propertyName) { 

			// Copying the handler to a local means an unsubscribe between the null check and the
			// call can't cause a null dereference. Listeners run later on the main thread, after
			// the setter has returned.
			var method = PropertyChanged;
			if (method == null)
				return;

			Device.BeginInvokeOnMainThread(() => method.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)));
		}

        public async Task ClearDevicesListAsync()
        {
            // Connected devices are disconnected one at a time before the list is cleared; if a
            // DisconnectAsync throws, the loop stops and the list is left as it was.
            foreach (IHardwareDevice device in Devices)
            {
                if (device.IsConnected)
                    await device.DisconnectAsync();
            }

            Devices.Clear();
        }
	}
}
