/*
 * Stands for one indicator found by a Wi-Fi scan, keeping its base URL and reporting state changes
 * through PropertyChanged. ConnectAsync only sets IsConnected and creates a WifiHardwareChannel
 * for the base URL, and DisconnectAsync drops that channel again. GetChannelAsync hands out
 * whichever channel is current, which is null when the device is not connected. Availability is
 * checked with one HTTP GET of the base URL plus "polaris", and the check is skipped while
 * connected.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using DraviNex.Abstractions.HardwareDrivers;
using Javax.Net;
using Square.OkHttp3;

namespace DraviNex.Droid.HardwareDrivers.Wifi
{
    /// <summary>
    /// An indicator reached over HTTP at a base URL. Connecting opens a WifiHardwareChannel, whose
    /// heartbeat keeps LastSeen current and disconnects the device when the indicator stops answering.
    /// </summary>
    public class WifiHardwareDevice : IHardwareDevice
    {
        readonly WifiHardwareDriver driver;
        readonly string baseUrl;
        readonly SocketFactory socketFactory;
        WifiHardwareChannel channel;
        bool isConnected;
        /// <summary>
        /// Starts at construction time, so a new device counts as just seen; later scans by the
        /// driver move it forward.
        /// </summary>
        DateTime lastSeen;

        public event PropertyChangedEventHandler PropertyChanged;

        internal WifiHardwareDevice(WifiHardwareDriver driver, string baseUrl, string name, string serialNumber, SocketFactory socketFactory)
        {
            this.driver = driver;
            this.baseUrl = baseUrl;
            this.socketFactory = socketFactory;
            Name = name;
            SerialNumber = serialNumber;
            lastSeen = DateTime.Now;
        }

        public string Name { get; }

        public string SerialNumber { get; }

        public DateTime LastSeen
        {
            get => lastSeen;
            set
            {
                if (lastSeen != value)
                {
                    lastSeen = value;
                    SendPropertyChangedEvent(nameof(LastSeen));
                }
            }
        }

        /// <summary>
        /// Connecting completes at once, so there is never an in-between state to report.
        /// </summary>
        public bool IsConnecting => false;

        public bool IsConnected
        {
            get => isConnected;
            private set
            {
                if (isConnected != value)
                {
                    isConnected = value;
                    SendPropertyChangedEvent(nameof(IsConnected));
                }
            }
        }

        public IHardwareDriver Driver => driver;

        /// <summary>
        /// IsConnected is set before the channel is made, because the channel's heartbeat runs
        /// only while the device reports connected.
        /// </summary>
        public Task ConnectAsync()
        {
            if (IsConnected)
            {
                // A second ConnectAsync without a DisconnectAsync in between throws instead of
                // replacing the channel.
                throw new AlreadyConnectedScanningOrConnectingException("Connected: " + IsConnected);
            }

            IsConnected = true;
            channel = new WifiHardwareChannel(this, baseUrl, socketFactory);
            return Task.CompletedTask;
        }

        public Task DisconnectAsync()
        {
            // When the device is not connected, this leaves IsConnected unchanged and raises no
            // event.
            IsConnected = false;
            channel = null;
            return Task.CompletedTask;
        }

        /// <summary>
        /// True when the indicator answers at its base URL.
        /// </summary>
        public async Task<bool> IsDeviceAvailableAsync()
        {
            if (IsConnected)
            {
                return true;
            }

            try
            {
                var response = await new OkHttpClient().NewCall(new Request.Builder().Url(baseUrl + "polaris").Build()).ExecuteAsync();
                return response.IsSuccessful;
            }
            catch (Java.IO.IOException)
            {
                return false;
            }
        }

        public Task<IHardwareChannel> GetChannelAsync(string id = null)
        {
            // Returns null before ConnectAsync and after DisconnectAsync; the id argument is not
            // used.
            return Task.FromResult((IHardwareChannel)channel);
        }

        public override string ToString()
        {
            return Name + " " + SerialNumber + " " + LastSeen.ToLongTimeString();
        }

        void SendPropertyChangedEvent(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
