/*
 * Shows one session as a list row that keeps itself current. The constructor starts with a
 * progress processor built from the session's meta and status alone, so the row has text before
 * anything is loaded. After that, each change of the report's status, or of the synchroniser's
 * per-device upload map, runs RefreshAsync. RefreshAsync reloads the upload and farm allocation
 * from storage, replaces Processor, recounts the animals and raises change notices for the
 * properties derived from them.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using DataLink.Cloud.MiHubLivestock;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.ScaleSync;
using DataLink.Services;
using DataLink.Services.Extensions;
using DataLink.UI.Helpers;

namespace DataLink.UI.ViewModels
{
    /// <summary>
    /// One row of a session list (<see cref="Views.SessionListViewCell"/>): the session's name, date
    /// and animal count, and its download and upload progress as <see cref="SessionUploadProgressProcessor"/>
    /// words it from the stored upload, the farm allocation and the login.
    /// </summary>
    public class SessionViewModel : ObservableObject
    {
        /// <summary>
        /// May be null; the row then only follows the report's status and never watches the upload
        /// map.
        /// </summary>
        readonly ICloudSynchroniser _cloudSynchroniser;
        /// <summary>
        /// Only read for its login validity; a null service counts as an invalid login.
        /// </summary>
        readonly IMiHubLivestockService _livestockService;
        bool _animalCountLoaded;
        string _animals;
        bool _multiSelectMode;
        bool _selected;

        public SessionViewModel(SessionSynchronisationProgressReport report, ICloudSynchroniser cloudSynchroniser, IMiHubLivestockService livestockService)
        {
            Report = report;
            _cloudSynchroniser = cloudSynchroniser;
            _livestockService = livestockService;
            // No upload, no allocation, no login and no farm list yet, so Progress and the error
            // flags have a value before the first RefreshAsync replaces this processor.
            Processor = new SessionUploadProgressProcessor(Meta, Status, null, null, false, null);
            // Each status change rereads storage from scratch; the sender and event data are
            // ignored.
            Report.Status.PropertyChanged += async (s, e) => await RefreshAsync();
            if (_cloudSynchroniser != null)
                _cloudSynchroniser.UploadsPerDeviceMacAddress.PropertyChanged += async (s, e) => await RefreshAsync();
        }

        public SessionSynchronisationProgressReport Report { get; }

        public SessionMeta Meta => Report.Meta;

        public SessionSynchronisationStatus Status => Report.Status.Value;

        /// <summary>
        /// The stored session, once <see cref="RefreshAsync"/> has loaded it (null before, or when
        /// it is not downloaded).
        /// </summary>
        public Session Session { get; private set; }

        public SessionUpload Upload { get; private set; }

        public SessionUploadProgressProcessor Processor { get; private set; }

        public string SessionName => Meta.FileName;

        public string StartDate => Meta.StartTimestamp.ToString(Constants.DateFormat, CultureInfo.InvariantCulture);

        public bool AnimalCountLoaded
        {
            get => _animalCountLoaded;
            private set => SetProperty(ref _animalCountLoaded, value);
        }

        /// <summary>
        /// "1 record" or "n records": the animals of a downloaded session (a group row counts its
        /// animals), else the scale's record count.
        /// </summary>
        public string Animals
        {
            get => _animals;
            private set => SetProperty(ref _animals, value);
        }

        public string Progress => Processor.SessionRowText;

        public bool HasProgress => !string.IsNullOrEmpty(Progress);

        public bool TextShouldBeBlue => !Processor.SessionRowShowRedTriangle;

        /// <summary>
        /// Before the first refresh Upload is null, so only a running scale download counts as
        /// busy.
        /// </summary>
        public bool OperationInProgress => Status == SessionSynchronisationStatus.DownloadInProgress || (Upload?.UploadInProgress ?? false);

        public bool ShowsSingleError => Processor.SessionRowShowRedTriangle;

        public int ErrorCount => Processor.SessionRowShowsNumberInRedCircle;

        /// <summary>
        /// The numbered red circle is shown only when the red triangle is not, so the two badges
        /// never show together.
        /// </summary>
        public bool ShowsMultipleErrors => !ShowsSingleError && ErrorCount > 0;

        public bool HasErrors => ShowsSingleError || ShowsMultipleErrors;

        public bool MultiSelectMode
        {
            get => _multiSelectMode;
            set => SetProperty(ref _multiSelectMode, value);
        }

        public bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }

        /// <summary>
        /// Reads the session, its upload record and farm allocation from storage and words the row
        /// anew.
        /// </summary>
        public async Task RefreshAsync()
        {
            // A null result is handled as "no upload" by the null checks below and in
            // OperationInProgress.
            Upload = await GenericStorage<SessionMeta, SessionUpload>.SharedInstance.TryLoadObjectAsync(Meta);
            var allocation = await GenericStorage<SessionMeta, SessionFarmAllocation>.SharedInstance.TryLoadObjectAsync(Meta);
            // The farm falls back in order: stored allocation, then the upload's farm, then the
            // application's default farm. For example, with no stored allocation, an upload for
            // farm F1 and a default of F2, the row uses F1.
            if (allocation == null && Upload?.FarmId != null)
                allocation = new SessionFarmAllocation { Meta = Meta, FarmId = Upload.FarmId };
            var application = ApplicationHelper.GetApplicationState();
            if (allocation == null && application?.DefaultFarmId != null)
                allocation = new SessionFarmAllocation { Meta = Meta, FarmId = application.DefaultFarmId };

            // A null service gives a false login, and missing application state gives an empty
            // farm list rather than null.
            Processor = new SessionUploadProgressProcessor(Meta, Status, Upload, allocation,
                _livestockService?.LoginCredentialsValid ?? false, application?.Farms ?? new List<(string, int, string)>());

            // The scale's record count is used unless the session is downloaded and loads.
            var count = Meta.NumberOfRecords;
            if (Status == SessionSynchronisationStatus.Downloaded)
            {
                Session = await Report.GetSession();
                if (Session != null)
                    count = Session.GetTotalAnimalCount();
            }
            // Only a count of exactly 1 uses the singular text; 0 and every other count go through
            // the format string.
            Animals = count == 1 ? Translations.Translations.SessionViewModelOneRecord : string.Format(Translations.Translations.SessionViewModelRecordds, count);
            AnimalCountLoaded = true;

            // These getters read Processor, Upload and Status and have no setters, so the refresh
            // has to raise their notices by name for bound views to update.
            foreach (var name in new[] { nameof(Progress), nameof(HasProgress), nameof(TextShouldBeBlue), nameof(OperationInProgress),
                         nameof(ShowsSingleError), nameof(ErrorCount), nameof(ShowsMultipleErrors), nameof(HasErrors) })
                OnPropertyChanged(name);
        }
    }
}
