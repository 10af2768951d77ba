/*
 * Works out, once in its constructor, everything a session row and its details view display, from
 * the sync status, upload record, farm allocation, login validity and farm list. Every display
 * property has a private setter and nothing recomputes it, so changed inputs need a new instance.
 * Upload errors that carry a Row value count as row-level errors and are expanded into (row
 * number, description) pairs. Errors with an empty Row count as general errors and feed the
 * general error text.
 */
using System.Collections.Generic;
using DataLink.Hardware.ScaleSync;
using DataLink.Hardware.Scales.DataModel;
using DataLink.UI.Translations;
using System.Linq;

namespace DataLink.Services
{
    public class SessionUploadProgressProcessor
    {

        private ExceptionWrapper _error;
        private SessionUpload _upload;
        private IEnumerable<(int, string)> _rowErrors;
        private int _rowErrorsCount;

        /// <summary>
        /// False when there is no upload record.
        /// </summary>
        public bool UploadSuccessful => _upload?.SuccessfullyUploadedToLivestock ?? false;

        public SessionUploadProgressProcessor(SessionMeta meta, SessionSynchronisationStatus status, SessionUpload upload, SessionFarmAllocation farmAllocation, bool loginCredentialsValid, List<(string, int, string)> farms)
        {
            _error = upload?.LastLivestockUploadException;

            // Each error whose Row holds a comma-separated list yields one pair per row: Row "3,7"
            // with description "Bad tag" gives (3, "Bad tag") and (7, "Bad tag"). The query is
            // deferred, so int.Parse runs each time RowErrors is enumerated. With no exception or
            // no error list, the result is empty.
            _rowErrors = _error
                ?.UploadErrors
                ?.Where(e => e.Row?.Length > 0)
                .SelectMany(e => e.Row.Split(',')
                .Select(r => (int.Parse(r), e.Description))) ?? new List<(int, string)>();

            // Count() enumerates the deferred query here, so a Row entry that is not a number
            // throws inside the constructor.
            _rowErrorsCount = RowErrors?.Count() ?? 0;

            // Farms are matched on Item2 against the allocated farm id, or -1 with no allocation.
            // No match gives the default tuple, whose Item1 is null, and a null list gives null
            // too.
            var farm = farms?.FirstOrDefault(f => f.Item2 == (farmAllocation?.FarmId ?? -1)).Item1;

            // The triangle shows when the download failed, or when the session is downloaded, the
            // login is valid and the upload is idle, is not on the server, has not succeeded and
            // has a recorded exception.
            SessionRowShowRedTriangle = status == SessionSynchronisationStatus.FailedToDownload ||
                                        (status == SessionSynchronisationStatus.Downloaded &&
                                        loginCredentialsValid && upload != null &&
                                        !upload.UploadInProgress &&
                                        !upload.ExistsOnLivestock &&
                                        !upload.SuccessfullyUploadedToLivestock &&
                                        upload.LastLivestockUploadException != null);

            // The count is non-zero only for an idle upload that is on the server and succeeded
            // but still has errors. For example, three errors, two of them with Row values, give
            // 2.
            SessionRowShowsNumberInRedCircle = upload == null || upload.UploadInProgress || !upload.ExistsOnLivestock
                                               || !upload.SuccessfullyUploadedToLivestock || upload.LastLivestockUploadException == null || upload.LastLivestockUploadException.UploadErrors == null
                ? 0
                : upload.LastLivestockUploadException.UploadErrors.Count(u => !string.IsNullOrEmpty(u.Row));

            // For a status other than Downloaded, the text comes from DownloadStatuses. Downloaded
            // with invalid login gives an empty string. Otherwise the checks run in order: no
            // upload, on server, in progress, succeeded but not on server, no exception, then
            // failed. Each branch names the farm when one was found.
            SessionRowText = status == SessionSynchronisationStatus.Downloaded
                ? loginCredentialsValid
                    ? upload == null 
                        ? string.IsNullOrEmpty(farm) ? Translations.SessionViewModelNoFarmAllocated : string.Format(Translations.SessionViewModelWaitingToUploadToFarm, farm)
                        : upload.ExistsOnLivestock
                            ? !string.IsNullOrEmpty(farm) 
                                ? string.Format(Translations.SessionViewModelUploadedTo, farm)
                                : Translations.SessionViewModelUploaded 
                            : upload.UploadInProgress 
                                ? string.Format(Translations.SessionViewModelUploading, farm) 
                                : upload.SuccessfullyUploadedToLivestock
                                    ? !string.IsNullOrEmpty(farm) ? string.Format(Translations.SessionViewModelDeletedFromFarm, farm) : Translations.SessionViewModelDeletedFromFarm
                                    : upload.LastLivestockUploadException == null
                                    ? !string.IsNullOrEmpty(farm) ? string.Format(Translations.SessionViewModelWaitingToUploadToFarm, farm) : Translations.SessionViewModelNoFarmAllocated
                                    : !string.IsNullOrEmpty(farm) ? string.Format(Translations.SessionViewModelFailedToUploadTo, farm) : Translations.SessionViewModelFailedToUpload
                    : ""
                : DownloadStatuses[status];

            SessionDetailsText = status == SessionSynchronisationStatus.Downloaded
                ? SessionRowText
                : "";

            // The general error is the first error with an empty Row; it is kept only while the
            // triangle is showing.
            SessionErrorDetailsText = upload?.LastLivestockUploadException?.UploadErrors?.FirstOrDefault(u => string.IsNullOrEmpty(u.Row))?.Description ?? "";
            SessionDetailsShowGeneralError = SessionRowShowRedTriangle && !string.IsNullOrEmpty(SessionErrorDetailsText);
            SessionErrorDetailsText = SessionDetailsShowGeneralError ? SessionErrorDetailsText : "";



            // A failed idle upload with both row-level and general errors replaces the text with
            // the generic message and forces the flag on, whatever the triangle decided.
            if (upload != null &&
                !upload.ExistsOnLivestock &&
                !upload.UploadInProgress &&
                !upload.SuccessfullyUploadedToLivestock &&
                upload.LastLivestockUploadException != null &&
                (upload.LastLivestockUploadException.UploadErrors?.Any(u => !string.IsNullOrEmpty(u.Row)) ?? false) &&
                upload.LastLivestockUploadException.UploadErrors.Any(u => string.IsNullOrEmpty(u.Row))
                )
            {
                SessionDetailsShowGeneralError = true;
                SessionErrorDetailsText = Translations.SessionUploadGenericError;
            }

            SessionDetailsShowRowErrors = SessionRowShowsNumberInRedCircle > 0 ||
                                          (SessionRowShowRedTriangle && (upload?.LastLivestockUploadException?.UploadErrors?.Any(u => !string.IsNullOrEmpty(u.Row)) ?? false));

            // Needs valid login, plus either a positive red-circle count or an upload that exists,
            // is idle, is not on the server, has a farm name and comes from a model without
            // "3000". For example, an idle upload with farm "North" and model "X5" shows the
            // button.
            SessionDetailsShowsReUploadButton = loginCredentialsValid && ((upload == null || upload.UploadInProgress || upload.ExistsOnLivestock || string.IsNullOrEmpty(farm) || meta.DeviceModel.Contains("3000")) == false || SessionRowShowsNumberInRedCircle > 0);

        }



