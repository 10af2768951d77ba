/*
 * Lists the transactions the view model loads, reloading them each time the tab appears, and opens
 * a tapped transaction's details page.
 */
using DataLink.UI.ViewModels.Transactions;
using DataLink.UI.Views;
using Xamarin.Forms;

namespace DataLink.UI.Pages.Transactions
{
    /// <summary>
    /// The transactions tab: the animal movements sent to NAIT or NLIS; tapping one opens its
    /// <see cref="TransactionsDetailsPage"/>.
    /// </summary>
    public class TransactionsPage : ContentPage
    {
        /// <summary>
        /// Created with the page before the constructor body runs, so it already exists when the
        /// binding context is set.
        /// </summary>
        readonly TransactionsViewModel _viewModel = new TransactionsViewModel();

        public TransactionsPage()
        {
            App.LatestPageConstructor = GetType().Name;
            Title = "Transactions";
            BindingContext = _viewModel;

            var list = new ListView
            {
                HasUnevenRows = true,
                SeparatorVisibility = SeparatorVisibility.None,
                ItemTemplate = new DataTemplate(typeof(TransactionCell))
            };
            list.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(TransactionsViewModel.Transactions));
            list.ItemTapped += async (s, e) =>
            {
                list.SelectedItem = null;
                // The details view model gets the transaction's upload and a callback that pops
                // the details page, which it can use to return here.
                if (e.Item is TransactionCellViewModel transaction)
                    await Navigation.PushAsync(new TransactionsDetailsPage(new TransactionDetailsViewModel(transaction.Upload, () => Navigation.PopAsync())));
            };
            Content = list;
        }

        protected override async void OnAppearing()
        {
            App.CurrentPageDetails = nameof(TransactionsPage);
            base.OnAppearing();
            // Reloading each time the tab appears lets a transaction changed on its details page
            // show its new state.
            await _viewModel.LoadAsync();
        }
    }
}
