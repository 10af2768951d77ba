/*
 * Boots the app in the test process the way the Android host would and checks what that boot
 * leaves behind. Start moves onto the main looper when it is not already there and blocks until
 * the activity exists. StartOnMainThread picks the local storage folder, creates the application,
 * optionally writes the saved environment, then drives the activity to resumed. StartAsNewUser
 * boots once so the services exist, clears the login token and skip date through them, and boots
 * again so the second App sees a fresh user. PressDialogButton polls for the newest alert dialog
 * and clicks one of its buttons.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using DataLink.Cloud;
using DataLink.Cloud.EventLogging;
using DataLink.Cloud.MiHubLivestock;
using DataLink.Cloud.MiHubLivestock.Interfaces;
using DataLink.CrossCutting;
using DataLink.Droid;
using DataLink.Hardware.Helpers;
using DataLink.Hardware.ScaleSync;
using DataLink.Model;
using DataLink.Services;
using DataLink.Services.Interfaces;
using DataLink.UI.Pages;
using DataLink.UI.TranslationsCode;
using Xunit;

namespace DataLink.Tests
{
    /// <summary>
    /// Starts the app as the Android host does, on the stand-in's main thread: MainApplication,
    /// then MainActivity through onCreate/onStart/onResume, whose OnCreate runs
    /// LoadApplication(new App()).
    /// </summary>
    public static class AppStart
    {
        public static MainActivity Start(EnvironmentType? savedEnvironment = null)
        {
            // Running inline here matters: posting to the main looper and then blocking on the
            // result from the main thread itself would never let the posted work run.
            if (Looper.MainLooper.IsCurrentThread)
            {
                return StartOnMainThread(savedEnvironment);
            }

            // Carries either the activity or the exception from the main thread back to the
            // caller; GetResult below rethrows a failure as its original exception rather than
            // wrapped in an AggregateException.
            var started = new TaskCompletionSource<MainActivity>();
            new Handler(Looper.MainLooper).Post(() =>
            {
                try
                {
                    started.SetResult(StartOnMainThread(savedEnvironment));
                }
                catch (Exception e)
                {
                    started.SetException(e);
                }
            });
            return started.Task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Starts the app as a new user's: without a stored login or a recorded skip, so the welcome
        /// page opens. Call it off the main thread.
        /// </summary>
        public static MainActivity StartAsNewUser()
        {
            // The first start registers the services and stores the Debug environment, and the
            // work below needs those services in place.
            Start(EnvironmentType.Debug);
            Xamarin.Forms.Device.InvokeOnMainThreadAsync(async () =>
            {
                // The token and the skip date are both cleared and saved before the second start,
                // so the App it builds reads the cleared state.
                await BasicDependencyService.Get<IMiHubLivestockService>().CompletelyRemoveTokenAsync();
                var retrieval = BasicDependencyService.Get<IApplicationModelRetrieval>();
                var state = retrieval.GetApplicationState();
                state.LastSkipDate = null;
                retrieval.SaveApplicationState(state);
            }).GetAwaiter().GetResult();
            // Starting again builds a new App from the cleared state, and it is this second
            // activity that is returned.
            return Start(EnvironmentType.Debug);
        }

        /// <summary>
        /// Waits for the alert dialog the activity shows (the newest on screen) and presses its
        /// button of that text on the main thread, as a tap does; returns the dialog's message.
        /// </summary>
        public static async Task<string> PressDialogButton(string button)
        {
            // Polls every 20 ms for up to 30 seconds, and the Assert fails the test once the
            // deadline passes with no dialog showing.
            var end = DateTime.UtcNow.AddSeconds(30);
            AlertDialog dialog;
            while ((dialog = AlertDialog.Showing.LastOrDefault()) == null)
            {
                Assert.True(DateTime.UtcNow < end, "Timed out waiting for an alert dialog");
                await Task.Delay(20);
            }
            // Only the positive and negative buttons are searched; b?.Text skips a missing button,
            // and Single throws when neither or both carry the text. PerformClick returns whether
            // a click listener ran, and the Assert requires that one did.
            await Xamarin.Forms.Device.InvokeOnMainThreadAsync(() =>
                Assert.True(new[] { DialogButtonType.Positive, DialogButtonType.Negative }.Select(b => dialog.GetButton((int)b)).Single(b => b?.Text == button).PerformClick()));
            // The message is read after the click, from the same dialog instance captured above.
            return dialog.Message;
        }

        private static MainActivity StartOnMainThread(EnvironmentType? savedEnvironment)
        {
            // Unless the environment variable is set, storage goes to a temp folder keyed by
            // process id, so every start in one run, and so every test, shares the same stored
            // sessions and state.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DATALINK_LOCAL_STORAGE")))
            {
                PCLStorage.FileSystem.LocalStoragePath = Path.Combine(Path.GetTempPath(), "DataLink.Tests.AppStart." + Environment.ProcessId);
            }

            // The application's onCreate runs before the state is written below, and the activity
            // is created only afterwards, so its onCreate, which builds the App, reads the
            // environment saved here.
            var instrumentation = new Instrumentation();
            var application = instrumentation.NewApplication(typeof(MainApplication), "com.example.datalink");
            instrumentation.CallApplicationOnCreate(application);

            if (savedEnvironment.HasValue)
            {
                var retrieval = new ApplicationModelRetrievalService();
                var state = retrieval.GetApplicationState();
                state.Environment = savedEnvironment.Value;
                retrieval.SaveApplicationState(state);
            }

            // The lifecycle calls follow Android's order of create, start and resume; the home
            // page test checks that the activity ends Resumed.
            var activity = (MainActivity)instrumentation.NewActivity(typeof(MainActivity), application, new Intent("android.intent.action.MAIN"));
            instrumentation.CallActivityOnCreate(activity, null);
            instrumentation.CallActivityOnStart(activity);
            instrumentation.CallActivityOnResume(activity);
            return activity;
        }
    }

    /// <summary>
    /// Tests that start the app share its process-wide state (Forms' current application, the
    /// registered services, the main thread), so they run alone.
    /// </summary>
    [CollectionDefinition("App", DisableParallelization = true)]
    public class AppCollection
    {
    }

    /// <summary>
    /// Joins the App collection so these tests never run alongside other tests that start the app.
    /// </summary>
    [Collection("App")]
    public class AppStartTests
    {
        [Fact]
        public void StartedAppShowsHomePageWithServicesRegistered()
        {
            // Starting as a new user is what leads to HomePage being the navigation root checked
            // below.
            var activity = AppStart.StartAsNewUser();

            Assert.Equal(ActivityState.Resumed, activity.State);
            var app = Assert.IsType<App>(Xamarin.Forms.Application.Current);
            var navigation = Assert.IsType<Xamarin.Forms.NavigationPage>(app.MainPage);
            Assert.IsType<HomePage>(navigation.RootPage);

            // Each lookup must be non-null, so the start has to register every interface listed
            // here.
            Assert.NotNull(BasicDependencyService.Get<IApplicationModelRetrieval>());
            Assert.NotNull(BasicDependencyService.Get<IVersionCheck>());
            Assert.NotNull(BasicDependencyService.Get<IIntercom>());
            Assert.NotNull(BasicDependencyService.Get<IEventLogging>());
            Assert.NotNull(BasicDependencyService.Get<IUserTrackingService>());
            Assert.NotNull(BasicDependencyService.Get<IApplicationActiveListener>());
            Assert.NotNull(BasicDependencyService.Get<IShare>());
            Assert.NotNull(BasicDependencyService.Get<ILocalize>());
            Assert.NotNull(BasicDependencyService.Get<IBackgroundNetworkSync>());
            Assert.NotNull(BasicDependencyService.Get<IBaseUrl>());
            Assert.NotNull(BasicDependencyService.Get<IEmailAttachment>());
            Assert.NotNull(BasicDependencyService.Get<IReachability>());
            Assert.NotNull(BasicDependencyService.Get<IThread>());
            Assert.NotNull(BasicDependencyService.Get<IEnvironment>());
            Assert.NotNull(BasicDependencyService.Get<INotificationService>());
            Assert.NotNull(BasicDependencyService.Get<ISQLiteService>());
            Assert.NotNull(BasicDependencyService.Get<IFusedLocationProvider>());
            Assert.NotNull(BasicDependencyService.Get<IDeviceStateService>());
            Assert.NotNull(BasicDependencyService.Get<IVibrate>());
            Assert.NotNull(BasicDependencyService.Get<IDeviceSettingsService>());
            Assert.NotNull(BasicDependencyService.Get<IMiHubLivestockService>());
            Assert.NotNull(BasicDependencyService.Get<IKeyboardService>());
            Assert.NotNull(BasicDependencyService.Get<IAnimalMovementNotificationService>());
            Assert.NotNull(BasicDependencyService.Get<IBluetoothPermission>());
        }

        [Fact]
        public void UnregisteredServiceIsLookedUpAsNull()
        {
            // With no argument, Start writes no environment and boots over whatever state earlier
            // tests saved.
            AppStart.Start();

            // Get returns null rather than throwing for an interface the start left unregistered.
            Assert.Null(BasicDependencyService.Get<ILocalNotifications>());
        }
    }
}
