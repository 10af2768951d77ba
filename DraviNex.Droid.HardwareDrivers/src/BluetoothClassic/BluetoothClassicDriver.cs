/*
 * Runs Bluetooth Classic discovery on Android and keeps an observable list of bonded and
 * discovered devices, relying on an activity for the steps that need user interaction. A scan
 * first calls Initialise, which may launch the enable-Bluetooth activity and wait until
 * OnActivityResult completes its task. It then asks for location permission, which waits until
 * OnRequestPermissionsResult completes its task. Only after both does it start adapter discovery
 * for the requested time. Devices reported by broadcast intents reach
 * ReceivedBluetoothDeviceRegistrationIntent, which merges them into a deduplicating set and
 * mirrors that set into Devices. ActivityComm must be assigned before a scan, and the activity
 * reaches the driver through CommonDriver.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using DraviNex.Abstractions;
using DraviNex.Abstractions.HardwareDrivers;

namespace DraviNex.Droid.HardwareDrivers.BluetoothClassic
{
    public class BluetoothClassicDriver : IHardwareDriver, INotifyPropertyChanged, IHardwareDriverDebug, IActivity2BluetoothClassicHardwareDriver
    {
        internal static readonly double kConnectionTimeout = 3.0;
        internal static readonly int kOutputBufferSize = 512;
        internal static readonly int kInputBufferSize = 262144;
        internal static readonly double kGuardianLatency = 0.005;
        
        /// <summary>
        /// Must be set before Initialise, a scan or a location request runs, because those calls
        /// use it without a null check.
        /// </summary>
        public static IBluetoothClassicHardwareDriver2Activity ActivityComm { get; set; }
        /// <summary>
        /// Assigned by the constructor, so it always refers to the most recently constructed
        /// driver.
        /// </summary>
        public static IActivity2BluetoothClassicHardwareDriver CommonDriver { get; set; }

        #region events
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<string> DebugMessageEvent;
        #endregion

        #region properties

        /// <summary>
        /// True during setup as well as during discovery, so listeners see the enable and
        /// permission steps as part of the scan.
        /// </summary>
        public bool IsScanning
        {
            get => DriverState == DriverState.Scanning
                   || DriverState == DriverState.Initialising
                   || DriverState == DriverState.RequestingLocationPermission;
        }

        /// <summary>
        /// Public view of uniqueDevices; UpdateIncremental keeps the two in step.
        /// </summary>
        ObservableCollection<IHardwareDevice> devices = new ObservableCollection<IHardwareDevice>();

        public ObservableCollection<IHardwareDevice> Devices
        {
            get => devices;
        }

        string bluetoothClassicUUIDString;

        public string ConnectionParameter
        {
            get => bluetoothClassicUUIDString;
            set => bluetoothClassicUUIDString = value;
        }

        DriverState driverState = DriverState.Idle;
        /// <summary>
        /// PropertyChanged is raised for IsScanning, not for this internal property, and only when
        /// the value actually changes.
        /// </summary>
        internal DriverState DriverState
        {
            get => driverState;
            set
            {
                if (value != driverState)
                {
                    DebugMessage("Sending refresh events");
                    driverState = value;
                    SendPropertyChangedEvent(() => IsScanning);
                }
            }
        }

        #endregion
        public string DeviceDriverType
        {
            get => DraviNexConstants.KBluetoothClassicDriver;
        }

        #region methods
        TaskCompletionSource<bool> initialisationTaskCompletionSource;
        TaskCompletionSource<bool> requestLocationTaskCompletionSource;
        bool initialised = false;
        CancellationTokenSource scanCancellationTokenSource;
        bool _scanCancelled = false;

        /// <summary>
        /// Allows only one request at a time. A true return from StartLocationPermissionRequest
        /// counts as granted immediately. Otherwise the method waits for OnRequestPermissionsResult
        /// to complete the source. The field is cleared on both paths so a later request can start.
        /// </summary>
        public async Task<bool> RequestLocationPermissionAsync()
        {
            if (requestLocationTaskCompletionSource != null)
            {
                throw new InvalidOperationException("Location request in progress already");
            }

            requestLocationTaskCompletionSource = new TaskCompletionSource<bool>();
            var permissionChecked = ActivityComm.StartLocationPermissionRequest();
            if (permissionChecked)
            {
                requestLocationTaskCompletionSource = null;
            }

            var result = permissionChecked ? true : await requestLocationTaskCompletionSource.Task;
            requestLocationTaskCompletionSource = null;
            return result;
        }

        /// <summary>
        /// Returns at once after a successful setup. If the adapter is already enabled, it marks
        /// the driver initialised and loads bonded devices synchronously. Otherwise it enters
        /// Initialising and returns a task that OnActivityResult completes, or faults if the user
        /// refuses.
        /// </summary>
        Task Initialise()
        {
            if (initialised)
            {
                return Task.CompletedTask;
            }

            if (adapter?.IsEnabled ?? false)
            {
                initialised = true;
                UpdateBondedDevices();
                return Task.CompletedTask;
            }

            DriverState = DriverState.Initialising;
            initialisationTaskCompletionSource = new TaskCompletionSource<bool>();
            ActivityComm.StartBluetoothPermissionActivity();
            return initialisationTaskCompletionSource.Task;
        }

        public Task TurnOnAdapterAsync()
        {
            return Initialise();
        }

        public bool IsAdapterOn
        {
            get => adapter?.IsEnabled ?? false;
        }

        /// <summary>
        /// DefaultAdapter is null on hardware without Bluetooth, so readers use the
        /// null-conditional form. OnActivityResult reassigns it after a successful enable.
        /// </summary>
        BluetoothAdapter adapter = BluetoothAdapter.DefaultAdapter;

        /// <summary>
        /// A repeat device is detected through the device type's own equality. A repeat refreshes
        /// the existing instance with the new platform object and adds nothing to either list.
        /// </summary>
        void AddDevice(BluetoothDevice device)
        {
            var newDevice = new BluetoothClassicDevice(device, this);

            if (uniqueDevices.Contains(newDevice))
            {
                var original = uniqueDevices.Where(d => d.Equals(newDevice)).First();
                original.UpdateBluetoothDevice(device);
            }
            else
            {
                // The copy taken before the add makes the diff in UpdateIncremental produce
                // exactly the new device.
                var devicesBefore = new HashSet<BluetoothClassicDevice>(uniqueDevices);
                uniqueDevices.Add(newDevice);
                this.UpdateIncremental(devicesBefore, uniqueDevices);
                newDevice.SendNameUpdateEvent();
            }
        }

        /// <summary>
        /// Diffs two sets and applies the result to the observable list. For example, before {A,B}
        /// and after {B,C} adds C and removes A. Both queries are deferred and run only in the
        /// loops, after both sets are fixed.
        /// </summary>
        void UpdateIncremental(HashSet<BluetoothClassicDevice> devicesBefore, HashSet<BluetoothClassicDevice> devicesAfter)
        {
            var added = devicesAfter.Where(device => !(devicesBefore.Contains(device)));
            var removed = devicesBefore.Where(device => !(devicesAfter.Contains(device)));

            foreach (var device in added)
            {
                devices.Add(device);
            }

            foreach (var device in removed)
            {
                devices.Remove(device);
            }
        }

        /// <summary>
        /// The name comes from the lambda, so a rename is picked up by the compiler. The handler is
        /// captured once and then invoked through the main looper, so subscribers run on the UI
        /// thread after this method returns.
        /// </summary>
        private void SendPropertyChangedEvent<T>(Expression<Func<T>> property)
        {
            var changed = PropertyChanged;
            if (changed == null)
                return;

            var propertyName = GetMemberInfo(property).Name;

            //I need this to be called in the main thread
            new Handler(Looper.MainLooper).Post(() =>
            {
                changed(this, new PropertyChangedEventArgs(propertyName));
            });
        }

        /// <summary>
        /// Unwraps a UnaryExpression body, such as the conversion added when a value-type member is
        /// returned as object. Any body that is not a member access fails the cast with
        /// InvalidCastException.
        /// </summary>
        private MemberInfo GetMemberInfo(Expression expression)
        {
            var lambdaExpression = (LambdaExpression)expression;
            MemberExpression memberExpression = lambdaExpression.Body is UnaryExpression
                ? (MemberExpression)((UnaryExpression)lambdaExpression.Body).Operand
                : (MemberExpression)lambdaExpression.Body;
            return memberExpression.Member;
        }

        internal void DebugMessage(string message)
        {
            DebugMessageEvent?.Invoke(this, "BluetoothClassic Android: " + message);
        }

        public BluetoothClassicDriver()
        {
            CommonDriver = this;
        }

        HashSet<BluetoothClassicDevice> uniqueDevices = new HashSet<BluetoothClassicDevice>();

        /// <summary>
        /// The bonded list is loaded only when the set is empty, so once any device is known it is
        /// not reloaded. ClearDevicesListAsync empties the set, so the next call reloads it.
        /// </summary>
        void UpdateBondedDevices()
        {
            if (uniqueDevices.Count > 0)
            {
                return;
            }
            HashSet<BluetoothClassicDevice> nextGeneration = new HashSet<BluetoothClassicDevice>(
                    adapter.BondedDevices.Select(d => new BluetoothClassicDevice(d, this))
                );
            UpdateIncremental(uniqueDevices, nextGeneration);
            uniqueDevices = nextGeneration;
        }


        /// <summary>
        /// A scan may start only from Idle. Exceptions from Initialise, such as a refused enable,
        /// reach the caller.
        /// </summary>
        public async Task PerformScanForDevicesAsync(TimeSpan scanDuration)
        {
            if (this.DriverState != DriverState.Idle)
            {
                throw new ScanningOnlyAllowedWhenDisconnectedException($"Please stop scanning");
            }

            // Reset here so a cancel from an earlier scan does not end this one.
            _scanCancelled = false;

            await Initialise();

            // CancelScanForDevicesAsync may set the flag while the enable activity is open, so the
            // scan stops here instead of continuing.
            if (_scanCancelled)
            {
                return;
            }

            var hasLocation = ActivityComm.HasLocationPermission();
            if (!hasLocation)
            {
                DebugMessage($"Starting location request...");
                DriverState = DriverState.RequestingLocationPermission;
                var locationAllowed = await RequestLocationPermissionAsync();
                DebugMessage($"Location request complete, allowed={locationAllowed}");
                // The state returns to Idle between the permission step and discovery. For that
                // short time IsScanning is false.
                DriverState = DriverState.Idle;

                if (!locationAllowed)
                {
                    throw new UserDidNotAuthoriseLocationException($"The appropriate location permissions were not granted by the user");
                }
            }

            // A second check covers a cancel that arrived while the permission dialog was open.
            if (_scanCancelled)
            {
                return;
            }

            scanCancellationTokenSource = new CancellationTokenSource();
            DriverState = DriverState.Scanning;

            UpdateBondedDevices();
            DebugMessage($"{DateTime.Now.ToString("hh:mm:ss.fff")} Starting discovery...");
            adapter.StartDiscovery();

            // A cancelled delay is a normal end, so the exception is swallowed and discovery is
            // always stopped below.
            try
            {
                await Task.Delay(scanDuration, scanCancellationTokenSource.Token);
            }
            catch (TaskCanceledException)
            {
            }

            adapter.CancelDiscovery();
            DebugMessage($"{DateTime.Now.ToString("hh:mm:ss.fff")} Finished discovery.");
            DriverState = DriverState.Idle;
        }

        public Task PerformScanForDevicesAsync(TimeSpan scanDuration, Func<string, bool> filter)
        {
            throw new NotImplementedException("PerformScanForDevicesAsync(TimeSpan scanDuration, Func<string, bool> filter) not implemented.");
        }

        /// <summary>
        /// While setup is pending, this sets the flag, waits for that step to finish and returns;
        /// the scan then sees the flag and stops. A refused enable faults the awaited task, so this
        /// call throws too. Otherwise the driver must be in Scanning, which also means the token
        /// source exists.
        /// </summary>
        public async Task CancelScanForDevicesAsync()
        {
            _scanCancelled = true;

            if (initialisationTaskCompletionSource != null)
            {
                DebugMessage($"{nameof(CancelScanForDevicesAsync)}() waiting for initialisationTaskCompletionSource...");
                await initialisationTaskCompletionSource.Task;
                DebugMessage($"{nameof(CancelScanForDevicesAsync)}() finished waiting for initialisationTaskCompletionSource...");
                return;
                
            }

            if (requestLocationTaskCompletionSource != null)
            {
                DebugMessage($"{nameof(CancelScanForDevicesAsync)}() waiting for requestLocationTaskCompletionSource...");
                await requestLocationTaskCompletionSource.Task;
                DebugMessage($"{nameof(CancelScanForDevicesAsync)}() finished waiting for requestLocationTaskCompletionSource...");
                return;
            }

            if (DriverState != DriverState.Scanning)
            {
                throw new NotScanningException("The driver is not performing any scans at this time.");
            }

            scanCancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Results arrive only while an initialisation is pending; requestCode and data are not
        /// examined. On Ok, the adapter is re-read and the waiting Initialise task is completed
        /// before bonded devices load. The source is cleared on both outcomes so a later Initialise
        /// creates a new one.
        /// </summary>
        public void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (initialisationTaskCompletionSource == null)
            {
                return;
            }

            DriverState = DriverState.Idle;

            if (resultCode == Result.Ok)
            {
                initialised = true;
                adapter = BluetoothAdapter.DefaultAdapter;

                initialisationTaskCompletionSource?.SetResult(true);
                UpdateBondedDevices();
            }
            else
            {
                initialised = false;
                initialisationTaskCompletionSource?.SetException(new UserDidNotAuthoriseRequestedResourcesException($"The appropriate permissions were not granted by the user"));
            }
            initialisationTaskCompletionSource = null;
        }

        public void OnRequestPermissionsResult(int requestCode, List<string> permissions, List<bool> grantResults)
        {
            // Only the first grant result is used. An empty list completes the pending location
            // request as refused.
            if (grantResults.Count > 0)
            {
                var allow = grantResults[0];
                requestLocationTaskCompletionSource.SetResult(allow);
            }
            else
            {
                requestLocationTaskCompletionSource?.SetResult(false);
            }
        }
        
        /// <summary>
        /// ActionFound adds a device or refreshes a known one. ActionNameChanged looks the device
        /// up by address against SerialNumber in the public list. It sends a name update only for a
        /// non-empty name that differs from OriginalName, and adds a device that is not yet known.
        /// The log lines read the device extra's properties, so each handled intent must carry that
        /// extra. Other actions are ignored.
        /// </summary>
        public void ReceivedBluetoothDeviceRegistrationIntent(Intent intent)
        {
            string action = intent.Action;

            var device = (BluetoothDevice)intent.GetParcelableExtra(BluetoothDevice.ExtraDevice);
            var name = intent.GetStringExtra(BluetoothDevice.ExtraName);

            if (BluetoothDevice.ActionFound.Equals(action)) 
            {
                DebugMessage($"{DateTime.Now.ToString("hh:mm:ss.fff")} ReceivedBluetoothDeviceRegistrationIntent ActionFound: da={device.Address} - dn={device.Name} - n={name}");
                AddDevice(device); 
            } 
            else if (BluetoothDevice.ActionNameChanged.Equals(action)) 
            {
                DebugMessage($"{DateTime.Now.ToString("hh:mm:ss.fff")} ReceivedBluetoothDeviceRegistrationIntent ActionNameChanged: da={device.Address} - dn={device.Name} - n={name}");
                if (System.Linq.Enumerable.FirstOrDefault(this.devices, (d) => { return d.SerialNumber == device.Address; }) is BluetoothClassicDevice deviceToUpdate)
                {
                    if (deviceToUpdate.OriginalName != name
                        && !string.IsNullOrEmpty(name))
                    {
                        DebugMessage($"{DateTime.Now.ToString("hh:mm:ss.fff")} Updating device {device.Address}, new name is {name}.");
                        deviceToUpdate.SendNameUpdateEvent();
                    }
                }
                else
                {
                    DebugMessage($"{DateTime.Now.ToString("hh:mm:ss.fff")} ReceivedBluetoothDeviceRegistrationIntent ActionNameChanged but not found: da={device.Address} - dn={device.Name} - n={name}");
                    AddDevice(device); 
                }
            }
        }

        /// <summary>
        /// The local copy shadows the field. Because it is taken before clearing, connected devices
        /// can still be disconnected, one at a time, after they leave both collections.
        /// </summary>
        public async Task ClearDevicesListAsync()
        {
            var devices = new List<IHardwareDevice>(Devices);
            this.Devices.Clear();
            uniqueDevices.Clear();
            foreach (var device in devices)
            {
                if (device.IsConnected)
                {
                    await device.DisconnectAsync();
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Only Idle allows a new scan. Initialising, RequestingLocationPermission and Scanning all
    /// make IsScanning true.
    /// </summary>
    internal enum DriverState
    {
        Idle,
        Initialising,
        RequestingLocationPermission,
        Scanning,
    }

    internal enum DeviceState
    {
        Disconnected,
        Connecting,
        Connected,
    }

    /// <summary>
    /// Activity-side operations the driver calls. A true return from StartLocationPermissionRequest
    /// means the driver does not wait for a permissions callback.
    /// </summary>
    public interface IBluetoothClassicHardwareDriver2Activity
    {
        void StartBluetoothPermissionActivity();
        bool StartLocationPermissionRequest();
        bool HasLocationPermission();
    }

    /// <summary>
    /// Callbacks the activity forwards to the driver, normally through CommonDriver.
    /// </summary>
    public interface IActivity2BluetoothClassicHardwareDriver
    {
        void OnActivityResult(int requestCode, Result resultCode, Intent data);
        void OnRequestPermissionsResult(int requestCode, List<string> permissions, List<bool> grantResults);

        void ReceivedBluetoothDeviceRegistrationIntent(Intent intent);
    }
}
