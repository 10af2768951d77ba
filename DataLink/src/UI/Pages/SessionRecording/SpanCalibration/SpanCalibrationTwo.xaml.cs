/*
 * Second step of the span calibration flow: the page binds to a shared view model, and its button
 * handler saves resolution and maximum capacity, then pushes step three with the same view model
 * instance.
 */
using DataLink.UI.ViewModels.SessionRecording;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Pages.SessionRecording.SpanCalibration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpanCalibrationTwo : SpanCalibrationBasePage
    {
        private readonly SpanCalibrationViewModel spanCalibrationViewModel;
        
        public SpanCalibrationTwo(SpanCalibrationViewModel viewModel)
        {
            BindingContext = spanCalibrationViewModel = viewModel;
            InitializeComponent();
        }
        
        async void BlueButton_Clicked()
        {
            // Taps made while the view model is busy are ignored, so repeated taps cannot start
            // overlapping saves.
            if (spanCalibrationViewModel.IsBusy)
                return;

            // A false result keeps the user on this page.
            if (!await spanCalibrationViewModel.SaveResolutionAndMaximumCapacity())
                return;

            // Passing the same instance lets step three see the values just saved.
            await Navigation.PushAsync(new SpanCalibrationThree(spanCalibrationViewModel));
        }
    }
}
