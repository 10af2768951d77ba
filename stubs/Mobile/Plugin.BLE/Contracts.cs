// Stand-in for Plugin.BLE (not served): the contracts that DraviNex.Portable's BLE driver calls.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Abstractions
{
    public enum DeviceState
    {
        Disconnected,
        Connecting,
        Connected,
        Limited
    }

    /// <summary>
    /// Options of a connection attempt.
    /// </summary>
    public struct ConnectParameters
    {
        public bool AutoConnect { get; }
        public bool ForceBleTransport { get; }

        public ConnectParameters(bool autoconnect = false, bool forceBleTransport = false)
        {
            AutoConnect = autoconnect;
            ForceBleTransport = forceBleTransport;
        }
    }

    /// <summary>
    /// Receives the adapter's trace messages (format string and arguments).
    /// </summary>
    public static class Trace
    {
        public static Action<string, object[]> TraceImplementation { get; set; }

        public static void Message(string format, params object[] args)
        {
            TraceImplementation?.Invoke(format, args);
        }
    }
}

namespace Plugin.BLE.Abstractions.EventArgs
{
    using Plugin.BLE.Abstractions.Contracts;

    public class DeviceEventArgs : System.EventArgs
    {
        public IDevice Device { get; set; }
    }

    public class CharacteristicUpdatedEventArgs : System.EventArgs
    {
        public ICharacteristic Characteristic { get; set; }

        public CharacteristicUpdatedEventArgs(ICharacteristic characteristic)
        {
            Characteristic = characteristic;
        }
    }
}

namespace Plugin.BLE.Abstractions.Contracts
{
    public interface IBluetoothLE
    {
        IAdapter Adapter { get; }
    }

    /// <summary>
    /// This stub declares only scanning, connection and discovery members, while Plugin.BLE's
    /// IAdapter also has events such as DeviceConnected and DeviceDisconnected and a
    /// DiscoveredDevices list.
    /// </summary>
    public interface IAdapter
    {
        event EventHandler<DeviceEventArgs> DeviceDiscovered;
        int ScanTimeout { get; set; }
        bool IsScanning { get; }
        IReadOnlyList<IDevice> ConnectedDevices { get; }
        Task StartScanningForDevicesAsync(Guid[] serviceUuids = null, Func<IDevice, bool> deviceFilter = null, bool allowDuplicatesKey = false, CancellationToken cancellationToken = default(CancellationToken));
        Task StopScanningForDevicesAsync();
        Task ConnectToDeviceAsync(IDevice device, ConnectParameters connectParameters = default(ConnectParameters), CancellationToken cancellationToken = default(CancellationToken));
        Task DisconnectDeviceAsync(IDevice device);
    }

    public interface IDevice
    {
        Guid Id { get; }
        string Name { get; }
        DeviceState State { get; }
        Task<IService> GetServiceAsync(Guid id, CancellationToken cancellationToken = default(CancellationToken));
    }

    public interface IService
    {
        Guid Id { get; }
        Task<ICharacteristic> GetCharacteristicAsync(Guid id);
    }

    /// <summary>
    /// Unlike Plugin.BLE's ICharacteristic, this stub has no CanRead, CanWrite or CanUpdate flags
    /// and no descriptor lookup.
    /// </summary>
    public interface ICharacteristic
    {
        Guid Id { get; }
        byte[] Value { get; }
        event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;
        Task<byte[]> ReadAsync(CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> WriteAsync(byte[] data, CancellationToken cancellationToken = default(CancellationToken));
        Task StartUpdatesAsync();
        Task StopUpdatesAsync();
    }
}
