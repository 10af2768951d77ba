using Xamarin.Forms;

namespace DataLink.UI.Pages
{
    /// <summary>
    /// The settings opened from the device pages' gear button. Its contents come with the
    /// settings work; until then it is an empty page with its title.
    /// </summary>
    public class SettingsPage : ContentPage
    {
        public SettingsPage()
        {
            App.LatestPageConstructor = GetType().Name;
            Title = "Settings";
        }

        protected override void OnAppearing()
        {
            App.CurrentPageDetails = nameof(SettingsPage);
            base.OnAppearing();
        }
    }
}
