/*
 * Wraps one or two GATT characteristics as a byte channel: writes go to the write characteristic,
 * while reads and change notifications come from the notify characteristic, or from the write one
 * when none is given. Every notification is forwarded through BytesReceived, and the first
 * forwarding also marks the owning device as recently seen. StartUpdatesAsync must run before
 * notifications flow, and it can deliver an initial read value once before them. StopUpdatesAsync
 * detaches the handler. The public entry points refuse to run off the main thread, and each
 * characteristic operation is retried three times with short pauses.
 */
using System;
using System.Threading.Tasks;
using DraviNex.Abstractions.HardwareDrivers;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Linq;

namespace DraviNex.Portable.HardwareDrivers.Ble
{
    public class BleChannel : IHardwareChannel
    {
        Guid id;
        ICharacteristic writeCharacteristic;
        ICharacteristic separateNotifyCharacteristic;
        /// <summary>
        /// Value captured by the optional initial read in StartUpdatesAsync; it is delivered at
        /// most once, gated by firstReadNotificationSent.
        /// </summary>
        byte[] firstReadBuffer = null;
        bool firstReadNotificationSent = false;
        BleHardwareDevice device;
        BleHardwareDriver driver;

        /// <summary>
        /// Set by BleHardwareDevice when StartUpdatesAsync throws; DisconnectInternalAsync then
        /// skips StopUpdatesAsync for this channel.
        /// </summary>
        public bool CharacteristicUpdatesBroken { get; set; }

        public BleChannel(ICharacteristic writeCharacteristic, ICharacteristic separateNotifyCharacteristic, BleHardwareDriver driver, BleHardwareDevice device)
        {
            if (Xamarin.Forms.Device.IsInvokeRequired)
                throw new InvalidOperationException("BleChannel should only operate on the main thread.");

            id = writeCharacteristic.Id;
            this.writeCharacteristic = writeCharacteristic;
            // With no separate notify characteristic, reads and notifications fall back to the
            // characteristic used for writing.
            this.separateNotifyCharacteristic = separateNotifyCharacteristic ?? writeCharacteristic;
            this.driver = driver;
            this.device = device;

            if (!CharacteristicUpdatesBroken)
                this.separateNotifyCharacteristic.ValueUpdated += Characteristic_ValueUpdated;
        }


        //Non-Standard Method - Bluetooth Specific To ReadBytes from Peripheral
        public async Task<byte[]> ReadBytesAsync()
        {
            var buffer = await this.separateNotifyCharacteristic.ReadAsync();
            return buffer;
        }

        /// <summary>
        /// Runs up to three attempts for the optional initial read and again for enabling
        /// notifications, with 100 ms pauses around each call. The third failure of either step is
        /// wrapped in InvalidOperationException, and any later steps are skipped.
        /// </summary>
        internal async Task StartUpdatesAsync(bool doInitialReadAsync=true)
        {
            if (Xamarin.Forms.Device.IsInvokeRequired)
                throw new InvalidOperationException("BleChannel should only operate on the main thread.");

            if (doInitialReadAsync)
            {
                for (var i = 0; i < 3; ++i)
                {
                    try
                    {
                        await Task.Delay(100);
                        firstReadBuffer = await separateNotifyCharacteristic.ReadAsync();
                        await Task.Delay(100);
                        break;
                    }
                    catch (Exception ex)
                    {
                        driver.DebugMessage("Exception while doing BleChannel.StartUpdatesAsync() ReadAsync!");
                        if (i == 2)
                            throw new InvalidOperationException("BleChannel.StartUpdatesAsync failed", ex);
                        await Task.Delay(100);
                    }                
                }
            }
            else
            {
                // Without an initial read there is nothing to deliver, so the flag is set and the
                // timer callback below does nothing.
                this.firstReadNotificationSent = true;
            }

            for (var i = 0; i < 3; ++i)
            {
                try
                {
                    await Task.Delay(100);
                    await separateNotifyCharacteristic.StartUpdatesAsync();
                    await Task.Delay(100);
                    break;
                }
                catch (Exception ex)
                {
                    driver.DebugMessage("Exception while doing BleChannel.StartUpdatesAsync() StartUpdatesAsync!");
                    if (i == 2)
                        throw new InvalidOperationException("BleChannel.StartUpdatesAsync failed", ex);
                    await Task.Delay(100);
                }
            }

            // One-shot timer: raiseFirstReadNotification returns false, so it fires once, about
            // 100 ms after updates start.
            Xamarin.Forms.Device.StartTimer(TimeSpan.FromMilliseconds(100), raiseFirstReadNotification);
        }

