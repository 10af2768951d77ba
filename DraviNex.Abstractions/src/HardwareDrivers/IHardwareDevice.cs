using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace DraviNex.Abstractions.HardwareDrivers
{
    /// <summary>
    /// Represents a device (e.g. Bluetooth, WiFi) detected from attempts to scan available devices of a particular connection type.
    /// Wraps the platform-specific implementation of the device to provide functionality such as device connection initialisation, 
    /// CRUD commands, device firmware update.
    /// </summary>
    public interface IHardwareDevice : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the name of the device.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; }

        /// <summary>
        /// Gets the serial number of the device.
        /// </summary>
        /// <value>The serial number.</value>
        string SerialNumber { get; }

        /// <summary>
        /// Gets or sets the last seen.
        /// </summary>
        /// <value>The last seen.</value>
        DateTime LastSeen { get; set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="T:DraviNex.Abstractions.HardwareDrivers.IHardwareDevice"/> is connecting.
        /// </summary>
        /// <value><c>true</c> if is connecting; otherwise, <c>false</c>.</value>
        bool IsConnecting { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        /// <value><c>true</c> if this instance is connected; otherwise, <c>false</c>.</value>
        bool IsConnected { get; }

        /// <summary>
        /// Connects the device.
        /// </summary>
        /// <returns>The connect.</returns>
        Task ConnectAsync();

        /// <summary>
        /// Disconnects the device.
        /// </summary>
        /// <returns>The disconnect.</returns>
        Task DisconnectAsync();

        /// <summary>
        /// Verifies the device is available.
        /// </summary>
        /// <returns><c>true</c>, if device available async was ised, <c>false</c> otherwise.</returns>
        Task<bool> IsDeviceAvailableAsync();

        /// <summary>
        /// Gets the channel async.
        /// </summary>
        /// <returns>The channel async.</returns>
        Task<IHardwareChannel> GetChannelAsync(string id = null);

        /// <summary>
        /// Gets the hardware device driver.
        /// </summary>
        /// <value>The driver.</value>
        IHardwareDriver Driver { get; }
    }
}
