using System;

namespace DraviNex.Abstractions.HardwareDrivers
{
    /// <summary>
    /// Data received from a driver.
    /// </summary>
    public class ReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="buffer">Buffer.</param>
        public ReceivedEventArgs(byte[] buffer)
        {
            // The array is stored as given, so the receiver sees any later change made by the
            // sender.
            Buffer = buffer;
        }

        /// <summary>
        /// Gets or sets the buffer.
        /// </summary>
        /// <value>The buffer.</value>
        public byte[] Buffer { get; private set; }
    }
}
