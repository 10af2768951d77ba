using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Bluetooth;
using DraviNex.Abstractions.HardwareDrivers;
using DraviNex.Droid.HardwareDrivers.BluetoothClassic;
using DraviNex.Droid.HardwareDrivers.Wifi;
using WifiIndicator;
using Xunit;

namespace DataLink.Tests
{
    // The drivers here share Android's Bluetooth adapter and the driver's statics with the started app.
    [Collection("App")]
    public class DroidDriversTests
    {
        /// <summary>
        /// The UUID the driver is told to connect with. The fake device's socket factory returns a
        /// stream only for this UUID, so a driver asking for any other UUID gets null.
        /// </summary>
        const string SerialPortProfile = "00001101-0000-1000-8000-00805f9b34fb";

        /// <summary>
        /// Subscribes before running the trigger, so a reply raised while the trigger is still
        /// running is not missed. It then waits up to ten seconds, and WaitAsync throws
        /// TimeoutException if no event arrives. The handler is removed in every case, so each call
        /// sees only events from its own trigger.
        /// </summary>
        static async Task<string> ReceiveAsync(IHardwareChannel channel, Func<Task> trigger)
        {
            // RunContinuationsAsynchronously keeps the awaiting test code from running inline
            // inside the channel's event raise.
            var received = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            // TrySetResult keeps only the first event, so a reply split over two events comes back
            // as its first part alone.
            EventHandler<ReceivedEventArgs> handler = (s, e) => received.TrySetResult(Encoding.UTF8.GetString(e.Buffer));
            channel.BytesReceived += handler;
            try
            {
                await trigger();
                return await received.Task.WaitAsync(TimeSpan.FromSeconds(10));
            }
            finally
            {
                channel.BytesReceived -= handler;
            }
        }

        [Fact]
        public async Task BluetoothClassicDriverFindsAndConnectsADeviceInRange()
        {
            // Port 0 lets the OS pick a free port, and LocalEndpoint reports the port it chose.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            TcpClient remote = null;
            // The callback stands in for the device's socket. It connects a loopback client,
            // accepts the server end into remote, which the test then uses as the device side, and
            // hands the client stream to the driver.
            BluetoothAdapter.DefaultAdapter.AddDeviceInRange("00:11:22:33:44:55", "XRS2 0042", Bond.None, uuid =>
            {
                if (uuid.ToString() != SerialPortProfile)
                    return null;
                var local = new TcpClient();
                local.Connect((IPEndPoint)listener.LocalEndpoint);
                remote = listener.AcceptTcpClient();
                return local.GetStream();
            });
            // The app's driver and activity (when started) get Android's broadcasts back afterwards.
            var appDriver = BluetoothClassicDriver.CommonDriver;
            // Saved here and written back in finally, so the app's own driver and activity are in
            // place again after the test.
            var appActivity = BluetoothClassicDriver.ActivityComm;
            var host = new Instrumentation();
            // Only OnCreate runs before the test; the rest of the lifecycle runs in finally.
            var activity = host.NewActivity(typeof(BluetoothAdapterXamarinActivity), null, null);
            host.CallActivityOnCreate(activity, null);
            try
            {
                // On the main looper, as the app calls the driver: Android answers the driver's prompts
                // on that thread too, so an answer cannot arrive before the driver waits for it.
                Xamarin.Forms.Forms.Init();
                await Xamarin.Forms.Device.InvokeOnMainThreadAsync(async () =>
                {
                    var driver = new BluetoothClassicDriver { ConnectionParameter = SerialPortProfile };
                    // The device is already in range, so half a second of scanning is enough to
                    // list it.
                    await driver.PerformScanForDevicesAsync(TimeSpan.FromMilliseconds(500));

                    var device = driver.Devices.Single(d => d.SerialNumber == "00:11:22:33:44:55");
                    Assert.Equal("XRS2 0042", device.Name);
                    // The adapter must be on after the scan.
                    Assert.True(BluetoothAdapter.DefaultAdapter.IsEnabled);

                    await device.ConnectAsync();
                    Assert.True(device.IsConnected);
                    var channel = await device.GetChannelAsync();

                    // Checks the device-to-app direction: bytes written on the server end of the
                    // loopback pair must arrive as one BytesReceived event.
                    var fromDevice = await ReceiveAsync(channel, () => remote.GetStream().WriteAsync(Encoding.UTF8.GetBytes("{RW}")).AsTask());
                    Assert.Equal("{RW}", fromDevice);

                    await channel.SendBytesAsync(Encoding.UTF8.GetBytes("{ZA1}"));
                    var buffer = new byte[5];
                    var read = 0;
                    // A TCP read may return fewer bytes than asked for, so the loop keeps reading
                    // until all five bytes of "{ZA1}" are in, for example 3 bytes and then 2,
                    // moving the offset forward each time.
                    while (read < 5)
                        read += await remote.GetStream().ReadAsync(buffer, read, 5 - read);
                    Assert.Equal("{ZA1}", Encoding.UTF8.GetString(buffer));

                    await device.DisconnectAsync();
                    Assert.False(device.IsConnected);
                    // After disconnecting, the old channel must refuse to send with
                    // NoDeviceConnectedException.
                    await Assert.ThrowsAsync<NoDeviceConnectedException>(() => channel.SendBytesAsync(new byte[] { 1 }));
                });
            }
            finally
            {
                // Start, resume, pause, stop and destroy run in the platform's order, so the
                // activity created above ends up destroyed even if the test failed part way.
                host.CallActivityOnStart(activity);
                host.CallActivityOnResume(activity);
                host.CallActivityOnPause(activity);
                host.CallActivityOnStop(activity);
                host.CallActivityOnDestroy(activity);
                BluetoothClassicDriver.CommonDriver = appDriver;
                BluetoothClassicDriver.ActivityComm = appActivity;
                BluetoothAdapter.DefaultAdapter.RemoveDeviceInRange("00:11:22:33:44:55");
                // remote stays null if the driver never asked for the socket.
                remote?.Dispose();
                listener.Stop();
            }
        }

