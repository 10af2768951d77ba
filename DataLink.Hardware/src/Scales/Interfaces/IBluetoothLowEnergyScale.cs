/*
 * Asynchronous contract for reading and configuring a Bluetooth Low Energy scale: weight, units,
 * power and zero options, ADC range, load-cell settings, device information and span calibration.
 * Apart from IsInitialised, every member returns a Task, so each device exchange is awaited;
 * getters yield the value and setters complete with no result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DataLink.Hardware.Scales.Interfaces
{
    public interface IBluetoothLowEnergyScale
    {
        bool IsInitialised { get; }

        // Scaling functions
        // -----------------
        Task<(string result, bool success)> GetWeightAsync();
        /// <summary>
        /// Units, damping system and load bar type travel as plain ints; the interface gives no
        /// meaning for their values.
        /// </summary>
        Task<int> GetWeightUnitsAsync();
        Task SetWeightUnitsAsync(int units);

        // Battery options
        // ---------------
        Task<bool> GetAutoPowerDownAsync();
        Task SetAutoPowerDownAsync(bool autoPowerDown);
        Task<bool> GetAutoZeroAsync();
        Task SetAutoZeroAsync(bool autoPowerDown);

        // ADC options
        // -----------
        Task<bool> GetAutoRangeAsync();
        Task SetAutoRangeAsync(bool autoRange);

        // Load cell
        // ---------
        Task<Dictionary<int, string>> GetResolutionDictionaryAsync();
        Task<int> GetResolutionKeyAsync();
        Task SetResolutionKeyAsync(int key);
        Task<int> GetDampingSystemAsync();
        Task SetDampingSystemAsync(int s);
        Task<int> GetLoadBarTypeAsync();
        Task SetLoadBarTypeAsync(int t);
        Task<string> GetCellCodeAsync();
        Task<bool> GetIsSpanCalibratedAsync();
        Task<double> GetLoadCellMilliVoltsPerVoltAsync();
        Task<double> GetAdcNoiseAsync();

        // Device information
        // ------------------
        Task<double> GetBatteryVoltageAsync();
        Task<string> GetFirmwareVersionAsync();
        Task<string> GetSerialNumberAsync();
        Task<double> GetBatteryChargeLevelAsync();
        /// <summary>
        /// These Bluetooth getters lack the Async suffix but still return Tasks and must be
        /// awaited.
        /// </summary>
        Task<string> GetBluetoothMac();
        Task<string> GetBluetoothFirmwareVersion();
        Task<string> GetBluetoothFirmwareRevision();

        // Span calibration
        // ----------------
        Task<bool> SpanCalibrationCheckIsCalibrated();
        /// <summary>
        /// The span calibration members are separate steps; the interface itself enforces no order
        /// among them.
        /// </summary>
        Task SpanCalibrationClearAsync();
        Task SpanCalibrationPrepareAsync();
        Task SpanCalibrationSetResolutionCodeAsync(int rc);
        Task<int> SpanCalibrationGetResolutionCodeAsync();
        Task SpanCalibrationSetCapacityAsync(double weight);
        Task<double> SpanCalibrationGetCapacityAsync();
        Task SpanCalibrationSetTestWeightAsync(double weight);
        Task<double> SpanCalibrationGetTestWeightAsync();
        Task<string> SpanCalibrationGetCellCodeAsync();
        Task<double> SpanCalibrationMilliVoltsPerVoltAsync();
        Task SpanCalibrationPerformZeroCalAsync();
        Task SpanCalibrationPerformSpanCalAsync();
        Task SpanCalibrationExitAsync();

    }
}
