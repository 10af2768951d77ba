/*
 * Drives the Devices tab of a booted app against Bluetooth LE scale peripherals added to the
 * shared adapter, a local cloud server for login and background sync, and a Wi-Fi indicator
 * server. Each test adds its hardware, boots through OnMainThread, finds the tab's page and its
 * private list view model, and taps cells through Cell's non-public OnTapped. It then polls with
 * Until until the app settles. Results are returned from the main thread and checked afterwards,
 * often against the process-wide session storage, filtered by serial number because every test
 * shares it. Static settings a test changes are restored in finally blocks.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App.Job;
using Android.Content;
using CloudApi;
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Services;
using DataLink.UI.Pages;
using DataLink.UI.Pages.Devices;
using DataLink.UI.ViewModels;
using DataLink.UI.ViewModels.DeviceList;
using DataLink.UI.Views;
using DraviNex.Droid.HardwareDrivers.Wifi;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Scale.StandIn;
using WifiIndicator;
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
        /// <summary>
        /// Looked up once; OnTapped is non-public, so reflection is how these tests tap a cell.
        /// </summary>
        static readonly MethodInfo onTapped = typeof(Cell).GetMethod("OnTapped", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>Shows the started app's main tabs and returns the Devices tab's page.</summary>
        static SetupDevicesPage OpenDevicesTab()
        {
            var app = (App)Application.Current;
            // The main tabs replace whatever page startup showed, and the Devices page is the root
            // of the first tab.
            app.ShowPrimaryTabbedPage();
            var tab = (NavigationPage)((TabbedPage)app.MainPage).Children[0];
            return (SetupDevicesPage)tab.RootPage;
        }

        static TableRoot Table(SetupDevicesPage page) => page.FindByName<TableViewWithScroll>("DevicesTableView").Root;

        /// <summary>
        /// In the tests below, section 1 holds the devices found and section 2 the device models.
        /// </summary>
        static TableSection Section(SetupDevicesPage page, int index) => Table(page)[index];

        static DeviceListViewModel DeviceList(SetupDevicesPage page) =>
            (DeviceListViewModel)typeof(SetupDevicesPage).GetField("_deviceListViewModel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);

        static void Tap(Cell cell) => onTapped.Invoke(cell, null);

        /// <summary>
        /// Single fails the test if no model cell, or more than one, has that name.
        /// </summary>
        static void TapModel(SetupDevicesPage page, string model) =>
            Tap(Section(page, 2).OfType<SetupDevicesCell>().Single(c => c.DeviceName == model));

        /// <summary>
        /// Returns at once when the condition already holds; otherwise it checks every 50 ms and
        /// throws TimeoutException after the given seconds, 40 by default. Awaiting the delay lets
        /// the app's own main-thread work run between checks.
        /// </summary>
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
            // Start blocks until the activity is resumed, so the work begins only once the App and
            // its services exist.
            AppStart.Start(EnvironmentType.Debug);
            return Device.InvokeOnMainThreadAsync(work);
        }

        [Fact]
        public async Task ModelRowScansAndListsOnlyScalesOfThatModel()
        {
            var adapter = (Adapter)CrossBluetoothLE.Current.Adapter;
            // Two peripherals advertise together, so the scan also finds a scale of another model,
            // S3, which the XRS2i row must leave out.
            ScalePeripheral.Add(adapter, new ScpScale { SerialNumber = "XR-1001" }, "XRS2i 1001");
            ScalePeripheral.Add(adapter, new ScpScale { Model = "S3", SerialNumber = "S3-1002" }, "S3 1002");

            var (rows, heading) = await OnMainThread(async () =>
            {
                var page = OpenDevicesTab();
                var viewModel = (SetupDevicesViewModel)page.BindingContext;
                // The heading flag is false before any scan, so the true value read later comes
                // from the scan.
                Assert.False(viewModel.IsDeviceConnected);

                TapModel(page, "XRS2i");
                await Until(() => viewModel.ConnectedDevices.Any() && !viewModel.IsRefreshing, "the scan");
                // Cast assumes section 1 holds only device cells; each cell's view model gives the
                // displayed name, number, button text and image.
                var cells = Section(page, 1).Cast<DeviceListViewCell>().Select(c => (DeviceListCellViewModel)c.BindingContext);
                return (cells.Select(c => (c.DeviceNameOnly, c.DeviceNumber, c.ButtonActionText, c.DeviceImageSource)).ToList(), viewModel.IsDeviceConnected);
            });

            Assert.Contains(("XRS2i", "1001", T.DeviceListCellViewModelConnect, "XRS2.png"), rows);
            Assert.DoesNotContain(rows, r => r.DeviceNameOnly == "S3");
            // This is the IsDeviceConnected flag as read after the scan.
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
                // The download is taken as done when the button reads Sessions, a result text is
                // set, the spinner is gone and the list accepts clicks again; ActionText read
                // earlier could still be empty.
                await Until(() => row.ButtonActionText == T.DeviceListCellViewModelSessions && row.ActionText != "" && !row.ShowsSpinner && !DeviceList(page).BlockDeviceClickHandling, "the download");
                var text = row.ActionText;

                // A second click on the connected scale opens its sessions.
                row.OnClickCommand.Execute(null);
                // The second click navigates, and waiting on the top of the navigation stack
                // confirms the push finished.
                await Until(() => page.Navigation.NavigationStack.Last() is DeviceSessionListPage, "the session list");
                return (text, row.ButtonActionText, (DeviceSessionListPage)page.Navigation.NavigationStack.Last());
            });

            Assert.Equal(string.Format(T.DeviceListCellViewModelDownloadedSessions, 2), actionText);
            Assert.Equal(T.DeviceListCellViewModelSessions, button);

            var storage = GenericStorage<SessionMeta, Session>.SharedInstance;
            // Filtered by serial because every test in the run shares storage; FileIndex order
            // puts Paddock A first.
            var keys = (await storage.GetPrimaryKeysForAllStoredObjectsAsync()).Where(m => m.DeviceSerialNumber == "XR-2002").OrderBy(m => m.FileIndex).ToList();
            Assert.Equal(new[] { "Paddock A", "Yards" }, keys.Select(k => k.FileName));
            var first = await storage.LoadObjectAsync(keys[0]);
            // The first field of each scale record must match the first header's column of each
            // stored row, in order.
            Assert.Equal(scale.Sessions[0].Records.Select(r => r[0]), first.SessionData.Rows.Select(r => r[first.SessionData.Headers[0]].ToString()));

            var lines = ((DeviceSessionListViewModel)sessionsPage.BindingContext).Sessions;
            // The session list shows the sessions in the reverse of storage order: Yards with 3
            // records first, then Paddock A with 7.
            Assert.Equal(new[] { ("Yards", "3 records"), ("Paddock A", "7 records") }, lines.Select(l => (l.SessionName, l.Records)));
            Assert.All(lines, l => Assert.Equal(T.SessionViewModelDownloaded, l.Status));
        }

        [Fact]
        public async Task ScaleConnectedAfterLogInIsRegisteredAndTheBackgroundSyncSendsItAndTheLoggedActivitiesOnce()
        {
            using var cloud = LivestockCloudServer.Start(0);
            var requests = new ConcurrentQueue<string>();
            // Each handled request is queued as a string, so the end of the test can see which
            // calls the second sync makes.
            cloud.RequestHandled += requests.Enqueue;
            // A unique address for each run keeps this user apart from users that other tests add.
            var user = cloud.State.AddUser($"user-{Guid.NewGuid():N}@farm.example", "Secret-1", farmName: "Hill");
            // A farm number of its own: the app keeps no event equal to the one before it (name,
            // page and farm), and other tests' cloud stand-ins number their first farm 1 too.
            var farm = cloud.State.FindFarm(user.CurrentFarmId.Value);
            // All three ids are set together, so the user's current farm, its farm list entry and
            // the farm itself agree on 4004.
            cloud.State.Update(() => user.CurrentFarmId = user.UserFarms[0].FarmId = farm.FarmId = 4004);
            var scale = HardwareTestSupport.NewScale();
            scale.SerialNumber = "XR-4004";
            ScalePeripheral.Add((Adapter)CrossBluetoothLE.Current.Adapter, scale, "XRS2i 4004");
            // The app's sync runs as a scheduled job, so the pending job list shows whether a sync
            // is still going.
            var scheduler = (JobScheduler)Android.App.Application.Context.GetSystemService(Context.JobSchedulerService);
            Task BackgroundSync() => Device.InvokeOnMainThreadAsync(async () =>
            {
                // A sync the app scheduled itself (after a download) ends first.
                await Until(() => scheduler.AllPendingJobs.All(j => j.Id != 1234567), "the scheduled sync job to finish");
                // After any pending job has finished, a sync is triggered and awaited, so each
                // call covers one full sync.
                BasicDependencyService.Get<IBackgroundNetworkSync>().TriggerNetworkSync();
                await Until(() => scheduler.AllPendingJobs.All(j => j.Id != 1234567), "the sync job to finish");
            });
            try
            {
                await OnMainThread(async () =>
                {
                    // The started app takes its environment from the saved state; this one points at the stand-in.
                    Constants.SetEnvironment_Raw(new AppEnvironment { LivestockBaseUrl = cloud.BaseUrl, LivestockEnvironment = "Test" });
                    // The login page is built directly with the registered service and only its
                    // view model is used; LoginAsync logs in against the server set just above.
                    var login = (LoginViewModel)new LoginPage(BasicDependencyService.Get<IMiHubLivestockService>()).BindingContext;
                    login.Email = user.Email;
                    login.Password = "Secret-1";
                    await login.LoginAsync();

                    var page = OpenDevicesTab();
                    var viewModel = (SetupDevicesViewModel)page.BindingContext;
                    TapModel(page, "XRS2i");
                    await Until(() => viewModel.ConnectedDevices.Any(c => c.DeviceNumber == "4004") && !viewModel.IsRefreshing, "the scan");
                    var row = viewModel.ConnectedDevices.Single(c => c.DeviceNumber == "4004");
                    row.OnClickCommand.Execute(null);
                    // Unlike the other tests, this one waits for no result text; only the button,
                    // the spinner and the click blocking must settle.
                    await Until(() => row.ButtonActionText == T.DeviceListCellViewModelSessions && !row.ShowsSpinner && !DeviceList(page).BlockDeviceClickHandling, "the download");
                    return true;
                });

                // This first sync should send the login activity and the device registered after
                // the download.
                await BackgroundSync();
                Assert.Contains(cloud.Activities, a => (a.EventName, a.PageName, a.FarmId, a.UserId) == ("Login", "LoginPage", 4004, user.UserId));
                // Exactly one device must reach the server, carrying the model, serial, firmware
                // and the logged-in user's id.
                var device = Assert.Single(cloud.Devices);
                Assert.Equal(("XRS2", "XR-4004", "1.3.5.2000", user.UserId), (device.Model, device.SerialNumber, device.FirmwareVersion, device.UserId));

                // Requests made before this point are skipped below, which leaves only those of
                // the second sync.
                var sent = requests.Count;
                await BackgroundSync();
                var again = requests.Skip(sent).ToList();
                Assert.Contains(again, r => r.StartsWith("GET /manifest.json"));
                // The second sync still fetches the manifest but must not send activities or
                // devices again, so each is sent once.
                Assert.DoesNotContain(again, r => r.StartsWith("POST /api/UserActivities") || r.StartsWith("POST /odata/Devices"));
            }
            finally
            {
                // The environment is process-wide; restoring Debug keeps later tests from calling
                // this server after it is disposed.
                Constants.SetEnvironment_Raw(Constants.Environments[EnvironmentType.Debug]);
            }
        }

        [Fact]
        public async Task FailedConnectionIsAuditedAndTheRowCanBeTappedAgain()
        {
            // Advertises like a scale but offers none of the scale's services.
            ((Adapter)CrossBluetoothLE.Current.Adapter).AddPeripheral(new SimulatedDevice(Guid.NewGuid(), "XRS2i 3003") { AdvertisedServices = new List<Guid> { ScalePeripheral.WeightScaleService } });
            // The audit count is taken first so that a new audit shows up as a higher count.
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
                // Waiting first for the blocked state, within 5 seconds, ensures the connect
                // actually began before the test waits for it to end.
                await Until(() => list.BlockDeviceClickHandling, "the connect to start", 5);
                // A failed connect must leave the list idle and unblocked, which is what lets the
                // row be tapped again.
                await Until(() => !list.BlockDeviceClickHandling && list.Status == ModelStatus.Idle, "the connect to fail");
                return (list.Status, list.BlockDeviceClickHandling, row.ButtonActionText);
            });

            Assert.Equal(ModelStatus.Idle, status);
            Assert.False(blocked);
            Assert.Equal(T.DeviceListCellViewModelConnect, button);
            // Runs on the thread pool, where the blocking Result in the condition waits on storage
            // away from the main thread.
            var audit = await Task.Run(async () =>
            {
                await Until(() => audits.GetPrimaryKeysForAllStoredObjectsAsync().Result.Count() > auditsBefore, "the audit", 10);
                var keys = await audits.GetPrimaryKeysForAllStoredObjectsAsync();
                // Takes the first stored ConnectToDevice audit that carries an exception, or null
                // if there is none.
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
        public async Task WifiRowShowsTheHelpPageAndLeavingItDownloadsTheIndicatorsSessionsPageByPage()
        {
            // The indicator on the network: a short session, and one longer than the 1000 records
            // the app asks for at a time.
            var weighed = new DateTime(2024, 5, 2, 8, 0, 0);
            var indicator = new Indicator { Model = "ID5000", SerialNumber = "5000321" };
            indicator.AddSession(new IndicatorSession
            {
                Name = "Bulls",
                Records =
                {
                    new WeighRecord { Eid = "982000411000001", Vid = "12", Weight = 512.5m, Date = weighed },
                    new WeighRecord { Eid = "", Vid = "Y7", Weight = 498m, Date = weighed.AddMinutes(2) }
                }
            });
            // Record i has tag 982000422000000 + i, weight 180 + i % 50 and a time 30·i seconds
            // after 08:00 the next day. For i = 1002 that gives tag 982000422001002, weight 182
            // and 30060 s, which is 8 h 21 min, so 16:21:00 on 2024-05-03: the row checked at the
            // end.
            indicator.AddSession(new IndicatorSession
            {
                Name = "Weaners",
                Records = Enumerable.Range(0, 1003).Select(i => new WeighRecord
                    { Eid = (982000422000000 + i).ToString(), Vid = "", Weight = 180 + i % 50, Date = weighed.AddDays(1).AddSeconds(30 * i) }).ToList()
            });
            using var server = IndicatorServer.Start(indicator, 0);
            var baseUrl = WifiHardwareDriver.BaseUrl;
            // BaseUrl is static, so the driver is pointed at this server and the old value is
            // restored in finally.
            WifiHardwareDriver.BaseUrl = server.BaseUrl;
            try
            {
                var (helpImage, row) = await OnMainThread(async () =>
                {
                    var page = OpenDevicesTab();
                    var viewModel = (SetupDevicesViewModel)page.BindingContext;
                    TapModel(page, "ID5000");
                    // Tapping the Wi-Fi model pushes a help page instead of scanning, and that
                    // page must appear within 10 seconds.
                    await Until(() => page.Navigation.NavigationStack.Last() is WifiConnectPage, "the Wi-Fi help page", 10);
                    var help = (WifiConnectPage)page.Navigation.NavigationStack.Last();
                    // A file image source prints as "File: " followed by its file name, which is
                    // what the first assertion compares.
                    var image = help.FindByName<Image>("DeviceConnectedImage").Source.ToString();

                    // The platform tells the page it appeared and, on going back, that it disappeared.
                    await page.Navigation.PopAsync();
                    // The indicator is found by serial number, not by device number.
                    await Until(() => viewModel.ConnectedDevices.Any(c => c.SerialNumber == "5000321"), "the indicator in the list");
                    var cell = viewModel.ConnectedDevices.Single(c => c.SerialNumber == "5000321");
                    await Until(() => cell.ButtonActionText == T.DeviceListCellViewModelSessions && cell.ActionText != "" && !cell.ShowsSpinner && !DeviceList(page).BlockDeviceClickHandling, "the download");
                    // The cell is returned, and its ActionText is read after the main-thread work
                    // has ended.
                    return (image, cell);
                });

                Assert.Equal("File: connected_to_ID5000.png", helpImage);
                Assert.Equal(string.Format(T.DeviceListCellViewModelDownloadedSessions, 2), row.ActionText);
            }
            finally
            {
                WifiHardwareDriver.BaseUrl = baseUrl;
            }

            // These storage checks can run after the URL is restored because the download already
            // finished inside the main-thread work.
            var storage = GenericStorage<SessionMeta, Session>.SharedInstance;
            var keys = (await storage.GetPrimaryKeysForAllStoredObjectsAsync()).Where(m => m.DeviceSerialNumber == "5000321").OrderBy(m => m.FileIndex).ToList();
            Assert.Equal(new[] { ("Bulls", 2, "ID5000"), ("Weaners", 1003, "ID5000") }, keys.Select(k => (k.FileName, k.NumberOfRecords, k.DeviceModel)));

            // Looks up each named column by its readable header, with Single failing on a missing
            // or repeated name, and formats the cell as CSV text.
            static string[] Row(Session s, int row, params string[] columns) =>
                columns.Select(name => s.SessionData.Rows[row][s.SessionData.Headers.Single(h => h.UserReadableName == name)].ToCsvString()).ToArray();
            var bulls = await storage.LoadObjectAsync(keys[0]);
            // Each record's single date is stored as separate Date and Time columns.
            Assert.Equal(new[] { "EID", "VID", "Weight", "Date", "Time" }, bulls.SessionData.Headers.Select(h => h.UserReadableName));
            Assert.Equal(new[] { "982000411000001", "12", "512.5", "2024-05-02", "08:00:00" }, Row(bulls, 0, "EID", "VID", "Weight", "Date", "Time"));
            // The empty tag stays empty, 498m prints without decimals, and AddMinutes(2) gives
            // 08:02:00.
            Assert.Equal(new[] { "", "Y7", "498", "2024-05-02", "08:02:00" }, Row(bulls, 1, "EID", "VID", "Weight", "Date", "Time"));
            var weaners = await storage.LoadObjectAsync(keys[1]);
            Assert.Equal(1003, weaners.SessionData.Rows.Count);
            // Records 1000 on come from the second page, with their animals' tags.
            Assert.Equal(new[] { "982000422001002", "182", "2024-05-03", "16:21:00" }, Row(weaners, 1002, "EID", "Weight", "Date", "Time"));
        }

        [Fact]
        public async Task UnsupportedDeviceRowOpensTheNotSupportedPage()
        {
            var modal = await OnMainThread(async () =>
            {
                var page = OpenDevicesTab();
                // The last view cell of the models section is tapped, and the test expects it to
                // open a modal page.
                Tap(Section(page, 2).OfType<ViewCell>().Last());
                await Until(() => page.Navigation.ModalStack.Any(), "the modal page", 10);
                return page.Navigation.ModalStack.Last();
            });

            // The modal is a NavigationPage with the not supported page as its root.
            Assert.IsType<DeviceNotSupportedPage>(((NavigationPage)modal).RootPage);
        }
    }
}
