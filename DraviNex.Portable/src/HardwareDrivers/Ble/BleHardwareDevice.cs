/*
 * Represents one BLE peripheral found by the Plugin.BLE adapter. It connects and disconnects it
 * with retries and timeouts, and opens BleChannel instances on its characteristics. ConnectAsync
 * connects and then confirms the link by reading a fixed characteristic, which sets
 * isLinkSecuredAndWorking. GetChannelAsync then requires the device to be connected and hands back
 * channels that it tracks until DisconnectAsync stops and discards them. A background heartbeat
 * disconnects the device when the adapter no longer reports it connected. Property changes are
 * raised on the main thread, and identity rests on the device's Id string.
 */
using System;
using System.Threading.Tasks;
using DraviNex.Abstractions.HardwareDrivers;
using System.Collections.Generic;
using Plugin.BLE.Abstractions.Contracts;
using System.Linq;
using Plugin.BLE.Abstractions;
using System.ComponentModel;
using Xamarin.Forms;

namespace DraviNex.Portable.HardwareDrivers.Ble
{
    public class BleHardwareDevice : IHardwareDevice, INotifyPropertyChanged, IEquatable<BleHardwareDevice>
    {
        // structures
        List<BleChannel> bleChannels = new List<BleChannel>();

        IAdapter bleAdapter;

        BleHardwareDriver driver;

        DateTime lastSeen;
        string name;
        string serialNumber;

        /// <summary>
        /// Set by UpgradeLinkSecurityAsync and cleared at the start of ConnectAsync and on every
        /// disconnect; while it is true, the link check is skipped.
        /// </summary>
        bool isLinkSecuredAndWorking = false;

        IDevice device;
        bool _isConnecting;
        bool _isConnected;

        public BleHardwareDevice(IDevice device, BleHardwareDriver driver)
        {
            this.bleAdapter = Plugin.BLE.CrossBluetoothLE.Current.Adapter;
            this.name = device.Name ?? "Device does not have a name";
            // This Id string is the sole basis for Equals and GetHashCode.
            this.serialNumber = device?.Id.ToString() ?? "Device does not have serial number";
            this.device = device;
            this.driver = driver;

            // Starts the heartbeat loop on the thread pool once per instance; the loop never
            // returns.
            Task.Run(HeartBeatWorkerAsync);
        }

        /// <summary>
        /// Throttles LastSeen to one change per second. For example, with the last update at t=0, a
        /// call at t=0.6 s is ignored and a call at t=1.2 s updates and notifies. It bypasses the
        /// LastSeen setter's equality check.
        /// </summary>
        internal void UpdateLastSeen()
        {
            if (DateTime.Now.Subtract(this.lastSeen).TotalSeconds > 1) // don't assault the UI with these changes
            {
                this.lastSeen = DateTime.Now;
                this.SendPropertyChangedEvent("LastSeen");
            }
        }

        public string Name => name;

        public string SerialNumber => serialNumber;

        public IDevice BleDevice => device;

        /// <summary>
        /// Upper bound in milliseconds for one write in BleChannel.SendBytesAsync and for a whole
        /// DisconnectAsync.
        /// </summary>
        internal static int kLastResortTimeout = 5000;

