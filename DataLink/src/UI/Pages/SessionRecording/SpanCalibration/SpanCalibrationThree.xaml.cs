/*
 * Shows one step of a span calibration: the shared view model is bound to the page, and on a
 * button tap the zero weight is set before moving to the fourth page with that same view model.
 */
using DataLink.UI.ViewModels.SessionRecording;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Pages.SessionRecording.SpanCalibration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpanCalibrationThree : SpanCalibrationBasePage
    {
        private readonly SpanCalibrationViewModel spanCalibrationViewModel;

        public SpanCalibrationThree(SpanCalibrationViewModel viewModel)
        {
            BindingContext = spanCalibrationViewModel = viewModel;

            InitializeComponent();
        }

        private async void BlueButton_Clicked()
        {
            // Taps while the view model is busy are ignored, so a second tap cannot start
            // overlapping calls.
            if (spanCalibrationViewModel.IsBusy)
            {
                return;
            }
            
            // Navigation happens only when SetZeroWeight reports success; on false the user stays
            // on this page.
            if (await spanCalibrationViewModel.SetZeroWeight())
            {
                await Navigation.PushAsync(new SpanCalibrationFour(spanCalibrationViewModel));
            }
        }
    }
}
