// Stand-in for Plugin.BLE (not served): the cross-platform entry point and an in-process adapter.
// Its devices are peripherals added with AddPeripheral (e.g. ScalePeripheral for the scale stand-in).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE
{
    public static class CrossBluetoothLE
    {
        static readonly Lazy<IBluetoothLE> current = new Lazy<IBluetoothLE>(() => new BluetoothLE());

        public static IBluetoothLE Current => current.Value;
    }

    class BluetoothLE : IBluetoothLE
    {
        public IAdapter Adapter { get; } = new Abstractions.Adapter();
    }
}

namespace Plugin.BLE.Abstractions
{
    /// <summary>
    /// Scans report the added peripherals that advertise one of the requested services and pass
    /// the filter; a scan lasts ScanTimeout ms unless stopped.
    /// </summary>
    public class Adapter : IAdapter
    {
        readonly List<SimulatedDevice> peripherals = new List<SimulatedDevice>();
        readonly List<IDevice> connected = new List<IDevice>();
        CancellationTokenSource scan;

        public event EventHandler<DeviceEventArgs> DeviceDiscovered;

        public int ScanTimeout { get; set; } = 10000;

        public bool IsScanning => scan != null;

        public IReadOnlyList<IDevice> ConnectedDevices
        {
            get { lock (connected) return connected.ToList(); }
        }

        /// <summary>Makes a peripheral visible to scans (it is in range from now on).</summary>
        public void AddPeripheral(SimulatedDevice device)
        {
            lock (peripherals) peripherals.Add(device);
        }

        public void RemovePeripheral(SimulatedDevice device)
        {
            lock (peripherals) peripherals.Remove(device);
            device.Drop();
            lock (connected) connected.Remove(device);
        }

        public async Task StartScanningForDevicesAsync(Guid[] serviceUuids = null, Func<IDevice, bool> deviceFilter = null, bool allowDuplicatesKey = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (scan != null)
                throw new InvalidOperationException("A scan is already running");
            var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            scan = cts;
            Trace.Message("Adapter: scan started for {0} ms", ScanTimeout);
            try
            {
                List<SimulatedDevice> inRange;
                lock (peripherals) inRange = peripherals.ToList();
                foreach (var device in inRange)
                {
                    if (serviceUuids != null && serviceUuids.Length > 0 && !(device.AdvertisedServices ?? device.Services.Select(s => s.Id).ToList()).Any(serviceUuids.Contains))
                        continue;
                    if (deviceFilter != null && !deviceFilter(device))
                        continue;
                    DeviceDiscovered?.Invoke(this, new DeviceEventArgs { Device = device });
                }
                await Task.Delay(ScanTimeout, cts.Token).ContinueWith(t => { });
            }
            finally
            {
                scan = null;
                cts.Dispose();
                Trace.Message("Adapter: scan stopped");
            }
        }

        public Task StopScanningForDevicesAsync()
        {
            scan?.Cancel();
            return Task.CompletedTask;
        }

        public async Task ConnectToDeviceAsync(IDevice device, ConnectParameters connectParameters = default(ConnectParameters), CancellationToken cancellationToken = default(CancellationToken))
        {
            var sim = device as SimulatedDevice ?? throw new ArgumentException("Unknown device", nameof(device));
            bool inRange;
            lock (peripherals) inRange = peripherals.Contains(sim);
            if (!inRange)
                throw new InvalidOperationException($"Device {device.Name} is out of range");
            await Task.Delay(20, cancellationToken);
            sim.Connect();
            lock (connected)
            {
                if (!connected.Contains(device))
                    connected.Add(device);
            }
        }

        public Task DisconnectDeviceAsync(IDevice device)
        {
            (device as SimulatedDevice)?.Drop();
            lock (connected) connected.Remove(device);
            return Task.CompletedTask;
        }
    }
}
