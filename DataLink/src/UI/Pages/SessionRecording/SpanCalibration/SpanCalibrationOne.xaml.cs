/*
 * First step of span calibration: it binds the given view model, re-runs its validation whenever
 * an entry completes or loses focus, and opens the second step with the same view model so both
 * pages share one state.
 */
using System.Linq;
using DataLink.UI.ViewModels.SessionRecording;
using DataLink.UI.Views;
using Xamarin.Forms;

namespace DataLink.UI.Pages.SessionRecording.SpanCalibration
{
    public partial class SpanCalibrationOne : SpanCalibrationBasePage
    {
        public SpanCalibrationOne(SpanCalibrationViewModel viewModel)
        {
            // Set before InitializeComponent so the XAML bindings find the view model as they are
            // created.
            BindingContext = viewModel;
            InitializeComponent();
        }

        async void BlueButton_Clicked()
        {
            var lastPage = this.Navigation.NavigationStack.LastOrDefault();
            // Skips the push when the top page is already the second step, so a repeated tap opens
            // it only once; an empty stack gives null and still pushes.
            if (lastPage?.GetType() != typeof(SpanCalibrationTwo))
            {
                await Navigation.PushAsync(new SpanCalibrationTwo(BindingContext as SpanCalibrationViewModel));
            }
        }

        private void OnboardingEntryView_Completed(OnboardingEntryView sender)
        {
            (BindingContext as SpanCalibrationViewModel).RerunValidation();
        }

        private void OnboardingEntryView_Unfocused(object sender, FocusEventArgs e)
        {
            (BindingContext as SpanCalibrationViewModel).RerunValidation();
        }

        protected override void OnAppearing()
        {
            App.CurrentPageDetails = "DeviceSettingsSpanCalStarted";
            base.OnAppearing();
        }
    }
}
