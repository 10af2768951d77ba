/*
 * Offers two cells, NLIS settings and NAIT settings, and each one pushes its own settings page.
 */
using DataLink.Services;
using DataLink.UI.Pages.Settings;
using Xamarin.Forms;

namespace DataLink.UI.Pages
{
    /// <summary>
    /// The settings opened from the device pages' gear button: the livestock integrations' settings pages.
    /// </summary>
    public class SettingsPage : ContentPage
    {
        public SettingsPage()
        {
            App.LatestPageConstructor = GetType().Name;
            Title = "Settings";

            var nlis = new TextCell { Text = Translations.Translations.NlisSettingsPageTitle };
            // The application state is fetched at each tap, so the pushed page gets the state as
            // it is then, not as it was when this page was built.
            nlis.Tapped += async (sender, e) => await Navigation.PushAsync(new NlisSettingsPage(ApplicationHelper.GetApplicationState()));
            var nait = new TextCell { Text = "NAIT settings" };
            nait.Tapped += async (sender, e) => await Navigation.PushAsync(new NaitSettingsPage(ApplicationHelper.GetApplicationState()));

            // The Settings intent gives the table the platform's settings style.
            Content = new TableView
            {
                Intent = TableIntent.Settings,
                Root = new TableRoot { new TableSection { nlis, nait } }
            };
        }

        protected override void OnAppearing()
        {
            App.CurrentPageDetails = nameof(SettingsPage);
            base.OnAppearing();
        }
    }
}
