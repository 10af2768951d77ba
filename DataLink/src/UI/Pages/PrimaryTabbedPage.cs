using Xamarin.Forms;

namespace DataLink.UI.Pages
{
    /// <summary>
    /// The main tabs shown after the welcome pages; each tab is a navigation stack of its own.
    /// </summary>
    public partial class PrimaryTabbedPage : TabbedPage
    {
        public PrimaryTabbedPage()
        {
            App.LatestPageConstructor = GetType().Name;
            Children.Add(new NavigationPage(new SetupDevicesPage()) { Title = "Devices" });
            AddTabs();
        }

        /// <summary>
        /// The pages of the tabs (devices, sessions, transactions, settings) are added by the
        /// parts that build them.
        /// </summary>
        partial void AddTabs();

        protected override void OnAppearing()
        {
            App.CurrentPageDetails = nameof(PrimaryTabbedPage);
            base.OnAppearing();
        }
    }
}
