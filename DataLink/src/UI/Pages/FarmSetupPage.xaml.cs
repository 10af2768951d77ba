/*
 * Shows the farm setup screen: it builds a view model from the hub service, a version check and
 * two callbacks, one for alerts and one to open the primary tabbed page, then reloads that view
 * model each time the page appears.
 */
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DataLink.UI.Translations;

namespace DataLink.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FarmSetupPage : ContentPage
    {
        #region Fields

        private FarmSetupViewModel viewModel;

        #endregion

        #region Constructor

        public FarmSetupPage()
        {
            App.LatestPageConstructor = GetType().Name;

            var miHub = BasicDependencyService.Get<IMiHubLivestockService>();
            // The view model is the binding context before InitializeComponent runs, so XAML
            // bindings resolve against it once loaded.
            BindingContext = viewModel = new FarmSetupViewModel(miHub, (title, text) => DisplayAlert(title, text, Translations.Translations.OK),
                                                                () => ((App)Application.Current).ShowPrimaryTabbedPage(), BasicDependencyService.Get<IVersionCheck>());

            InitializeComponent();
        }

        #endregion

        #region Overrides

        protected override async void OnAppearing()
        {
            App.CurrentPageDetails = "FarmSetupPage";

            base.OnAppearing();
            // This runs on every appearance, not only the first.
            await viewModel.LoadAsync();
        }

        #endregion
    }
}
