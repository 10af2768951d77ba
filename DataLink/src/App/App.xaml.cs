using System.Globalization;
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.DataLinkLogic;
using DataLink.Services;
using DataLink.UI.Pages;
using DataLink.UI.TranslationsCode;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink
{
    /// <summary>
    /// The Forms application: picks the cloud environment from the saved state, then opens the
    /// main tabs for a returning user (valid stored login or a recorded skip), else the welcome
    /// page; the main tabs follow once the user logs in, signs up or skips.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// The name of the page whose constructor ran last; crash reports read it.
        /// </summary>
        public static string LatestPageConstructor { get; set; }

        /// <summary>
        /// The page that appeared last.
        /// </summary>
        public static string CurrentPageDetails { get; set; }

        /// <summary>
        /// True between OnSleep and OnResume.
        /// </summary>
        public static bool IsInBackground { get; private set; }

        /// <summary>
        /// Set by the platform once Forms.Init has run.
        /// </summary>
        public static bool IsXamarinFormsInitialised { get; set; }

        public App()
        {
            InitializeComponent();

            var localize = BasicDependencyService.Get<ILocalize>();
            if (localize != null)
            {
                var cultureInfo = localize.GetCurrentCultureInfo();
                UI.Translations.Translations.Culture = cultureInfo;
                UI.Translations.ExternalExport.Culture = cultureInfo;
                localize.SetLocale(cultureInfo);
            }

            var state = GetApplicationState();
            Constants.SetEnvironment_Raw(Constants.Environments[state.Environment]);
            BasicDependencyService.Get<IEnvironment>()?.SetupMobileEnvironment();

            if (BasicDependencyService.Get<IMiHubLivestockService>()?.LoginCredentialsValid == true || state.LastSkipDate.HasValue)
            {
                ShowPrimaryTabbedPage();
            }
            else
            {
                MainPage = new NavigationPage(new HomePage());
            }
        }

        public ApplicationModel GetApplicationState()
        {
            return ApplicationHelper.GetApplicationState();
        }

        public void SaveApplicationState(ApplicationModel state)
        {
            BasicDependencyService.Get<IApplicationModelRetrieval>().SaveApplicationState(state);
        }

        /// <summary>
        /// Replaces the welcome pages with the main tabs.
        /// </summary>
        public void ShowPrimaryTabbedPage()
        {
            MainPage = new PrimaryTabbedPage();
        }

        protected override void OnSleep()
        {
            IsInBackground = true;
        }

        protected override void OnResume()
        {
            IsInBackground = false;
        }

        /// <summary>
        /// Names the calendars that cultures such as th-TH need, so a linker keeps them.
        /// </summary>
        public static void LinkerPleaseIncludeCalendars()
        {
            new ThaiBuddhistCalendar();
            new HijriCalendar();
            new UmAlQuraCalendar();
            new PersianCalendar();
        }
    }
}
