/*
 * Serves the details page from a SessionViewModel. Most text and flags are read straight through
 * from its Processor, while the cells and the statistics are rebuilt by LoadAsync. LoadAsync
 * refreshes the session first, so that the processor state and rows are current. It then raises
 * change notices for the read-through properties, which have no setters of their own.
 * ReUploadAsync resets the stored upload record, requests a network sync and ends by calling
 * LoadAsync again.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DataLink.CrossCutting;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Services;
using DataLink.UI.Helpers;
using Xamarin.Forms;

namespace DataLink.UI.ViewModels.SessionList
{
    /// <summary>
    /// A session's details page: its statistics, upload state and errors, and one cell per animal
    /// row (with that row's upload errors).
    /// </summary>
    public class SessionDetailsViewModel : ObservableObject
    {
        AnimalStatisticsViewModel _animalStatistics;

        public SessionDetailsViewModel(SessionViewModel session)
        {
            SessionViewModel = session;
            // ICommand has no awaitable execute, so the command starts ReUploadAsync and its
            // caller is not told when it finishes.
            UploadCommand = new Command(async () => await ReUploadAsync());
        }

        public SessionViewModel SessionViewModel { get; }

        public string Title => SessionViewModel.SessionName;

        public string StartDate => SessionViewModel.StartDate;

        public string Animals => SessionViewModel.Animals;

        public ObservableCollection<SessionDetailsCellViewModel> Cells { get; } = new ObservableCollection<SessionDetailsCellViewModel>();

        public AnimalStatisticsViewModel AnimalStatistics
        {
            get => _animalStatistics;
            private set => SetProperty(ref _animalStatistics, value);
        }

        /// <summary>
        /// These read-throughs have no backing field. The view learns of new values only from the
        /// notices raised at the end of LoadAsync.
        /// </summary>
        public string StatusText => SessionViewModel.Processor.SessionDetailsText;

        public bool ShowStatus => !string.IsNullOrEmpty(StatusText);

        public bool ShowGeneralError => SessionViewModel.Processor.SessionDetailsShowGeneralError;

        public string ErrorText => SessionViewModel.Processor.SessionErrorDetailsText;

        public bool ShowRowErrors => SessionViewModel.Processor.SessionDetailsShowRowErrors;

        public string RowErrorText => SessionViewModel.Processor.RowErrorString;

        public bool ShowReUploadButton => SessionViewModel.Processor.SessionDetailsShowsReUploadButton;

        public ICommand UploadCommand { get; }

        /// <summary>
        /// Reloads the session and its upload state, then rebuilds the cells.
        /// </summary>
        public async Task LoadAsync()
        {
            await SessionViewModel.RefreshAsync();
            var session = SessionViewModel.Session;
            Cells.Clear();
            if (session?.SessionData != null)
            {
                // Row errors are pairs of row number and message. ToList reads them once, so every
                // row's filter runs over the same list.
                var rowErrors = SessionViewModel.Processor.RowErrors.ToList();
                var rowNumber = 0;
                foreach (var row in session.SessionData.Rows)
                {
                    rowNumber++;
                    // The copy keeps the lambda bound to this row's number. Rows count from 1, so
                    // the third row matches only errors whose first item is 3.
                    var number = rowNumber;
                    Cells.Add(new SessionDetailsCellViewModel(number, session.SessionData.Headers, row,
                        rowErrors.Where(e => e.Item1 == number).Select(e => e.Item2)));
                }
            }
            AnimalStatistics = new AnimalStatisticsViewModel(session);
            foreach (var name in new[] { nameof(Animals), nameof(StatusText), nameof(ShowStatus), nameof(ShowGeneralError), nameof(ErrorText),
                         nameof(ShowRowErrors), nameof(RowErrorText), nameof(ShowReUploadButton) })
                OnPropertyChanged(name);
        }

        /// <summary>
        /// Marks the session to be uploaded again from scratch and asks for a network sync.
        /// </summary>
        public async Task ReUploadAsync()
        {
            var storage = GenericStorage<SessionMeta, SessionUpload>.SharedInstance;
            // When nothing is stored for the session's meta, no flags are reset, but a sync is
            // still requested and the page is still reloaded.
            var upload = await storage.TryLoadObjectAsync(SessionViewModel.Meta);
            if (upload != null)
            {
                upload.SuccessfullyUploadedToLivestock = false;
                upload.ExistsOnLivestock = false;
                upload.LastLivestockUploadException = null;
                upload.MarkedForUpload = true;
                await storage.SaveObjectAsync(upload, true);
            }
            // The sync service may not be registered; the null-conditional call then does nothing.
            BasicDependencyService.Get<IBackgroundNetworkSync>()?.TriggerNetworkSync();
            await LoadAsync();
        }
    }
}
