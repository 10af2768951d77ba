/*
 * Connects a Bluetooth classic scale through the Devices tab and checks that the sessions it
 * downloads land in storage. The test puts a bonded device in the adapter's range whose socket
 * factory answers only the Serial Port Profile UUID. It then boots the app, taps the model cell,
 * waits for the scan to list the scale, clicks its row and waits for the download to settle before
 * reading storage.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.Bluetooth;
using DataLink.Hardware.Scales.DataModel;
using DataLink.UI.Pages;
using DataLink.UI.ViewModels;
using DataLink.UI.ViewModels.DeviceList;
using DataLink.UI.Views;
using Scale.StandIn;
using Xamarin.Forms;
using Xunit;
using T = DataLink.UI.Translations.Translations;

namespace DataLink.Tests
{
    /// <summary>
    /// Bluetooth classic scales (EW7i, XRS2, SRS2) from the app's Devices tab: the scale answers
    /// SCP on the Serial Port Profile service of the Android Bluetooth adapter.
    /// </summary>
    [Collection("App")]
    public class DevicesClassicTests
    {
        const string SerialPortProfile = "00001101-0000-1000-8000-00805f9b34fb";

        /// <summary>
        /// Checks before sleeping, so a condition already met returns at once; when called on the
        /// main thread, awaiting the delay hands that thread back to the app between checks.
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

        [Fact]
        public async Task ConnectingAClassicScaleDownloadsItsSessionsIntoStorage()
        {
            var scale = HardwareTestSupport.NewScale();
            scale.SerialNumber = "XR-6006";
            const string address = "00:11:22:33:60:06";
            BluetoothAdapter.DefaultAdapter.AddDeviceInRange(address, "XRS2 6006", Bond.Bonded,
                uuid => uuid.ToString() == SerialPortProfile ? new ScpScaleStream(scale) : null);
            try
            {
                AppStart.Start(EnvironmentType.Debug);
                var actionText = await Device.InvokeOnMainThreadAsync(async () =>
                {
                    var app = (App)Application.Current;
                    app.ShowPrimaryTabbedPage();
                    var page = (SetupDevicesPage)((NavigationPage)((TabbedPage)app.MainPage).Children[0]).RootPage;
                    var viewModel = (SetupDevicesViewModel)page.BindingContext;
                    // The list view model is a private field, read by reflection, and its
                    // BlockDeviceClickHandling flag is one of the checks that the download is
                    // done.
                    var list = (DeviceListViewModel)typeof(SetupDevicesPage).GetField("_deviceListViewModel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
                    var model = page.FindByName<TableViewWithScroll>("DevicesTableView").Root[2].OfType<SetupDevicesCell>().Single(c => c.DeviceName == "XRS2");
                    // OnTapped is non-public on Cell; invoking it runs the same handler as a user
                    // tapping the model cell.
                    typeof(Cell).GetMethod("OnTapped", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(model, null);
                    await Until(() => viewModel.ConnectedDevices.Any(c => c.DeviceNumber == "6006") && !viewModel.IsRefreshing, "the scan");
                    var row = viewModel.ConnectedDevices.Single(c => c.DeviceNumber == "6006");

                    row.OnClickCommand.Execute(null);
                    // The download counts as finished only when all four hold: the button reads
                    // Sessions, a result text is set, the spinner is gone and the list accepts
                    // clicks again.
                    await Until(() => row.ButtonActionText == T.DeviceListCellViewModelSessions && row.ActionText != "" && !row.ShowsSpinner && !list.BlockDeviceClickHandling, "the download");
                    return row.ActionText;
                });

                Assert.Equal(string.Format(T.DeviceListCellViewModelDownloadedSessions, 2), actionText);
                var storage = GenericStorage<SessionMeta, Session>.SharedInstance;
                // Storage is shared across the test run, so keys are filtered by this scale's
                // serial and ordered by FileIndex, which makes keys[0] the first session.
                var keys = (await storage.GetPrimaryKeysForAllStoredObjectsAsync()).Where(m => m.DeviceSerialNumber == "XR-6006").OrderBy(m => m.FileIndex).ToList();
                Assert.Equal(new[] { "Paddock A", "Yards" }, keys.Select(k => k.FileName));
                var first = await storage.LoadObjectAsync(keys[0]);
                // Compares the first field of each scale record with the first header's column of
                // each stored row, in order.
                Assert.Equal(scale.Sessions[0].Records.Select(r => r[0]), first.SessionData.Rows.Select(r => r[first.SessionData.Headers[0]].ToString()));
            }
            finally
            {
                // The device is removed in finally so it does not stay in range for later tests,
                // even when an assertion fails.
                BluetoothAdapter.DefaultAdapter.RemoveDeviceInRange(address);
            }
        }
    }
}
