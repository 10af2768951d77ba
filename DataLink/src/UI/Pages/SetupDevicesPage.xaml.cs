/*
 * Builds the device setup page: it configures the Bluetooth Classic, Bluetooth Low Energy and
 * Wi-Fi drivers per platform, hands them to a DeviceListViewModel, and wraps that in a
 * SetupDevicesViewModel that becomes the binding context. When the device list reports a connected
 * BLE scale, the page copies it into BluetoothScale. When the setup view model reports a change to
 * its connected devices, the page rebuilds the table section. Sessions for a device are routed
 * through ShowDeviceSessions, which opens a live weight modal or pushes a session list. App
 * visibility changes switch ApplicationActive and start an automatic scan when the app comes back.
 */
using System;
using System.Linq;
using System.Windows.Input;
using DraviNex.Abstractions.HardwareDrivers;
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.Hardware.Scales;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.ScaleSync;
using DataLink.Model;
using DataLink.Services;
using DataLink.Services.Extensions;
using DataLink.Services.Interfaces;
using DataLink.UI.Pages.Devices;
using DataLink.UI.Pages.SessionRecording;
using DataLink.UI.Translations;
using DataLink.UI.ViewModels;
using DataLink.UI.ViewModels.DeviceList;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Pages
{
    [XamlCompilation(xamlCompilationOptions: XamlCompilationOptions.Compile)]
    public partial class SetupDevicesPage
    {
        /// <summary>
        /// A single instance is created in the constructor and pushed again on every PushWifiPage
        /// call, sharing the same setup view model.
        /// </summary>
        readonly WifiConnectPage
            _wifiConnectPage;

        readonly SetupDevicesViewModel
            _setupDevicesViewModel;

        readonly DeviceListViewModel
            _deviceListViewModel;

        readonly ICommand
            _pushWifiPageCommand;

        ICommand
            _pushBluetoothPageCommand;

        BluetoothLowEnergyScale
            _bluetoothScale;

        public BluetoothLowEnergyScale BluetoothScale
        {
            get => _bluetoothScale;
            set
            {
                // Assigning the same instance returns early, so bindings get no redundant
                // PropertyChanged.
                if (_bluetoothScale == value)
                    return;

                _bluetoothScale = value;
                OnPropertyChanged(nameof(BluetoothScale));
            }
        }

        public SetupDevicesPage()
        {
            var bluetoothClassicDriver = DriverManagerExtensions.GetBluetoothClassicDriver();
            // Android takes its connection parameter from DriverParameters, while other platforms
            // use a fixed protocol string.
            bluetoothClassicDriver.ConnectionParameter = Device.RuntimePlatform == Device.Android ? DriverParameters.AndroidBluetoothDriverConnectionParameter : "com.tru-test.scp";

            var bluetoothLowEnergyDriver = DriverManagerExtensions.GetBluetoothLowEnergyDriver();
            // Android filters on one service GUID; other platforms pass three service GUIDs joined
            // by semicolons.
            if (Device.RuntimePlatform == Device.Android)
                bluetoothLowEnergyDriver.ConnectionParameter = DriverParameters.KWeighScaleServiceGuid;
            else
                bluetoothLowEnergyDriver.ConnectionParameter = DriverParameters.kXrp2iServiceGuid + ";" + DriverParameters.KWeighScaleServiceGuid + ";" + DriverParameters.kXrs2iSrs2iServiceGuid;

            var wifiDriver = DriverManagerExtensions.GetWifiDriver();

            App.LatestPageConstructor = GetType().Name;

            // Must run before SettingsButton, ConnectedDevicesSection and DevicesTableView are
            // touched below.
            InitializeComponent();

            // Enable Classic Bluetooth Scanning
            _deviceListViewModel = new DeviceListViewModel(
                bluetoothClassicDriver,
                bluetoothLowEnergyDriver,
                wifiDriver,
                BasicDependencyService.Get<IBluetoothPermission>(),
                (title, text) => DisplayAlert(title, text, Translations.Translations.OK),
                DisplayAlert
            );

            // Callback the device list invokes once a device's sessions are known; all handling is
            // in ShowDeviceSessions.
            _deviceListViewModel.ShowSessionsForDevice = async (device, sessions) =>
                await ShowDeviceSessions(device, sessions);

            _deviceListViewModel.PropertyChanged += DeviceListViewModelOnPropertyChanged;

            _pushWifiPageCommand = new Command(PushWifiPage);

            // Xamarin's DisplayAlert takes (title, message, accept, cancel), so alt becomes the
            // accept button and ok the cancel button; the returned bool is true when alt is
            // pressed.
            _setupDevicesViewModel = new SetupDevicesViewModel(
                _deviceListViewModel, 
                _pushWifiPageCommand, 
                async (title, text, ok, alt) => await DisplayAlert(title, text, alt, ok)
              );

            BindingContext = _setupDevicesViewModel;
            _setupDevicesViewModel.PropertyChanged += SetupDevicesPage_PropertyChanged;

            _wifiConnectPage = new WifiConnectPage(_setupDevicesViewModel);

            SettingsButton.Clicked += async (sender, e) => await NavigateToSettings();

            // Starts active; VisibilityChanged later switches this value as the app goes to the
            // background or returns.
            _deviceListViewModel.ApplicationActive = true;

            // add the event to the application active listener for iOS
            var appActiveListener = BasicDependencyService.Get<IApplicationActiveListener>();
            // The listener may not be registered, so both calls guard against null; ReAttach runs
            // before this page subscribes.
            appActiveListener?.ReAttach();
            if (appActiveListener != null) appActiveListener.ApplicationVisibilityChanged += VisibilityChanged;
        }

        private void DeviceListViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only ConnectedBleScale changes are forwarded; other property changes are ignored.
            if (e.PropertyName == nameof(_deviceListViewModel.ConnectedBleScale))
                BluetoothScale = _deviceListViewModel.ConnectedBleScale;
        }

        async System.Threading.Tasks.Task NavigateToSettings()
        {
            // Opens settings only when no modal is showing, so repeated taps cannot stack settings
            // pages.
            if (Navigation.ModalStack.Count == 0)
            {
                SettingsPage settingsPage = new SettingsPage();

                NavigationPage navigationPage = new NavigationPage(settingsPage)
                {
                    BarTextColor = Color.White
                };

                await Navigation.PushModalAsync(navigationPage);
            }
        }

        async System.Threading.Tasks.Task ShowDeviceSessions(IHardwareDevice device, System.Collections.Generic.Dictionary<SessionMeta, SessionSynchronisationProgressReport> sessions)
        {
            // Names such as "S3 1234" open live weight for the connected BLE scale rather than the
            // device argument; any other name shows the session list.
            if (device.Name.StartsWith("S2") || device.Name.StartsWith("S3"))
            {
                // open up the live weight
                if (Navigation.ModalStack.Any()) return;

                // Serial number and firmware version are requested one after the other before the
                // live weight page opens.
                await _deviceListViewModel.ConnectedBleScale.GetSerialNumberAsync();
                await _deviceListViewModel.ConnectedBleScale.GetFirmwareVersionAsync();

                // A new software scale is created and initialised each time live weight is opened.
                var softwareScale = SoftwareScaleExtensions.CreateSoftwareScale();
                await softwareScale.InitialiseAsync();

                await Navigation.PushModalAsync(new NavigationPage(new LiveWeightPage(_deviceListViewModel.ConnectedBleScale, softwareScale))
                    {
                        BarTextColor = Color.White
                    });
            } 
            else
            {
                // Skips navigation when a session list is already on top of a stack deeper than
                // the root page; like the modal check above, this return leaves
                // BlockDeviceClickHandling unchanged.
                if (Navigation.NavigationStack.Count != 1 && Navigation.NavigationStack.Last().GetType() == typeof(DeviceSessionListPage))
                {
                    // do not do anything as the same page is active
                    return;
                }

                // get the short version of device name
                string deviceName = DeviceListCellViewModel.TrimDeviceNameToNameOnly(_deviceListViewModel.ConnectedDevice.Name);

                // The session list gets the connected device's scale synchronisation and the cloud
                // synchroniser from the device list view model.
                var sessionViewModel = new DeviceSessionListViewModel(sessions,
                    _deviceListViewModel.ConnectedDeviceScaleSynchronisation,
                    _deviceListViewModel.CloudSynchroniser,
                    (s1, s2) => DisplayAlert(s1, s2, Translations.Translations.OK),
                    _deviceListViewModel.ConnectedDevice,
                    deviceName,
                    BasicDependencyService.Get<IMiHubLivestockService>()
                );
                await Navigation.PushAsync(new DeviceSessionListPage(sessionViewModel, _deviceListViewModel.ConnectedBleScale));
            }

            // Re-enables device tap handling once the new page has been pushed.
            _deviceListViewModel.BlockDeviceClickHandling = false;
        }

        private void SetupDevicesPage_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(_setupDevicesViewModel.ConnectedDevices))
            {
                // Counted before Clear so growth can be detected: going from 1 to 2 devices
                // scrolls to the top, but going from 2 to 1 does not.
                var oldCount = ConnectedDevicesSection.Count;

                ConnectedDevicesSection.Clear();

                foreach (var dev in _setupDevicesViewModel.ConnectedDevices)
                {
                    ConnectedDevicesSection.Add(new Views.DeviceListViewCell(dev));
                }

                if (oldCount < ConnectedDevicesSection.Count)
                {
                    ScrollUp();
                }
            }
        }

        private void ScrollUp()
        {
            DevicesTableView.ScrollToTop();
        }

        private void PushWifiPage()
        {
            // The push is not awaited, so the command returns before navigation finishes.
            Navigation.PushAsync(_wifiConnectPage);
        }

        void VisibilityChanged(object o, BoolEventArgs visible)
        {
            // Mirrors the listener's flag; a scan starts only when the app becomes visible again.
            _deviceListViewModel.ApplicationActive = visible.Bool;
            if (_deviceListViewModel.ApplicationActive)
            {
                _deviceListViewModel.AutomaticScan();
            }
        }

        protected override void OnAppearing()
        {
            // Recorded on every appearance, including returns from pushed or modal pages.
            App.CurrentPageDetails = "SetupDevicesPage";

            base.OnAppearing();
        }

        /// <summary>
        /// Event handlers have to be async void; the page opens only when no other modal is
        /// showing.
        /// </summary>
        async void UnsupportedDeviceTapped_Tapped(object sender, EventArgs e)
        {
            if (Navigation.ModalStack.Any() == false)
            {
                await Navigation.PushModalAsync(
                    new NavigationPage(new DeviceNotSupportedPage())
                    {
                        BarTextColor = Color.White
                    });
            }
        }
    }
}
