using DataLink.Hardware.Scales;
using DataLink.UI.Pages.SessionRecording.SpanCalibration;
using DataLink.UI.ViewModels.SessionRecording;
using Xamarin.Forms;

namespace DataLink.UI.Pages.SessionRecording
{
    /// <summary>
    /// Live weighing with a connected S2 or S3, recording into the software scale's sessions. Its
    /// toolbar opens the scale's diagnostics and span calibration, and closes the page.
    /// </summary>
    public class LiveWeightPage : ContentPage
    {
        readonly BluetoothLowEnergyScale _bleScale;
        readonly SoftwareScale _softwareScale;
        readonly SessionRecordingViewModel _viewModel;
        readonly SessionRecordingV2 _recordingView;

        public LiveWeightPage(BluetoothLowEnergyScale bleScale, SoftwareScale softwareScale)
        {
            App.LatestPageConstructor = GetType().Name;
            _bleScale = bleScale;
            _softwareScale = softwareScale;
            Title = bleScale.ModelName;

            _viewModel = new SessionRecordingViewModel(bleScale, softwareScale);
            Content = _recordingView = new SessionRecordingV2(_viewModel);

            ToolbarItems.Add(new ToolbarItem(Translations.Translations.SessionRecordingSettingsPageDiagnostics, null,
                async () => await Navigation.PushAsync(new SessionRecordingDiagnosticsPage(_bleScale))));
            ToolbarItems.Add(new ToolbarItem(Translations.Translations.SpanCalibration, null,
                async () => await Navigation.PushAsync(new SpanCalibrationIntro(new SpanCalibrationViewModel(_bleScale)))));
            ToolbarItems.Add(new ToolbarItem("", "close_button.png", async () => await Navigation.PopModalAsync()));
        }

        protected override void OnAppearing()
        {
            App.CurrentPageDetails = nameof(LiveWeightPage);
            base.OnAppearing();
            _recordingView.OnAppearing();
            _ = _viewModel.StartAsync();
        }

        /// <summary>
        /// Live reading stops while another page (diagnostics, calibration) uses the scale.
        /// </summary>
        protected override void OnDisappearing()
        {
            _viewModel.Stop();
            _recordingView.OnDisappearing();
            base.OnDisappearing();
        }
    }
}