        [Fact]
        public async Task BluetoothClassicDriverReportsRefusalsAndFailedConnections()
        {
            // A bonded device whose socket factory always returns null: a scan finds it, but a
            // connection to it must fail.
            BluetoothAdapter.DefaultAdapter.AddDeviceInRange("00:11:22:33:44:66", "XRS2 0043", Bond.Bonded, uuid => null);
            // The global enable-prompt answer and permission answer are saved here, because this
            // test overrides both and the finally block puts them back.
            var enablePrompt = Instrumentation.ActivityResults[BluetoothAdapter.ActionRequestEnable];
            var permissionAnswer = Instrumentation.PermissionAnswer;
            // The app's driver and activity (when started) get Android's broadcasts back afterwards.
            var appDriver = BluetoothClassicDriver.CommonDriver;
            var appActivity = BluetoothClassicDriver.ActivityComm;
            var host = new Instrumentation();
            var activity = host.NewActivity(typeof(BluetoothAdapterXamarinActivity), null, null);
            host.CallActivityOnCreate(activity, null);
            try
            {
                // On the main looper, as the app calls the driver: Android answers the driver's prompts
                // on that thread too, so an answer cannot arrive before the driver waits for it.
                Xamarin.Forms.Forms.Init();
                await Xamarin.Forms.Device.InvokeOnMainThreadAsync(async () =>
                {
                    var driver = new BluetoothClassicDriver { ConnectionParameter = SerialPortProfile };

                    // With the adapter off, the scan has to ask for it to be enabled. Answering
                    // Canceled must fail the scan with
                    // UserDidNotAuthoriseRequestedResourcesException.
                    BluetoothAdapter.DefaultAdapter.Disable();
                    Instrumentation.ActivityResults[BluetoothAdapter.ActionRequestEnable] = intent => (Result.Canceled, null);
                    await Assert.ThrowsAsync<UserDidNotAuthoriseRequestedResourcesException>(() => driver.PerformScanForDevicesAsync(TimeSpan.FromMilliseconds(100)));
                    // A refused scan must not leave the driver in the scanning state.
                    Assert.False(driver.IsScanning);
                    // The next scan starts once the driver has handled the answer, as a user's next tap would.
                    await Task.Yield();

                    // The enable prompt gets its normal answer back, so this scan gets past
                    // enabling and can fail only on location.
                    Instrumentation.ActivityResults[BluetoothAdapter.ActionRequestEnable] = enablePrompt;
                    Instrumentation.RevokePermission(Android.Manifest.Permission.AccessCoarseLocation);
                    // Every permission request is granted except coarse location, so the scan
                    // fails with UserDidNotAuthoriseLocationException.
                    Instrumentation.PermissionAnswer = permission => permission != Android.Manifest.Permission.AccessCoarseLocation;
                    await Assert.ThrowsAsync<UserDidNotAuthoriseLocationException>(() => driver.PerformScanForDevicesAsync(TimeSpan.FromMilliseconds(100)));
                    Assert.False(driver.IsScanning);
                    await Task.Yield();

                    Instrumentation.PermissionAnswer = permissionAnswer;
                    // With the default answers back in place, the scan succeeds.
                    await driver.PerformScanForDevicesAsync(TimeSpan.FromMilliseconds(100));
                    var device = driver.Devices.Single(d => d.SerialNumber == "00:11:22:33:44:66");
                    // The null stream from the socket factory must surface as
                    // ConnectionFailedException, with the device left neither connected nor
                    // connecting.
                    await Assert.ThrowsAsync<ConnectionFailedException>(() => device.ConnectAsync());
                    Assert.False(device.IsConnected || device.IsConnecting);
                });
            }
            finally
            {
                // Restored again here because an assertion failing half way would skip the
                // restores inside the lambda.
                Instrumentation.ActivityResults[BluetoothAdapter.ActionRequestEnable] = enablePrompt;
                Instrumentation.PermissionAnswer = permissionAnswer;
                host.CallActivityOnStart(activity);
                host.CallActivityOnResume(activity);
                host.CallActivityOnPause(activity);
                host.CallActivityOnStop(activity);
                host.CallActivityOnDestroy(activity);
                BluetoothClassicDriver.CommonDriver = appDriver;
                BluetoothClassicDriver.ActivityComm = appActivity;
                BluetoothAdapter.DefaultAdapter.RemoveDeviceInRange("00:11:22:33:44:66");
            }
        }

