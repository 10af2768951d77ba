using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using DataLink.Cloud.MiHubLivestock;
using DataLink.Cloud.MiHubLivestock.Implementations;
using DataLink.CrossCutting;
using DataLink.DataLinkLogic;
using DataLink.Hardware.Scales;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.ScaleSync;
using DataLink.Services;
using DataLink.Services.Interfaces;
using DataLink.UI.Helpers;
using DraviNex.Abstractions.HardwareDrivers;
using Xamarin.Essentials;

namespace DataLink.UI.ViewModels.DeviceList
{
    /// <summary>
    /// The scales found by the three drivers (Bluetooth classic, Bluetooth Low Energy, Wi-Fi) and
    /// the one the app is connected to. Connecting an S2 or S3 opens live weighing; connecting any
    /// other scale downloads its new sessions into storage.
    /// </summary>
    public class DeviceListViewModel : ObservableObject
    {
        /// <summary>
        /// How long one scan of a driver lasts.
        /// </summary>
        static readonly TimeSpan ScanDuration = TimeSpan.FromSeconds(4);

        readonly IHardwareDriver _bluetoothClassicDriver;
        readonly IHardwareDriver _bluetoothLowEnergyDriver;
        readonly IHardwareDriver _wifiDriver;
        readonly IBluetoothPermission _bluetoothPermission;
        readonly Func<string, string, Task> _alert;
        readonly Func<string, string, string, string, Task<bool>> _confirm;

        /// <summary>
        /// The scans asked for so far (driver and name filter); AutomaticScan repeats them.
        /// </summary>
        readonly Dictionary<IHardwareDriver, List<Func<string, bool>>> _scans = new Dictionary<IHardwareDriver, List<Func<string, bool>>>();

        ModelStatus _status = ModelStatus.Idle;
        IHardwareDevice _connectedDevice;
        IHardwareDevice _connectingDevice;
        IHardwareDevice _disconnectingDevice;
        BluetoothLowEnergyScale _connectedBleScale;
        bool _isInitialisingBleScale;
        bool _blockDeviceClickHandling;
        bool _isScanning;

        public DeviceListViewModel(IHardwareDriver bluetoothClassicDriver, IHardwareDriver bluetoothLowEnergyDriver, IHardwareDriver wifiDriver, IBluetoothPermission bluetoothPermission, Func<string, string, Task> alert, Func<string, string, string, string, Task<bool>> confirm)
        {
            _bluetoothClassicDriver = bluetoothClassicDriver;
            _bluetoothLowEnergyDriver = bluetoothLowEnergyDriver;
            _wifiDriver = wifiDriver;
            _bluetoothPermission = bluetoothPermission;
            _alert = alert;
            _confirm = confirm;

            ConnectedDeviceScaleSynchronisation = new ScaleSyncImplementation();
            CloudSynchroniser = BasicDependencyService.Get<ICloudSynchroniser>() ?? new CloudSynchroniser();
        }

        public IHardwareDriver BluetoothClassicDriver => _bluetoothClassicDriver;
        public IHardwareDriver BluetoothLowEnergyDriver => _bluetoothLowEnergyDriver;
        public IHardwareDriver WifiDriver => _wifiDriver;

        /// <summary>
        /// Opens the sessions of a connected scale (or live weighing for an S2/S3).
        /// </summary>
        public Func<IHardwareDevice, Dictionary<SessionMeta, SessionSynchronisationProgressReport>, Task> ShowSessionsForDevice { get; set; }

        /// <summary>
        /// Every scale a scan found that matched what was asked for, in the order found.
        /// </summary>
        public ObservableCollection<IHardwareDevice> Devices { get; } = new ObservableCollection<IHardwareDevice>();

        public IScaleSynchronisation ConnectedDeviceScaleSynchronisation { get; }

        public ICloudSynchroniser CloudSynchroniser { get; }

        public ModelStatus Status { get => _status; private set => SetProperty(ref _status, value); }

