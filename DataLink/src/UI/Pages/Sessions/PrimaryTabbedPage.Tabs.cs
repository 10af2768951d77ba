using DataLink.UI.Pages.Sessions;
using DataLink.UI.Pages.Transactions;
using Xamarin.Forms;

namespace DataLink.UI.Pages
{
    public partial class PrimaryTabbedPage
    {
        /// <summary>
        /// The sessions and transactions tabs, after the devices tab.
        /// </summary>
        partial void AddTabs()
        {
            Children.Add(new NavigationPage(new SessionListPage()) { Title = "Sessions" });
            Children.Add(new NavigationPage(new TransactionsPage()) { Title = "Transactions" });
        }
    }
}
