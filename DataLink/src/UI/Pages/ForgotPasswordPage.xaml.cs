/*
 * Shows a password-reset page whose view model gets a cloud service and a callback that raises an
 * OK dialog; both the navigate button and the hardware back key pop the page without animation.
 */
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.UI.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DataLink.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgotPasswordPage : ContentPage
    {
        public ForgotPasswordPage()
        {
            // Assigned before InitializeComponent, so the name is recorded even if layout loading
            // throws.
            App.LatestPageConstructor = GetType().Name;
            InitializeComponent();

            BindingContext = new ForgotPasswordViewModel(
                BasicDependencyService.Get<IMiHubLivestockService>(),
                new Action<string, string>((title, text) => DisplayAlert(title, text, Translations.Translations.OK)));
        }

        public async void OnNavigateButtonClicked(object o, EventArgs e)
        {
            await Navigation.PopAsync(false);
        }

        protected override bool OnBackButtonPressed()
        {
            Navigation.PopAsync(false);
            // Returning true stops the default back handling from popping a second time.
            return true;
        }

        protected override void OnAppearing()
        {
            App.CurrentPageDetails = nameof(ForgotPasswordPage);
            base.OnAppearing();
        }
    }
}
