/*
 * Signs up a new user with the livestock service from the bound name, e-mail, password and
 * country, then logs that user in at once. The user's e-mail and id are saved in the application
 * state, the user is registered with the messaging and tracking services, and the farm setup is
 * awaited. The country list comes from CountryModel, and the default selection comes from the
 * version check's country. RegisterCommand runs RegisterAsync, and RequestInProgress is true for
 * the whole attempt. Failures reach the user through the showAlert callback and are not thrown to
 * the command.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using DataLink.Cloud;
using DataLink.Cloud.EventLogging;
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.Model;
using DataLink.Services;
using DataLink.UI.Helpers;
using Xamarin.Forms;

namespace DataLink.UI.ViewModels
{
    /// <summary>
    /// Drives the sign-up screen: checks the e-mail, registers the user with the livestock service,
    /// logs the new user in, then opens the farm setup.
    /// </summary>
    public class RegistrationViewModel : BindableObject
    {
        /// <summary>
        /// Every property here defaults to TwoWay binding, so the entries write their text back
        /// into this model.
        /// </summary>
        public static readonly BindableProperty FirstNameProperty = BindableProperty.Create(nameof(FirstName), typeof(string), typeof(RegistrationViewModel), null, BindingMode.TwoWay);
        public static readonly BindableProperty LastNameProperty = BindableProperty.Create(nameof(LastName), typeof(string), typeof(RegistrationViewModel), null, BindingMode.TwoWay);
        public static readonly BindableProperty EmailProperty = BindableProperty.Create(nameof(Email), typeof(string), typeof(RegistrationViewModel), null, BindingMode.TwoWay);
        public static readonly BindableProperty PasswordProperty = BindableProperty.Create(nameof(Password), typeof(string), typeof(RegistrationViewModel), null, BindingMode.TwoWay);
        public static readonly BindableProperty SelectedCountryProperty = BindableProperty.Create(nameof(SelectedCountry), typeof(string), typeof(RegistrationViewModel), null, BindingMode.TwoWay);
        public static readonly BindableProperty RequestInProgressProperty = BindableProperty.Create(nameof(RequestInProgress), typeof(bool), typeof(RegistrationViewModel), false, BindingMode.TwoWay);

        private readonly IMiHubLivestockService service;
        private readonly Action<string, string> showAlert;
        private readonly Func<Task> showFarmSetup;

        public RegistrationViewModel(IMiHubLivestockService service, Action<string, string> showAlert, Func<Task> showFarmSetup, IVersionCheck versionCheck)
        {
            this.service = service;
            this.showAlert = showAlert;
            this.showFarmSetup = showFarmSetup;

            Countries = CountryModel.Countries;
            // When the version check's country is in the list it is selected. Otherwise the first
            // country is selected, so the list must not be empty.
            SelectedCountry = Countries.Contains(versionCheck.Country ?? "") ? versionCheck.Country : Countries[0];

            RegisterCommand = new Command(async () => await RegisterAsync());
        }

        public string FirstName
        {
            get { return (string)GetValue(FirstNameProperty); }
            set { SetValue(FirstNameProperty, value); }
        }

        public string LastName
        {
            get { return (string)GetValue(LastNameProperty); }
            set { SetValue(LastNameProperty, value); }
        }

        public string Email
        {
            get { return (string)GetValue(EmailProperty); }
            set { SetValue(EmailProperty, value); }
        }

        public string Password
        {
            get { return (string)GetValue(PasswordProperty); }
            set { SetValue(PasswordProperty, value); }
        }

        public List<string> Countries { get; }

        public string SelectedCountry
        {
            get { return (string)GetValue(SelectedCountryProperty); }
            set { SetValue(SelectedCountryProperty, value); }
        }

        public bool RequestInProgress
        {
            get { return (bool)GetValue(RequestInProgressProperty); }
            set { SetValue(RequestInProgressProperty, value); }
        }

        public ICommand RegisterCommand { get; }

        public async Task RegisterAsync()
        {
            // An invalid e-mail stops the sign-up before any network call, and RequestInProgress
            // is never set.
            if (!EmailValidator.IsValidEmail(Email))
            {
                showAlert(Translations.Translations.Error, Translations.Translations.LivestockLoginSettingsViewModelInvalidEmail);
                return;
            }

            RequestInProgress = true;
            try
            {
                // The e-mail is trimmed, and the first and last names are trimmed but left null
                // when null. The password is sent unchanged, and the same value is used for the
                // login that follows.
                var email = Email.Trim();
                await service.RegisterUserAsync(new RegisterUserModel
                {
                    FirstName = FirstName?.Trim(),
                    LastName = LastName?.Trim(),
                    Email = email,
                    Password = Password,
                    Country = SelectedCountry
                });

                // The new account is logged in at once, so the farm setup can read and update its farm.
                var userId = await service.LoginAsync(email, Password);

                // Only the e-mail and user id are saved here. Unlike the login flow, no farms are
                // fetched, so the farm setup starts without them in the state.
                var app = (App)Application.Current;
                var state = app.GetApplicationState();
                state.Email = email;
                state.MiHubUserId = userId;
                app.SaveApplicationState(state);

                // These registrations run only after both the sign-up and the login succeeded.
                BasicDependencyService.Get<IIntercom>().RegisterUser(userId, email);
                var tracking = BasicDependencyService.Get<IUserTrackingService>();
                tracking.SetCurrentUser(userId);
                tracking.LogEvent(EventType.SignUp, "RegistrationPage");

                // Awaited inside the try block, so an exception from the farm setup is also caught
                // and shown as an alert below.
                await showFarmSetup();
            }
            catch (Exception ex) when (ex is ArgumentException || ex is UnauthorizedAccessException)
            {
                // The service's own reason (for example an e-mail already registered).
                showAlert(Translations.Translations.Error, ex.Message);
            }
            catch (Exception ex)
            {
                // Unlike the login flow, the exception's own message is shown when the internet is
                // reachable. Only an unreachable network replaces it with the no-internet text.
                var reachability = BasicDependencyService.Get<IReachability>();
                bool internetReachable = reachability.InternetConnectionStatus() != NetworkStatus.NotReachable;
                showAlert(Translations.Translations.Error, internetReachable ? ex.Message : Translations.Translations.LivstockConnectionNoInternetMessage);
            }
            finally
            {
                // Cleared on every path, including after an alert, so the form becomes usable
                // again.
                RequestInProgress = false;
            }
        }
    }
}
