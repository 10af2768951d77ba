/*
 * Stands in for the BLE driver with fixed answers: the adapter always reports on, scanning never
 * runs or reports as in progress, and every async method returns an already completed task.
 * Devices is an empty collection that nothing here fills, ConnectionParameter simply stores
 * whatever is assigned, and neither event is ever raised.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using DraviNex.Abstractions;
using DraviNex.Abstractions.HardwareDrivers;

namespace DraviNex.Portable.HardwareDrivers.Ble
{
    public class MockBleHardwareDriver : IHardwareDriver, System.ComponentModel.INotifyPropertyChanged
    {
        public bool IsAdapterOn => true;

        public string ConnectionParameter { get; set; }
        public ObservableCollection<IHardwareDevice> Devices => _devices;

        /// <summary>
        /// Has no setter, so no PropertyChanged notification is ever produced for it.
        /// </summary>
        public bool IsScanning => false;

        /// <summary>
        /// Reading this property always throws NotImplementedException.
        /// </summary>
        public string DeviceDriverType => throw new NotImplementedException();

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<string> DebugMessageEvent;

        public Task CancelScanForDevicesAsync()
        {
            return Task.CompletedTask;
        }

        public Task ClearDevicesListAsync()
        {
            return Task.CompletedTask;
        }

        public Task PerformScanForDevicesAsync(TimeSpan scanDuration)
        {
            return Task.CompletedTask;
        }

        public Task PerformScanForDevicesAsync(TimeSpan scanDuration, Func<string, bool> filter)
        {
            return Task.CompletedTask;
        }

        public Task TurnOnAdapterAsync()
        {
            return Task.CompletedTask;
        }

        private ObservableCollection<IHardwareDevice> _devices = new ObservableCollection<IHardwareDevice>();

    }
}
