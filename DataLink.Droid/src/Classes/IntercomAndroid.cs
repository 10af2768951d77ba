/*
 * Wraps the Intercom Android client for user registration, event logging, attribute updates and
 * messenger screens. RegisterUser first logs out and registers an unidentified user. A test email
 * then sets testMode and stops there, so that user stays unidentified. Otherwise the user is
 * registered with id and email, verified with a hash of the id, and tagged with a device-id
 * attribute through UpdateUser. Most methods do nothing while testMode is set.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using DataLink.Cloud;
using DataLink.CrossCutting;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Services;
using DataLink.Services.Extensions;
using IO.Intercom.Android.Identity;
using IO.Intercom.Android.UserAttributes;
using Java.Util;
using Xamarin.Forms;

namespace DataLink.Droid.Classes
{
    class IntercomAndroid : IIntercom
    {
        /// <summary>
        /// RegisterUser sets this for test emails. Nothing in this class clears it, so later calls
        /// on this instance stay suppressed.
        /// </summary>
        bool testMode = false;

        public int NumberOfUnreadMessages => IO.Intercom.Android.Intercom.Client().UnreadConversationCount;

        public void LogoutAndReset()
        {
            IO.Intercom.Android.Intercom.Client().Logout();
            // Registering an unidentified user straight after logout leaves the client with an
            // anonymous registration after every reset.
            IO.Intercom.Android.Intercom.Client().RegisterUnidentifiedUser();
        }

        public void RegisterUser(string userId, string email)
        {
            LogoutAndReset();

            if (email.IsTestUserEmail())
            {
                testMode = true;
                return;
            }

            // Register the user
            var identityVerification =
                IO.Intercom.Android.Identity.Registration.Create().WithUserId(userId).WithEmail(email);
            IO.Intercom.Android.Intercom.Client().RegisterIdentifiedUser(identityVerification);

            // Securely validate the identity of the registered user
            var hash = Constants.Environment.IntercomAndroidSecret.CalculateHash(userId);
            IO.Intercom.Android.Intercom.Client().SetUserHash(hash);

            var customAttributes = new Dictionary<string, object>();
            // Tags the Intercom user with this device's software serial number.
            customAttributes.Add("UniqueDataLinkDeviceId", BasicDependencyService.Get<IVersionCheck>()
                .MobileDeviceSoftwareSerialNumber);

            UpdateUser(customAttributes: customAttributes);
        }

        public void RegisterUnidentifiedUser()
        {
            // Test users remain unidentified
            if (testMode)
            {
                return;
            }

            IO.Intercom.Android.Intercom.Client().RegisterUnidentifiedUser();

            var customAttributes = new Dictionary<string, object>();
            customAttributes.Add("UniqueDataLinkDeviceId", BasicDependencyService.Get<IVersionCheck>()
                .MobileDeviceSoftwareSerialNumber);
            UpdateUser(customAttributes: customAttributes);
        }

        public void LogEvent(string eventName)
        {
            if (!testMode)
            {
                IO.Intercom.Android.Intercom.Client().LogEvent(IntercomHelper.FormatEventName(eventName));
            }
        }

        public void LogEvent(string eventName, Dictionary<string, object> metaData)
        {
            if (testMode)
            {
                return;
            }

            // Null metadata falls back to the single-argument overload, which logs the event
            // without data.
            if (metaData == null)
            {
                LogEvent(eventName);
            }
            else
            {
                IO.Intercom.Android.Intercom
                    .Client().LogEvent(IntercomHelper.FormatEventName(eventName), metaData);
            }
        }

        /// <summary>
        /// Adds a two-letter language_override to the caller's dictionary before sending it. The
        /// caller's dictionary is therefore changed, and Add throws if it already holds that key.
        /// </summary>
        public void UpdateUser(IDictionary<string, object> customAttributes)
        {
            if (testMode)
            {
                return;
            }

            string language = "en";
            try
            {
                // A default locale such as "fr_FR" becomes "fr-FR" and is cut to "fr". A locale
                // shorter than two characters makes Substring throw, which leaves the "en"
                // fallback.
                language = Locale.Default.ToString().Replace("_", "-").Substring(0, 2);

                // A hyphen within the first two characters means no two-letter language code was
                // found, so English is used.
                if (language.Contains("-"))
                {
                    language = "en";
                }
            }
            catch (Exception)
            {
            }

            customAttributes.Add("language_override", language);

            IO.Intercom.Android.Intercom
                .Client()
                .UpdateUser(new Builder().WithCustomAttributes(customAttributes).Build());
        }

        public string GetIntercomKey()
        {
            try
            {
                if (testMode)
                {
                    return "";
                }

                // In normal mode this returns null when no environment is configured, while test
                // mode and exceptions give an empty string.
                var intercomKey = Constants.Environment?.IntercomApp;

                return intercomKey;
            }
            catch
            {
                return "";
            }
        }

        public void ShowBubbleAndMessages()
        {
            if (testMode)
            {
                return;
            }

            IO.Intercom.Android
                .Intercom
                .Client().SetLauncherVisibility(IO.Intercom.Android.Intercom.Visibility.Visible);
            IO.Intercom.Android
                .Intercom
                .Client().SetInAppMessageVisibility(IO.Intercom.Android.Intercom.Visibility.Visible);
        }

        /// <summary>
        /// Unlike most methods here, this method and ShowHelpDialog open their screens even in test
        /// mode.
        /// </summary>
        public void ShowMessageDialog()
        {
            IO.Intercom.Android
                .Intercom
                .Client()
                .DisplayMessageComposer();
        }

        public void ShowHelpDialog()
        {
            IO.Intercom.Android
                .Intercom
                .Client().DisplayHelpCenter();
        }
    }
}
