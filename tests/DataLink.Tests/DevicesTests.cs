using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Threading.Tasks;
using DataLink.Hardware.Scales.DataModel;
using DataLink.UI.Pages;
using DataLink.UI.Pages.Devices;
using DataLink.UI.ViewModels;
using DataLink.UI.ViewModels.DeviceList;
using DataLink.UI.Views;
using DraviNex.Droid.HardwareDrivers.Wifi;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Scale.StandIn;
using Xamarin.Forms;
using Xunit;
using T = DataLink.UI.Translations.Translations;

namespace DataLink.Tests
{
    /// <summary>
    /// The device jobs from the app's Devices tab: a model row scans its driver and lists the
    /// scales found; a scale row connects and downloads the sessions into storage.
    /// </summary>
    [Collection("App")]
    public class DevicesTests
    {
        static readonly MethodInfo onTapped = typeof(Cell).GetMethod("OnTapped", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>Shows the started app's main tabs and returns the Devices tab's page.</summary>
        static SetupDevicesPage OpenDevicesTab()
        {
            var app = (App)Application.Current;
            app.ShowPrimaryTabbedPage();
            var tab = (NavigationPage)((TabbedPage)app.MainPage).Children[0];
            return (SetupDevicesPage)tab.RootPage;
        }

        static TableRoot Table(SetupDevicesPage page) => page.FindByName<TableViewWithScroll>("DevicesTableView").Root;

        static TableSection Section(SetupDevicesPage page, int index) => Table(page)[index];

        static DeviceListViewModel DeviceList(SetupDevicesPage page) =>
            (DeviceListViewModel)typeof(SetupDevicesPage).GetField("_deviceListViewModel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);

        static void Tap(Cell cell) => onTapped.Invoke(cell, null);

        static void TapModel(SetupDevicesPage page, string model) =>
            Tap(Section(page, 2).OfType<SetupDevicesCell>().Single(c => c.DeviceName == model));

        static async Task Until(Func<bool> condition, string what, int seconds = 40)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("Waited in vain for " + what);
                await Task.Delay(50);
            }
        }

        /// <summary>Starts the app as the Android host does, then runs work on its main thread.</summary>
        static Task<T1> OnMainThread<T1>(Func<Task<T1>> work)
        {
            AppStart.Start(EnvironmentType.Debug);
            return Device.InvokeOnMainThreadAsync(work);
        }

        [Fact]
        public async Task ModelRowScansAndListsOnlyScalesOfThatModel()
        {
            var adapter = (Adapter)CrossBluetoothLE.Current.Adapter;
            ScalePeripheral.Add(adapter, new ScpScale { SerialNumber = "XR-1001" }, "XRS2i 1001");
            ScalePeripheral.Add(adapter, new ScpScale { Model = "S3", SerialNumber = "S3-1002" }, "S3 1002");

            var (rows, heading) = await OnMainThread(async () =>
            {
                var page = OpenDevicesTab();
                var viewModel = (SetupDevicesViewModel)page.BindingContext;
                Assert.False(viewModel.IsDeviceConnected);

                TapModel(page, "XRS2i");
                await Until(() => viewModel.ConnectedDevices.Any() && !viewModel.IsRefreshing, "the scan");
                var cells = Section(page, 1).Cast<DeviceListViewCell>().Select(c => (DeviceListCellViewModel)c.BindingContext);
                return (cells.Select(c => (c.DeviceNameOnly, c.DeviceNumber, c.ButtonActionText, c.DeviceImageSource)).ToList(), viewModel.IsDeviceConnected);
            });

            Assert.Contains(("XRS2i", "1001", T.DeviceListCellViewModelConnect, "XRS2.png"), rows);
            Assert.DoesNotContain(rows, r => r.DeviceNameOnly == "S3");
            Assert.True(heading);
        }

