/*
 * Drives live weighing in the started app against indicators built by NewIndicator. ConnectAsync
 * registers an indicator with the Bluetooth adapter, scans for it by name, connects and
 * initialises it. The tests then use it through the live weight page or directly through the
 * session recording and diagnostics view models. All UI work runs inside OnMainThread, which
 * starts the app once before dispatching. Until polls a condition every 50 ms while yielding the
 * thread. Recorded rows land in the software scale's session, which StoredSessionAsync loads back
 * from storage by serial number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using DataLink.Hardware.Scales;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Services.Extensions;
using DataLink.UI.Pages;
using DataLink.UI.Pages.SessionRecording;
using DataLink.UI.ViewModels;
using DataLink.UI.ViewModels.SessionRecording;
using DataLink.UI.Views;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Scale.StandIn;
using Xamarin.Forms;
using Xunit;
using T = DataLink.UI.Translations.Translations;

namespace DataLink.Tests
{
    /// <summary>
    /// Live weighing with an S2/S3 (the scale stand-in over the BLE stand-in) in the started app:
    /// the live weight page, opened from the Devices tab, reads and records weights into the software
    /// scale's session, and opens the scale's diagnostics.
    /// </summary>
    [Collection("App")]
    public class LiveWeightTests
    {
        [Fact]
        public async Task LiveWeightIsShownAndARecordedAnimalIsStoredInTheSession()
        {
            // The recorded row must keep this first weight, 412.5, even after the scale moves on
            // to 398 below.
            var scale = LiveWeightTestSupport.NewIndicator("S3-4242", 412.5m);

            var (weight, units, records) = await LiveWeightTestSupport.OnMainThread(async () =>
            {
                var page = await LiveWeightTestSupport.OpenFromDevicesTabAsync(scale, "S3 4242");
                var view = (SessionRecordingV2)page.Content;
                var viewModel = (SessionRecordingViewModel)view.BindingContext;
                var weightLabel = view.FindByName<Label>("WeightLabel");
                // Recording waits for both the shown weight and stability, since RecordAsync
                // refuses an unstable reading, as the next test shows.
                await LiveWeightTestSupport.Until(() => weightLabel.Text == "412.5" && viewModel.Stable, "the live weight");

                // The typed individual id reaches the stored row's VID column.
                view.FindByName<OnboardingEntryView>("IndividualEntry").Text = "V-17";
                // Tap uses the tap recogniser on the record button itself or on the first
                // descendant that has one.
                LiveWeightTestSupport.Tap(LiveWeightTestSupport.Descendants<RecordButton>(view).Single());
                // One record is counted before the weight changes, so the row cannot pick up the
                // later reading.
                await LiveWeightTestSupport.Until(() => viewModel.NumberOfRecords == 1, "the record");

                scale.Weight = 398m;
                await LiveWeightTestSupport.Until(() => weightLabel.Text == "398", "the next weight");
                // The label texts and the count are captured before the page closes, since closing
                // stops the live reading.
                var shown = (weightLabel.Text, view.FindByName<Label>("UnitsLabel").Text, viewModel.NumberOfRecords);
                await LiveWeightTestSupport.CloseAsync(page);
                return shown;
            });

            Assert.Equal("398", weight);
            Assert.Equal(T.LiveWeightPageKgs, units);
            Assert.Equal(1, records);

            // The session is found by the indicator's serial among all stored sessions; a second
            // session with this serial would fail the lookup.
            var session = await LiveWeightTestSupport.StoredSessionAsync("S3-4242");
            Assert.Equal("S3", session.Meta.DeviceModel);
            Assert.Equal("C0:FF:EE:00:00:01", session.Meta.DeviceMacAddress);
            // The file name starts with the model followed by a space.
            Assert.StartsWith("S3 ", session.Meta.FileName);
            var row = Assert.Single(session.SessionData.Rows);
            // Each row maps headers to values, and columns are picked by their user-readable
            // header name.
            Assert.Equal("412.5", row.Single(c => c.Key.UserReadableName == T.kWeightHeaderName).Value.ToString());
            Assert.Equal("V-17", row.Single(c => c.Key.UserReadableName == T.kVIDHeaderName).Value.ToString());
        }

        [Fact]
        public async Task OnlyAStableWeightIsRecordedOnceAndGroupSessionsRecordTheCount()
        {
            var scale = LiveWeightTestSupport.NewIndicator("S2-5151", 250m);
            // The indicator starts with an unstable weight of 250.
            scale.WeightStable = false;

            var (unstable, stable, again, changed, lost, rows) = await LiveWeightTestSupport.OnMainThread(async () =>
            {
                var bleScale = await LiveWeightTestSupport.ConnectAsync(scale, "S2 5151");
                var softwareScale = SoftwareScaleExtensions.CreateSoftwareScale();
                // A session is prepared on a fresh software scale, so the recorded rows can be
                // read back from it directly without going through storage.
                await softwareScale.PrepareNewSession("Yard group", "S2-5151", "2.1.0", "S2", "", false);
                var viewModel = new SessionRecordingViewModel(bleScale, softwareScale);
                // An animal count of "5" is stored with the next recorded row.
                viewModel.AnimalCount = "5";

                await viewModel.ReadWeightAsync();
                // r1 is false because the weight just read is not stable.
                var r1 = await viewModel.RecordAsync();
                scale.WeightStable = true;
                await viewModel.ReadWeightAsync();
                var r2 = await viewModel.RecordAsync();
                // r3 is false because the same stable reading was just recorded, so it is not
                // recorded again.
                var r3 = await viewModel.RecordAsync();
                scale.Weight = 260m;
                await viewModel.ReadWeightAsync();
                // An empty count is recorded as "1", as the expected rows below show.
                viewModel.AnimalCount = "";
                var r4 = await viewModel.RecordAsync();

                // A scale that stops answering loses the link; nothing is recorded meanwhile.
                scale.Weight = 270m;
                // With every reply dropped, the read loses the link and the record attempt that
                // follows returns false.
                scale.DropNextReplies = int.MaxValue;
                await viewModel.ReadWeightAsync();
                var r5 = (viewModel.LinkLost, await viewModel.RecordAsync());
                // Set back to zero so the indicator answers again.
                scale.DropNextReplies = 0;
                return (r1, r2, r3, r4, r5, softwareScale.Session.SessionData.Rows);
            });

            Assert.False(unstable);
            Assert.True(stable);
            Assert.False(again);
            Assert.True(changed);
            Assert.Equal((true, false), lost);
            // Only two rows exist: 250 with count 5 and 260 with count 1. The refused, repeated
            // and lost attempts add none.
            Assert.Equal(new[] { ("250", "5"), ("260", "1") }, rows.Select(r => (
                r.Single(c => c.Key.UserReadableName == T.kWeightHeaderName).Value.ToString(),
                r.Single(c => c.Key.UserReadableName == T.kAnimalCountHeaderName).Value.ToString())));
        }

        [Fact]
        public async Task UnitsComeFromTheS2sPrintUnitsAndTheS3sMeasureUnits()
        {
            var s2 = LiveWeightTestSupport.NewIndicator("S2-6161", 1m);
            // Both indicators get the same setting value yet show different units; the S3 is sent
            // the extra MSWU command, which the S2 never receives.
            s2.Settings["SPWU"] = "1";
            var s3 = LiveWeightTestSupport.NewIndicator("S3-6262", 1m);
            s3.Settings["SPWU"] = "1";

            var units = await LiveWeightTestSupport.OnMainThread(async () =>
            {
                var shown = new List<string>();
                foreach (var (scale, name) in new[] { (s2, "S2 6161"), (s3, "S3 6262") })
                {
                    var viewModel = new SessionRecordingViewModel(await LiveWeightTestSupport.ConnectAsync(scale, name), SoftwareScaleExtensions.CreateSoftwareScale());
                    // StartAsync runs the live reading until Stop; awaiting it after Stop lets the
                    // loop finish before the next indicator is connected.
                    var running = viewModel.StartAsync();
                    await LiveWeightTestSupport.Until(() => viewModel.Units != null, "the units");
                    viewModel.Stop();
                    await running;
                    // Units are read after the loop has ended; the S2 comes first, so the expected
                    // list is pounds, then kilograms.
                    shown.Add(viewModel.Units);
                }
                return shown;
            });

            Assert.Equal(new[] { T.LiveWeightPagePounds, T.LiveWeightPageKgs }, units);
            Assert.Contains("MSWU", s3.ReceivedCommands);
            Assert.DoesNotContain("MSWU", s2.ReceivedCommands);
        }

        [Fact]
        public async Task DiagnosticsPageReadsTheScalesValues()
        {
            // The diagnostics values asserted below are what this indicator answers from its
            // preset settings.
            var scale = LiveWeightTestSupport.NewIndicator("S3-7272", 0m);

            var diagnostics = await LiveWeightTestSupport.OnMainThread(async () =>
            {
                var page = await LiveWeightTestSupport.OpenLiveWeightPageAsync(scale, "S3 7272");
                // Activate taps the Diagnostics toolbar item, which pushes the diagnostics page
                // onto the live page's navigation stack.
                LiveWeightTestSupport.Activate(page, T.SessionRecordingSettingsPageDiagnostics);
                await LiveWeightTestSupport.Until(() => page.Navigation.NavigationStack.Last() is SessionRecordingDiagnosticsPage, "the diagnostics page");
                var viewModel = (SessionRecordingDiagnosticsViewModel)page.Navigation.NavigationStack.Last().BindingContext;
                // Loading is awaited so the values are read before the page closes and the asserts
                // run.
                await viewModel.Loading;
                await LiveWeightTestSupport.CloseAsync(page);
                return viewModel;
            });

            Assert.Equal(("80", "6.2"), (diagnostics.BatteryChargeLevel, diagnostics.BatteryVoltage));
            Assert.Equal(("C0:FF:EE:00:00:01", "1.2.0", "A"), (diagnostics.BluetoothMacAddress, diagnostics.BluetoothFirmwareVersion, diagnostics.BluetoothFirmwareRevision));
            // The span calibration flag is shown as the translated No.
            Assert.Equal(("2000", T.No), (diagnostics.LoadbarCellCode, diagnostics.LoadbarSpanCalibrated));
            Assert.Equal(("1.98", "1980", "0.02"), (diagnostics.LoadbarLoadCell, diagnostics.LoadbarMicroVolts, diagnostics.LoadbarADCNoise));
        }

        [Fact]
        public async Task DiagnosticsStopAtAValueTheScaleRefuses()
        {
            var scale = LiveWeightTestSupport.NewIndicator("S3-8383", 0m);
            // Without BV in its settings, the indicator refuses that value.
            scale.Settings.Remove("BV");

            var diagnostics = await LiveWeightTestSupport.OnMainThread(async () =>
            {
                // The view model is built without a page, and its loading is awaited straight
                // after construction with no other call.
                var viewModel = new SessionRecordingDiagnosticsViewModel(await LiveWeightTestSupport.ConnectAsync(scale, "S3 8383"));
                await viewModel.Loading;
                return viewModel;
            });

            // Reading stops at the refused voltage: the charge level read before it is kept, while
            // the voltage and the later ADC noise stay null.
            Assert.Equal("80", diagnostics.BatteryChargeLevel);
            Assert.Null(diagnostics.BatteryVoltage);
            Assert.Null(diagnostics.LoadbarADCNoise);
        }
    }

    /// <summary>
    /// The started app, S2/S3 indicators on the BLE stand-in and the live weight page opened as the
    /// Devices tab opens it.
    /// </summary>
    static class LiveWeightTestSupport
    {
        /// <summary>
        /// Starts the app on first use by any test in this class; the bool only serves to force the
        /// start.
        /// </summary>
        static readonly Lazy<bool> firstStart = new Lazy<bool>(() => AppStart.Start(EnvironmentType.Debug) != null);

        /// <summary>
        /// The serial's first two characters serve as both protocol name and model, e.g. "S3-4242"
        /// gives "S3".
        /// </summary>
        public static ScpScale NewIndicator(string serial, decimal weight) => new ScpScale
        {
            ProtocolName = serial.Substring(0, 2),
            Model = serial.Substring(0, 2),
            SerialNumber = serial,
            FirmwareVersion = "2.1.0",
            Weight = weight
        };

        /// <summary>
        /// Runs work on the app's main thread, where the scale must be used.
        /// </summary>
        public static Task<TResult> OnMainThread<TResult>(Func<Task<TResult>> work)
        {
            // Reading the lazy value starts the app, if it has not started yet, before the work is
            // dispatched.
            _ = firstStart.Value;
            return Device.InvokeOnMainThreadAsync(work);
        }

        public static async Task<BluetoothLowEnergyScale> ConnectAsync(ScpScale scale, string name)
        {
            // Registers the indicator with the Bluetooth adapter under the name the scan then
            // looks for.
            ScalePeripheral.Add((Adapter)CrossBluetoothLE.Current.Adapter, scale, name);
            var driver = DriverManagerExtensions.GetBluetoothLowEnergyDriver();
            driver.ConnectionParameter = "6e400001-b5a3-f393-e0a9-e50e24dcca9e";
            // Scans for 400 ms, keeping only devices whose name matches exactly; Single then fails
            // unless exactly one such device was found.
            await driver.PerformScanForDevicesAsync(TimeSpan.FromMilliseconds(400), n => n == name);
            var device = driver.Devices.Single(d => d.Name == name);
            await device.ConnectAsync();
            var bleScale = new BluetoothLowEnergyScale(device);
            // The scale is initialised after connecting and is returned ready for the view models.
            await bleScale.InitAsync();
            return bleScale;
        }

        /// <summary>
        /// Connects the scale and shows its live weight page as a modal page, with no session open.
        /// </summary>
        public static async Task<LiveWeightPage> OpenLiveWeightPageAsync(ScpScale scale, string name)
        {
            var bleScale = await ConnectAsync(scale, name);
            // A fresh SoftwareScaleState is saved first so the software scale initialises with no
            // session left open by an earlier test.
            await GenericStorage<string, SoftwareScaleState>.SharedInstance.AtomicSingletonSaveObjectAsync(new SoftwareScaleState());
            var softwareScale = SoftwareScaleExtensions.CreateSoftwareScale();
            await softwareScale.InitialiseAsync();
            var page = new LiveWeightPage(bleScale, softwareScale);
            // Wrapping the page in a NavigationPage gives it a stack for the diagnostics page, and
            // pushing it modally lets CloseAsync pop it.
            var navigationPage = new NavigationPage(page);
            await Application.Current.MainPage.Navigation.PushModalAsync(navigationPage);
            return page;
        }

        /// <summary>
        /// Opens the scale's live weight page as a user does, with no session open: the Devices tab's
        /// row of its model scans, then the scale's row connects.
        /// </summary>
        public static async Task<LiveWeightPage> OpenFromDevicesTabAsync(ScpScale scale, string name)
        {
            // Only registration happens here; the Devices tab's own scan and connect do the rest.
            ScalePeripheral.Add((Adapter)CrossBluetoothLE.Current.Adapter, scale, name);
            await GenericStorage<string, SoftwareScaleState>.SharedInstance.AtomicSingletonSaveObjectAsync(new SoftwareScaleState());
            var app = (App)Application.Current;
            app.ShowPrimaryTabbedPage();
            // The Devices page is the root of the first tab's navigation page.
            var devices = (SetupDevicesPage)((NavigationPage)((TabbedPage)app.MainPage).Children[0]).RootPage;
            var viewModel = (SetupDevicesViewModel)devices.BindingContext;
            // The third section of the devices table lists one row per model; the row whose name
            // equals the indicator's model, e.g. "S3", is chosen.
            var modelRow = devices.FindByName<TableViewWithScroll>("DevicesTableView").Root[2].OfType<SetupDevicesCell>().Single(c => c.DeviceName == scale.Model);
            // Cell.OnTapped is not public, so it is invoked by reflection to tap the row as a user
            // would, which starts the scan.
            typeof(Cell).GetMethod("OnTapped", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(modelRow, null);
            // The number part of the name, e.g. "4242" from "S3 4242", identifies the scale's row.
            var number = name.Split(' ')[1];
            // Waits for both the row and the end of refreshing, so the row's command runs only
            // after the scan has finished.
            await Until(() => viewModel.ConnectedDevices.Any(c => c.DeviceNumber == number) && !viewModel.IsRefreshing, "the scan");
            viewModel.ConnectedDevices.Single(c => c.DeviceNumber == number).OnClickCommand.Execute(null);
            // Connecting opens the live weight page inside a modal navigation page, and the wait
            // ends when that page tops the modal stack.
            await Until(() => devices.Navigation.ModalStack.LastOrDefault() is NavigationPage modal && modal.RootPage is LiveWeightPage, "the live weight page");
            return (LiveWeightPage)((NavigationPage)devices.Navigation.ModalStack.Last()).RootPage;
        }

        /// <summary>
        /// Closes the live weight page (its live reading stops as it disappears).
        /// </summary>
        public static Task CloseAsync(LiveWeightPage page)
        {
            // Pops the main page's topmost modal page, which is the live page's navigation page
            // when these helpers opened it.
            return Application.Current.MainPage.Navigation.PopModalAsync();
        }

        /// <summary>
        /// Taps the page's toolbar item of that text.
        /// </summary>
        public static void Activate(Page page, string text) =>
            ((IMenuItemController)page.ToolbarItems.Single(i => i.Text == text)).Activate();

        public static async Task<Session> StoredSessionAsync(string serial)
        {
            var storage = GenericStorage<SessionMeta, Session>.SharedInstance;
            // Single fails unless exactly one stored session has this serial, which is why each
            // test uses its own serial.
            var key = (await storage.GetPrimaryKeysForAllStoredObjectsAsync()).Single(m => m.DeviceSerialNumber == serial);
            return await storage.LoadObjectAsync(key);
        }

        /// <summary>
        /// Checks the condition on the calling thread and throws a TimeoutException naming what was
        /// awaited once the given seconds pass, 30 by default.
        /// </summary>
        public static async Task Until(Func<bool> condition, string what, int seconds = 30)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("Waited in vain for " + what);
                // Awaiting the delay frees the main thread between checks so the app can update
                // what is being polled.
                await Task.Delay(50);
            }
        }

        /// <summary>
        /// Taps the view where it takes taps (itself or its first descendant with a tap recogniser).
        /// </summary>
        public static void Tap(View view)
        {
            // The view itself is tried before its descendants in depth-first order; First throws
            // if none has a tap recogniser.
            var target = new[] { view }.Concat(Descendants<View>(view)).First(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
            target.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(target);
        }

        /// <summary>
        /// Walks logical children depth first, yielding each element of the type at any depth,
        /// including elements nested inside an earlier match.
        /// </summary>
        public static IEnumerable<TView> Descendants<TView>(Element root)
        {
            foreach (var child in ((IElementController)root).LogicalChildren)
            {
                if (child is TView view)
                    yield return view;
                foreach (var inner in Descendants<TView>(child))
                    yield return inner;
            }
        }
    }
}
