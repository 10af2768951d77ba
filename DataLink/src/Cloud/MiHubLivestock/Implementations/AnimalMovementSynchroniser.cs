/*
 * Runs the retry queue for stored animal movement uploads. Each run loads every stored upload and
 * keeps those that were never answered or were answered with a connection, time-out or
 * unauthorised result, provided they pass the timing rules. It sends each kept upload with the
 * current NAIT or NLIS credentials, saves it back, and passes the attempted uploads to the
 * notification service. One shared instance holds the run state: SyncInProgress blocks a
 * concurrent run, and CancelSynchronisationAsync sets a flag the loop reads between uploads, then
 * waits on a completion source that the run completes when it stops. An unauthorised response
 * stops the run and holds off sends for fifteen minutes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using DataLink.CrossCutting;
using DataLink.Hardware.Helpers;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scales.Helpers;
using DataLink.Hardware.Scales.Interfaces;
using DataLink.Cloud.MiHubLivestock.Interfaces;
using DataLink.Model;
using DataLink.Services;
using Nito.AsyncEx;

namespace DataLink.Cloud.MiHubLivestock.Implementations
{
    public class AnimalMovementSynchroniser : IAnimalMovementSynchroniser
    {
        public static AnimalMovementSynchroniser SharedInstance = new AnimalMovementSynchroniser();
        public const int UploadCooldownSecondsSeed = 30;
        private readonly Lazy<IAnimalMovementNotificationService> _animalMovementNotificationService;

        public ObservableProperty<bool> SyncInProgress { get; set; }
        public ObservableProperty<List<AnimalTransferModelUpload>> UploadsInProgress { get; set; }

        /// <summary>
        /// Returns at once when no run is active; otherwise the request in flight finishes before
        /// the loop sees the flag.
        /// </summary>
        public async Task CancelSynchronisationAsync()
        {
            if (!SyncInProgress.Value) return;
            _cancelled = true;
            await _cancellationSource.Task;
        }
        private static readonly AnimalTransferResult[] SuccessCodes =
        {
            AnimalTransferResult.Success,
            AnimalTransferResult.PartialSuccess
        };

        /*
         * If we don't have the internet or a server error occurs, we need to retry,
         * so we need to know the network failure codes in order to possibly try again later.
         */
        private static readonly AnimalTransferResult[] NetworkFailureCodes =
        {
            AnimalTransferResult.ConnectionIssue,
            AnimalTransferResult.TimeOut,
            AnimalTransferResult.UnAuthorised
        };

        private static readonly AnimalTransferResult[] ContentFailureCodes =
        {
            AnimalTransferResult.Failure
        };

        private AnimalMovementSynchroniser()
        {
            SyncInProgress = new ObservableProperty<bool>(false);
            UploadsInProgress = new ObservableProperty<List<AnimalTransferModelUpload>>(new List<AnimalTransferModelUpload>());
            _animalMovementNotificationService = new Lazy<IAnimalMovementNotificationService>(() => BasicDependencyService.Get<IAnimalMovementNotificationService>());
        }

        protected AnimalMovementSynchroniser(bool isTest) : this() { }

        /// <summary>
        /// Exceptions, including the guards below, are caught, logged through the livestock service
        /// and turned into an empty list; on success the list holds only the uploads sent in this
        /// run.
        /// </summary>
        public async Task<IEnumerable<AnimalTransferModelUpload>> SynchroniseTransfersWithLivestockAsync(IGenericStorage<string, AnimalTransferModelUpload> uploadStorage, IMiHubLivestockService connection)
        {
            // This is set only after the run state has been claimed, so the catch resets that
            // state for this run and never for another run already in progress.
            var syncStarted = false;
            try
            {
                var model = BasicDependencyService.Get<IApplicationModelRetrieval>();

                var app = model.GetApplicationState();

                if (app == null) throw new NullReferenceException("App model is null in SynchroniseTransfersWithLivestockAsync");
                
                var naitSignedIn = IsNaitSignedIn(app);
                var nlisSignedIn = IsNlisSignedIn(app);

                if (IsNotAnimalTransferEnabledUser((DataLinkCountries)app.CountryId, naitSignedIn, nlisSignedIn)) return new List<AnimalTransferModelUpload>();

                // A pending cancel also blocks a new run; the throw is caught below with
                // syncStarted still false, so the active run's state is left alone.
                if (SyncInProgress.Value || _cancelled)
                    throw new InvalidOperationException(CloudSynchroniser.TheSynchronisationIsAlreadyInProgress);

                SyncInProgress.Value = true;
                _cancellationSource = new TaskCompletionSource<bool>();
                syncStarted = true;

                var metas = await uploadStorage.GetPrimaryKeysForAllStoredObjectsAsync();

                // True only when the last unauthorised response came less than fifteen minutes
                // ago; the timestamp starts at DateTime.MinValue, so this is false on the first
                // run.
                _hasFailedUnauthorised = _unauthorisedLastTimestamp.AddMinutes(_uploadRetryMinutes) > DateTime.Now;

                var allUploads = new List<AnimalTransferModelUpload>();
                foreach (var meta in metas)
                {
                    allUploads.Add(await uploadStorage.TryLoadObjectAsync(meta, false));
                }

                /* Exclude null objects from the listing so that backwards compatibility is not broken. 
                 * i.e. Prior to this there were no nulls in this list.
                 */ 
                var uploadsNeedingSync = allUploads.Where(upload => ShouldTryReSynchronise(upload)
                                                                    && upload != null 
                                                                    && (upload.Response == null ||
                                                                        NetworkFailureCodes.Contains(upload.Response
                                                                            .AnimalTransferResult))).ToList();

                UploadsInProgress.Value = uploadsNeedingSync;
                
                var results = new List<AnimalTransferModelUpload>();

                foreach (var upload in uploadsNeedingSync)
                {
                    if (_cancelled)
                    {
                        break;
                    }

                    // A missing credential for this upload's integration ends the whole run, not
                    // just this upload, so later uploads wait for a future run.
                    if ((upload.Model.IntegrationType == IntegrationTypes.NAIT && !naitSignedIn)
                        || upload.Model.IntegrationType == IntegrationTypes.NLIS && !nlisSignedIn)
                    {
                        break;
                    }
                    
                    if (upload.Model.IntegrationType == IntegrationTypes.NAIT)
                    {
                        upload.Model.Password = app.NaitPassword;
                        upload.Model.Username = app.NaitUsername;   
                    }

                    if (upload.Model.IntegrationType == IntegrationTypes.NLIS)
                    {
                        upload.Model.Password = app.NlisPassword;
                        upload.Model.Username = app.NlisUserName;
                    }

                    // The first send restarts the clock for back-off and the 24-hour limit; the
                    // count is raised before sending, so after one attempt NumberOfRetries is 1.
                    if (upload.NumberOfRetries == 0) upload.InitialUploadTimestamp = DateTime.Now;
                    upload.NumberOfRetries += 1;
                    upload.UploadDate = DateTime.UtcNow;
                    // Cleared before sending, so a request that throws leaves Response null, and
                    // the filter above then treats the upload as needing another try.
                    upload.Response = null;
                    upload.Exception = null;
                    upload.Model.IsStaging = Constants.Environment.AnimalMovementStaging;

                    try
                    {
                        upload.Response = await connection.SendIntegrationRequestAsync(upload.Model);
                    }
                    catch (Exception e)
                    {
                        upload.Exception = new ExceptionWrapper(e);
                    }

                    // Saved after every attempt, so the new count and result persist even if a
                    // later upload fails.
                    await uploadStorage.SaveObjectAsync(upload, false);
                    results.Add(upload);

                    // Recomputed for each upload, so a later success clears the flag and resets
                    // the timestamp to DateTime.MinValue.
                    _hasFailedUnauthorised = upload?.Response?.AnimalTransferResult == AnimalTransferResult.UnAuthorised;
                    _unauthorisedLastTimestamp = _hasFailedUnauthorised ? DateTime.Now : DateTime.MinValue;
                    
                    if (_hasFailedUnauthorised)
                    {
                        _cancelled = true;
                        break;
                    }
                }

                UploadsInProgress.Value = new List<AnimalTransferModelUpload>();
                SyncInProgress.Value = false;

                // Clearing the flag lets the next run start, and completing the source releases
                // any waiting CancelSynchronisationAsync caller, including when the run stopped
                // itself on an unauthorised result.
                if (_cancelled)
                {
                    _cancelled = false;
                    _cancellationSource.SetResult(true);
                }
                syncStarted = false;

                _animalMovementNotificationService.Value.NotifyMovementResults(results);
                return results;
            }
            catch (Exception ex)
            {
                if (syncStarted)
                {
                    UploadsInProgress.Value = new List<AnimalTransferModelUpload>();
                    SyncInProgress.Value = false;
                    _cancelled = false;
                    _cancellationSource.TrySetResult(true);
                }
                var mihubService = BasicDependencyService.Get<IMiHubLivestockService>();
                await mihubService.LogExceptionToAuditStorageAsync(ex, null);
                return new List<AnimalTransferModelUpload>();
            }
        }

        /// <summary>
        /// The unauthorised hold, the 24-hour limit and the back-off are checked first. After that,
        /// an upload whose last result was not UnAuthorised, or that has no upload date, is
        /// retried. An unauthorised upload waits fifteen minutes after its last upload date.
        /// </summary>
        private bool ShouldTryReSynchronise(AnimalTransferModelUpload upload)
        {
            if (upload == null) return false;

            if (!(!HasFailedUnauthorisedRecently() && !InitiallyAttemptedHoursAgo(upload, 24)) || !HasPassedRetryCooldownTime(upload)) return false;  // Not retrying timed out uploads
            if (upload.Response?.AnimalTransferResult != AnimalTransferResult.UnAuthorised || !upload.UploadDate.HasValue) return true;  // Retry all animal transfers that are not unauthorised
            return upload.UploadDate.Value.AddMinutes(_uploadRetryMinutes) < DateTime.Now;  // Retry unauthorised tranfers after 15 minutes elapsed
        }

        /// <summary>
        /// Requires at least one send, so an upload that was never sent never expires; for example,
        /// one first sent at 09:00 stops being retried after 09:00 the next day.
        /// </summary>
        private static bool InitiallyAttemptedHoursAgo(AnimalTransferModelUpload upload, int hoursAgo) => upload.NumberOfRetries > 0 && upload.InitialUploadTimestamp.AddHours(hoursAgo) < DateTime.Now;

        private bool HasFailedUnauthorisedRecently() => _hasFailedUnauthorised && _unauthorisedLastTimestamp.AddMinutes(_uploadRetryMinutes) >= DateTime.Now;

        /// <summary>
        /// Other and Uruguay are excluded outright, New Zealand needs NAIT credentials, and
        /// Australia needs an NLIS connection.
        /// </summary>
        private static bool IsNotAnimalTransferEnabledUser(DataLinkCountries userCountry, bool naitSignedIn, bool nlisSignedIn)
        {
            return (userCountry == DataLinkCountries.Other || userCountry == DataLinkCountries.Uruguay) 
                   || (userCountry == DataLinkCountries.NZ && !naitSignedIn) 
                   || (userCountry == DataLinkCountries.Aus && !nlisSignedIn);
        }

        private static bool IsNaitSignedIn(DataLink.DataLinkLogic.ApplicationModel app) => app.CountryId != (int) DataLinkCountries.NZ ? false : !string.IsNullOrWhiteSpace(app?.NaitUsername) && !string.IsNullOrWhiteSpace(app?.NaitPassword); 
        private static bool IsNlisSignedIn(DataLink.DataLinkLogic.ApplicationModel app) => app.CountryId != (int)DataLinkCountries.Aus ? false :ApplicationHelper.IsNlisConnected(app);

        private const int _uploadRetryMinutes = 15;
        private bool _cancelled = false;
        private bool _hasFailedUnauthorised;
        private DateTime _unauthorisedLastTimestamp;

        private TaskCompletionSource<bool> _cancellationSource = new TaskCompletionSource<bool>();

        /// <summary>
        /// The back-off is 30 × 2^(retries − 1) seconds from InitialUploadTimestamp: after 1
        /// attempt the next is allowed at 30 s, after 2 at 60 s, after 3 at 120 s, and zero
        /// attempts passes at once.
        /// </summary>
        private static bool HasPassedRetryCooldownTime(AnimalTransferModelUpload upload)
        {
            if (upload.NumberOfRetries == 0) return true;  // User retry
            var baseRaised2 = Math.Pow(2, upload.NumberOfRetries - 1);  // 2 ^ (retries - 1)
            
            try
            {
                var cooldownTime = upload.InitialUploadTimestamp.AddSeconds(UploadCooldownSecondsSeed * baseRaised2);
                return DateTime.Now > cooldownTime;  // Automatic retry
            }
            catch (ArgumentOutOfRangeException)
            {
                //We have exceeded the maximum/minimum value for datetime.
                //Return false value so no requests are retried.
                return false;
            }
        }
    }
}
