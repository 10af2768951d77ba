/*
 * Edits and saves the NAIT login and the list of NAIT numbers held in the application model. The
 * constructor copies the stored values into the form and wires list changes into IsFormValid.
 * SaveAsync checks the login against NAIT once per number, in order, and stops at the first
 * refusal. Only when every number passes does it write the trimmed values into the model, persist
 * the model on a worker thread and report success. SignOutAsync removes only the username and
 * password.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.DataLinkLogic;
using DataLink.Model;
using DataLink.Services;
using DataLink.UI.Helpers;
using Xamarin.Forms;

namespace DataLink.UI.ViewModels.Settings
{
    /// <summary>
    /// The NAIT login and the user's NAIT location numbers. Saving first has the livestock service
    /// check the login against NAIT for every number; only a login NAIT accepts is kept in the
    /// application state. Signing out removes the login from it.
    /// </summary>
    public class NaitSettingsViewModel : ObservableObject
    {
        private readonly ApplicationModel _applicationModel;
        private readonly IMiHubLivestockService _livestockService;
        private string _naitUsername;
        private string _naitPassword;
        private bool _requestInProgress;
        private bool _isSignedIn;

        public NaitSettingsViewModel(ApplicationModel applicationModel, IMiHubLivestockService livestockService)
        {
            _applicationModel = applicationModel;
            _livestockService = livestockService;
            _naitUsername = applicationModel.NaitUsername;
            _naitPassword = applicationModel.NaitPassword;
            // A null stored list becomes empty here, so the fallback below can seed the form.
            NaitNumbers = new ObservableCollection<string>(applicationModel.NaitNumbers ?? Enumerable.Empty<string>());
            // Falls back to the single stored number, then to an empty entry, so the form always
            // shows at least one row.
            if (!NaitNumbers.Any())
                NaitNumbers.Add(applicationModel.NaitNumber ?? "");
            // Adding, removing or replacing an entry changes list validity, so the form flag is
            // re-announced.
            NaitNumbers.CollectionChanged += (s, e) => OnPropertyChanged(nameof(IsFormValid));
            _isSignedIn = applicationModel.IsNaitReady();

            AddNaitNumberCommand = new Command(() => NaitNumbers.Add(""));
            // Out-of-range indexes are ignored, and the last row is never removed; with one row,
            // index 0 does nothing.
            RemoveNaitNumberCommand = new Command<int>(index =>
            {
                if (index >= 0 && index < NaitNumbers.Count && NaitNumbers.Count > 1)
                    NaitNumbers.RemoveAt(index);
            });
            SaveCommand = new Command(async () => await SaveAsync());
            SignOutCommand = new Command(async () => await SignOutAsync());
        }

        /// <summary>
        /// Shows a message (title, text) to the user.
        /// </summary>
        public Func<string, string, Task> Alert { get; set; }

        /// <summary>
        /// Called once a login NAIT accepted has been kept.
        /// </summary>
        public Func<Task> Saved { get; set; }

        public string NaitUsername
        {
            get => _naitUsername;
            set
            {
                if (SetProperty(ref _naitUsername, value))
                    OnPropertyChanged(nameof(IsFormValid));
            }
        }

        public string NaitPassword
        {
            get => _naitPassword;
            set
            {
                if (SetProperty(ref _naitPassword, value))
                    OnPropertyChanged(nameof(IsFormValid));
            }
        }

        public ObservableCollection<string> NaitNumbers { get; }

        public bool RequestInProgress
        {
            get => _requestInProgress;
            private set
            {
                if (SetProperty(ref _requestInProgress, value))
                    OnPropertyChanged(nameof(IsFormValid));
            }
        }

        public bool IsSignedIn
        {
            get => _isSignedIn;
            private set => SetProperty(ref _isSignedIn, value);
        }

        /// <summary>
        /// An empty list fails, and while a request runs the form counts as invalid, which also
        /// blocks a second save.
        /// </summary>
        public bool IsFormValid => !RequestInProgress
            && !string.IsNullOrWhiteSpace(NaitUsername) && !string.IsNullOrWhiteSpace(NaitPassword)
            && NaitNumbers.Any() && NaitNumbers.All(AnimalMovementTools.IsNaitNumberValid);

        public ICommand AddNaitNumberCommand { get; }
        public ICommand RemoveNaitNumberCommand { get; }
        public ICommand SaveCommand { get; }
        public ICommand SignOutCommand { get; }

        /// <summary>
        /// The text shown for a login NAIT did not accept; null for success.
        /// </summary>
        public static string DescribeLoginResponse(NaitLoginResponseCode code, string naitNumber)
        {
            // The three failure codes all name the refused number; any code not listed falls
            // through to the timeout text.
            switch (code)
            {
                case NaitLoginResponseCode.Success:
                    return null;
                case NaitLoginResponseCode.FailureBadCredentials:
                    return "NAIT did not accept the username or password.";
                case NaitLoginResponseCode.ApplicationLockedDueToTooManyIncorrectLogins:
                    return "NAIT has locked the login after too many incorrect attempts. Please try again later.";
                case NaitLoginResponseCode.ConnectionIssue:
                    return Translations.Translations.LivstockConnectionNoInternetMessage;
                case NaitLoginResponseCode.FailureButMessageProvided:
                case NaitLoginResponseCode.FailureButNoMessageProvided:
                case NaitLoginResponseCode.Failure:
                    return $"NAIT did not accept the NAIT number {naitNumber} for this login.";
                default:
                    return Translations.Translations.ServerTimeoutError;
            }
        }

        private async Task SaveAsync()
        {
            // A second tap during a running save is also stopped here, because RequestInProgress
            // makes the form invalid.
            if (!IsFormValid)
                return;

            RequestInProgress = true;
            try
            {
                // Username and numbers are trimmed for both the check and storage; the password is
                // sent and kept as typed.
                var username = NaitUsername.Trim();
                var numbers = NaitNumbers.Select(n => n.Trim()).ToList();
                // The checks run one after another. For example, with numbers A, B and C where B
                // is refused, the alert names B, C is never checked and nothing is stored.
                foreach (var number in numbers)
                {
                    var response = await _livestockService.CheckNaitUsernameAndPasswordAsync(username, NaitPassword, number,
                        Constants.Environment?.AnimalMovementStaging ?? false);
                    var problem = DescribeLoginResponse(response.ResponseCode, number);
                    if (problem != null)
                    {
                        // Without an Alert handler a refusal ends the save silently.
                        if (Alert != null)
                            await Alert(Translations.Translations.Error, problem);
                        return;
                    }
                }

                _applicationModel.NaitUsername = username;
                _applicationModel.NaitPassword = NaitPassword;
                _applicationModel.NaitNumbers = numbers;
                // The single number is kept as the first entry of the list, matching the fallback
                // the constructor reads.
                _applicationModel.NaitNumber = numbers.First();
                // If persisting throws, IsSignedIn and Saved are skipped, while the finally block
                // still clears RequestInProgress.
                await Task.Run(() => BasicDependencyService.Get<IApplicationModelRetrieval>().SaveApplicationState(_applicationModel));
                IsSignedIn = true;
                if (Saved != null)
                    await Saved();
            }
            finally
            {
                RequestInProgress = false;
            }
        }

        private async Task SignOutAsync()
        {
            // Sign-out is ignored while a save runs; it does not mark a request itself.
            if (RequestInProgress)
                return;

            // The numbers stay in the model, so the form reopens with them after sign-out.
            _applicationModel.NaitUsername = null;
            _applicationModel.NaitPassword = null;
            await Task.Run(() => BasicDependencyService.Get<IApplicationModelRetrieval>().SaveApplicationState(_applicationModel));
            // Clearing through the property also re-announces IsFormValid; the username stays in
            // the form.
            NaitPassword = null;
            IsSignedIn = false;
        }
    }
}
