/*
 * Follows a scale from discovery to a downloaded session's details. A scale is added to the
 * Bluetooth adapter, found from the devices tab and downloaded, and then its session list and
 * first session are opened. Page work runs through MovementTestSupport.OnMain and waits go through
 * MovementTestSupport.Until; Shown combines the two to wait for a page and raise its Appearing
 * event. The app's MainPage is saved before the test and put back in the finally block.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using DataLink.Hardware.Scales.DataModel;
using DataLink.UI.Pages;
using DataLink.UI.Pages.Devices;
using DataLink.UI.Pages.Sessions;
using DataLink.UI.ViewModels;
using DataLink.UI.ViewModels.SessionList;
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
    /// The link into a session's details from a row of a scale's session list after a download (the
    /// details' NAIT movement is followed from a log-in in OnboardingTests).
    /// </summary>
    [Collection("App")]
    public class SessionNavigationTests
    {
        /// <summary>
        /// Cell's non-public OnTapped, found by reflection and invoked with no arguments to tap a
        /// table cell.
        /// </summary>
        static readonly MethodInfo onTapped = typeof(Cell).GetMethod("OnTapped", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Reports a tap on a list row together with the cell built for that index.
        /// </summary>
        static void TapRow(ListView list, int index) =>
            ((IListViewController)list).NotifyRowTapped(index, ((ITemplatedItemsView<Cell>)list).TemplatedItems[index]);

        /// <summary>
        /// Waits until TPage is the top of the stack, then raises Appearing on it on the main
        /// thread. The page is wrapped in Task.FromResult because this OnMain takes a
        /// task-returning function.
        /// </summary>
        static async Task<TPage> Shown<TPage>(INavigation navigation, string what) where TPage : Page
        {
            await MovementTestSupport.Until(() => navigation.NavigationStack.Last() is TPage, what);
            return await MovementTestSupport.OnMain(() =>
            {
                var page = navigation.NavigationStack.Last();
                ((IPageController)page).SendAppearing();
                return Task.FromResult((TPage)page);
            });
        }

        [Fact]
        public async Task TappingADownloadedSessionRowOpensItsDetails()
        {
            var scale = HardwareTestSupport.NewScale();
            // This serial number is what the downloaded session's metadata must carry at the end.
            scale.SerialNumber = "XR-4114";
            ScalePeripheral.Add((Adapter)CrossBluetoothLE.Current.Adapter, scale, "XRS2i 4114");
            // Kept so the finally block can put the main page back whatever the outcome.
            var mainBefore = await MovementTestSupport.OnMain(() => Task.FromResult(Application.Current.MainPage));
            try
            {
                var page = await MovementTestSupport.OnMain(() =>
                {
                    var app = (App)Application.Current;
                    app.ShowPrimaryTabbedPage();
                    var devices = (SetupDevicesPage)((NavigationPage)((TabbedPage)app.MainPage).Children[0]).RootPage;
                    // Root[2] is the table's third section, and its XRS2i cell is tapped to start
                    // the scan.
                    onTapped.Invoke(devices.FindByName<TableViewWithScroll>("DevicesTableView").Root[2].OfType<SetupDevicesCell>().Single(c => c.DeviceName == "XRS2i"), null);
                    return Task.FromResult(devices);
                });
                var viewModel = (SetupDevicesViewModel)page.BindingContext;
                // Waits for the scan to list the scale by its device number and to stop
                // refreshing.
                await MovementTestSupport.Until(() => viewModel.ConnectedDevices.Any(c => c.DeviceNumber == "4114") && !viewModel.IsRefreshing, "the scan");
                var row = viewModel.ConnectedDevices.Single(c => c.DeviceNumber == "4114");
                await MovementTestSupport.OnMain(() => row.OnClickCommand.Execute(null));
                // Read by reflection from the page's private field, to see when device clicks are
                // blocked.
                var deviceList = (DataLink.UI.ViewModels.DeviceList.DeviceListViewModel)typeof(SetupDevicesPage).GetField("_deviceListViewModel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
                // The download counts as done when the row offers its sessions, shows an action
                // text and no spinner, and clicks are no longer blocked. This wait passes the
                // longer limit of 40.
                await MovementTestSupport.Until(() => row.ButtonActionText == T.DeviceListCellViewModelSessions && row.ActionText != "" && !row.ShowsSpinner && !deviceList.BlockDeviceClickHandling, "the download", 40);
                // The second click on the same row now opens its session list.
                await MovementTestSupport.OnMain(() => row.OnClickCommand.Execute(null));
                var sessions = await Shown<DeviceSessionListPage>(page.Navigation, "the session list");

                await MovementTestSupport.OnMain(() => TapRow((ListView)sessions.Content, 0));
                var details = await Shown<SessionDetailsPage>(page.Navigation, "the session details");
                var model = (SessionDetailsViewModel)details.BindingContext;
                // The details page must show three animal rows from the downloaded session before
                // its title and serial number are checked.
                await MovementTestSupport.Until(() => model.Cells.Count == 3, "the animal rows");

                Assert.Equal("Yards", details.Title);
                Assert.Equal("XR-4114", model.SessionViewModel.Session.Meta.DeviceSerialNumber);
            }
            finally
            {
                await MovementTestSupport.OnMain(() => Application.Current.MainPage = mainBefore);
            }
        }
    }
}
