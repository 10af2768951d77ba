using Xamarin.Forms;

namespace DataLink.UI.Pages.AnimalMovementIntegrations
{
    /// <summary>
    /// The page an NLIS movement is created on; the NLIS settings page behaves differently when it
    /// was opened from it. The movement form itself is not part of this code.
    /// </summary>
    public class CreateNlisMovementPage : ContentPage
    {
        public CreateNlisMovementPage()
        {
            App.LatestPageConstructor = GetType().Name;
            Title = "NLIS movement";
        }

        protected override void OnAppearing()
        {
            App.CurrentPageDetails = nameof(CreateNlisMovementPage);
            base.OnAppearing();
        }
    }
}
