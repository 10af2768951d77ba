/*
 * Code-behind for one step of a span calibration flow: the page binds to a shared view model,
 * re-runs its validation when the entry completes or loses focus, and advances only once the test
 * value is valid.
 */
using System;
using System.Linq;
using DataLink.UI.ViewModels.SessionRecording;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Pages.SessionRecording.SpanCalibration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpanCalibrationFour
    {
        private readonly SpanCalibrationViewModel spanCalibrationViewModel;

        public SpanCalibrationFour(SpanCalibrationViewModel viewModel)
        {
            BindingContext = spanCalibrationViewModel = viewModel;

            InitializeComponent();
        }

        private async void BlueButton_Clicked()
        {
            // Checking the top of the navigation stack keeps repeated taps from pushing a second
            // SpanCalibrationFive when one is already showing.
            if (spanCalibrationViewModel.TestValueValid && Navigation.NavigationStack.LastOrDefault()?.GetType() != typeof(SpanCalibrationFive))
            {
                // The same view model instance is handed on, so entered values carry into the next
                // step.
                await Navigation.PushAsync(new SpanCalibrationFive(spanCalibrationViewModel));
            }
        }

        private void OnboardingEntryView_Completed(Views.OnboardingEntryView sender)
        {
            spanCalibrationViewModel.RerunValidation();
        }

        private void OnboardingEntryView_Unfocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            spanCalibrationViewModel.RerunValidation();
        }
    }
}
