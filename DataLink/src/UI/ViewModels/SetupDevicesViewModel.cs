using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DataLink.UI.Helpers;
using DataLink.UI.ViewModels.DeviceList;
using DraviNex.Abstractions.HardwareDrivers;
using Xamarin.Forms;

namespace DataLink.UI.ViewModels
{
    /// <summary>
    /// The "Setup devices" page: each scale model's row scans the driver that model uses, and the
    /// scales found are listed above the models as device rows. The Wi-Fi models first show the
    /// Wi-Fi help page; leaving it connects to the indicator found on the Wi-Fi network.
    /// </summary>
    public class SetupDevicesViewModel : ObservableObject
    {
        readonly DeviceListViewModel _deviceListViewModel;
        readonly ICommand _pushWifiPage;
        readonly Func<string, string, string, string, Task> _alert;
        readonly Dictionary<IHardwareDevice, DeviceListCellViewModel> _cells = new Dictionary<IHardwareDevice, DeviceListCellViewModel>();

        IEnumerable<DeviceListCellViewModel> _connectedDevices = new List<DeviceListCellViewModel>();
        string _lastDeviceClicked;
        bool _isRefreshing;
        bool _wifiConnectPending;

        public SetupDevicesViewModel(DeviceListViewModel deviceListViewModel, ICommand pushWifiPage, Func<string, string, string, string, Task> alert)
        {
            _deviceListViewModel = deviceListViewModel;
            _pushWifiPage = pushWifiPage;
            _alert = alert;

            _deviceListViewModel.Devices.CollectionChanged += Devices_CollectionChanged;

            ConnectWifiCommand = new Command<string>(deviceName =>
            {
                LastDeviceClicked = deviceName;
                _wifiConnectPending = true;
                _pushWifiPage.Execute(null);
            });

            // Bluetooth classic: the EW7i row lists every classic scale in range, the others
            // only their own model.
            var classic = _deviceListViewModel.BluetoothClassicDriver;
            ConnectBluetoothCommand = ScanCommand(classic, name => true);
            ConnectToXrs2BluetoothCommand = ScanCommand(classic, name => name.StartsWith("XRS2"));
            ConnectToSrs2BluetoothCommand = ScanCommand(classic, name => name.StartsWith("SRS2"));

            var ble = _deviceListViewModel.BluetoothLowEnergyDriver;
            ConnectBluetoothLowEnergyS2Command = ScanCommand(ble, name => name.StartsWith("S2"));
            ConnectBluetoothLowEnergyS3Command = ScanCommand(ble, name => name.StartsWith("S3"));
            ConnectBluetoothLowEnergyXrp2iCommand = ScanCommand(ble, name => name.StartsWith("XRP2i"));
            ConnectBluetoothLowEnergyXrs2iCommand = ScanCommand(ble, name => name.StartsWith("XRS2i"));
            ConnectBluetoothLowEnergySrs2iCommand = ScanCommand(ble, name => name.StartsWith("SRS2i"));

            RefreshCommand = new Command(async () =>
            {
                IsRefreshing = true;
                try
                {
                    _deviceListViewModel.ApplicationActive = true;
                    _deviceListViewModel.AutomaticScan();
                    await Task.Delay(100);
                    while (_deviceListViewModel.IsScanning)
                        await Task.Delay(100);
                }
                finally
                {
                    IsRefreshing = false;
                }
            });
        }

        ICommand ScanCommand(IHardwareDriver driver, Func<string, bool> nameFilter)
        {
            return new Command<string>(async deviceName => await ScanAsync(deviceName, driver, nameFilter));
        }

        async Task ScanAsync(string deviceName, IHardwareDriver driver, Func<string, bool> nameFilter)
        {
            LastDeviceClicked = deviceName;
            IsRefreshing = true;
            try
            {
                await _deviceListViewModel.ScanAsync(driver, nameFilter);
            }
            catch (Exception e)
            {
                await _alert(Translations.Translations.Error, e.Message, Translations.Translations.OK, null);
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        void Devices_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var device in _deviceListViewModel.Devices.Where(d => !_cells.ContainsKey(d)))
                _cells[device] = new DeviceListCellViewModel(device, _deviceListViewModel);
            ConnectedDevices = _deviceListViewModel.Devices.Select(d => _cells[d]).ToList();
        }

        /// <summary>
        /// One row per scale found, in the order found.
        /// </summary>
        public IEnumerable<DeviceListCellViewModel> ConnectedDevices
        {
            get => _connectedDevices;
            private set
            {
                _connectedDevices = value;
                OnPropertyChanged(nameof(ConnectedDevices));
                OnPropertyChanged(nameof(IsDeviceConnected));
            }
        }

        /// <summary>
        /// True once any scale is listed (the heading then asks for another device).
        /// </summary>
        public bool IsDeviceConnected => _connectedDevices.Any();

        /// <summary>
        /// The model name of the row tapped last, such as "XR5000" or "ID5000".
        /// </summary>
        public string LastDeviceClicked { get => _lastDeviceClicked; private set => SetProperty(ref _lastDeviceClicked, value); }

        public bool IsRefreshing { get => _isRefreshing; set => SetProperty(ref _isRefreshing, value); }

        public ICommand ConnectWifiCommand { get; }
        public ICommand ConnectBluetoothCommand { get; }
        public ICommand ConnectToXrs2BluetoothCommand { get; }
        public ICommand ConnectToSrs2BluetoothCommand { get; }
        public ICommand ConnectBluetoothLowEnergyS2Command { get; }
        public ICommand ConnectBluetoothLowEnergyS3Command { get; }
        public ICommand ConnectBluetoothLowEnergyXrp2iCommand { get; }
        public ICommand ConnectBluetoothLowEnergyXrs2iCommand { get; }
        public ICommand ConnectBluetoothLowEnergySrs2iCommand { get; }
        public ICommand RefreshCommand { get; }

        /// <summary>
        /// Called when the Wi-Fi help page goes away: after a Wi-Fi row was tapped, the Wi-Fi
        /// network is scanned and the indicator found there is connected (its sessions download).
        /// </summary>
        public async void ConnectToPendingDevice()
        {
            if (!_wifiConnectPending)
                return;
            _wifiConnectPending = false;

            var wifi = _deviceListViewModel.WifiDriver;
            await ScanAsync(LastDeviceClicked, wifi, name => true);

            var device = _deviceListViewModel.Devices.LastOrDefault(d => d.Driver == wifi);
            if (device != null && _cells.ContainsKey(device))
                _cells[device].OnClickCommand.Execute(null);
        }
    }
}
