/*
 * Span calibration page whose blue button sets a test value, runs the span calibration and, if
 * both succeed, marks the shared view model calibrated and closes the modal.
 */
using System;
using DataLink.UI.Translations;
using DataLink.UI.ViewModels.SessionRecording;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Pages.SessionRecording.SpanCalibration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpanCalibrationFive : SpanCalibrationBasePage
    {
        private SpanCalibrationViewModel spanCalibrationViewModel;

        public SpanCalibrationFive(SpanCalibrationViewModel viewModel)
        {
            // Set before InitializeComponent so the XAML bindings resolve against this view model
            // as they load.
            BindingContext = spanCalibrationViewModel = viewModel;

            InitializeComponent();
        }

        private async void BlueButton_Clicked()
        {
            // Ignores taps while an operation is running.
            if (spanCalibrationViewModel.IsBusy) return;

            if (await spanCalibrationViewModel.SetTestValue())
            {
                // Calibration runs only after the test value is accepted; a false result at either
                // step leaves the page open.
                if (await spanCalibrationViewModel.PerformSpanCal())
                {
                    spanCalibrationViewModel.IsSuccessfullySpanCalibrated = true;
                    await Navigation.PopModalAsync(false);
                }
            }
        }
    }
}
