/*
 * An NLIS settings page that binds to a view model built from the application model and gives that
 * view model a version checker from the dependency service. The constructor hides the back button,
 * and OnAppearing shows it again unless the navigation root is a movement-creation page. The page
 * watches the view model so that once a request ends while the user is signed in, it stops
 * listening and returns to the root page.
 */
using DataLink.CrossCutting;
using DataLink.DataLinkLogic;
using DataLink.UI.Translations;
using DataLink.UI.ViewModels.Settings;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Pages.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NlisSettingsPage : ContentPage
    {
        private readonly NlisSettingsViewModel _viewModel;

        public NlisSettingsPage(ApplicationModel applicationModel)
        {
            App.LatestPageConstructor = GetType().Name;

            BindingContext = _viewModel = new NlisSettingsViewModel(applicationModel);
            _viewModel.VersionChecker = BasicDependencyService.Get<IVersionCheck>();

            InitializeComponent();

            _viewModel.PropertyChanged += ViewModel_PropertyChanged;

            NavigationPage.SetHasBackButton(this, false);
        }

        protected override void OnAppearing()
        {
            App.CurrentPageDetails = nameof(NlisSettingsPage);
            base.OnAppearing();

            // NavigationStack[0] is the root page, so when the page is opened from an NLIS or NAIT
            // movement page, the constructor's hidden back button and the toolbar items are kept.
            if (Navigation.NavigationStack[0].GetType() != typeof(Pages.AnimalMovementIntegrations.CreateNlisMovementPage) &&
                Navigation.NavigationStack[0].GetType() != typeof(Pages.AnimalMovementIntegrations.CreateNaitMovementPage))
            {
                NavigationPage.SetHasBackButton(this, true);
                ToolbarItems.Clear();
            }
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // This matches only the change of RequestInProgress to false while signed in, for
            // example when a sign-in request has just completed.
            if (!_viewModel.RequestInProgress &&
                e.PropertyName == nameof(_viewModel.RequestInProgress) &&
                _viewModel.IsSignedIn)
            {
                // The handler unsubscribes before navigating, so later property changes cannot
                // queue a second PopToRootAsync.
                _viewModel.PropertyChanged -= ViewModel_PropertyChanged;

                // Navigation is posted to the main thread because the property change may be
                // raised from another thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    Navigation.PopToRootAsync();
                });
            }
        }

        private async void Handle_Clicked(object sender, System.EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

        public async Task SendFeedbackClicked()
        {
            await DisplayAlert(Translations.Translations.NlisSessingsPageDatalink, Translations.Translations.NlisSettingsPageThanks, Translations.Translations.OK);
        }

        protected override bool OnBackButtonPressed()
        {
            // Any() keeps the root-page index from running on an empty stack.
            if (Navigation.NavigationStack.Any() && Navigation.NavigationStack[0].GetType() == typeof(Pages.AnimalMovementIntegrations.CreateNlisMovementPage))
            {
                // With an invalid PIC, credentials or email, the modal is closed and true is
                // returned, so the base back handling does not run.
                if (!_viewModel.UsersPICNumberValid || !_viewModel.IsCredentialsValid || !_viewModel.EmailValid)
                {
                    Navigation.PopModalAsync();
                    return true;
                }
            }

            return base.OnBackButtonPressed();
        }
    }
}
