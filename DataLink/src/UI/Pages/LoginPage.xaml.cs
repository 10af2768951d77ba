/*
 * Shows the XAML login form with a view model that is handed three callbacks: an alert with an OK
 * button, switching the app to the main tabbed page after sign-in, and pushing the forgot-password
 * page.
 */
using System;
using DataLink.Cloud.MiHubLivestock;
using DataLink.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        public LoginPage(IMiHubLivestockService livestockService)
        {
            App.LatestPageConstructor = GetType().Name;
            InitializeComponent();

            BindingContext = new LoginViewModel(livestockService,
                (title, text) => DisplayAlert(title, text, Translations.Translations.OK),
                () => ((App)Application.Current).ShowPrimaryTabbedPage(),
                () => Navigation.PushAsync(new ForgotPasswordPage()));
        }

        /// <summary>
        /// Wired from the XAML; it goes back to the page beneath, with no animation.
        /// </summary>
        public async void OnNavigateButtonClicked(object o, EventArgs e)
        {
            await Navigation.PopAsync(false);
        }

        protected override void OnAppearing()
        {
            App.CurrentPageDetails = nameof(LoginPage);
            base.OnAppearing();
        }
    }
}
