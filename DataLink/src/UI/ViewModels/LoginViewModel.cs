/*
 * Logs a user in to the livestock service from the bound Email and Password. It then stores the
 * user and farm list in the saved application state, registers the user with the messaging and
 * tracking services, and sorts out which farm existing sessions go to. Only after all of that does
 * it call showPrimaryTabs. The view binds Email and Password and runs LoginCommand.
 * RequestInProgress is true for the whole attempt so the page can show progress. Failures reach
 * the user through the showAlert callback and are not thrown to the command.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DataLink.Cloud;
using DataLink.Cloud.EventLogging;
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.Services;
using DataLink.UI.Helpers;
using Xamarin.Forms;

namespace DataLink.UI.ViewModels
{
    /// <summary>
    /// Drives the log-in screen: checks the e-mail, logs in to the livestock service, keeps the user
    /// and farms (and the default farm's country) in the application state, then shows the main tabs.
    /// </summary>
    public class LoginViewModel : BindableObject
    {
        public static readonly BindableProperty EmailProperty = BindableProperty.Create(
            propertyName: "Email",
            returnType: typeof(string),
            declaringType: typeof(LoginViewModel),
            defaultValue: default(string),
            defaultBindingMode: BindingMode.OneWay);

        public string Email
        {
            get => (string)GetValue(EmailProperty);
            set => SetValue(EmailProperty, value);
        }

        public static readonly BindableProperty PasswordProperty = BindableProperty.Create(
            propertyName: "Password",
            returnType: typeof(string),
            declaringType: typeof(LoginViewModel),
            defaultValue: default(string),
            defaultBindingMode: BindingMode.OneWay);

        public string Password
        {
            get => (string)GetValue(PasswordProperty);
            set => SetValue(PasswordProperty, value);
        }

        public static readonly BindableProperty RequestInProgressProperty = BindableProperty.Create(
            propertyName: "RequestInProgress",
            returnType: typeof(bool),
            declaringType: typeof(LoginViewModel),
            defaultValue: false,
            defaultBindingMode: BindingMode.OneWay);

        public bool RequestInProgress
        {
            get => (bool)GetValue(RequestInProgressProperty);
            set => SetValue(RequestInProgressProperty, value);
        }

        public ICommand LoginCommand { get; }

        public ICommand ForgotPasswordCommand { get; }

        private readonly IMiHubLivestockService service;
        private readonly Action<string, string> showAlert;
        private readonly Action showPrimaryTabs;

        /// <summary>
        /// The forgot-password command only awaits the given callback. This class adds no logic of
        /// its own to it.
        /// </summary>
        public LoginViewModel(IMiHubLivestockService service, Action<string, string> showAlert, Action showPrimaryTabs, Func<Task> openForgotPassword)
        {
            this.service = service;
            this.showAlert = showAlert;
            this.showPrimaryTabs = showPrimaryTabs;
            LoginCommand = new Command(async () => await LoginAsync());
            ForgotPasswordCommand = new Command(async () => await openForgotPassword());
        }

        public async Task LoginAsync()
        {
            // An invalid e-mail stops the attempt before any network call, and RequestInProgress
            // is never set.
            if (!EmailValidator.IsValidEmail(Email))
            {
                showAlert(Translations.Translations.Error, Translations.Translations.LivestockLoginSettingsViewModelInvalidEmail);
                return;
            }

            RequestInProgress = true;
            try
            {
                // The trimmed e-mail is both sent and stored, so the saved address matches the one
                // used to log in.
                var email = Email.Trim();
                // A null password is sent as an empty string.
                var userId = await service.LoginAsync(email, Password ?? "");

                var app = (App)Application.Current;
                var state = app.GetApplicationState();
                state.Email = email;
                state.MiHubUserId = userId;
                (state.DefaultFarmId, state.Farms) = await service.GetFarmsAsync();
                // Runs after the farms are set and before the save, so the country it derives is
                // saved with them.
                FarmSetupViewModel.SetCountryFromDefaultFarm(state);
                // The state is saved before the tracking and session steps. A failure after this
                // point leaves the user saved, but the tabs are not shown.
                app.SaveApplicationState(state);

                BasicDependencyService.Get<IIntercom>().RegisterUser(userId, email);
                var tracking = BasicDependencyService.Get<IUserTrackingService>();
                tracking.SetCurrentUser(userId);
                tracking.LogEvent(EventType.Login, "LoginPage");

                // Sessions already on the phone are given to the user's farm (or the user picks one).
                await FarmSetupViewModel.CheckSessionUploads(state.DefaultFarmId, state.Farms);

                // Reached only when every step above succeeded.
                showPrimaryTabs();
            }
            catch (UnauthorizedAccessException ex)
            {
                // The exception's own message is shown as is.
                showAlert(Translations.Translations.Error, ex.Message);
            }
            catch (Exception)
            {
                // For any other failure the exception text is not shown. The user sees a generic
                // login error when the internet is reachable, and a no-internet message otherwise.
                var reachability = BasicDependencyService.Get<IReachability>();
                bool internetReachable = reachability.InternetConnectionStatus() != NetworkStatus.NotReachable;
                showAlert(Translations.Translations.Error,
                    internetReachable ? Translations.Translations.LoginError : Translations.Translations.LivstockConnectionNoInternetMessage);
            }
            finally
            {
                // Cleared on every path, so the page leaves its busy state even after an alert.
                RequestInProgress = false;
            }
        }
    }
}