        [Fact]
        public async Task ConnectingAListedScaleDownloadsItsSessionsIntoStorageAndShowsThem()
        {
            var scale = HardwareTestSupport.NewScale();
            scale.SerialNumber = "XR-2002";
            ScalePeripheral.Add((Adapter)CrossBluetoothLE.Current.Adapter, scale, "XRS2i 2002");

            var (actionText, button, sessionsPage) = await OnMainThread(async () =>
            {
                var page = OpenDevicesTab();
                var viewModel = (SetupDevicesViewModel)page.BindingContext;
                TapModel(page, "XRS2i");
                await Until(() => viewModel.ConnectedDevices.Any(c => c.DeviceNumber == "2002") && !viewModel.IsRefreshing, "the scan");
                var row = viewModel.ConnectedDevices.Single(c => c.DeviceNumber == "2002");

                row.OnClickCommand.Execute(null);
                await Until(() => row.ButtonActionText == T.DeviceListCellViewModelSessions && row.ActionText != "" && !row.ShowsSpinner && !DeviceList(page).BlockDeviceClickHandling, "the download");
                var text = row.ActionText;

                // A second click on the connected scale opens its sessions.
                row.OnClickCommand.Execute(null);
                await Until(() => page.Navigation.NavigationStack.Last() is DeviceSessionListPage, "the session list");
                return (text, row.ButtonActionText, (DeviceSessionListPage)page.Navigation.NavigationStack.Last());
            });

            Assert.Equal(string.Format(T.DeviceListCellViewModelDownloadedSessions, 2), actionText);
            Assert.Equal(T.DeviceListCellViewModelSessions, button);

            var storage = GenericStorage<SessionMeta, Session>.SharedInstance;
            var keys = (await storage.GetPrimaryKeysForAllStoredObjectsAsync()).Where(m => m.DeviceSerialNumber == "XR-2002").OrderBy(m => m.FileIndex).ToList();
            Assert.Equal(new[] { "Paddock A", "Yards" }, keys.Select(k => k.FileName));
            var first = await storage.LoadObjectAsync(keys[0]);
            Assert.Equal(scale.Sessions[0].Records.Select(r => r[0]), first.SessionData.Rows.Select(r => r[first.SessionData.Headers[0]].ToString()));

            var lines = ((DeviceSessionListViewModel)sessionsPage.BindingContext).Sessions;
            Assert.Equal(new[] { ("Yards", "3 records"), ("Paddock A", "7 records") }, lines.Select(l => (l.SessionName, l.Records)));
            Assert.All(lines, l => Assert.Equal(T.SessionViewModelDownloaded, l.Status));
        }

        [Fact]
        public async Task FailedConnectionIsAuditedAndTheRowCanBeTappedAgain()
        {
            // Advertises like a scale but offers none of the scale's services.
            ((Adapter)CrossBluetoothLE.Current.Adapter).AddPeripheral(new SimulatedDevice(Guid.NewGuid(), "XRS2i 3003"));
            var audits = GenericStorage<string, DeviceCommunicationAudit>.SharedInstance;
            var auditsBefore = (await audits.GetPrimaryKeysForAllStoredObjectsAsync()).Count();

            var (status, blocked, button) = await OnMainThread(async () =>
            {
                var page = OpenDevicesTab();
                var viewModel = (SetupDevicesViewModel)page.BindingContext;
                TapModel(page, "XRS2i");
                await Until(() => viewModel.ConnectedDevices.Any(c => c.DeviceNumber == "3003") && !viewModel.IsRefreshing, "the scan");
                var row = viewModel.ConnectedDevices.Single(c => c.DeviceNumber == "3003");
                var list = DeviceList(page);

                row.OnClickCommand.Execute(null);
                await Until(() => list.BlockDeviceClickHandling, "the connect to start", 5);
                await Until(() => !list.BlockDeviceClickHandling && list.Status == ModelStatus.Idle, "the connect to fail");
                return (list.Status, list.BlockDeviceClickHandling, row.ButtonActionText);
            });

            Assert.Equal(ModelStatus.Idle, status);
            Assert.False(blocked);
            Assert.Equal(T.DeviceListCellViewModelConnect, button);
            var audit = await Task.Run(async () =>
            {
                await Until(() => audits.GetPrimaryKeysForAllStoredObjectsAsync().Result.Count() > auditsBefore, "the audit", 10);
                var keys = await audits.GetPrimaryKeysForAllStoredObjectsAsync();
                foreach (var key in keys)
                {
                    var a = await audits.LoadObjectAsync(key);
                    if (a.AuditType == DeviceCommunicationType.ConnectToDevice && a.Exception != null)
                        return a;
                }
                return null;
            });
            Assert.NotNull(audit);
        }

