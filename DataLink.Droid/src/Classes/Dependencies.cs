/*
 * Registers the platform's service implementations with BasicDependencyService behind a one-time
 * static guard, so the first Initialise call sets everything up and later calls do nothing. Most
 * interfaces are registered through RegisterSingleton with a factory lambda. Two of these
 * factories call BasicDependencyService.Get inside them, which ties them to the services
 * registered above them. One interface is registered by implementation type through Register
 * instead.
 */
using Android.App;
using DataLink.Cloud;
using DataLink.Cloud.EventLogging;
using DataLink.Cloud.MiHubLivestock;
using DataLink.Cloud.MiHubLivestock.Implementations;
using DataLink.Cloud.MiHubLivestock.Interfaces;
using DataLink.CrossCutting;
using DataLink.DataLinkLogic;
using DataLink.Hardware.Helpers;
using DataLink.Hardware.ScaleSync;
using DataLink.Model;
using DataLink.Services;
using DataLink.Services.Interfaces;
using DataLink.UI.TranslationsCode;

namespace DataLink.Droid.Classes
{
    public static class Dependencies
    {
        /// <summary>
        /// Starts false and is only ever set to true here, so registration happens at most once per
        /// process.
        /// </summary>
        private static bool initialised;
        /// <summary>
        /// Registers every platform service once; later calls return at once, so the job service
        /// and the app can both call it.
        /// </summary>
        public static void Initialise()
        {
            if (!initialised)
            {
                // Set before registering so a nested call during registration does not register
                // twice.
                initialised = true;

                // Each line passes a lambda rather than an instance, so no implementation is
                // constructed on the line itself.
                BasicDependencyService.RegisterSingleton<IApplicationModelRetrieval>(() => new ApplicationModelRetrievalService());
                // IVersionCheck resolves IApplicationModelRetrieval, so that registration must
                // stay above this one.
                BasicDependencyService.RegisterSingleton<IVersionCheck>(() => new VersionCheckAndroid(BasicDependencyService.Get<IApplicationModelRetrieval>()));
                // IntercomAndroid asks for IVersionCheck only inside its user-registration
                // methods, not in its constructor, so its place in this list does not depend on
                // the IVersionCheck line.
                BasicDependencyService.RegisterSingleton<IIntercom>(() => new IntercomAndroid());
                BasicDependencyService.RegisterSingleton<IEventLogging>(() => new EventLogging());
                BasicDependencyService.RegisterSingleton<IUserTrackingService>(() => new UserTrackingService());
                BasicDependencyService.RegisterSingleton<IApplicationActiveListener>(() => new ApplicationActiveListener());
                BasicDependencyService.RegisterSingleton<IShare>(() => new Share());
                BasicDependencyService.RegisterSingleton<ILocalize>(() => new Localize());
                BasicDependencyService.RegisterSingleton<IBackgroundNetworkSync>(() => new CloudSync());
                BasicDependencyService.RegisterSingleton<IBaseUrl>(() => new BaseUrl_Android());
                BasicDependencyService.RegisterSingleton<IEmailAttachment>(() => new EmailAttachment());
                // Classes.Reachability is the implementation in this namespace, which reports any
                // internet access as Wi-Fi and everything else as not reachable.
                BasicDependencyService.RegisterSingleton<IReachability>(() => new Classes.Reachability());
                BasicDependencyService.RegisterSingleton<IThread>(() => new Thread_Android());
                BasicDependencyService.RegisterSingleton<IEnvironment>(() => new EnvironmentAndroid());
                // CloudSyncJobService resolves this registration to post its background upload
                // notifications, so the job relies on Initialise having run first.
                BasicDependencyService.RegisterSingleton<INotificationService>(() => new NotificationService());
                BasicDependencyService.RegisterSingleton<ISQLiteService>(() => new SQLiteService());
                BasicDependencyService.RegisterSingleton<IFusedLocationProvider>(() => new FusedLocationProvider());
                BasicDependencyService.RegisterSingleton<IDeviceStateService>(() => new DeviceStateService());
                BasicDependencyService.RegisterSingleton<IVibrate>(() => new Vibrate());
                // The Classes. prefix, here and on the keyboard service line, selects the
                // implementation declared in this namespace.
                BasicDependencyService.RegisterSingleton<IDeviceSettingsService>(() => new Classes.DeviceSettingsService());
                // Depends on both IApplicationModelRetrieval and IVersionCheck being registered
                // first.
                BasicDependencyService.RegisterSingleton<IMiHubLivestockService>(()=>new MiHubLivestockService(BasicDependencyService.Get<IApplicationModelRetrieval>(), BasicDependencyService.Get<IVersionCheck>()));
                BasicDependencyService.RegisterSingleton<IKeyboardService>(() => new Classes.KeyboardService());
                BasicDependencyService.RegisterSingleton<IAnimalMovementNotificationService>(() => new AnimalMovementNotificationService());
                BasicDependencyService.RegisterSingleton<ICloudSynchroniser>(() => new CloudSynchroniser());
                

                // Registered with Register rather than RegisterSingleton, unlike every other
                // service here.
                BasicDependencyService.Register<IBluetoothPermission, Classes.BluetoothPermission>();
            }
        }
    }
}