        /// <summary>
        /// Every second, if this object still says connected but the plugin reports another state,
        /// it disconnects on the main thread and ignores any error. DisconnectInternalAsync clears
        /// IsConnected in its finally, so the check stops firing afterwards.
        /// </summary>
        async Task HeartBeatWorkerAsync()
        {
            while (true)
            {
                await Task.Delay(1000);

                if (this.IsConnected && this.device.State != Plugin.BLE.Abstractions.DeviceState.Connected)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        try
                        {
                            await this.DisconnectAsync();
                        }
                        catch
                        {
                        }
                    });
                }
            }
        }

        public bool IsConnecting
        {
            get
            {
                return _isConnecting;
            }
            set
            {
                if (_isConnecting != value)
                {
                    _isConnecting = value;
                    this.SendPropertyChangedEvent("IsConnecting");
                }
            }
        }

        public bool IsConnected
        {
            get
            {
                return _isConnected;
            }
            set
            {
                if (_isConnected != value)
                {
                    _isConnected = value;
                    this.SendPropertyChangedEvent("IsConnected");
                }
            }
        }

        public DateTime LastSeen
        { 
            get
            {
                return this.lastSeen;
            }
            set
            {
                if (this.lastSeen != value)
                {
                    this.lastSeen = value;
                    this.SendPropertyChangedEvent("LastSeen");
                }
            }
        }

        public IHardwareDriver Driver => driver;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Makes up to four attempts via ConnectAndCheckAsync, with a best-effort adapter
        /// disconnect after each failure. The last failure is rethrown as a
        /// ConnectionFailedException. IsConnecting is cleared even when everything fails.
        /// </summary>
        public async Task ConnectAsync()
        {
            try
            {
                this.isLinkSecuredAndWorking = false;
                this.IsConnecting = true;

                if (!driver.IsAdapterOn)
                    await this.driver.TurnOnAdapterAsync();

                if (driver.IsScanning)
                    await this.bleAdapter.StopScanningForDevicesAsync();

                // With the retry delays in ConnectAndCheckAsync, attempts start after 0, 250, 500
                // and 750 ms of extra waiting.
                const int nTries = 4;
                for (int i = 0; i < nTries; ++ i)
                {
                    try
                    {
                        await this.ConnectAndCheckAsync(i);
                        break;
                    }
                    catch
                    {
                        try
                        {
                            await this.bleAdapter.DisconnectDeviceAsync(this.device);
                        }
                        catch
                        {
                        }

                        if (i == (nTries - 1))
                            throw;
                    }
                }

                this.IsConnected = true;

                this.UpdateLastSeen();
            }
            finally
            {
                this.IsConnecting = false;
            }
        }

        /// <summary>
        /// Each attempt gets a 10 s cancellation budget, and the retry delay is spent inside it.
        /// From the third attempt on (attempt &gt; 1), BLE transport is forced. Cancellation
        /// surfaces as a "timed out" ConnectionFailedException, and everything else, including the
        /// TimeoutException from UpgradeLinkSecurityAsync, as the "not time-out" one.
        /// </summary>
        async Task ConnectAndCheckAsync(int attempt)
        {
            try
            {
                var cts = new System.Threading.CancellationTokenSource();
                cts.CancelAfter(1000 * 10);
                if (attempt > 0) // add a bit of a delay in for any retry
                    await Task.Delay(250 * attempt);

                // Connect, optionally going to basic unencrypted link if user is not "paired" (bonded) controller
                await bleAdapter.ConnectToDeviceAsync(device, 
                    new ConnectParameters(autoconnect: false, forceBleTransport: attempt > 1), cts.Token);

                // A link already confirmed by an earlier attempt is not checked again.
                if (!this.isLinkSecuredAndWorking)
                {
                    this.isLinkSecuredAndWorking = await this.UpgradeLinkSecurityAsync(device);
                }

                if (device.State != DeviceState.Connected)
                    throw new Exception("BLE link not connected");

                if (!this.isLinkSecuredAndWorking)
                    throw new Exception("BLE link not secured and working");
            }
            catch (OperationCanceledException ocex)
            {
                throw new ConnectionFailedException("ConnectAsync() timed out", ocex);
            }
            catch(Exception ex)
            {
                throw new ConnectionFailedException("ConnectAsync() failed (but not time-out)", ex);
            }
        }

        /// <summary>
        /// Returns true at once while connected or connecting, without probing. Otherwise it does a
        /// full connect and always disconnects afterwards, so if that disconnect throws, its
        /// exception escapes in place of the true or false result.
        /// </summary>
        public async Task<bool> IsDeviceAvailableAsync()
        {
            if (this.IsConnected || this.IsConnecting)
                return true;

            try
            {
                await this.ConnectAsync();
            }
            catch
            {
                return false;
            }
            finally
            {
                await this.DisconnectAsync();
            }
            return true;
        }

        /// <summary>
        /// Races the whole disconnect against kLastResortTimeout. On timeout it throws while the
        /// inner disconnect keeps running, and errors from the inner disconnect are rethrown as
        /// they are.
        /// </summary>
        public async Task DisconnectAsync()
        {
            Task delay = Task.Delay(kLastResortTimeout);

            // wrap the write and its exception handling in a separate task
            // so the exception does not get thrown on main thread
            List<Exception> lst = new List<Exception>();
            Task writeTask = this.DisconnectWithErrorHandling(lst);

            Task result = await Task.WhenAny(writeTask, delay);
            if (writeTask != result)
                throw new InvalidOperationException("Disconnect failed on timeout");
            if (lst.Any()) // if there was an exception on the write, re-throw it
                throw lst.First();
        }

        async Task DisconnectWithErrorHandling(List<Exception> lst)
        {
            try
            {
                await this.DisconnectInternalAsync();
            }
            catch(Exception e)
            {
                lst.Add(e);
            }
        }

        /// <summary>
        /// Stops notifications on every channel whose updates work. A failure stops the loop, so
        /// later channels are not stopped. The channel list is still cleared, and the adapter
        /// disconnect is attempted three times. IsConnected becomes false whatever the outcome.
        /// </summary>
        async Task DisconnectInternalAsync()
        {
            try
            {
                this.isLinkSecuredAndWorking = false;
                var format = "HH:mm:ss.fff";
                driver.DebugMessage(DateTime.Now.ToString(format) + " BLE DisconnectAsync() starting...");
                
                try
                {
                    foreach (var bc in this.bleChannels)
                    {
                        if (!bc.CharacteristicUpdatesBroken)
                        {
                            driver.DebugMessage(DateTime.Now.ToString(format) + " BLE DisconnectAsync() doing StopUpdatesAsync...");
                            await bc.StopUpdatesAsync();
                            driver.DebugMessage(DateTime.Now.ToString(format) + " BLE DisconnectAsync() doing StopUpdatesAsync complete.");
                        }
                    }
                }
                catch(Exception)
                {
                    this.driver.DebugMessage("DisconnectAsync failed to StopUpdatesAsync().");
                    // ignore silently! we are disconnecting!
                }

                // Channels never outlive a connection, so callers must call GetChannelAsync again
                // after reconnecting.
                this.bleChannels.Clear(); // throw away channels on disconnects

                for (var i = 0; i < 3; ++ i)
                {
                    try
                    {
                        await Task.Delay(100);
                        this.driver.DebugMessage(DateTime.Now.ToString(format) + " BLE DisconnectAsync() doing DisconnectDeviceAsync...");
                        await this.bleAdapter.DisconnectDeviceAsync(this.device);
                        this.driver.DebugMessage(DateTime.Now.ToString(format) + " BLE DisconnectAsync() doing DisconnectDeviceAsync complete.");
                        await Task.Delay(100);
                        break;
                    }
                    catch (Exception ex)
                    {
                        driver.DebugMessage("Exception while doing BleHardwareDevice.DisconnectAsync!");
                        if (i == 2)
                            throw new InvalidOperationException("BleHardwareDevice.DisconnectAsync failed", ex);
                        await Task.Delay(100);
                    }
                }

                driver.DebugMessage(DateTime.Now.ToString(format) + " BLE DisconnectAsync() complete.");
            }
            finally
            {
                this.IsConnected = false;
            }
        }

        /// <summary>
        /// The id is "service:write" or "service:write:notify", all Guids. A null id, a missing
        /// part or a bad Guid becomes an ArgumentException. The call confirms the link first if
        /// needed, then looks up the characteristics, starts updates without an initial read and
        /// tracks the channel for disconnect.
        /// </summary>
        public async Task<IHardwareChannel> GetChannelAsync(string id = null)
        {
            Guid serviceId = Guid.Empty;
            Guid writeCharacteristicId = Guid.Empty;
            Guid separateNotifyCharacteristicId = Guid.Empty;

            // The connected-devices list of the adapter is checked, not IsConnected, so this
            // reflects the adapter's own view.
            if (!bleAdapter.ConnectedDevices.Contains(this.device))
                throw new NoDeviceConnectedException("The device is not connected. You have to connect it in order to get the channel");

            try
            {
                var guids = id.Split(':');
                serviceId = new Guid(guids[0]);
                writeCharacteristicId = new Guid(guids[1]);
                if (guids.Count() > 2)
                {
                    separateNotifyCharacteristicId = new Guid(guids[2]);
                }
            }
            catch (Exception ex)
            {
                throw new ArgumentException("The BLE channel id is invalid.  It must be of the form: \"guid:guid\".", ex);
            }

            if (!isLinkSecuredAndWorking)
            {
                isLinkSecuredAndWorking = await this.UpgradeLinkSecurityAsync(device);
            }

            var service = await device.GetServiceAsync(serviceId);
            // The fallback lookup applies only to this one service id, and only when the first
            // lookup returns null.
            if (service == null && serviceId == new Guid("f6ec37db-bda1-46ec-a43a-6d86de88561d"))
            {
                // all the Bluetooth SIG guids (0000125-0000-1000-8000-00805f9b34fb) have their 0th and 3rd 4-byte blocks swapped when viewed by .NET debugger
                var reversedServiceId = new Guid("1d5688de-866d-3aa4-ec46-a1bddb37ecf6");
                service = await device.GetServiceAsync(reversedServiceId);
                if (service == null)
                {
                    throw new NullReferenceException(string.Format("Could not get service: {0}", serviceId));
                }
            }

            var writeCharacteristic = await service.GetCharacteristicAsync(writeCharacteristicId);
            if (writeCharacteristic == null)
            {
                throw new NullReferenceException(string.Format("Could not get characteristic: {0}", writeCharacteristicId));
            }

            // Left null for a two-part id, so BleChannel uses the write characteristic for reads
            // and notifications too.
            ICharacteristic separateNotifyCharacteristic = null;
            if (separateNotifyCharacteristicId != Guid.Empty)
            {
                separateNotifyCharacteristic = await service.GetCharacteristicAsync(separateNotifyCharacteristicId);
            }

            var channel = new BleChannel(writeCharacteristic, separateNotifyCharacteristic, this.driver, this);

            // on iOS, the initial ReadAsync + StartUpdatesAsync thing mysteriously *breaks* NCPlus (the gray scale indicator).
            // to avoid that, as a special case, we only do it when user clicks a button on a page to open the channel
            // and we trap exceptions of it as interpret it as broken updates, overriding the safe default
            try
            {
                await channel.StartUpdatesAsync(doInitialReadAsync: false);
            }
            catch
            {
                // Even when starting updates fails, the channel is still tracked and returned,
                // marked so disconnect skips stopping its updates.
                channel.CharacteristicUpdatesBroken = true;
            }
            this.bleChannels.Add(channel);
            return channel;
        }

        /// <summary>
        /// Up to three tries to read the fixed characteristic below from the fixed service. Success
        /// requires exactly 4 bytes, and a null value counts as -1. Any exception, such as a
        /// missing service, is swallowed, and the tries are followed by pauses of 100, 200 and 300
        /// ms. It never returns false: after the third try it throws TimeoutException.
        /// </summary>
        private async Task<bool> UpgradeLinkSecurityAsync(IDevice device)
        {
            for (int i = 0; i < 3; ++ i)
            {
                try
                {
                    var weighScaleService = await device.GetServiceAsync(Guid.ParseExact("0000181d-0000-1000-8000-00805f9b34fb", "D"));
                    var weightScaleFeatureCharacteristic = await weighScaleService.GetCharacteristicAsync(Guid.ParseExact("00002a9e-0000-1000-8000-00805f9b34fb", "D"));
                    var weighScaleFeatures = await weightScaleFeatureCharacteristic.ReadAsync();
                    int len = weighScaleFeatures?.Count() ?? -1;
                    if (len == 4)
                    {
                        return true;
                    }
                }
                catch(Exception)
                {
                }
                await Task.Delay(100 * (i + 1));
            }

            throw new TimeoutException("Failed to enable BLE link encryption");
        }

        /// <summary>
        /// Takes a snapshot of the handler and posts the call to the main thread, so handlers added
        /// after the snapshot are not called for this change.
        /// </summary>
        void SendPropertyChangedEvent(string propertyName)
        {
            var changed = this.PropertyChanged;
            if (changed == null)
                return;

            Device.BeginInvokeOnMainThread(() =>
                                           changed(this, new PropertyChangedEventArgs(propertyName)));
        }

        /// <summary>
        /// Two wrappers around devices with the same Id are equal, and GetHashCode uses the same
        /// string, which keeps hashing consistent with equality.
        /// </summary>
        public bool Equals(BleHardwareDevice other)
        {
            if (other == null)
                return false;
            return this.serialNumber == other.serialNumber;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as BleHardwareDevice);
        }

        public override int GetHashCode()
        {
            return serialNumber.GetHashCode();
        }

        public override string ToString()
        {
            return this.Name + " " + this.SerialNumber;
        }
    }
}