        [Fact]
        public async Task WifiRowShowsTheHelpPageAndLeavingItConnectsTheIndicatorOnTheNetwork()
        {
            // The indicator's web service on this machine: its identity, no sessions, heartbeats.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var requests = new ConcurrentQueue<string>();
            using var stop = new CancellationTokenSource();
            var server = Task.Run(async () =>
            {
                while (!stop.IsCancellationRequested)
                {
                    using var client = await listener.AcceptTcpClientAsync(stop.Token);
                    var stream = client.GetStream();
                    var request = new StringBuilder();
                    var buffer = new byte[4096];
                    while (!request.ToString().Contains("\r\n\r\n"))
                        request.Append(Encoding.ASCII.GetString(buffer, 0, await stream.ReadAsync(buffer, stop.Token)));
                    var line = request.ToString().Split("\r\n")[0];
                    requests.Enqueue(line.Split(' ')[1]);
                    var body = line.Split(' ')[1] switch
                    {
                        "/polaris" => "<polaris><model>ID5000</model><serialNumber>5000321</serialNumber><version>2.1</version></polaris>",
                        "/sessions" => "<sessions/>",
                        var path when path.StartsWith("/heartbeat") => "",
                        _ => null,
                    };
                    var status = body == null ? "404 Not Found" : "200 OK";
                    body ??= "";
                    await stream.WriteAsync(Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n{body}"), stop.Token);
                }
            });
            var baseUrl = WifiHardwareDriver.BaseUrl;
            WifiHardwareDriver.BaseUrl = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/";
            try
            {
                var (helpImage, row) = await OnMainThread(async () =>
                {
                    var page = OpenDevicesTab();
                    var viewModel = (SetupDevicesViewModel)page.BindingContext;
                    TapModel(page, "ID5000");
                    await Until(() => page.Navigation.NavigationStack.Last() is WifiConnectPage, "the Wi-Fi help page", 10);
                    var help = (WifiConnectPage)page.Navigation.NavigationStack.Last();
                    var image = help.FindByName<Image>("DeviceConnectedImage").Source.ToString();

                    // The platform tells the page it appeared and, on going back, that it disappeared.
                    await page.Navigation.PopAsync();
                    await Until(() => viewModel.ConnectedDevices.Any(c => c.DeviceNameOnly == "ID5000"), "the indicator in the list");
                    var cell = viewModel.ConnectedDevices.Single(c => c.DeviceNameOnly == "ID5000");
                    await Until(() => cell.ButtonActionText == T.DeviceListCellViewModelSessions && !cell.ShowsSpinner, "the connection");
                    return (image, cell);
                });

                Assert.Equal("File: connected_to_ID5000.png", helpImage);
                Assert.Equal("5000321", row.SerialNumber);
                Assert.Contains("/sessions", requests);
            }
            finally
            {
                WifiHardwareDriver.BaseUrl = baseUrl;
                stop.Cancel();
                listener.Stop();
                await Task.WhenAny(server, Task.Delay(1000));
            }
        }

        [Fact]
        public async Task UnsupportedDeviceRowOpensTheNotSupportedPage()
        {
            var modal = await OnMainThread(async () =>
            {
                var page = OpenDevicesTab();
                Tap(Section(page, 2).OfType<ViewCell>().Last());
                await Until(() => page.Navigation.ModalStack.Any(), "the modal page", 10);
                return page.Navigation.ModalStack.Last();
            });

            Assert.IsType<DeviceNotSupportedPage>(((NavigationPage)modal).RootPage);
        }
    }
}
