using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;

namespace DraviNex.Abstractions.HardwareDrivers
{
    /// <summary>
    /// Contract for one connection type, such as Bluetooth Classic, Bluetooth Low Energy or WiFi. A
    /// driver owns its adapter state, its scan lifecycle and the list of devices it found. Devices
    /// reach their driver back through their Driver property, and channels reach their device
    /// through their Device property. Property changes are announced through
    /// INotifyPropertyChanged, so observers can follow IsAdapterOn, IsScanning and similar state.
    /// Scans run for the given duration, and the filtered overload takes a predicate over a string
    /// for each candidate device. The Devices collection is observable, so bindings update as
    /// entries are added or cleared.
    /// </summary>
    public interface IHardwareDriver : INotifyPropertyChanged
    {
        /// <summary>
        /// Represents the name of the driver type e.g. Bluetooth.
        /// </summary>
        /// <value>The name of the device driver type.</value>
        string DeviceDriverType { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is adapter on.
        /// </summary>
        /// <value><c>true</c> if this instance is adapter on; otherwise, <c>false</c>.</value>
        bool IsAdapterOn { get; }

        /// <summary>
        /// Turns on adapter async.
        /// </summary>
        /// <returns>The on adapter async.</returns>
        Task TurnOnAdapterAsync();

        /// <summary>
        /// Gets or sets the connection parameter.
        /// </summary>
        /// <value>The connection parameter.</value>
        string ConnectionParameter { get; set; }

        /// <summary>
        /// Performs the scan for devices async.
        /// </summary>
        /// <returns>The scan for devices async.</returns>
        /// <param name="scanDuration">Scan duration.</param>
        Task PerformScanForDevicesAsync(TimeSpan scanDuration);

        /// <summary>
        /// Performs the scan for devices that matches a filter async.
        /// </summary>
        /// <param name="scanDuration">Scan duration.</param>
        /// <param name="filter">Filter.</param>
        Task PerformScanForDevicesAsync(TimeSpan scanDuration, Func<string, bool> filter);

        /// <summary>
        /// Cancels periodic polling of devices.
        /// </summary>
        /// <returns>The scan for devices async.</returns>
        Task CancelScanForDevicesAsync();

        /// <summary>
        /// Gets the devices.
        /// </summary>
        /// <value>The devices.</value>
        ObservableCollection<IHardwareDevice> Devices { get; }

        /// <summary>
        /// Clears the devices list async.
        /// </summary>
        /// <returns>The devices list async.</returns>
        Task ClearDevicesListAsync();

        /// <summary>
        /// Occours when debug message are returned.
        /// </summary>
        event EventHandler<string> DebugMessageEvent;

        /// <summary>
        /// Gets a value indicating whether this instance is scanning.
        /// </summary>
        /// <value><c>true</c> if this instance is scanning; otherwise, <c>false</c>.</value>
        bool IsScanning { get; }
    }
}