        public bool SessionRowShowRedTriangle { get; private set; }
        public int SessionRowShowsNumberInRedCircle { get; private set; }
        public string SessionRowText { get; private set; }

        public string SessionDetailsText { get; private set; }
        public string SessionErrorDetailsText { get; private set; }
        public bool SessionDetailsShowGeneralError { get; private set; }
        public bool SessionDetailsShowRowErrors { get; private set; }
        public bool SessionDetailsShowsReUploadButton { get; private set; }

        public IEnumerable<(int, string)> RowErrors => _rowErrors;

        /// <summary>
        /// One failed row gives the singular text, more than one gives the count-formatted text,
        /// and zero gives null.
        /// </summary>
        public string RowErrorString => _rowErrorsCount == 1 ? Translations.SessionDetailsViewModelOneRowFailed :
                                        _rowErrorsCount > 1 ? string.Format(Translations.SessionDetailsViewModelRowsFailed, _rowErrorsCount) :
                                        null;

        /// <summary>
        /// Maps each listed non-uploaded status to its text, read once when the type initialises.
        /// </summary>
        public static Dictionary<SessionSynchronisationStatus, string> DownloadStatuses = new Dictionary<SessionSynchronisationStatus, string>
        {
            { SessionSynchronisationStatus.Unknown, Translations.SessionViewModelUnknown },
            { SessionSynchronisationStatus.WaitingForDownload, Translations.SessionViewModelWaitingForDownload },
            { SessionSynchronisationStatus.Downloading, Translations.SessionViewModelDownloading },
            { SessionSynchronisationStatus.Downloaded, Translations.SessionViewModelDownloaded },
            { SessionSynchronisationStatus.FailedToDownload, Translations.SessionViewModelFailedToDownload }
        };
    }
}
