// Stand-in for Plugin.BLE (not served): a BLE peripheral with GATT services and characteristics,
// whose behaviour (read value, what a write does, notifications) is supplied by the stand-in that
// builds it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Abstractions
{
    public class SimulatedDevice : IDevice
    {
        public Guid Id { get; }
        public string Name { get; }
        public DeviceState State { get; private set; } = DeviceState.Disconnected;
        public List<SimulatedService> Services { get; } = new List<SimulatedService>();
        /// <summary>Service UUIDs in the advertisement (all services unless set).</summary>
        public List<Guid> AdvertisedServices { get; set; }

        public SimulatedDevice(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        internal void Connect() => State = DeviceState.Connected;

        internal void Drop()
        {
            State = DeviceState.Disconnected;
            foreach (var c in Services.SelectMany(s => s.Characteristics))
                c.StopNotifying();
        }

        public Task<IService> GetServiceAsync(Guid id, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (State != DeviceState.Connected)
                throw new InvalidOperationException("Device is not connected");
            return Task.FromResult<IService>(Services.FirstOrDefault(s => s.Id == id));
        }
    }

    public class SimulatedService : IService
    {
        public Guid Id { get; }
        public SimulatedDevice Device { get; }
        public List<SimulatedCharacteristic> Characteristics { get; } = new List<SimulatedCharacteristic>();

        public SimulatedService(SimulatedDevice device, Guid id)
        {
            Device = device;
            Id = id;
            device.Services.Add(this);
        }

        public Task<ICharacteristic> GetCharacteristicAsync(Guid id)
        {
            return Task.FromResult<ICharacteristic>(Characteristics.FirstOrDefault(c => c.Id == id));
        }
    }

    /// <summary>
    /// Reads return the current value (or what the read handler gives); writes go to the write
    /// handler; Notify sets the value and, while updates are on, raises ValueUpdated in order on a
    /// worker thread, in pieces of at most Mtu bytes.
    /// </summary>
    public class SimulatedCharacteristic : ICharacteristic
    {
        readonly SimulatedService service;
        readonly object order = new object();
        Task delivery = Task.CompletedTask;
        bool notifying;

        public Guid Id { get; }
        public byte[] Value { get; private set; } = new byte[0];
        public Func<byte[]> OnRead { get; set; }
        public Action<byte[]> OnWrite { get; set; }
        public int Mtu { get; set; } = 20;

        public event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;

        public SimulatedCharacteristic(SimulatedService service, Guid id)
        {
            this.service = service;
            Id = id;
            service.Characteristics.Add(this);
        }

        void CheckConnected()
        {
            if (service.Device.State != DeviceState.Connected)
                throw new InvalidOperationException("Device is not connected");
        }

        public Task<byte[]> ReadAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            CheckConnected();
            // Any characteristic can be read here, unlike Plugin.BLE, which throws
            // InvalidOperationException when the characteristic does not support reading.
            if (OnRead != null)
                Value = OnRead();
            return Task.FromResult(Value.ToArray());
        }

        public Task<bool> WriteAsync(byte[] data, CancellationToken cancellationToken = default(CancellationToken))
        {
            CheckConnected();
            if (OnWrite == null)
                throw new InvalidOperationException("Characteristic is not writable");
            OnWrite(data.ToArray());
            return Task.FromResult(true);
        }

        public Task StartUpdatesAsync()
        {
            CheckConnected();
            // Updates start on any characteristic here, unlike Plugin.BLE, which throws
            // InvalidOperationException when the characteristic cannot notify or indicate.
            notifying = true;
            return Task.CompletedTask;
        }

        public Task StopUpdatesAsync()
        {
            StopNotifying();
            return Task.CompletedTask;
        }

        internal void StopNotifying() => notifying = false;

        /// <summary>Sends a value from the peripheral to the central.</summary>
        public void Notify(byte[] data)
        {
            for (int i = 0; i < data.Length; i += Mtu)
            {
                var piece = data.Skip(i).Take(Mtu).ToArray();
                lock (order)
                {
                    delivery = delivery.ContinueWith(_ =>
                    {
                        if (!notifying || service.Device.State != DeviceState.Connected)
                            return;
                        Value = piece;
                        ValueUpdated?.Invoke(this, new CharacteristicUpdatedEventArgs(this));
                    }, TaskScheduler.Default);
                }
            }
        }
    }
}
