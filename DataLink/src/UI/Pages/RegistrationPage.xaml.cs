/*
 * Shows the XAML registration form with a view model that can raise alerts with an OK button, push
 * the farm setup page once registration is done, and use the version check service resolved here.
 */
using System;
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationPage : ContentPage
    {
        public RegistrationPage(IMiHubLivestockService livestockService)
        {
            App.LatestPageConstructor = GetType().Name;

            // The binding context is set before InitializeComponent, so the XAML bindings find the
            // view model as soon as they are built.
            BindingContext = new RegistrationViewModel(livestockService,
                (title, text) => DisplayAlert(title, text, Translations.Translations.OK),
                () => Navigation.PushAsync(new FarmSetupPage()),
                BasicDependencyService.Get<IVersionCheck>());

            InitializeComponent();
        }

        public async void OnNavigateButtonClicked(object o, EventArgs e)
        {
            await Navigation.PopAsync(false);
        }

        protected override void OnAppearing()
        {
            App.CurrentPageDetails = nameof(RegistrationPage);
            base.OnAppearing();
        }
    }
}
