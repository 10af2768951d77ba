using System;
using DataLink.UI.ViewModels.SessionRecording;
using DataLink.CrossCutting;
using Rg.Plugins.Popup.Pages;
using DataLink.Services.Interfaces;
using DataLink.Services;
using DataLink.UI.Pages.SessionRecording.SpanCalibration;
using DataLink.UI.Pages.SessionRecording;
using Xamarin.Essentials;
using Xamarin.Forms;


namespace DataLink.UI.Pages.SessionRecording.SpanCalibration
{
    /// <summary>
    /// Generic page that holds all the common SpanCalibrationPage code for ios and android.
    /// </summary>
    /// 
    public class SpanCalibrationBasePage : ContentPage
    {
        /// <summary>
        /// Occurs when the close button is clicked.
        /// Exit current page.
        /// </summary>
        /// <param name="sender">
        /// Sender.
        /// </param>
        /// <param name="e">
        /// Arguments.
        /// </param>
        public async void HandleCloseClicked(object sender, EventArgs e)
        {
            // The binding context must be a SpanCalibrationViewModel.
            var vm = BindingContext as SpanCalibrationViewModel;
            // Closing is ignored while the view model is busy.
            if (vm.IsBusy) return;

            // An unfinished calibration is reset before leaving the wizard.
            if (!vm.IsSuccessfullySpanCalibrated)
            {
                await vm.ResetCalibration();
            }

            // The flag is set before the modal page is popped.
            vm.IsExitingWizard = true;

            await Navigation.PopModalAsync();
        }
    }
}
