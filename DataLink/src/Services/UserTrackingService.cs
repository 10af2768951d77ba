using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using DataLink.Cloud;
using DataLink.Cloud.EventLogging;
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.DataLinkLogic;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scales.Helpers;
using DataLink.Hardware.Scales.Interfaces;
using Newtonsoft.Json;
using Nito.AsyncEx;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DataLink.Services
{
    /// <summary>
    /// Sends each event to intercom and firebase, and appends it to one locally stored
    /// UserActivities record for Livestock.
    /// </summary>
    public class UserTrackingService : IUserTrackingService, INotifyPropertyChanged
    {
        IIntercom intercom;
        IEventLogging firebase;
        IMiHubLivestockService livestock;
        System.Net.Http.HttpClient client;

        public event PropertyChangedEventHandler PropertyChanged;

        public UserTrackingService()
        {
            intercom = BasicDependencyService.Get<IIntercom>();
            firebase = BasicDependencyService.Get<IEventLogging>();
            livestock = BasicDependencyService.Get<IMiHubLivestockService>();
            IVersionCheck iVersion = BasicDependencyService.Get<IVersionCheck>();

            // The build part of the User-Agent is the full version with parentheses and the short
            // version removed. For example, "2.4 (130)" with short "2.4" gives "BuildVersion 130".
            client = new System.Net.Http.HttpClient();
            iVersion = BasicDependencyService.Get<IVersionCheck>();
            string deviceModel = DeviceInfo.Model;
            Version osVersion = DeviceInfo.Version;
            string dataLinkVersion = iVersion.DataLinkXamarinSoftwareVersion;
            string userAgent = "Unit testing on PC";
            userAgent = DeviceInfo.Platform == DevicePlatform.iOS ? "iPhone" : "Android";
            string userAgentString = $"DataLink/{iVersion.DataLinkXamarinSoftwareShortVersion} ({userAgent}; {osVersion}; Device {deviceModel};" +
                $" BuildVersion {iVersion.DataLinkXamarinSoftwareVersion.Replace("(", "").Replace(")", "").Replace(iVersion.DataLinkXamarinSoftwareShortVersion, "").Trim()})".Replace(".", "_");
            client.DefaultRequestHeaders.Add("User-Agent", userAgentString);
        }

        public void SetCurrentUser(string userId)
        {
            firebase.SetCurrentUser(userId);
        }

        /// <summary>
        /// This is per-instance de-duplication state used to drop consecutive repeats. It is not
        /// guarded by the lock.
        /// </summary>
        string previousPage = null;
        UserActivity previousEvent = null;
        /// <summary>
        /// This is the single storage key under which all user activities are saved.
        /// UserActivities.GetPrimaryKey returns it.
        /// </summary>
        public static string UserTrackingKey = "UserTrackingKey";
        /// <summary>
        /// This is one static lock for every instance, so the storage read-modify-write in device
        /// registration and event saving never interleaves.
        /// </summary>
        static readonly AsyncLock _mutex = new AsyncLock();

        public static AsyncLock Mutex => _mutex;

        /// <summary>
        /// Adds pageName to the caller's dictionary under eventType. If that key is already
        /// present, Add throws and the catch below reports it.
        /// </summary>
        public void LogEvent(EventType eventType, string pageName, Dictionary<EventType, string> eventParams = null)
        {
            try {
                // intercom will track all calls
                intercom.LogEvent(eventType.ToString());

                // now that the event has been logged with intercom, build a string with the event parameter(s) and send to firebase
                if (eventParams == null) {
                    eventParams = new Dictionary<EventType, string>();
                }

                eventParams.Add(eventType, pageName);
                firebase.LogEvent(eventType, eventParams);
                SendEventToLivestock(eventType.ToString(), pageName, JsonConvert.SerializeObject(eventParams));
            }
            catch (Exception ex) {
                // Failures go to audit storage instead of being rethrown, so a tracking error does
                // not reach the calling page.
                BasicDependencyService.Get<IMiHubLivestockService>()
                    ?.LogExceptionToAuditStorageAsync(new Exception($"Crashed in {nameof(UserTrackingService)}.{nameof(LogEvent)}. When processing {eventType.ToString()}, from page {pageName}.", ex));
            }
        }

        public void LogCustomEvent(string customEvent, string pageName, Dictionary<string, object> eventParams = null)
        {
            try {
                ApplicationModel app = (Xamarin.Forms.Application.Current as App).GetApplicationState();
                if (Regex.Match(app?.Email ?? "", @"testuser-\S+@testcompany\.example").Success) {
                    // Don't track logins from testusers.
                    return;
                }

                // intercom will track all calls
                intercom.LogEvent(customEvent, eventParams);

                // now that the event has been logged with intercom, build a string with the event parameter(s) and send to firebase
                if (eventParams == null) {
                    eventParams = new Dictionary<string, object>();
                    // eg. this can be used for questionable events that may or may not have event params
                }

                firebase.LogCustomEvent(customEvent, eventParams);
                SendEventToLivestock(customEvent.ToString(), pageName, JsonConvert.SerializeObject(eventParams));
            }
            catch (Exception ex) {
                BasicDependencyService.Get<IMiHubLivestockService>()
                    ?.LogExceptionToAuditStorageAsync(new Exception($"Crashed in {nameof(UserTrackingService)}.{nameof(LogCustomEvent)}. When processing {customEvent}, from page {pageName}.", ex));
            }
        }

        public void LogNavigationEvent(string pageName)
        {
            ApplicationModel app = (Xamarin.Forms.Application.Current as App).GetApplicationState();
            if (Regex.Match(app?.Email ?? "", @"testuser-\S+@testcompany\.example").Success) {
                // Don't track navigation from testusers.
                return;
            }

            // Only consecutive visits to the same page are dropped; returning to it after another
            // page is tracked again.
            if (previousPage == pageName) {
                return;
            }

            previousPage = pageName;

            SendEventToLivestock("pagenavigate", pageName, null);
            intercom.LogEvent(pageName);

            firebase.SetCurrentScreen(pageName, pageName);
        }

        /// <summary>
        /// This is async void, so callers cannot await it or observe its exceptions; failures go to
        /// audit storage. An account registers only once: an existing stored record ends the call without syncing.
        /// </summary>
        public async void RegisterLivestockDevice(string model, string serial, string firmware)
        {
            if (!livestock.LoginCredentialsValid) {
                return;
            }

            try {
                var user = livestock.GetUserName();
                var storage = GenericStorage<string, DeviceRegistrationKeeper>.SharedInstance;

                using (await Mutex.LockAsync()) {
                    var device = await storage.TryLoadObjectAsync(user);
                    if (device == null) {
                        device = new DeviceRegistrationKeeper { AccountName = user, DeviceModel = model, SerialNumber = serial, FirmwareVersion = firmware };
                        await storage.SaveObjectAsync(device);
                    }
                    else {
                        return;
                    }
                }

                // Synchronisation runs after the lock is released, and only when a new record was just
                // saved.
                await livestock.SynchroniseDeviceRegistrationAsync();
            }
            catch (Exception ex) {
                BasicDependencyService.Get<IMiHubLivestockService>()
                    ?.LogExceptionToAuditStorageAsync(new Exception($"Crashed in {nameof(UserTrackingService)}.{nameof(RegisterLivestockDevice)}. When registering {model} {serial}.", ex));
            }
        }

        /*
         * The tracking new event will be added on this method and will be saved. Everytime this method will be called, it will load all the userTracking events and then add the new one to the userTracking.
         * Which allows the mechanism to be extensible.
         */
        async void SendEventToLivestock(string eventName, string eventDetails, string metaData)
        {
            try {
                ApplicationModel app = (Xamarin.Forms.Application.Current as App).GetApplicationState();
                if (Regex.Match(app?.Email ?? "", @"testuser-\S+@testcompany\.example").Success) {
                    // Don't track logins from testusers.
                    return;
                }

                // Every event stored here has Category 1 and UserGenerated true.
                var newEvent = new UserActivity { EventName = eventName, Category = 1, UserGenerated = true, Farm_FarmId = app?.DefaultFarmId, PageName = eventDetails, TimeStamp = DateTime.UtcNow, MetaData = metaData };

                // Drops an event matching the previous one on name, category, page and farm,
                // regardless of timestamp or metadata.
                if (newEvent.ApproximateEquals(previousEvent)) {
                    return;
                }
                previousEvent = newEvent;

                using (await _mutex.LockAsync()) {
                    var storage = GenericStorage<string, UserActivities>.SharedInstance;

                    //check if we already have a stored userTracking.
                    var allKeys = await storage.GetPrimaryKeysForAllStoredObjectsAsync();
                    UserActivities activities;
                    // A key that is listed but fails to load starts a fresh list instead of failing
                    // the save.
                    if (allKeys.Any(a => a == UserTrackingKey)) {
                        //load the stored userTracking.
                        activities = await storage.TryLoadObjectAsync(UserTrackingKey) ?? new UserActivities();
                    }
                    else {
                        //if not in storage we will create a new one.
                        activities = new UserActivities();
                    }

                    //add new event to the list
                    activities.activities.Add(newEvent);

                    //save the userTracking.
                    await storage.SaveObjectAsync(activities);
                }
            }
            catch (Exception ex) {
                BasicDependencyService.Get<IMiHubLivestockService>()
                    ?.LogExceptionToAuditStorageAsync(new Exception($"Crashed in {nameof(UserTrackingService)}.{nameof(SendEventToLivestock)}. When processing {eventName}, from page {eventDetails}.", ex));
            }
        }
    }
}