        [Fact]
        public async Task WifiDriverFindsTheIndicatorAndItsChannelRelaysGetRequestsAndKeepsAHeartbeat()
        {
            var indicator = new Indicator { Model = "XR5000", SerialNumber = "5000123" };
            indicator.AddSession(new IndicatorSession { Name = "Heifers" });
            using var server = IndicatorServer.Start(indicator, 0);
            var baseUrl = WifiHardwareDriver.BaseUrl;
            // BaseUrl is static, so pointing it at the local server sends the driver there;
            // finally puts the app's value back.
            WifiHardwareDriver.BaseUrl = server.BaseUrl;
            try
            {
                Xamarin.Forms.Forms.Init();
                var driver = new WifiHardwareDriver(Application.Context);
                await driver.PerformScanForDevicesAsync(TimeSpan.FromSeconds(5));
                // Single also checks that the scan found exactly one indicator.
                var device = driver.Devices.Single();
                Assert.Equal(("XR5000", "5000123"), (device.Name, device.SerialNumber));

                await device.ConnectAsync();
                var channel = await device.GetChannelAsync();
                Assert.Equal("WifiHardwareChannel", channel.Id);
                // "GET sessions" sent through the channel must come back with the stored session's
                // name in the reply.
                Assert.Contains("<ads:name>Heifers</ads:name>", await ReceiveAsync(channel, () => channel.SendBytesAsync(Encoding.UTF8.GetBytes("GET sessions"))));
                // A JSON payload gets exactly "(FD)" as its reply.
                Assert.Equal("(FD)", await ReceiveAsync(channel, () => channel.SendBytesAsync(Encoding.UTF8.GetBytes("{\"a\":1}"))));

                // Heartbeats arrive on the driver's own schedule, so this polls up to 50 times at
                // 100 ms, about five seconds, and stops as soon as one heartbeat from "Data Link"
                // is counted.
                for (var i = 0; i < 50 && indicator.HeartbeatsOf("Data Link") == 0; i++)
                    await Task.Delay(100);
                Assert.True(indicator.HeartbeatsOf("Data Link") > 0);
                await device.DisconnectAsync();
                Assert.False(device.IsConnected);
            }
            finally
            {
                WifiHardwareDriver.BaseUrl = baseUrl;
            }
        }
    }
}
