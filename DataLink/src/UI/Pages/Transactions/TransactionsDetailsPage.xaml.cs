/*
 * Shows a transaction's details bound to the injected view model, and lets a toolbar item delete
 * the transaction after the user confirms.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DataLink.UI.ViewModels.Transactions;

namespace DataLink.UI.Pages.Transactions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransactionsDetailsPage : ContentPage
    {
        private TransactionDetailsViewModel _ViewModel { get; }

        public TransactionsDetailsPage(TransactionDetailsViewModel viewModel)
        {
            InitializeComponent();
            _ViewModel = viewModel;
            BindingContext = _ViewModel;
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            var result = await DisplayAlert("Delete", _ViewModel.TransactionDeleteAlertMessage, "Ok", "Cancel");

            // DisplayAlert returns true only when the user taps Ok, so Cancel leaves the
            // transaction untouched.
            if (result)
            {
                await _ViewModel.DeleteTransaction();
            }
        }
    }
}
