/*
 * Turns the uploads from a finished animal movement sync into local notifications. Each upload
 * whose response reports success, partial success or failure yields one notification, prefixed
 * with NLIS or NAIT by the user's country. Nothing is sent unless the app is in the background and
 * the country is Australia or New Zealand. The application model is read once in the constructor,
 * so the country used is the one present when the service was created.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataLink.CrossCutting;
using DataLink.DataLinkLogic;
using DataLink.Model;
using DataLink.Services;


namespace DataLink.Cloud.MiHubLivestock.Implementations
{
    public class AnimalMovementNotificationService : Interfaces.IAnimalMovementNotificationService
    {
        public const string NzAnimalMovementProvider = "NAIT";
        public const string AusAnimalMovementProvider = "NLIS";
        public const string AppIdentifier = "DataLink";
        
        public const string SuccessfulResultNotificationText = "transaction successful";
        public const string FailedResultNotificationText = "transaction failed";
        public const string PartialSuccessResultNotificationText = "transaction partial success {0} animal(s) failed";

        public AnimalMovementNotificationService()
        {
            this._notificationService = BasicDependencyService.Get<INotificationService>();
            var applicationModelRetrieval = BasicDependencyService.Get<IApplicationModelRetrieval>();
            _applicationModel = applicationModelRetrieval.GetApplicationState();
        }

        public void NotifyMovementResults(List<AnimalTransferModelUpload> results)
        {
            // This runs before any check, so in staging the calling thread blocks for three
            // seconds even when nothing will be sent.
            DelayNotificationForStaging();
            
            if (!(results.Any() && IsNotifiableClient()) || !App.IsInBackground) return;

            var notificationTexts = CreateNotificationsText(results);

            // The texts are produced lazily by the query and sent in parallel, so the
            // notifications need not arrive in upload order.
            Parallel.ForEach(notificationTexts, text => this._notificationService.SendLocalNotification(AppIdentifier, text));
        }

        private IEnumerable<string> CreateNotificationsText(List<AnimalTransferModelUpload> results)
        {
            // Other countries map to an empty prefix, although the client check above already
            // keeps them from reaching this point.
            var provider = _applicationModel.CountryId switch
            {
                (int) DataLinkCountries.Aus => AusAnimalMovementProvider,
                (int) DataLinkCountries.NZ => NzAnimalMovementProvider,
                _ => string.Empty
            };

            return
                from result in results
                where result.Response != null && IsNotifiableResponse(result.Response.AnimalTransferResult)
                select $"{provider} {DetermineNotificationText(result.Response)}";
        }

        private string DetermineNotificationText(AnimalTransferResponse response)
        {
            if (response.AnimalTransferResult == AnimalTransferResult.Success) return SuccessfulResultNotificationText;
            if (response.AnimalTransferResult == AnimalTransferResult.Failure) return FailedResultNotificationText;
            if (response.AnimalTransferResult == AnimalTransferResult.PartialSuccess)
                return string.Format(PartialSuccessResultNotificationText, response.AnimalErrors.Count);
            return string.Empty;
        }

        
        private readonly INotificationService _notificationService;
        private readonly ApplicationModel _applicationModel;

        private bool IsNotifiableClient()
        {
            var client = (DataLinkCountries)_applicationModel.CountryId;
            return client == DataLinkCountries.NZ || client == DataLinkCountries.Aus;
        }

        private bool IsNotifiableResponse(AnimalTransferResult result)
        {
            return result == AnimalTransferResult.Success || result == AnimalTransferResult.PartialSuccess ||
                   result == AnimalTransferResult.Failure;
        }

        private void DelayNotificationForStaging()
        {
            // Our balances taking so long to update that we notify the user before animal transfers do from staging.
            // This is a (potentially temporary) hack to get around that and not annoy users with premature animal transfer notifications.
            if (Constants.Environment.AnimalMovementStaging) Task.Delay(3000).Wait();
        }
    }
}
