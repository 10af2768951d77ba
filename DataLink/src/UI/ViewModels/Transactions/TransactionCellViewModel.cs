using System.Globalization;
using DataLink.Cloud.MiHubLivestock;
using DataLink.UI.Helpers;

namespace DataLink.UI.ViewModels.Transactions
{
    /// <summary>
    /// One animal movement sent (or waiting to be sent) to NAIT or NLIS, as a row of the
    /// transactions list (<see cref="Views.TransactionCell"/>).
    /// </summary>
    public class TransactionCellViewModel : ObservableObject
    {
        public TransactionCellViewModel(AnimalTransferModelUpload upload)
        {
            Upload = upload;
        }

        public AnimalTransferModelUpload Upload { get; }

        /// <summary>
        /// Waiting until the integrator has answered; a network failure is retried, so it is a
        /// warning; an integrator that refused animals is an error.
        /// </summary>
        public AnimalTransferModelUploadStatus UploadStatus
        {
            get
            {
                if (Upload.Response == null)
                    return Upload.Exception == null ? AnimalTransferModelUploadStatus.AwaitingUpload : AnimalTransferModelUploadStatus.UploadedWithNetworkErrors;
                switch (Upload.Response.AnimalTransferResult)
                {
                    case AnimalTransferResult.Success:
                        return AnimalTransferModelUploadStatus.UploadedSuccessfully;
                    case AnimalTransferResult.PartialSuccess:
                    case AnimalTransferResult.Failure:
                        return AnimalTransferModelUploadStatus.UploadedWithIntegratorErrors;
                    default:
                        return AnimalTransferModelUploadStatus.UploadedWithNetworkErrors;
                }
            }
        }

        public string SessionName => Upload.Session?.Meta?.FileName ?? Upload.Model?.AnimalMovementTypeReadable;

        public bool HasSentOn => Upload.UploadDate.HasValue;

        public string SentOn => Upload.UploadDate?.ToString(Constants.DateFormat + " HH:mm", CultureInfo.InvariantCulture) ?? "";

        public int NumberOfRecords => Upload.Model?.ExternalAnimalIds?.Count ?? 0;

        public string Status => Upload.Response?.Message ?? Upload.Exception?.Message;

        public bool ShowStatus => !string.IsNullOrEmpty(Status);

        public bool IsSuccess => UploadStatus == AnimalTransferModelUploadStatus.UploadedSuccessfully;

        public bool InProgress => UploadStatus == AnimalTransferModelUploadStatus.AwaitingUpload;

        public bool HasWarnings => UploadStatus == AnimalTransferModelUploadStatus.UploadedWithNetworkErrors;

        public bool HasErrors => UploadStatus == AnimalTransferModelUploadStatus.UploadedWithIntegratorErrors;
    }
}
