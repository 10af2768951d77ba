/*
 * Builds a NAIT animal movement record (send, receive, registration or update to dead status) from
 * a scale session's EID-tagged rows and queues it for upload. Picker selections arrive as
 * translated display strings, through commands or property setters. These update private fields
 * and raise change notifications so that IsFormValid and the mode flags are evaluated again. The
 * chosen transaction string sets _mode, which decides which fields apply and which validation
 * runs. On upload, CreateAnimalTransferModel maps the display strings back to keys through the
 * NaitRequest dictionaries and builds a payload whose fields stay null unless they apply to the
 * movement type. The record is then saved to local storage and a background network sync is
 * triggered.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DataLink.Cloud.MiHubLivestock;
using DataLink.DataLinkLogic;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Services;
using DataLink.UI.Helpers;
using DataLink.UI.Translations;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ValueType = DataLink.Hardware.Scales.DataModel.ValueType;

namespace DataLink.UI.ViewModels.AnimalMovementIntegrations
{
    public class CreateNaitMovementViewModel : ObservableObject
    {
        /// <summary>
        /// Re-entry guard for UploadToNaitAsync. It is set only after the dead-status check passes,
        /// and the early returns that follow clear it again.
        /// </summary>
        private bool _isDoingUploadToNaitCommand;
        public static readonly string RegistrationString = Translations.Translations.CreateNaitMovementViewModelRegistration;
        public static readonly string SendingString = Translations.Translations.CreateNaitMovementViewModelSending;
        public static readonly string ReceivingString = Translations.Translations.CreateNaitMovementViewModelReceiving;
        public static readonly string UpdateDeadString = Translations.Translations.CreateNaitMovementViewModelUpdateToDeadStatus;
        /// <summary>
        /// Order here is the order the picker lists. The same strings are compared in
        /// GetSelectedMovementMode and DetermineAnimalMovementType. If two translations were equal,
        /// the earlier branch in those comparisons would always win.
        /// </summary>
        private static readonly string[] MovementTransactionOptions = { SendingString, ReceivingString, RegistrationString, UpdateDeadString };
        private readonly Hardware.Scales.DataModel.Session _session;
        private string _selectedOption;
        private string _selectedAnimalType;
        private readonly ObservableCollection<string> _productionTypes;
        private readonly ObservableCollection<string> _species;
        private string _selectedProductionType;
        private string _sendersNaitNumber;
        private DateTime _sendingDate;
        private string _receiversNaitNumber;
        private DateTime _receivingDate;
        private DateTime? _animalsBirthDate;
        /// <summary>
        /// Key into NaitRequest.DeerSpecies whose display value is the initial species choice.
        /// </summary>
        private const string RedDeerIdentifier = "RD";
        /// <summary>
        /// Key in NaitRequest.NaitAnimalTypes that marks cattle. Any other animal type key is
        /// handled as deer when choosing production types and species.
        /// </summary>
        private const string CattleIdentifier = "C";
        /// <summary>
        /// Sent as NaitNumberAtBirth on a registration when the animals were not born on the user's
        /// property.
        /// </summary>
        private const string AnimalBornUnknownProperty = "unknown";
        /// <summary>
        /// Initialised from the dictionary at construction, so DeerSpecies must contain the RD key.
        /// </summary>
        private string _selectedSpecies = NaitRequest.DeerSpecies[RedDeerIdentifier];
        private string _usersNaitNumber;
        public string[] TransactionOptions => MovementTransactionOptions;
        public string SelectedSpecies
        {
            get => _selectedSpecies;
            set => SetProperty(ref _selectedSpecies, value);
        }
        /// <summary>
        /// Replaced through the setter only while null. After that, PopulateNaitNumbers clears and
        /// refills the same instance, so bound pickers keep their reference.
        /// </summary>
        private ObservableCollection<string> _naitNumbers;
        public ObservableCollection<string> NaitNumbers
        {
            get => _naitNumbers;
            set => SetProperty(ref _naitNumbers, value);
        }
        public ICommand SelectedNaitNumberCommand { get; set; }
        public ICommand AnimalsBornOnPropertyCommand { get; set; }

        private readonly IApplicationModelRetrieval _model;
        private bool _animalsBornOnProperty;
        private ObservableCollection<string> _slaughteredOptions;
        /// <summary>
        /// Single-letter codes sent as DisposalMethod. DetermineDisposalMethod picks one by
        /// comparing _disposalMethod with the translated strings below.
        /// </summary>
        private const string NaitHomeKillIdentifier = "A";
        private const string NaitCarcassDisposedIdentifier = "B";
        private const string NaitAnimalRenderingFacilityIdentifier = "E";
        public static readonly string HomeKillString = Translations.Translations.CreateNaitMovementViewModelDisposalMethodHomeKill;
        public static readonly string CarcaseDisposedString = Translations.Translations.CreateNaitMovementViewModelDisposalMethodCarcaseDisposed;
        public static readonly string AnimalRenderingFacilityString = Translations.Translations.CreateNaitMovementViewModelDisposalMethodAnimalRenderingFacility;
        /// <summary>
        /// Stays null until the user answers the slaughtered question. IsUpdateFormValid needs a
        /// value here.
        /// </summary>
        private bool? _isSlaughtered;
        public ICommand SlaughteredOptionChangedCommand { get; set; }
        /// <summary>
        /// Starts without the home kill option. SelectSlaughteredOptionChanged adds it at index 0
        /// only while the answer is Yes.
        /// </summary>
        private ObservableCollection<string> _disposalMethodOptions;
        private string _disposalMethod;
        /// <summary>
        /// Local DateTime.Today, unlike the sending and receiving dates, which start from the UTC
        /// date.
        /// </summary>
        private DateTime _dateOfDeath = DateTime.Today;
        public ICommand DisposalMethodChangedCommand { get; set; }
        public IModalClosingDelegate CloseModalDelegate { get; set; }
        public IShowNaitSettingsDelegate ShowNaitSettingsDelegate { get; set; }

        /// <summary>
        /// Defaults the form to cattle with the first cattle production type, all deer species
        /// listed, and today's UTC date for sending and receiving. The birth date is left empty.
        /// </summary>
        public CreateNaitMovementViewModel(Hardware.Scales.DataModel.Session session, IApplicationModelRetrieval appModel)
        {
            _model = appModel;
            _session = session;
            _selectedAnimalType = NaitRequest.NaitAnimalTypes[CattleIdentifier];
            _productionTypes = new ObservableCollection<string>(NaitRequest.CattleProductionTypes.Select(s => s.Value));
            _species = new ObservableCollection<string>(NaitRequest.DeerSpecies.Select(s => s.Value));
            // Index 0 requires NaitRequest.CattleProductionTypes to have at least one entry.
            _selectedProductionType = _productionTypes[0];
            _sendingDate = DateTime.UtcNow.Date;
            _receivingDate = DateTime.UtcNow.Date;
            _animalsBirthDate = null;
            // Needs _model, which is assigned above, because it reads the application state.
            PopulateNaitNumbers();

            UploadToNaitCommand = new Command(async () => await UploadToNaitAsync());
            SelectedNaitNumberCommand = new Command(SelectedNaitNumberChanged);
            AnimalsBornOnPropertyCommand = new Command(() => AnimalsBornOnProperty = !AnimalsBornOnProperty);
            SlaughteredOptionChangedCommand = new Command(SelectSlaughteredOptionChanged);
            // The option strings are compared with Translations.Yes in
            // SelectSlaughteredOptionChanged, so these two must stay in step.
            SlaughteredOptions = new ObservableCollection<string> { Translations.Translations.Yes, Translations.Translations.No };
            DisposalMethodOptions = new ObservableCollection<string>
            { 
                CarcaseDisposedString,
                AnimalRenderingFacilityString
            };
            DisposalMethodChangedCommand = new Command(DisposalMethodOptionChanged);
        }

        /// <summary>
        /// Rebuilds NaitNumbers from the current application state. With no state, the list is left
        /// empty, so no number can be selected and IsFormValid stays false.
        /// </summary>
        public void PopulateNaitNumbers()
        {
            if (NaitNumbers == null)
                NaitNumbers = new ObservableCollection<string>();

            NaitNumbers.Clear();

            var user = _model.GetApplicationState();
            if (user == null)
            {
                return;
            }

            // Falls back to the single NaitNumber when the user has no list of numbers. That value
            // is added even if it is null.
            if (user.NaitNumbers == null || !user.NaitNumbers.Any())
                NaitNumbers.Add(user.NaitNumber);
            else
                user.NaitNumbers.ForEach(number => NaitNumbers.Add(number));
        }

        /// <summary>
        /// Only a string parameter is accepted; anything else is ignored. _usersNaitNumber has no
        /// property of its own, so IsFormValid is raised by hand.
        /// </summary>
        private void SelectedNaitNumberChanged(object item)
        {
            if (!(item is string selectedNaitNumber))
            {
                return;
            }

            _usersNaitNumber = selectedNaitNumber;
            OnPropertyChanged(nameof(IsFormValid));
        }

        private void SelectSlaughteredOptionChanged(object item)
        {
            if (!(item is string selectedOption))
            {
                return;
            }

            // Any option other than the translated Yes counts as not slaughtered.
            _isSlaughtered = selectedOption == Translations.Translations.Yes;
            // Changing the answer clears the disposal method, so it must be picked again. For
            // example, answering No after choosing home kill removes that option and leaves
            // IsUpdateFormValid false until another method is chosen.
            _disposalMethod = string.Empty;
            if (!_isSlaughtered.Value)
            {
                DisposalMethodOptions.Remove(HomeKillString);
            }
            else
            {
                // When home kill is already listed, the method returns here and leaves the list
                // unchanged.
                if (DisposalMethodOptions.Contains(HomeKillString))
                {
                    return;
                }

                DisposalMethodOptions.Insert(0, HomeKillString);
            }

            OnPropertyChanged(nameof(IsFormValid));
        }

        private void DisposalMethodOptionChanged(object item)
        {
            if (!(item is string selectedOption))
            {
                return;
            }

            _disposalMethod = selectedOption;

            OnPropertyChanged(nameof(IsFormValid));
        }

        /// <summary>
        /// Validates the form, checks the user's NAIT setup, builds the transfer model, saves it to
        /// local storage, logs the event, closes the modal and triggers a network sync, in that
        /// order.
        /// </summary>
        private async Task UploadToNaitAsync()
        {
            if (_isDoingUploadToNaitCommand)
            {
                return;
            }

            try
            {
                // Only update-to-dead input is checked again here. The other modes rely on the
                // selected NAIT number and the settings check below.
                if (_mode == CreateNaitMovementMode.UpdateStatusToDead && !IsUpdateFormValid())
                {
                    return;
                }

                _isDoingUploadToNaitCommand = true;
                var user = _model.GetApplicationState();
                // With no NAIT number selected, the method stops without any message.
                if (string.IsNullOrEmpty(_usersNaitNumber))
                {
                    _isDoingUploadToNaitCommand = false;
                    return;
                }

                // When the user's NAIT setup is not ready, the settings view is shown instead of
                // queuing anything.
                if (!user.IsNaitReady())
                {
                    await ShowNaitSettingsDelegate?.ShowNaitSettingsAsync();
                    _isDoingUploadToNaitCommand = false;
                    return;
                }

                var app = _model.GetApplicationState();
                var model = CreateAnimalTransferModel(app);
                // A registration carries the entered birth date, which may be null, on the
                // payload. The cast holds because CreateAnimalTransferModel always sets a
                // NaitRequest here.
                if (model.AnimalMovementType == AnimalMovementTypes.NaitRegistration)
                {
                    ((NaitRequest)model.JsonPayload).DateOfBirth = AnimalsBirthDate;
                }

                // Each upload gets a new GUID key, so repeated uploads of the same session are
                // stored as separate records.
                var modelUpload = new AnimalTransferModelUpload { Model = model, CreatedAt = DateTime.UtcNow, Key = Guid.NewGuid().ToString(), Session = _session };
                var storage = GenericStorage<string, AnimalTransferModelUpload>.SharedInstance;
                await storage.SaveObjectAsync(modelUpload);
                LogUploadEvent(model.AnimalMovementType);
                CloseModalDelegate?.CloseModal();
                // Runs only after the save has completed, so the sync can pick up the new record.
                CrossCutting.BasicDependencyService.Get<Services.IBackgroundNetworkSync>().TriggerNetworkSync();
            }
            finally
            {
            }
        }

        /// <summary>
        /// Logs the movement type and session file name. A missing Meta or session gives an empty
        /// name rather than an exception.
        /// </summary>
        private void LogUploadEvent(AnimalMovementTypes movementType)
        {
            var customDetails = new Dictionary<string, object>
            {
                {"session_name", _session?.Meta?.FileName ?? ""},
                {"transaction_type", movementType.ToString() }
            };
            CrossCutting.BasicDependencyService.Get<Services.IUserTrackingService>().LogCustomEvent("app-upload-nait", "CreateNaitMovement", customDetails);
        }

        /// <summary>
        /// Fills only the fields that apply to the movement type. For example, a send gets the
        /// client number, the date and the receiver as NaitNumberOther, while animal type,
        /// production type, species, birth number and death fields stay null.
        /// </summary>
        private NaitRequest CreateNaitRequest(AnimalMovementTypes movementType, DateTime? movementDate, string otherClientKey)
        {
            var selectedAnimalType = GetSelectedAnimalType();

            return new NaitRequest
            {
                NaitNumberClient = _usersNaitNumber,
                AnimalType = movementType == AnimalMovementTypes.NaitRegistration ? selectedAnimalType : null,
                DateSendOrReceive = DetermineDateSendOrReceive(movementType, movementDate),
                NaitNumberOther = movementType == AnimalMovementTypes.NaitUpdateStatusToDead ? null : otherClientKey,
                ProductionType = DetermineProductionType(movementType, selectedAnimalType), /*registration*/
                SpeciesType = DetermineSpeciesType(movementType, selectedAnimalType), /*registration*/
                NaitNumberAtBirth = DetermineNaitNumberAtBirth(movementType),
                Slaughter = movementType == AnimalMovementTypes.NaitUpdateStatusToDead ? _isSlaughtered : (bool?)null,
                DateOfDeath = DetermineDateOfDeath(movementType),
                DisposalMethod = DetermineDisposalMethod(movementType)
            };
        }

        /// <summary>
        /// Maps the translated disposal choice to its NAIT code for update-to-dead only. An empty
        /// or unmatched choice gives null.
        /// </summary>
        private string DetermineDisposalMethod(AnimalMovementTypes movementType)
        {
            if (movementType != AnimalMovementTypes.NaitUpdateStatusToDead)
            {
                return null;
            }

            if (_disposalMethod == HomeKillString)
            {
                return NaitHomeKillIdentifier;
            }

            if (_disposalMethod == CarcaseDisposedString)
            {
                return NaitCarcassDisposedIdentifier;
            }

            if (_disposalMethod == AnimalRenderingFacilityString)
            {
                return NaitAnimalRenderingFacilityIdentifier;
            }

            return null;
        }

        private DateTime? DetermineDateOfDeath(AnimalMovementTypes movementType)
        {
            if (movementType != AnimalMovementTypes.NaitUpdateStatusToDead)
            {
                return null;
            }

            return DateOfDeath;
        }

        /// <summary>
        /// Update-to-dead sends DateTime.MinValue. For other types, the movement date is used, and
        /// UtcNow only when it is null.
        /// </summary>
        private static DateTime DetermineDateSendOrReceive(AnimalMovementTypes movementType, DateTime? movementDate)
        {
            return movementType == AnimalMovementTypes.NaitUpdateStatusToDead ? DateTime.MinValue : movementDate ?? DateTime.UtcNow;
        }

        /// <summary>
        /// Registration only. Animals born on the property report the user's own NAIT number;
        /// otherwise "unknown" is sent.
        /// </summary>
        private string DetermineNaitNumberAtBirth(AnimalMovementTypes movementType)
        {
            return movementType != AnimalMovementTypes.NaitRegistration
                ? null
                : _animalsBornOnProperty ? _usersNaitNumber : AnimalBornUnknownProperty;
        }

        /// <summary>
        /// Registration of a non-cattle type only. The species key is found by the selected display
        /// value; for example, the default display value maps back to RD. An unmatched value gives
        /// the default pair, so Key is null.
        /// </summary>
        private string DetermineSpeciesType(AnimalMovementTypes movementType, string selectedAnimalType)
        {
            return movementType != AnimalMovementTypes.NaitRegistration ||
                   selectedAnimalType == CattleIdentifier
                ? null
                : NaitRequest.DeerSpecies.FirstOrDefault(at => at.Value == _selectedSpecies).Key;
        }

        private string DetermineProductionType(AnimalMovementTypes movementType, string selectedAnimalType)
        {
            return movementType != AnimalMovementTypes.NaitRegistration ? null : GetSelectedAnimalProductionType(selectedAnimalType);
        }

        /// <summary>
        /// Reverse lookup from display value to key. With no match, FirstOrDefault returns the
        /// default pair, whose Key is null.
        /// </summary>
        private string GetSelectedAnimalType()
        {
            return NaitRequest.NaitAnimalTypes.FirstOrDefault(at => at.Value == SelectedAnimalType).Key;
        }

        /// <summary>
        /// Any key other than cattle, including null, uses the deer production types.
        /// </summary>
        private string GetSelectedAnimalProductionType(string selectedAnimalType)
        {
            return selectedAnimalType == CattleIdentifier ? GetSelectedCattleProductionType() : GetSelectedDeerProductionType();
        }

        private string GetSelectedCattleProductionType()
        {
            return NaitRequest.CattleProductionTypes.FirstOrDefault(at => at.Value == SelectedProductionType).Key;
        }

        private string GetSelectedDeerProductionType()
        {
            return NaitRequest.DeerProductionTypes.FirstOrDefault(at => at.Value == SelectedProductionType).Key;
        }

        /// <summary>
        /// Derives the movement type, date and counterparty once. The same values feed both the
        /// transfer model and its NaitRequest payload, so the two agree.
        /// </summary>
        private AnimalTransferModel CreateAnimalTransferModel(ApplicationModel app)
        {
            var movementType = DetermineAnimalMovementType();
            var movementDate = DetermineAnimalMovementDate(movementType);
            var otherClientKey = DetermineModelOtherClientKey(movementType);
            return new AnimalTransferModel
            {
                AnimalMovementType = movementType,
                ClientKey = _usersNaitNumber,
                IntegrationType = IntegrationTypes.NAIT,
                Username = app.NaitUsername,
                Password = app.NaitPassword,
                DataLinkDeviceId = CrossCutting.BasicDependencyService.Get<IVersionCheck>().MobileDeviceSoftwareSerialNumber,
                ExternalAnimalIds = new List<string>(Services.AnimalMovementTools.Eids(_session)),
                MovementDate = movementDate,
                OtherClientKey = otherClientKey,
                JsonPayload = CreateNaitRequest(movementType, movementDate, otherClientKey)
            };
        }

        /// <summary>
        /// A send names the receiver and a receive names the sender. Registration and
        /// update-to-dead have no other party.
        /// </summary>
        private string DetermineModelOtherClientKey(AnimalMovementTypes movementType)
        {
            switch (movementType)
            {
                case AnimalMovementTypes.NaitSend:
                    return ReceiversNaitNumber;
                case AnimalMovementTypes.NaitReceive:
                    return SendersNaitNumber;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Any string that is not one of the first three, including null, is treated as update to
        /// dead status.
        /// </summary>
        private AnimalMovementTypes DetermineAnimalMovementType()
        {
            if (SelectedTransactionOption == RegistrationString)
            {
                return AnimalMovementTypes.NaitRegistration;
            }
            else if (SelectedTransactionOption == SendingString)
            {
                return AnimalMovementTypes.NaitSend;
            }
            else if (SelectedTransactionOption == ReceivingString)
            {
                return AnimalMovementTypes.NaitReceive;
            }
            else
            {
                return AnimalMovementTypes.NaitUpdateStatusToDead;
            }
        }

        /// <summary>
        /// Registration uses the birth date, or now when none is entered. Update-to-dead has no
        /// movement date.
        /// </summary>
        private DateTime? DetermineAnimalMovementDate(AnimalMovementTypes movementType)
        {
            if (movementType == AnimalMovementTypes.NaitRegistration)
            {
                return AnimalsBirthDate ?? DateTime.UtcNow;
            }
            else if (movementType == AnimalMovementTypes.NaitSend)
            {
                return SendingDate;
            }
            else if (movementType == AnimalMovementTypes.NaitReceive)
            {
                return ReceivingDate;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Starts as Registration even though no transaction option is selected yet, so
        /// IsRegistration is true until a choice is made.
        /// </summary>
        private CreateNaitMovementMode _mode = CreateNaitMovementMode.Registration;
        /// <summary>
        /// Same fallback as DetermineAnimalMovementType: any unmatched string selects
        /// UpdateStatusToDead.
        /// </summary>
        private CreateNaitMovementMode GetSelectedMovementMode(string selectedOption)
        {
            if (selectedOption == RegistrationString)
            {
                return CreateNaitMovementMode.Registration;
            }
            else if (selectedOption == SendingString)
            {
                return CreateNaitMovementMode.Sending;
            }
            else if (selectedOption == ReceivingString)
            {
                return CreateNaitMovementMode.Receiving;
            }
            else
            {
                return CreateNaitMovementMode.UpdateStatusToDead;
            }
        }

        public int RowsWithoutEidCount => Services.AnimalMovementTools.RowsWithoutEid(_session).Count();
        public string SelectedTransactionOption
        {
            get
            {
                return _selectedOption;
            }
            set
            {
                // _mode is updated before the flag notifications, so bindings that read
                // IsRegistration and the other flags see the new mode.
                _selectedOption = value;
                OnPropertyChanged(nameof(SelectedTransactionOption));
                _mode = GetSelectedMovementMode(value);
                OnPropertyChanged(nameof(IsRegistration));
                OnPropertyChanged(nameof(IsSending));
                OnPropertyChanged(nameof(IsReceiving));
                OnPropertyChanged(nameof(IsUpdatingDead));
                OnPropertyChanged(nameof(IsFormValid));
                OnPropertyChanged(nameof(SendersNaitNumberValid));
                OnPropertyChanged(nameof(ReceiversNaitNumberValid));
            }
        }

        public string[] AnimalTypes => NaitRequest.NaitAnimalTypes.Select(s => s.Value).ToArray();
        public string SelectedAnimalType
        {
            get
            {
                return _selectedAnimalType;
            }
            set
            {
                // Returning on an unchanged value keeps the current production type choice from
                // being reset to the first entry.
                if (_selectedAnimalType == value)
                {
                    return;
                }

                _selectedAnimalType = value;
                OnPropertyChanged(nameof(SelectedAnimalType));
                // Clears and refills the same collection instance, then selects the first entry of
                // the new list. That entry must exist for both cattle and deer.
                _productionTypes.Clear();
                if (NaitRequest.NaitAnimalTypes.FirstOrDefault(at => at.Value == SelectedAnimalType).Key == CattleIdentifier)
                {
                    NaitRequest.CattleProductionTypes.ForEach(a => _productionTypes.Add(a.Value));
                    SelectedProductionType = _productionTypes[0];
                }
                else
                {
                    NaitRequest.DeerProductionTypes.ForEach(a => _productionTypes.Add(a.Value));
                    SelectedProductionType = _productionTypes[0];
                }

                OnPropertyChanged(nameof(ProductionTypes));
                OnPropertyChanged(nameof(SelectedProductionType));
            }
        }

        public ObservableCollection<string> ProductionTypes => _productionTypes;
        public ObservableCollection<string> Species => _species;

        public string SelectedProductionType
        {
            get
            {
                return _selectedProductionType;
            }
            set
            {
                _selectedProductionType = value;
                OnPropertyChanged(nameof(SelectedProductionType));
            }
        }

        /// <summary>
        /// Dereferences _session.Meta without a null check, so a session without Meta would throw
        /// here.
        /// </summary>
        public string SessionName => _session.Meta.FileName;
        public string StartDate => _session.Meta.StartTimestamp.ToString(Constants.DateFormat);
        public bool HasAnimalsWithoutEid => Services.AnimalMovementTools.RowsWithoutEid(_session).Any();

        /// <summary>
        /// Chooses the singular or plural text by count; with 1 row, the singular format receives
        /// "1". RowsWithoutEid is evaluated again on each use.
        /// </summary>
        public string AnimalsWithoutEid => Services.AnimalMovementTools.RowsWithoutEid(_session).Count() == 1
            ? string.Format(Translations.Translations.AnimalMovementAnimalWithoutEid, Services.AnimalMovementTools.RowsWithoutEid(_session).Count().ToString())
            : string.Format(Translations.Translations.AnimalMovementAnimalsWithoutEid, Services.AnimalMovementTools.RowsWithoutEid(_session).Count().ToString());

        /// <summary>
        /// One row uses a fixed translation, and any other count, including 0, uses the formatted
        /// plural.
        /// </summary>
        public string AnimalsWithEid => Services.AnimalMovementTools.RowsWithEid(_session).Count() == 1
            ? Translations.Translations.SessionViewModelOneRecord
            : string.Format(Translations.Translations.SessionViewModelRecordds, Services.AnimalMovementTools.RowsWithEid(_session).Count());


        public bool IsRegistration => _mode == CreateNaitMovementMode.Registration;

        public bool IsSending => _mode == CreateNaitMovementMode.Sending;

        public bool IsReceiving => _mode == CreateNaitMovementMode.Receiving;

        public bool IsUpdatingDead => _mode == CreateNaitMovementMode.UpdateStatusToDead;

        /// <summary>
        /// Re-raised whenever the sender number or the transaction option changes.
        /// </summary>
        public bool SendersNaitNumberValid => Services.AnimalMovementTools.IsNaitNumberValid(SendersNaitNumber);

        public bool ReceiversNaitNumberValid => Services.AnimalMovementTools.IsNaitNumberValid(ReceiversNaitNumber);

        public bool ShowsSpinner => false;
        /// <summary>
        /// The session counts as valid only when an EID header is found.
        /// </summary>
        public bool SessionValid => Services.AnimalMovementTools.EidHeader(_session) != null;

        public ICommand UploadToNaitCommand { get; set; }

        /// <summary>
        /// Raises IsFormValid because the receiving mode's validity depends on this number.
        /// </summary>
        public string SendersNaitNumber
        {
            get
            {
                return _sendersNaitNumber;
            }
            set
            {
                _sendersNaitNumber = value;
                OnPropertyChanged(nameof(SendersNaitNumber));
                OnPropertyChanged(nameof(IsFormValid));
                OnPropertyChanged(nameof(SendersNaitNumberValid));
            }
        }

        /// <summary>
        /// Raises no IsFormValid change, because validation does not depend on the dates.
        /// </summary>
        public DateTime SendingDate
        {
            get
            {
                return _sendingDate;
            }
            set
            {
                _sendingDate = value;
                OnPropertyChanged(nameof(SendingDate));
            }
        }

        public string ReceiversNaitNumber
        {
            get
            {
                return _receiversNaitNumber;
            }
            set
            {
                _receiversNaitNumber = value;
                OnPropertyChanged(nameof(ReceiversNaitNumber));
                OnPropertyChanged(nameof(IsFormValid));
                OnPropertyChanged(nameof(ReceiversNaitNumberValid));
            }
        }

        public DateTime ReceivingDate
        {
            get
            {
                return _receivingDate;
            }
            set
            {
                _receivingDate = value;
                OnPropertyChanged(nameof(ReceivingDate));
            }
        }

        /// <summary>
        /// Null is allowed. A registration then falls back to now as its movement date.
        /// </summary>
        public DateTime? AnimalsBirthDate
        {
            get
            {
                return _animalsBirthDate;
            }
            set
            {
                _animalsBirthDate = value;
                OnPropertyChanged(nameof(AnimalsBirthDate));
            }
        }

        /// <summary>
        /// Toggled by AnimalsBornOnPropertyCommand. It decides whether the birth number is the
        /// user's own or "unknown".
        /// </summary>
        public bool AnimalsBornOnProperty
        {
            get => _animalsBornOnProperty;
            set => SetProperty(ref _animalsBornOnProperty, value);
        }

        public ObservableCollection<string> SlaughteredOptions
        {
            get => _slaughteredOptions;
            set => SetProperty(ref _slaughteredOptions, value);
        }

        public ObservableCollection<string> DisposalMethodOptions
        {
            get => _disposalMethodOptions;
            set => SetProperty(ref _disposalMethodOptions, value);
        }


        public DateTime DateOfDeath
        {
            get => _dateOfDeath;
            set => SetProperty(ref _dateOfDeath, value);
        }


        /// <summary>
        /// Needs a transaction option and a selected user NAIT number, plus the checks for the
        /// mode. For example, Sending with a valid receiver number but no user number selected
        /// gives false. Registration needs only the two common conditions.
        /// </summary>
        public bool IsFormValid
        {
            get
            {
                return SelectedTransactionOption != null &&
                       (IsRegistration ||
                        (IsSending &&
                         Services.AnimalMovementTools.IsNaitNumberValid(ReceiversNaitNumber)) ||
                        (IsReceiving &&
                         Services.AnimalMovementTools.IsNaitNumberValid(SendersNaitNumber)) ||
                        IsUpdateFormValid()) && !string.IsNullOrEmpty(_usersNaitNumber);
            }
        }

        /// <summary>
        /// Passes only when the dead-status option is selected, the mode agrees with it, a disposal
        /// method is chosen, and the slaughtered question has been answered.
        /// </summary>
        private bool IsUpdateFormValid()
        {
           return SelectedTransactionOption == UpdateDeadString &&
                  IsUpdatingDead &&
                  !string.IsNullOrWhiteSpace(_disposalMethod) && _isSlaughtered.HasValue;
        }
    }
}
