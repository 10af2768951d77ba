/*
 * Builds a plain-text file of a weigh session's EIDs and hands it, with a short message, to the
 * IShare service that BasicDependencyService supplies. The page binds the counts and the truck
 * number entry. The TruckNumber setter raises change notices for TruckNumberValid and IsFormValid,
 * and IsFormValid gates the share command. ShareSnigFileAsync builds the file through
 * CreateSnigFile, awaits the share, then calls PopModalAction. The _isSharing flag turns away a
 * second share while the first is still running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using DataLink.CrossCutting;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Services;
using DataLink.UI.Helpers;
using Xamarin.Forms;

namespace DataLink.UI.ViewModels
{
    /// <summary>
    /// A SNIG (Uruguay) movement of a weigh session's animals: a text file of their EIDs, one per
    /// line, shared through the platform's share sheet together with the session's date and the
    /// optional truck number. Rows without an EID are left out.
    /// </summary>
    public class CreateSnigMovementViewModel : ObservableObject
    {
        /// <summary>
        /// The pattern is anchored, so the whole trimmed text must be 1 to 12 of these characters.
        /// For example, "AB 12-3" matches, while "AB_12" fails on the underscore and a 13-character
        /// number fails on length.
        /// </summary>
        private static readonly Regex TruckNumberPattern = new Regex(@"^[A-Za-z0-9 \-]{1,12}$");

        /// <summary>
        /// Read for the name, the start date and the rows on every get, so the counts always follow
        /// the session's current rows.
        /// </summary>
        private readonly Session _session;
        private string _truckNumber;
        /// <summary>
        /// Bound to the entry's focus state. It only acts when focus is lost.
        /// </summary>
        private bool _truckNumberEntryFocused;
        /// <summary>
        /// True from the start of a share until it ends, even when the share fails.
        /// </summary>
        private bool _isSharing;

        public CreateSnigMovementViewModel(Session session)
        {
            _session = session;
            UploadToSnigCommand = new Command(async () => await ShareSnigFileAsync());
        }

        /// <summary>
        /// Set by the page to close itself. When it is null, nothing happens after a share.
        /// </summary>
        public Action PopModalAction { get; set; }

        /// <summary>
        /// When the truck number entry loses the focus, its text is kept without outer spaces.
        /// </summary>
        public bool TruckNumberEntryFocused
        {
            get => _truckNumberEntryFocused;
            set
            {
                // SetProperty returns true only on a real change. Trimming runs only when focus
                // goes from true to false. The trimmed value passes through the TruckNumber
                // setter, so the validity notices are raised again.
                if (SetProperty(ref _truckNumberEntryFocused, value) && !value && TruckNumber != null)
                    TruckNumber = TruckNumber.Trim();
            }
        }

        public string SessionName => _session.Meta.FileName;

        public string StartDate => _session.Meta.StartTimestamp.ToString(Constants.DateFormat);

        /// <summary>
        /// A count of exactly 1 uses the singular text. Every other count, 0 included, is formatted
        /// into the plural text.
        /// </summary>
        public string AnimalsWithEid => AnimalMovementTools.RowsWithEid(_session).Count() == 1
            ? Translations.Translations.SessionViewModelOneRecord
            : string.Format(Translations.Translations.SessionViewModelRecordds, AnimalMovementTools.RowsWithEid(_session).Count());

        public bool HasAnimalsWithoutEid => AnimalMovementTools.RowsWithoutEid(_session).Any();

        /// <summary>
        /// Mirrors AnimalsWithEid, but both texts are formatted. The singular one gets the fixed
        /// number 1.
        /// </summary>
        public string AnimalsWithoutEid => AnimalMovementTools.RowsWithoutEid(_session).Count() == 1
            ? string.Format(Translations.Translations.AnimalMovementAnimalWithoutEid, 1)
            : string.Format(Translations.Translations.AnimalMovementAnimalsWithoutEid, AnimalMovementTools.RowsWithoutEid(_session).Count());

        public string TruckNumber
        {
            get => _truckNumber;
            set
            {
                // The dependent notices are raised only when the value really changed, so binding
                // the same text again causes no refresh.
                if (SetProperty(ref _truckNumber, value))
                {
                    OnPropertyChanged(nameof(TruckNumberValid));
                    OnPropertyChanged(nameof(IsFormValid));
                }
            }
        }

        /// <summary>
        /// The truck number is optional; when given it is letters, digits, spaces and dashes.
        /// </summary>
        public bool TruckNumberValid => string.IsNullOrWhiteSpace(TruckNumber) || TruckNumberPattern.IsMatch(TruckNumber.Trim());

        /// <summary>
        /// An empty session, or one whose rows all lack an EID, makes the form invalid whatever the
        /// truck number is.
        /// </summary>
        public bool IsFormValid => TruckNumberValid && AnimalMovementTools.RowsWithEid(_session).Any();

        public ICommand UploadToSnigCommand { get; }

        /// <summary>
        /// File name and contents of the SNIG file.
        /// </summary>
        public KeyValuePair<string, string> CreateSnigFile()
        {
            // Every character other than a letter, digit, underscore or dash becomes an
            // underscore, and a null name becomes "session". For example, "Farm A/1" gives
            // "SNIG_Farm_A_1_" followed by the start date as yyyyMMdd and ".txt".
            var name = "SNIG_" + Regex.Replace(SessionName ?? "session", @"[^A-Za-z0-9_\-]", "_")
                       + "_" + _session.Meta.StartTimestamp.ToString("yyyyMMdd") + ".txt";
            var contents = new StringBuilder();
            // Each EID, the last one included, is followed by '\n'. A session with no EIDs would
            // give empty contents.
            foreach (var eid in AnimalMovementTools.Eids(_session))
                contents.Append(eid).Append('\n');
            return new KeyValuePair<string, string>(name, contents.ToString());
        }

        private async Task ShareSnigFileAsync()
        {
            // Returns without any message when the form is invalid or a share is already running.
            if (!IsFormValid || _isSharing)
                return;

            _isSharing = true;
            try
            {
                var file = CreateSnigFile();
                // For example, name "Lot1" with truck " AB 12 " gives "Lot1, <date>, <truck
                // label>: AB 12". A blank truck number adds nothing after the date.
                var message = SessionName + ", " + StartDate
                              + (string.IsNullOrWhiteSpace(TruckNumber) ? "" : ", " + Translations.Translations.CreateSnigMovementPageTruckNumber + ": " + TruckNumber.Trim());
                // The single attachment is keyed by the file name built above.
                await BasicDependencyService.Get<IShare>().Show(Translations.Translations.CreateSnigMovementPageTitle, SessionName, message,
                    new Dictionary<string, string> { { file.Key, file.Value } });
                // Reached only when the share completes without throwing. An exception skips
                // closing the page and leaves through the finally block.
                PopModalAction?.Invoke();
            }
            finally
            {
                // Cleared on success and on failure alike, so a failed share does not block later
                // ones.
                _isSharing = false;
            }
        }
    }
}
