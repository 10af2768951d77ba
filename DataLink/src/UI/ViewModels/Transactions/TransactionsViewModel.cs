/*
 * Reads every stored movement upload from the shared store and rebuilds the list as one cell view
 * model per upload, newest first by CreatedAt.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using DataLink.Cloud.MiHubLivestock;
using DataLink.Hardware.Scales.DataModel;
using DataLink.UI.Helpers;

namespace DataLink.UI.ViewModels.Transactions
{
    /// <summary>
    /// The animal movements kept on the phone, newest first.
    /// </summary>
    public class TransactionsViewModel : ObservableObject
    {
        public ObservableCollection<TransactionCellViewModel> Transactions { get; } = new ObservableCollection<TransactionCellViewModel>();

        public async Task LoadAsync()
        {
            var storage = GenericStorage<string, AnimalTransferModelUpload>.SharedInstance;
            var uploads = await storage.LoadObjectsAsync(await storage.GetPrimaryKeysForAllStoredObjectsAsync());
            // Cleared only after both awaits, so the old rows stay on screen while loading and a
            // repeated call replaces the rows instead of appending to them.
            Transactions.Clear();
            foreach (var upload in uploads.Where(u => u != null).OrderByDescending(u => u.CreatedAt))
                Transactions.Add(new TransactionCellViewModel(upload));
        }
    }
}