        internal async Task StopUpdatesAsync()
        {
            if (Xamarin.Forms.Device.IsInvokeRequired)
                throw new InvalidOperationException("BleChannel should only operate on the main thread.");

            // Detaching before stopping keeps late notifications from reaching subscribers while
            // the stop is retried.
            this.separateNotifyCharacteristic.ValueUpdated -= Characteristic_ValueUpdated;

            for (var i = 0; i < 3; ++i)
            {
                try
                {
                    await Task.Delay(100);
                    await separateNotifyCharacteristic.StopUpdatesAsync();
                    await Task.Delay(100);
                    break;
                }
                catch (Exception ex)
                {
                    driver.DebugMessage("Exception while doing BleChannel.StopUpdatesAsync()!");
                    if (i == 2)
                        throw new InvalidOperationException("BleChannel.StopUpdatesAsync failed", ex);
                    await Task.Delay(100);
                }
            }
        }

        /// <summary>
        /// Delivers the initial read value once, either from the timer or from the first
        /// notification, whichever comes first; it returns false to end the timer.
        /// </summary>
        bool raiseFirstReadNotification()
        {
            if (!firstReadNotificationSent)
            {
                firstReadNotificationSent = true;
                this.BytesReceived?.Invoke(this, new ReceivedEventArgs(firstReadBuffer));
            }
            return false;
        }

        private void Characteristic_ValueUpdated(object sender, CharacteristicUpdatedEventArgs e)
        {
            // This ensures the initial read value is raised before the first live notification, so
            // subscribers see them in that order.
            if (!firstReadNotificationSent)
            {                
                raiseFirstReadNotification();
            }

            if (this.BytesReceived != null)
            {
                // Copies the current value so a later update cannot change the array handed to
                // subscribers.
                var buffer = e.Characteristic.Value.ToArray();
                this.BytesReceived(this, new ReceivedEventArgs(buffer));

                // this is to make the device appear alive even though BLE does not have
                // good mechanism for checking device liveness.
                if (((DateTime.Now.Subtract(lastReceivedTimestamp)).TotalSeconds) > 1) // only update once per second
                {
                    // The timestamp is static, so across all channels at most one liveness update
                    // is posted per second, and UpdateLastSeen throttles again on its own.
                    lastReceivedTimestamp = DateTime.Now;
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() => 
                    {
                        device.UpdateLastSeen();
                    });
                }
            }
        }

        /// <summary>
        /// Shared by every BleChannel instance, not per channel.
        /// </summary>
        static DateTime lastReceivedTimestamp = DateTime.Now;


        public string Id => id.ToString();

        public event EventHandler<DraviNex.Abstractions.HardwareDrivers.ReceivedEventArgs> BytesReceived;

        public IHardwareDevice Device => device;

        /// <summary>
        /// Makes up to three attempts, each racing the write against kLastResortTimeout. For a
        /// write that never completes, that is 5000 + 100 + 100 + 5000 + 100 + 100 + 5000 ≈ 15.4 s
        /// before the wrapped InvalidOperationException.
        /// </summary>
        public async Task SendBytesAsync(byte[] buffer)
        {
            if (Xamarin.Forms.Device.IsInvokeRequired)
                throw new InvalidOperationException("BleChannel should only operate on the main thread.");

            // The decoded text is used only in the debug message below.
            var s = System.Text.Encoding.UTF8.GetString(buffer, 0, buffer.Length);
            for (var i = 0; i < 3; ++i)
            {
                try
                {
                    if (i > 0)
                        await Task.Delay(100);

                    Task delay = Task.Delay(BleHardwareDevice.kLastResortTimeout);

                    // wrap the write and its exception handling in a separate task
                    // so the exception does not get thrown on main thread
                    List<Exception> writeErrors = new List<Exception>();
                    // Errors are collected into the list instead of faulting the task, so WhenAny
                    // only ever sees completion, and the first error is rethrown here.
                    Task writeTask = this.WriteWithErrorHandling(buffer, writeErrors);

                    Task result = await Task.WhenAny(writeTask, delay);
                    if (writeTask != result)
                        throw new InvalidOperationException("BleChannel.SendBytesAsync failed on timeout");
                    if (writeErrors.Any()) // if there was an exception on the write, re-throw it
                        throw writeErrors.First();

                    break;
                }
                catch (Exception ex)
                {
                    driver.DebugMessage("Exception while doing BleChannel.SendBytesAsync(\"" + s + "\")!");
                    if (i == 2)
                        throw new InvalidOperationException("BleChannel.SendBytesAsync failed", ex);
                    await Task.Delay(100);
                }
            }
        }

        /// <summary>
        /// Never faults: any write exception is appended to writeErrors for the caller to inspect
        /// after the task completes.
        /// </summary>
        async Task WriteWithErrorHandling(byte[] buffer, List<Exception> writeErrors)
        {
            try
            {
                await this.writeCharacteristic.WriteAsync(buffer);
            }
            catch (Exception ex)
            {
                writeErrors.Add(ex);
            }
        }
    }
}
