/*
 * Drives a forgot-password screen: the reset command checks the bound Email, asks the injected
 * service to reset that address, logs a tracking event and reports the outcome through showAlert
 * as a title and a message. RequestInProgress is true only while the service call and logging run,
 * so a view can bind a busy state to it. On any exception the message shown depends on whether the
 * device reports internet reachability.
 */
using System;
using System.Windows.Input;
using DataLink.CrossCutting;
using DataLink.Cloud.MiHubLivestock;
using DataLink.Services;
using Xamarin.Forms;
using System.Collections.Generic;
using DataLink.UI.Helpers;
using DataLink.UI.Translations;

namespace DataLink.UI.ViewModels
{
    internal class ForgotPasswordViewModel : BindableObject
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

        public IMiHubLivestockService Service { get; set; }

        public ICommand ResetPasswordCommand { get; set; }

        public ForgotPasswordViewModel(IMiHubLivestockService service, Action<string, string> showAlert)
        {
            Service = service;

            // The command calls the constructor's service argument, not the Service property, so
            // assigning Service later does not change which service handles resets.
            ResetPasswordCommand = new Command(async () =>
            {
                // An invalid address shows an alert and returns before RequestInProgress is set,
                // so no busy state appears and the service is not called.
                if (!EmailValidator.IsValidEmail(Email))
                {
                    showAlert(Translations.Translations.Error, Translations.Translations.LivestockLoginSettingsViewModelInvalidEmail);
                    return;
                }

                RequestInProgress = true;

                try
                {
                    await service.ResetPasswordAsync(Email);

                    var metaData = new Dictionary<string, object>
                    {
                        {"email", Email }
                    };
                    // This runs only after the reset call completes without throwing, and its
                    // metadata carries the address.
                    BasicDependencyService.Get<IUserTrackingService>().LogCustomEvent("app-resetpassword-mihub", "ForgotPassword", metaData);

                    // The success alert passes a null title, while every failure alert passes the
                    // Error title.
                    showAlert(null, Translations.Translations.ForgotPasswordViewModelPasswordReset);
                }
                catch (Exception)
                {
                    // Exceptions from both the reset call and the tracking call land here, and
                    // reachability only chooses between a general failure message and a
                    // no-connection message.
                    var reachability = BasicDependencyService.Get<IReachability>();

                    bool internetReachable = reachability.InternetConnectionStatus() != NetworkStatus.NotReachable;
                    if (internetReachable)
                    {
                        showAlert(Translations.Translations.Error, Translations.Translations.ForgotPasswordViewModelFailed);
                    }
                    else
                    {
                        showAlert(Translations.Translations.Error, Translations.Translations.NoInternetConnection);
                    }
                }
                finally
                {
                    // This runs after both success and failure, so the busy flag is cleared even
                    // when an alert follows an exception.
                    RequestInProgress = false;
                }
            });
        }
    }
}
