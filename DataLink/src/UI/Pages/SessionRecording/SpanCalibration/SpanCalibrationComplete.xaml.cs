/*
 * Final span-calibration page: it binds to the view model it is given, records a page identifier
 * when shown, and its button returns to the navigation root unless the view model is busy.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using DataLink.UI.Pages.SessionRecording;
using DataLink.UI.ViewModels.SessionRecording;

namespace DataLink.UI.Pages.SessionRecording.SpanCalibration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpanCalibrationComplete : SpanCalibrationBasePage
    {
        private SpanCalibrationViewModel spanCalibrationViewModel;

        public SpanCalibrationComplete(SpanCalibrationViewModel viewModel)
        {
            // The field keeps the view model so the click handler can check IsBusy.
            BindingContext = spanCalibrationViewModel = viewModel;
            InitializeComponent();
        }

        private async void BlueButton_Clicked()
        {
            if (spanCalibrationViewModel.IsBusy)
                return;

            // Passing false pops without animation.
            await Navigation.PopToRootAsync(false);
        }

        protected override void OnAppearing()
        {
            App.CurrentPageDetails = "DeviceSettingsSpanCalFinished";

            base.OnAppearing();
        }
    }
}
