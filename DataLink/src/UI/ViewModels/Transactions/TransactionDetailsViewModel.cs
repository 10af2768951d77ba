using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataLink.Cloud.MiHubLivestock;
using DataLink.Hardware.Scales.DataModel;

namespace DataLink.UI.ViewModels.Transactions
{
    /// <summary>
    /// A transaction's details page: what was sent, the integrator's answer and the animals; the
    /// transaction can be deleted from the phone.
    /// </summary>
    public class TransactionDetailsViewModel : TransactionCellViewModel
    {
        readonly Func<Task> _deleted;

        /// <param name="deleted">Run after the transaction is deleted (the page closes itself).</param>
        public TransactionDetailsViewModel(AnimalTransferModelUpload upload, Func<Task> deleted) : base(upload)
        {
            _deleted = deleted;
        }

        /// <summary>
        /// The animals' ids, each followed by the integrator's error for it, if any.
        /// </summary>
        public List<string> CellsData => (Upload.Model?.ExternalAnimalIds ?? new List<string>())
            .Select(id => Upload.Response?.AnimalErrors != null && Upload.Response.AnimalErrors.TryGetValue(id, out var error) ? $"{id}: {error}" : id)
            .ToList();

        public string Error => HasErrors ? Status : null;

        public int RowsFailedCount => Upload.Response?.AnimalErrors?.Count ?? 0;

        public bool ShowRowsFailed => RowsFailedCount > 0;

        public string RowsFailed => RowsFailedCount == 1 ? Translations.Translations.SessionDetailsViewModelOneRowFailed
            : string.Format(Translations.Translations.SessionDetailsViewModelRowsFailed, RowsFailedCount);

        public string TransactionNameTitle => Upload.Model?.AnimalMovementTypeReadable;

        public string TransactionInfo => Upload.Model?.MovementDate == null
            ? TransactionNameTitle
            : $"{TransactionNameTitle}, {Upload.Model.MovementDate.Value.ToString(Constants.DateFormat, System.Globalization.CultureInfo.InvariantCulture)}";

        public NaitRequest NaitRequest => Upload.Model?.JsonPayload as NaitRequest;

        public NlisRequest NlisRequest => Upload.Model?.JsonPayload as NlisRequest;

        public string WaybillTitle => "Waybill";

        public string DescriptionTitle => "Description";

        public string TransactionDeleteAlertMessage => $"Delete the transaction \"{SessionName}\" from this phone?";

        /// <summary>
        /// Removes the transaction from the phone's store, then runs the deleted action.
        /// </summary>
        public async Task DeleteTransaction()
        {
            await GenericStorage<string, AnimalTransferModelUpload>.SharedInstance.DeleteObjectAsync(Upload.Key);
            if (_deleted != null)
                await _deleted();
        }
    }
}
