/*
 * Home page whose skip button stamps a UTC skip date, picks a country id from the device time
 * zone's name, saves the application state and opens the primary tabbed page.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DataLink.UI.ViewModels;
using DataLink.CrossCutting;
using DataLink.Cloud.MiHubLivestock;

namespace DataLink.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : ContentPage
    {
        private HomeViewModel viewModel;

        public HomePage()
        {
            App.LatestPageConstructor = GetType().Name;
            var miHubLivestockService = BasicDependencyService.Get<IMiHubLivestockService>();
            // The same HomeViewModel instance is kept in viewModel and set as BindingContext
            // before InitializeComponent runs.
            BindingContext = viewModel = new HomeViewModel(miHubLivestockService);

            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            App.CurrentPageDetails = nameof(HomePage);
            base.OnAppearing();
        }

        public void OnSkipButtonClicked(object sender, EventArgs e)
        {
            var applicationModel = ((App)Application.Current).GetApplicationState();
            // Stored in UTC, not local time.
            applicationModel.LastSkipDate = DateTime.UtcNow;

            var timeZoneInfo = TimeZoneInfo.Local;

            // Prefixes are checked in order and the first match wins; NZ tests StandardName while
            // the others test DisplayName. With no match, CountryId keeps whatever the loaded
            // state already held.
            if (timeZoneInfo.StandardName.StartsWith("NZ"))
            {
                applicationModel.CountryId = 150;
            }
            else if (timeZoneInfo.DisplayName.StartsWith("Australia"))
            {
                applicationModel.CountryId = 11;
            }
            else if (timeZoneInfo.DisplayName.StartsWith("Montevideo"))
            {
                applicationModel.CountryId = 206;
            }

            ((App)Application.Current).SaveApplicationState(applicationModel);
            ((App)Application.Current).ShowPrimaryTabbedPage();
        }

        /// <summary>
        /// Adds nothing beyond the base behaviour.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
