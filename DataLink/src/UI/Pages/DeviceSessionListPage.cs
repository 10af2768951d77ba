/*
 * Builds a list of the view model's session lines, each showing its name over a "records - status"
 * detail line, and turns a tapped line into a session details page. That page gets a new view
 * model built from the line's report and the cloud services, resolved at the moment of the tap.
 */
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.Hardware.Scales;
using DataLink.UI.Pages.Sessions;
using DataLink.UI.ViewModels;
using DataLink.UI.ViewModels.SessionList;
using Xamarin.Forms;

namespace DataLink.UI.Pages
{
    /// <summary>
    /// The sessions of the connected scale: one row per session with its name, record count and
    /// download state; tapping one opens its <see cref="SessionDetailsPage"/>.
    /// </summary>
    public class DeviceSessionListPage : ContentPage
    {
        readonly BluetoothLowEnergyScale _bleScale;

        public DeviceSessionListPage(DeviceSessionListViewModel viewModel, BluetoothLowEnergyScale bleScale)
        {
            App.LatestPageConstructor = GetType().Name;
            _bleScale = bleScale;
            BindingContext = viewModel;
            Title = viewModel.DeviceName;

            // ItemsSource is taken from the view model once here rather than bound, so the list
            // follows changes inside that collection only if the collection raises them, and never
            // follows a collection the view model swaps in later.
            var list = new ListView
            {
                ItemsSource = viewModel.Sessions,
                ItemTemplate = new DataTemplate(() =>
                {
                    var cell = new TextCell();
                    cell.SetBinding(TextCell.TextProperty, nameof(DeviceSessionListViewModel.SessionLine.SessionName));
                    // For a line with Records 12 and Status "Downloaded", the detail reads "12 -
                    // Downloaded".
                    cell.SetBinding(TextCell.DetailProperty, new MultiBinding
                    {
                        StringFormat = "{0} - {1}",
                        Bindings = { new Binding(nameof(DeviceSessionListViewModel.SessionLine.Records)), new Binding(nameof(DeviceSessionListViewModel.SessionLine.Status)) }
                    });
                    return cell;
                })
            };
            list.ItemTapped += async (s, e) =>
            {
                // Clearing the selection removes the row highlight, so the same row can be tapped
                // again.
                list.SelectedItem = null;
                if (e.Item is DeviceSessionListViewModel.SessionLine line)
                    await Navigation.PushAsync(new SessionDetailsPage(new SessionDetailsViewModel(new SessionViewModel(line.Report, BasicDependencyService.Get<ICloudSynchroniser>(), BasicDependencyService.Get<IMiHubLivestockService>()))));
            };
            Content = list;
        }

        protected override void OnAppearing()
        {
            App.CurrentPageDetails = nameof(DeviceSessionListPage);
            base.OnAppearing();
        }
    }
}
