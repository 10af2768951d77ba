/*
 * Discovers an indicator by sending one HTTP GET to BaseUrl plus "polaris" and reading the model
 * and serialNumber elements of the XML reply. An indicator that answers becomes a
 * WifiHardwareDevice in Devices, keyed by serial number, so a repeat scan only refreshes its
 * LastSeen. IsScanning allows a single scan at a time and is cleared in a finally block, and
 * CancelScanForDevicesAsync cuts the wait short through the shared token source. Failures during a
 * scan go to DebugMessageEvent instead of being thrown. The overload that takes a filter always
 * throws.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.Content;
using DraviNex.Abstractions;
using DraviNex.Abstractions.HardwareDrivers;
using Square.OkHttp3;

namespace DraviNex.Droid.HardwareDrivers.Wifi
{
    /// <summary>
    /// Finds the indicator's web service on the Wi-Fi network the phone has joined: a scan asks the
    /// base URL for "polaris" and lists the indicator that answers.
    /// </summary>
    public class WifiHardwareDriver : IHardwareDriver
    {
        /// <summary>
        /// Base URL of the indicator's web service (ends with "/"): the DATALINK_WIFI_BASE_URL
        /// environment variable, else this machine.
        /// </summary>
        public static string BaseUrl { get; set; } =
            Environment.GetEnvironmentVariable("DATALINK_WIFI_BASE_URL") ?? "http://127.0.0.1/";

        readonly Context context;
        CancellationTokenSource scanCancellationTokenSource;
        bool isScanning;

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<string> DebugMessageEvent;

        public WifiHardwareDriver(Context context)
        {
            this.context = context;
        }

        public string DeviceDriverType => DraviNexConstants.KWifiDriver;

        /// <summary>
        /// Wi-Fi is switched on in the system settings, not by the app.
        /// </summary>
        public bool IsAdapterOn => true;

        public Task TurnOnAdapterAsync()
        {
            return Task.CompletedTask;
        }

        public string ConnectionParameter { get; set; }

        public ObservableCollection<IHardwareDevice> Devices { get; } = new ObservableCollection<IHardwareDevice>();

        public bool IsScanning
        {
            get => isScanning;
            private set
            {
                if (isScanning != value)
                {
                    isScanning = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsScanning)));
                }
            }
        }

        /// <summary>
        /// Asks the base URL once, waiting at most scanDuration; an indicator that answers is added
        /// to Devices unless a device with its serial number is listed already.
        /// </summary>
        public async Task PerformScanForDevicesAsync(TimeSpan scanDuration)
        {
            if (IsScanning)
            {
                throw new ScanningOnlyAllowedWhenDisconnectedException("Please stop scanning");
            }

            IsScanning = true;
            // The token source times out after scanDuration and is also what
            // CancelScanForDevicesAsync cancels, so either one ends the wait below.
            scanCancellationTokenSource = new CancellationTokenSource(scanDuration);
            // Read once, so a change to the static BaseUrl during the scan cannot mix two
            // addresses across the request, the messages and the new device.
            var baseUrl = BaseUrl;
            try
            {
                var call = new OkHttpClient().NewCall(new Request.Builder().Url(baseUrl + "polaris").Build()).ExecuteAsync();
                // A Task.Delay with an infinite timeout ends only when the token fires, and
                // WhenAny then returns that cancelled task without throwing. The request therefore
                // wins only if it completes within scanDuration: with a 5-second scan, an
                // indicator that answers in 2 seconds is read, and one that answers in 7 is not.
                var finished = await Task.WhenAny(call, Task.Delay(Timeout.Infinite, scanCancellationTokenSource.Token));
                if (finished != call)
                {
                    DebugMessage("No indicator answered at " + baseUrl);
                    return;
                }

                // The call has already finished, so awaiting it again only unwraps its response or
                // rethrows its exception into the catch below.
                var response = await call;
                if (!response.IsSuccessful)
                {
                    DebugMessage("The indicator at " + baseUrl + " answered " + response.Code);
                    return;
                }

                // A reply that is not well-formed XML throws here and ends the scan through the
                // catch, with a debug message.
                var polaris = XDocument.Parse(await response.Body().StringAsync());
                // When the reply lacks a model or serialNumber element, the base URL is used
                // instead, so an indicator without a serial still gets one key per address.
                var name = polaris.Descendants().FirstOrDefault(p => p.Name == "model")?.Value ?? baseUrl;
                var serialNumber = polaris.Descendants().FirstOrDefault(p => p.Name == "serialNumber")?.Value ?? baseUrl;
                var known = Devices.FirstOrDefault(d => d.SerialNumber == serialNumber);
                if (known != null)
                {
                    known.LastSeen = DateTime.Now;
                }
                else
                {
                    Devices.Add(new WifiHardwareDevice(this, baseUrl, name, serialNumber, null));
                }
            }
            catch (Exception e)
            {
                DebugMessage("Scan failed: " + e.Message);
            }
            finally
            {
                // Runs on every exit, including the early returns and the catch, so a later scan
                // is not refused.
                IsScanning = false;
            }
        }

        public Task PerformScanForDevicesAsync(TimeSpan scanDuration, Func<string, bool> filter)
        {
            throw new WifiDriverOperationNotSupportedException("The Wi-Fi driver does not filter scans.");
        }

        public Task CancelScanForDevicesAsync()
        {
            if (!IsScanning)
            {
                throw new NotScanningException("The driver is not performing any scans at this time.");
            }

            // Ending the delay makes the scan log that no indicator answered and then clear
            // IsScanning.
            scanCancellationTokenSource.Cancel();
            return Task.CompletedTask;
        }

        public async Task ClearDevicesListAsync()
        {
            // A copy is taken because Devices is emptied before the connected devices are
            // disconnected.
            var devices = Devices.ToList();
            Devices.Clear();
            foreach (var device in devices.Where(d => d.IsConnected))
            {
                await device.DisconnectAsync();
            }
        }

        internal void DebugMessage(string message)
        {
            DebugMessageEvent?.Invoke(this, "Wifi Android: " + message);
        }
    }
}
