/*
 * Runs the intro step of span calibration and shares one SpanCalibrationViewModel with the pages
 * it opens. The view model's ClosePageAsync is rewired so that closing pops just this page, or,
 * once the modal flow starts, the modal stack and then this page. After a successful calibration,
 * reappearing opens the completion page.
 */
using System;
using System.Threading.Tasks;
using DataLink.UI.ViewModels.SessionRecording;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Pages.SessionRecording.SpanCalibration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpanCalibrationIntro : ContentPage
    {
        private readonly SpanCalibrationViewModel spanCalibrationViewModel;

        public SpanCalibrationIntro(SpanCalibrationViewModel viewModel)
        {
            BindingContext = spanCalibrationViewModel = viewModel;
            InitializeComponent();

            // Until the modal flow starts, closing from the view model pops only this page.
            viewModel.ClosePageAsync = async () => { await Navigation.PopAsync(); };
        }

        private async void BlueButton_Clicked()
        {
            if (spanCalibrationViewModel.IsBusy) return;

            try
            {
                IsBusy = true;

                // Only a true result opens the modal flow; false leaves this page as it is.
                if (await spanCalibrationViewModel.PrepareForSpanCal())
                {
                    var navigationPage = new NavigationPage(new SpanCalibrationOne(spanCalibrationViewModel))
                    {
                        BarTextColor = Color.White
                    };

                    spanCalibrationViewModel.ClosePageAsync = async () =>
                    {
                        // The modal goes first so that PopAsync then removes this page from the
                        // stack underneath.
                        await Navigation.PopModalAsync();
                        await Navigation.PopAsync();
                    };

                    await Navigation.PushModalAsync(navigationPage);
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async void Reset_Clicked()
        {
            await spanCalibrationViewModel.ResetCalibration();
        }

        protected override void OnAppearing()
        {
            if (spanCalibrationViewModel.IsSuccessfullySpanCalibrated)
            {
                // Clearing the flag first stops a later reappearance from pushing the completion
                // page again.
                spanCalibrationViewModel.IsSuccessfullySpanCalibrated = false;
                Navigation.PushAsync(new SpanCalibrationComplete(spanCalibrationViewModel));
            }

            base.OnAppearing();
        }

        private async Task Close()
        {
            await Navigation.PopAsync();
        }
    }
}
