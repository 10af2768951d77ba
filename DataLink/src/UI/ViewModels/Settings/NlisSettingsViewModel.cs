/*
 * Edits and saves the NLIS account held in the application model: account type, property codes,
 * login and email. A sale yard account is checked and saved with the single NlisNumber, and every
 * other type with the NlisNumbers list. Each input change calls Revalidate, which re-announces all
 * derived validity flags and IsSignInSignOutEnabled. That one flag gates both commands. Save works
 * only while signed out; it normalises the codes, stores everything, persists the model and asks
 * ApplicationHelper whether the account is now connected. Sign-out clears only the login.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using DataLink.CrossCutting;
using DataLink.DataLinkLogic;
using DataLink.Services;
using DataLink.UI.Helpers;
using Xamarin.Forms;

namespace DataLink.UI.ViewModels.Settings
{
    /// <summary>
    /// The NLIS account of the user: account type, the property identification codes (one for a
    /// sale yard, a list otherwise), the NLIS login and the email NLIS writes to. Saving keeps them
    /// in the application state; signing out removes the login from it.
    /// </summary>
    public class NlisSettingsViewModel : ObservableObject
    {
        /// <summary>
        /// Exactly eight uppercase letters or digits. IsPicValid trims and uppercases first, so "
        /// ab12cd34 " passes.
        /// </summary>
        private static readonly Regex PicPattern = new Regex("^[A-Z0-9]{8}$");

        private readonly ApplicationModel _applicationModel;
        private string _accountType;
        private string _nlisNumber;
        private string _nlisUserName;
        private string _nlisPassword;
        private string _nlisEmail;
        private bool _requestInProgress;
        private bool _isSignedIn;

        public NlisSettingsViewModel(ApplicationModel applicationModel)
        {
            _applicationModel = applicationModel;
            AccountTypeList = new ObservableCollection<string>(
                Enum.GetValues(typeof(NlisAccountType)).Cast<NlisAccountType>().Where(t => t != NlisAccountType.Unknown).Select(t => t.ToString()));
            // Unknown maps to null, which keeps saving disabled until a type is chosen.
            _accountType = applicationModel.NlisAccountType == NlisAccountType.Unknown ? null : applicationModel.NlisAccountType.ToString();
            NlisNumbers = new ObservableCollection<string>(applicationModel.NlisNumbers ?? Enumerable.Empty<string>());
            // Same fallback as the NAIT form: stored list, then single code, then one empty entry.
            if (!NlisNumbers.Any())
                NlisNumbers.Add(applicationModel.NlisNumber ?? "");
            // Any list change can flip UsersPICNumberValid for non-sale-yard accounts.
            NlisNumbers.CollectionChanged += (s, e) => Revalidate();
            // The sale yard field and the list are seeded separately and edited independently.
            _nlisNumber = applicationModel.NlisNumber;
            _nlisUserName = applicationModel.NlisUserName;
            _nlisPassword = applicationModel.NlisPassword;
            _nlisEmail = applicationModel.NlisEmail;
            _isSignedIn = ApplicationHelper.IsNlisConnected(applicationModel);

            AddNlisNumberCommand = new Command(() => NlisNumbers.Add(""));
            RemoveNlisNumberCommand = new Command<int>(index =>
            {
                // Out-of-range indexes are ignored, and the last row is never removed.
                if (index >= 0 && index < NlisNumbers.Count && NlisNumbers.Count > 1)
                    NlisNumbers.RemoveAt(index);
            });
            NlisSaveCommand = new Command(async () => await SaveAsync());
            NlisSignOutCommand = new Command(async () => await SignOutAsync());
        }

        public IVersionCheck VersionChecker { get; set; }

        public ObservableCollection<string> AccountTypeList { get; }

        public string AccountType
        {
            get => _accountType;
            set
            {
                // Switching the type changes which codes UsersPICNumberValid checks, so everything
                // is revalidated.
                if (SetProperty(ref _accountType, value))
                {
                    OnPropertyChanged(nameof(IsSaleYardAccount));
                    Revalidate();
                }
            }
        }

        /// <summary>
        /// Compares against the enum name, because the picker works with strings.
        /// </summary>
        public bool IsSaleYardAccount => AccountType == NlisAccountType.Saleyard.ToString();

        public ObservableCollection<string> NlisNumbers { get; }

        /// <summary>
        /// The sale yard's own code.
        /// </summary>
        public string NlisNumber
        {
            get => _nlisNumber;
            set
            {
                if (SetProperty(ref _nlisNumber, value))
                    Revalidate();
            }
        }

        public string NlisNumberLabel => "PIC";

        public string NlisUserName
        {
            get => _nlisUserName;
            set
            {
                if (SetProperty(ref _nlisUserName, value))
                    Revalidate();
            }
        }

        public string NlisPassword
        {
            get => _nlisPassword;
            set
            {
                if (SetProperty(ref _nlisPassword, value))
                    Revalidate();
            }
        }

        public string NlisEmail
        {
            get => _nlisEmail;
            set
            {
                if (SetProperty(ref _nlisEmail, value))
                    Revalidate();
            }
        }

        /// <summary>
        /// A property identification code is eight letters or digits; every code of the account
        /// type in use must be one.
        /// </summary>
        public bool UsersPICNumberValid => IsSaleYardAccount
            ? IsPicValid(NlisNumber)
            : NlisNumbers.Any() && NlisNumbers.All(IsPicValid);

        /// <summary>
        /// Whitespace-only values count as missing.
        /// </summary>
        public bool IsCredentialsValid => !string.IsNullOrWhiteSpace(NlisUserName) && !string.IsNullOrWhiteSpace(NlisPassword);

        public bool EmailValid => EmailValidator.IsValidEmail(NlisEmail);

        public bool RequestInProgress
        {
            get => _requestInProgress;
            private set
            {
                // Raised here so both buttons disable during a request.
                if (SetProperty(ref _requestInProgress, value))
                    OnPropertyChanged(nameof(IsSignInSignOutEnabled));
            }
        }

        public bool IsSignedIn
        {
            get => _isSignedIn;
            private set
            {
                if (SetProperty(ref _isSignedIn, value))
                    OnPropertyChanged(nameof(IsSignInSignOutEnabled));
            }
        }

        /// <summary>
        /// Signing out is always possible; saving needs an account type and valid codes, login and
        /// email. Neither while a request runs.
        /// </summary>
        public bool IsSignInSignOutEnabled => !RequestInProgress
            && (IsSignedIn || (AccountType != null && UsersPICNumberValid && IsCredentialsValid && EmailValid));

        public ICommand AddNlisNumberCommand { get; }
        public ICommand RemoveNlisNumberCommand { get; }
        public ICommand NlisSaveCommand { get; }
        public ICommand NlisSignOutCommand { get; }

        private static bool IsPicValid(string pic) => pic != null && PicPattern.IsMatch(pic.Trim().ToUpperInvariant());

        /// <summary>
        /// Called from every input setter and from list changes, so the derived flags never go
        /// stale in bound views.
        /// </summary>
        private void Revalidate()
        {
            OnPropertyChanged(nameof(UsersPICNumberValid));
            OnPropertyChanged(nameof(IsCredentialsValid));
            OnPropertyChanged(nameof(EmailValid));
            OnPropertyChanged(nameof(IsSignInSignOutEnabled));
        }

        private async Task SaveAsync()
        {
            // IsSignInSignOutEnabled is also true when signed in, so this check keeps a tap on
            // Save from overwriting a connected account.
            if (!IsSignInSignOutEnabled || IsSignedIn)
                return;

            RequestInProgress = true;
            try
            {
                // AccountType holds an enum name and is non-null here, because a signed-out save
                // needs a chosen type.
                _applicationModel.NlisAccountType = (NlisAccountType)Enum.Parse(typeof(NlisAccountType), AccountType);
                if (IsSaleYardAccount)
                {
                    // A sale yard stores its code both as the single number and as a one-entry
                    // list; " ab12cd34" is stored as "AB12CD34".
                    _applicationModel.NlisNumber = NlisNumber.Trim().ToUpperInvariant();
                    _applicationModel.NlisNumbers = new[] { _applicationModel.NlisNumber };
                }
                else
                {
                    // The list is non-empty here because UsersPICNumberValid requires it; its
                    // first code becomes the single number.
                    _applicationModel.NlisNumbers = NlisNumbers.Select(n => n.Trim().ToUpperInvariant()).ToList();
                    _applicationModel.NlisNumber = _applicationModel.NlisNumbers.First();
                }
                // Login and email are stored as typed, without trimming.
                _applicationModel.NlisUserName = NlisUserName;
                _applicationModel.NlisPassword = NlisPassword;
                _applicationModel.NlisEmail = NlisEmail;
                await Task.Run(() => BasicDependencyService.Get<IApplicationModelRetrieval>().SaveApplicationState(_applicationModel));
                // The signed-in state is derived from the saved model rather than set to true.
                IsSignedIn = ApplicationHelper.IsNlisConnected(_applicationModel);
            }
            finally
            {
                RequestInProgress = false;
            }
        }

        private async Task SignOutAsync()
        {
            if (RequestInProgress)
                return;

            // Unlike the NAIT form, sign-out marks a request, so both buttons stay disabled while
            // the model is written.
            RequestInProgress = true;
            try
            {
                // The account type, codes and email remain stored for the next sign-in.
                _applicationModel.NlisUserName = null;
                _applicationModel.NlisPassword = null;
                await Task.Run(() => BasicDependencyService.Get<IApplicationModelRetrieval>().SaveApplicationState(_applicationModel));
                // Clearing through the setter runs Revalidate, so the save flags reflect the
                // missing password.
                NlisPassword = null;
                IsSignedIn = false;
            }
            finally
            {
                RequestInProgress = false;
            }
        }
    }
}