        public IHardwareDevice ConnectedDevice { get => _connectedDevice; private set => SetProperty(ref _connectedDevice, value); }

        public IHardwareDevice ConnectingDevice { get => _connectingDevice; private set => SetProperty(ref _connectingDevice, value); }

        public IHardwareDevice DisconnectingDevice { get => _disconnectingDevice; private set => SetProperty(ref _disconnectingDevice, value); }

        public BluetoothLowEnergyScale ConnectedBleScale { get => _connectedBleScale; private set => SetProperty(ref _connectedBleScale, value); }

        public bool IsInitialisingBleScale { get => _isInitialisingBleScale; private set => SetProperty(ref _isInitialisingBleScale, value); }

        public bool BlockDeviceClickHandling { get => _blockDeviceClickHandling; set => SetProperty(ref _blockDeviceClickHandling, value); }

        public bool IsScanning { get => _isScanning; private set => SetProperty(ref _isScanning, value); }

        /// <summary>
        /// False while the app is in the background; no automatic scan runs then.
        /// </summary>
        public bool ApplicationActive { get; set; }

        public bool IsDeviceConnected(IHardwareDevice device) => Status == ModelStatus.Connected && ConnectedDevice == device;

        public bool IsDeviceConnecting(IHardwareDevice device) => Status == ModelStatus.Connecting && ConnectingDevice == device;

        public bool IsDeviceDisconnecting(IHardwareDevice device) => Status == ModelStatus.Disconnecting && DisconnectingDevice == device;

        /// <summary>
        /// Scans one driver and lists the devices whose name the filter accepts. The scan is
        /// remembered, so AutomaticScan repeats it. Returns false when Bluetooth may not be used.
        /// </summary>
        public async Task<bool> ScanAsync(IHardwareDriver driver, Func<string, bool> nameFilter)
        {
            if (!_scans.ContainsKey(driver))
                _scans[driver] = new List<Func<string, bool>>();
            if (!_scans[driver].Contains(nameFilter))
                _scans[driver].Add(nameFilter);

            return await ScanDriverAsync(driver);
        }

        async Task<bool> ScanDriverAsync(IHardwareDriver driver)
        {
            if (driver != _wifiDriver && _bluetoothPermission != null)
            {
                // Bluetooth scanning needs the platform's permission; it is asked for once here.
                if (await _bluetoothPermission.CheckStatusAsync() != PermissionStatus.Granted
                    && await _bluetoothPermission.RequestAsync() != PermissionStatus.Granted)
                    return false;
            }

            // No scan starts while a connection is being made.
            if (Status == ModelStatus.Connecting || Status == ModelStatus.Disconnecting)
                return true;

            // A driver scans once at a time: a scan already running is waited for and its
            // devices are listed.
            if (driver.IsScanning)
            {
                while (driver.IsScanning)
                    await Task.Delay(100);
                ListDevices(driver);
                return true;
            }

            var statusBefore = Status;
            try
            {
                IsScanning = true;
                if (Status == ModelStatus.Idle)
                    Status = ModelStatus.Scanning;
                if (!driver.IsAdapterOn)
                    await driver.TurnOnAdapterAsync();
                await driver.PerformScanForDevicesAsync(ScanDuration);
                ListDevices(driver);
            }
            finally
            {
                IsScanning = false;
                if (Status == ModelStatus.Scanning)
                    Status = statusBefore == ModelStatus.Scanning ? ModelStatus.Idle : statusBefore;
            }
            return true;
        }

        /// <summary>
        /// Adds the driver's devices that a scan asked for and that are not listed yet.
        /// </summary>
        void ListDevices(IHardwareDriver driver)
        {
            var filters = _scans[driver];
            foreach (var device in driver.Devices.ToList())
            {
                if (!Devices.Contains(device) && filters.Any(f => f(device.Name ?? "")))
                    Devices.Add(device);
            }
        }

