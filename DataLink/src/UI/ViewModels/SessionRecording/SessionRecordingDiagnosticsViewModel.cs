using System;
using System.Globalization;
using System.Threading.Tasks;
using DataLink.Hardware.Scales;
using DataLink.UI.Helpers;

namespace DataLink.UI.ViewModels.SessionRecording
{
    /// <summary>
    /// The connected load-bar indicator's battery, Bluetooth module and load bar readings, read
    /// from the scale once when the diagnostics page is built.
    /// </summary>
    public class SessionRecordingDiagnosticsViewModel : ObservableObject
    {
        readonly BluetoothLowEnergyScale _bleScale;

        string _batteryChargeLevel;
        string _batteryVoltage;
        string _bluetoothMacAddress;
        string _bluetoothFirmwareVersion;
        string _bluetoothFirmwareRevision;
        string _loadbarCellCode;
        string _loadbarSpanCalibrated;
        string _loadbarLoadCell;
        string _loadbarMicroVolts;
        string _loadbarADCNoise;

        public SessionRecordingDiagnosticsViewModel(BluetoothLowEnergyScale bleScale)
        {
            _bleScale = bleScale;
            Loading = LoadAsync();
        }

        /// <summary>
        /// The read started by the constructor.
        /// </summary>
        public Task Loading { get; }

        public string BatteryChargeLevel { get => _batteryChargeLevel; private set => SetProperty(ref _batteryChargeLevel, value); }
        public string BatteryVoltage { get => _batteryVoltage; private set => SetProperty(ref _batteryVoltage, value); }
        public string BluetoothMacAddress { get => _bluetoothMacAddress; private set => SetProperty(ref _bluetoothMacAddress, value); }
        public string BluetoothFirmwareVersion { get => _bluetoothFirmwareVersion; private set => SetProperty(ref _bluetoothFirmwareVersion, value); }
        public string BluetoothFirmwareRevision { get => _bluetoothFirmwareRevision; private set => SetProperty(ref _bluetoothFirmwareRevision, value); }
        public string LoadbarCellCode { get => _loadbarCellCode; private set => SetProperty(ref _loadbarCellCode, value); }
        public string LoadbarSpanCalibrated { get => _loadbarSpanCalibrated; private set => SetProperty(ref _loadbarSpanCalibrated, value); }

        /// <summary>
        /// The load cell's output in mV/V.
        /// </summary>
        public string LoadbarLoadCell { get => _loadbarLoadCell; private set => SetProperty(ref _loadbarLoadCell, value); }

        /// <summary>
        /// The same output in µV/V.
        /// </summary>
        public string LoadbarMicroVolts { get => _loadbarMicroVolts; private set => SetProperty(ref _loadbarMicroVolts, value); }
        public string LoadbarADCNoise { get => _loadbarADCNoise; private set => SetProperty(ref _loadbarADCNoise, value); }

        /// <summary>
        /// Each value is shown as soon as it is read. A failed read leaves it and the ones after it
        /// blank; the failure is in the scale's audit log.
        /// </summary>
        async Task LoadAsync()
        {
            try
            {
                BatteryChargeLevel = Format(await _bleScale.GetBatteryChargeLevelAsync());
                BatteryVoltage = Format(await _bleScale.GetBatteryVoltageAsync());
                BluetoothMacAddress = await _bleScale.GetBluetoothMac();
                BluetoothFirmwareVersion = await _bleScale.GetBluetoothFirmwareVersion();
                BluetoothFirmwareRevision = await _bleScale.GetBluetoothFirmwareRevision();
                LoadbarCellCode = await _bleScale.GetCellCodeAsync();
                LoadbarSpanCalibrated = await _bleScale.GetIsSpanCalibratedAsync() ? Translations.Translations.Yes : Translations.Translations.No;
                var milliVoltsPerVolt = await _bleScale.GetLoadCellMilliVoltsPerVoltAsync();
                LoadbarLoadCell = Format(milliVoltsPerVolt);
                LoadbarMicroVolts = Format(Math.Round(milliVoltsPerVolt * 1000, 3));
                LoadbarADCNoise = Format(await _bleScale.GetAdcNoiseAsync());
            }
            catch (Exception)
            {
            }
        }

        static string Format(double value) => value.ToString(CultureInfo.CurrentCulture);
    }
}
