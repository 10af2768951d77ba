using System;
using System.Threading.Tasks;

namespace DraviNex.Abstractions.HardwareDrivers
{
    /// <summary>
    /// Represents the platform-specific communication channel used to exchange data with a physical device.
    /// </summary>
    public interface IHardwareChannel
    {
        /// <summary>
        /// An Id provided by the library user so the channel is identifiable if multiple channels are open at same time.
        /// </summary>
        /// <value>The Id.</value>
        string Id { get; }

        /// <summary>
        /// Sends the bytes asynchronously to the hardware.
        /// </summary>
        /// <param name="buffer">Buffer.</param>
        /// <returns>Task.</returns>
        Task SendBytesAsync(byte[] buffer);

        /// <summary>
        /// Virtual event to report bytes sent from hardware back to the abstraction library.
        /// </summary>
        event EventHandler<ReceivedEventArgs> BytesReceived;

        /// <summary>
        /// Gets the device object finishes.
        /// </summary>
        /// <value>The device object.</value>
        IHardwareDevice Device { get;}
    }
}