        /// <summary>
        /// Repeats the scans asked for so far, unless the app is in the background or a device is
        /// being connected.
        /// </summary>
        public async void AutomaticScan()
        {
            if (!ApplicationActive || BlockDeviceClickHandling)
                return;

            try
            {
                foreach (var driver in _scans.Keys.ToList())
                    await ScanDriverAsync(driver);
            }
            catch (Exception e)
            {
                await _alert(Translations.Translations.Error, e.Message);
            }
        }

        /// <summary>
        /// Connects to the device (leaving the one connected before). An S2 or S3 is initialised
        /// for live weighing and its page is opened; any other scale has its new sessions
        /// downloaded into storage, after which the upload to the cloud is triggered. A failure is
        /// thrown to the caller, which records it.
        /// </summary>
        public async Task ConnectToDeviceAsync(IHardwareDevice device)
        {
            if (ConnectedDevice != null && ConnectedDevice != device)
                await DisconnectFromCurrentDeviceAsync();

            if (device.Driver != null && device.Driver.IsScanning)
                await device.Driver.CancelScanForDevicesAsync();

            ConnectingDevice = device;
            Status = ModelStatus.Connecting;
            try
            {
                if (!device.IsConnected)
                    await device.ConnectAsync();
                ConnectedDevice = device;
            }
            finally
            {
                Status = ConnectedDevice == device ? ModelStatus.Connected : ModelStatus.Idle;
                ConnectingDevice = null;
            }

            if (device.Name.StartsWith("S2") || device.Name.StartsWith("S3"))
            {
                IsInitialisingBleScale = true;
                try
                {
                    var scale = new BluetoothLowEnergyScale(device);
                    await scale.InitAsync();
                    ConnectedBleScale = scale;
                    RegisterDevice(scale.ModelName, await scale.GetSerialNumberAsync(), await scale.GetFirmwareVersionAsync());
                }
                finally
                {
                    IsInitialisingBleScale = false;
                }
                await ShowSessionsForDevice(device, null);
                return;
            }

            var state = BasicDependencyService.Get<IApplicationModelRetrieval>()?.GetApplicationState();
            var info = new ExtraMetaInfo();
            var result = await ConnectedDeviceScaleSynchronisation.SynchroniseWithTheDeviceAsync(device, info,
                GenericStorage<SessionMeta, Session>.SharedInstance,
                GenericStorage<string, DeviceCommunicationAudit>.SharedInstance,
                GenericStorage<SessionMeta, SessionUpload>.SharedInstance,
                ScaleLibrary.ScaleTypes,
                playsMusic: state?.PlaysMusic ?? false);

            // The scale told its model, serial number and firmware with its session list.
            if (info.SerialNumber != null)
                RegisterDevice(info.DeviceName, info.SerialNumber, info.FirmwareVersion);

            // The device list takes clicks again once the download has ended.
            BlockDeviceClickHandling = false;

            if (result?.NewSessions?.Any() == true || result?.UpdatedSessions?.Any() == true)
                BasicDependencyService.Get<IBackgroundNetworkSync>()?.TriggerNetworkSync();
        }

        /// <summary>
        /// Registers the connected scale with the livestock cloud for the signed-in account (kept
        /// until a sync sends it).
        /// </summary>
        static void RegisterDevice(string model, string serial, string firmware) =>
            BasicDependencyService.Get<IUserTrackingService>()?.RegisterLivestockDevice(model, serial, firmware);

        /// <summary>
        /// Stops a running download and disconnects the connected device.
        /// </summary>
        public async Task DisconnectFromCurrentDeviceAsync()
        {
            var device = ConnectedDevice;
            if (device == null)
                return;

            DisconnectingDevice = device;
            Status = ModelStatus.Disconnecting;
            try
            {
                await ConnectedDeviceScaleSynchronisation.CancelSynchronisationAsync();
                await device.DisconnectAsync();
            }
            finally
            {
                ConnectedBleScale = null;
                ConnectedDevice = null;
                DisconnectingDevice = null;
                Status = ModelStatus.Idle;
            }
        }
    }
}
