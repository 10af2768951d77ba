/*
 * Wraps a device as a hardware channel: sends go straight to the device, and bytes passed to
 * ReceiveBytes are raised as BytesReceived events on the main thread.
 */
using System;
using System.Threading.Tasks;
using DraviNex.Abstractions.HardwareDrivers;

namespace DraviNex.Droid.HardwareDrivers.BluetoothClassic
{
    public class BluetoothClassicChannel : IHardwareChannel
    {
        private readonly BluetoothClassicDevice device;

        internal BluetoothClassicChannel(BluetoothClassicDevice device)
        {
            this.device = device;
        }

        public string Id => null;

        public IHardwareDevice Device => device;

        public event EventHandler<ReceivedEventArgs> BytesReceived;

        public Task SendBytesAsync(byte[] buffer) => device.SendBytesAsync(buffer);

        internal void ReceiveBytes(byte[] bytes)
        {
            // Copying the delegate first keeps later unsubscribes from making the posted call
            // null.
            EventHandler<ReceivedEventArgs> handler = BytesReceived;
            if (handler != null)
            {
                var eventArgs = new ReceivedEventArgs(bytes);

                // Posting to the main looper runs subscribers on the UI thread, after ReceiveBytes
                // returns.
                new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
                    handler(this, eventArgs)
                );
            }
        }
    }
}
