using DataLink.Hardware.Scales;
using DataLink.UI.ViewModels;
using Xamarin.Forms;

namespace DataLink.UI.Pages
{
    /// <summary>
    /// The sessions of the connected scale: one row per session with its name, record count and
    /// download state.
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

            var list = new ListView
            {
                ItemsSource = viewModel.Sessions,
                ItemTemplate = new DataTemplate(() =>
                {
                    var cell = new TextCell();
                    cell.SetBinding(TextCell.TextProperty, nameof(DeviceSessionListViewModel.SessionLine.SessionName));
                    cell.SetBinding(TextCell.DetailProperty, new MultiBinding
                    {
                        StringFormat = "{0} - {1}",
                        Bindings = { new Binding(nameof(DeviceSessionListViewModel.SessionLine.Records)), new Binding(nameof(DeviceSessionListViewModel.SessionLine.Status)) }
                    });
                    return cell;
                })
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
