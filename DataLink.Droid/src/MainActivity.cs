/*
 * Hosts the Xamarin.Forms app on Android and wires the activity lifecycle to App Center analytics,
 * Intercom and Firebase. OnCreate initialises popups, Forms and Essentials, registers the extra
 * hardware drivers, gets a location client and loads the App. TriggerCloudSync schedules sync work
 * through JobScheduler. DispatchTouchEvent, CurrentFocus and the view-tree search work together:
 * while a KeyboardPreservingEntry that keeps its keyboard is focused and a MarkerAView is tapped,
 * CurrentFocus reports null for the duration of the base dispatch.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Gms.Location;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Firebase;
using Rg.Plugins.Popup;
using DraviNex.Abstractions;
using DraviNex.Droid.HardwareDrivers.BluetoothClassic;
using DraviNex.Droid.HardwareDrivers.Wifi;
using DraviNex.Portable;
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.Droid.Classes;
using DataLink.DataLinkLogic;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Services;
using DataLink.UI.Views;
using IO.Intercom.Android;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using PEntry = DataLink.Droid.Classes.Renderers.KeyboardPreservingEntryRenderer;
using View = Android.Views.View;
using Rect = Android.Graphics.Rect;

using Firebase.Iid;
using NLog;
using StrictModeViolation = Android.OS.StrictMode.VmPolicy.Builder;
using DataLink.Hardware.ScaleSync;
using Android.Gms.Common;
using DataLink.Droid.Classes.Renderers;
using Android.OS.Storage;
using System.Collections.Generic;

namespace DataLink.Droid
{
  [Activity(Label = "Data Link",
    Theme = "@style/MainTheme",
    Icon = "@mipmap/ic_launcher",
    RoundIcon = "@mipmap/ic_launcher_round",
    MainLauncher = false,
    ScreenOrientation = ScreenOrientation.Portrait,
    ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
  public class MainActivity : BluetoothAdapterXamarinActivity
  {
    private static NLog.ILogger logger = NLogManager.GetLogger();
    public static FirebaseApp FirebaseApp;
    internal static MainActivity Instance { get; private set; }
    public static IFusedLocationProviderClient FusedLocationProviderClient;
    /// <summary>
    /// Fixed IDs for the two cloud sync jobs; JobScheduler keys jobs by ID, so scheduling an ID
    /// again replaces the pending job.
    /// </summary>
    private static int CLOUD_IMMEDIATE_JOB = 1234567;
    private static int CLOUD_PERIODIC_JOB = 1234568;

    /// <summary>
    /// Runs before OnCreate, so dependency registrations and unhandled-exception handlers exist
    /// before any Forms or activity setup.
    /// </summary>
    public MainActivity()
    {
      App.LinkerPleaseIncludeCalendars();
      Classes.Dependencies.Initialise();
      MainApplication.RegisterUnhandledExceptionHandlers();
    }

    public event EventHandler<BoolEventArgs> ActivityVisibilityChanged;

    /// <summary>
    /// True only when Play Services reports Success; any other result, user-resolvable or not,
    /// gives false and shows no dialog.
    /// </summary>
    private bool IsGooglePlayServicesInstalled()
    {
      int queryResult =
         GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
      if (queryResult == ConnectionResult.Success)
      {
        return true;
      }
      else if (GoogleApiAvailability.Instance.IsUserResolvableError(queryResult))
      {
        string errorString =
           GoogleApiAvailability.Instance.GetErrorString(queryResult);
      }
      return false;
    }

    protected override void OnCreate(Bundle bundle)
    {
      // Assigned first so that code reached during the setup below, and VersionCheckAndroid's
      // Android ID lookup, can find this activity.
      Instance = this;

      Rg.Plugins.Popup.Popup.Init(this, bundle);

      // Set before base.OnCreate so the Forms app-compat base picks these layouts up.
      FormsAppCompatActivity.TabLayoutResource = Resource.Layout.Tabbar;
      FormsAppCompatActivity.ToolbarResource = Resource.Layout.Toolbar;

      base.OnCreate(bundle);

      // Forms must be initialised before this flag is raised; VersionCheckAndroid uses the flag to
      // choose live device values over the saved model.
      Forms.Init(this, bundle);
      App.IsXamarinFormsInitialised = true;
      Xamarin.Essentials.Platform.Init(this, bundle);

      logger.Info("MainActivity.OnCreate()");

      // MainActivity.OnCreate is run each time app resumes from background
      // DraviNexManager is singleton, which leads to these being added repetitively
      // Needed to add this change when adding RF-LEXA v1 (Classic Bluetooth) and HP360 Wifi drivers
      if (!DraviNexManager.SharedInstance.HDList.HardwareDrivers.ContainsKey(DraviNexConstants.KBluetoothClassicDriver))
      { DraviNexManager.SharedInstance.HDList.HardwareDrivers.Add(DraviNexConstants.KBluetoothClassicDriver, new BluetoothClassicDriver()); }

      if (!DraviNexManager.SharedInstance.HDList.HardwareDrivers.ContainsKey(DraviNexConstants.KWifiDriver))
      { DraviNexManager.SharedInstance.HDList.HardwareDrivers.Add(DraviNexConstants.KWifiDriver, new WifiHardwareDriver(this)); }

      // Without Play Services the static client keeps its previous value, which is null unless an
      // earlier activity instance set it.
      if (IsGooglePlayServicesInstalled())
      {
        FusedLocationProviderClient = LocationServices.GetFusedLocationProviderClient(this);
      }

      LoadApplication(new App());
    }

    /// <summary>
    /// Starts Intercom with its launcher hidden and in-app messages shown. It then creates the
    /// Firebase app only when none exists for this context, so repeat calls keep the first
    /// instance.
    /// </summary>
    public void SetupEnvironment()
    {
      string intercomApiKey = Constants.Environment.IntercomAndroidKey;
      string intercomAppId = Constants.Environment.IntercomApp;

      Intercom.Initialize(Application, intercomApiKey, intercomAppId);
      Intercom.Client().SetLauncherVisibility(Intercom.Visibility.Gone);
      Intercom.Client().SetInAppMessageVisibility(Intercom.Visibility.Visible);
      Intercom.Client().SetBottomPadding(125);

      if (FirebaseApp.GetApps(this).Count == 0)
      {
        var options = new FirebaseOptions.Builder()
          .SetApplicationId(Constants.Environment.FirebaseAppId)
          .SetApiKey(Constants.FirebaseApiKey)
          .SetDatabaseUrl(Constants.FirebaseDatabaseUrl)
          .SetProjectId(Constants.FirebaseProjectId)
          .Build();

        FirebaseApp = FirebaseApp.InitializeApp(this, options);
      }

      Intercom.Client().HandlePushMessage();
    }

    /// <summary>
    /// Reruns a pending share only when Share holds cached data and the code is its
    /// external-storage request code; any other request goes to the base alone.
    /// </summary>
    public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
    {
      base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

      if (Classes.Share.HasCachedData && requestCode == Classes.Share.EXTERNAL_STORAGE_REQUEST_CODE)
      {
        Classes.Share share = new Classes.Share();
        share.Rerun();
      }
    }

    /// <summary>
    /// Before Lollipop there is no JobScheduler, so the full sync runs on a thread-pool task with a
    /// callback that ignores progress. On later versions, all pending jobs are cancelled and an
    /// immediate job and a periodic job are scheduled for CloudSyncJobService.
    /// </summary>
    public void TriggerCloudSync()
    {
      if (Build.VERSION.SdkInt < BuildVersionCodes.L)
      {
        Task.Run(() => ApplicationHelper.FullNetworkSynchronisation((uploads, transfers, stopAutoSync) => { }));
      }
      else
      {
        Android.App.Job.JobScheduler jobScheduler = (Android.App.Job.JobScheduler)GetSystemService(Context.JobSchedulerService);

        IList<Android.App.Job.JobInfo> jobInfos = jobScheduler.AllPendingJobs;

        foreach (var jobInfo in jobInfos)
        {
        }

        // CancelAll removes every job this app scheduled, not only the cloud jobs.
        jobScheduler.CancelAll();

        // The 1 ms latency and 1 ms override deadline make the job run almost at once, even before
        // the network requirement is met.
        var cloud_immediate = new Android.App.Job.JobInfo.Builder(
          CLOUD_IMMEDIATE_JOB,
          new ComponentName(this, Java.Lang.Class.FromType(typeof(CloudSyncJobService))))
          .SetRequiredNetworkType(Android.App.Job.NetworkType.Any)
          .SetMinimumLatency(1L)
          .SetOverrideDeadline(1L)
          .Build();

        jobScheduler.Schedule(cloud_immediate);


        // Repeats every BackgroundSyncInterval milliseconds; Android raises intervals that fall
        // below its minimum period.
        var cloud_periodic = new Android.App.Job.JobInfo.Builder(
          CLOUD_PERIODIC_JOB,
          new ComponentName(this, Java.Lang.Class.FromType(typeof(CloudSyncJobService))))
          .SetRequiredNetworkType(Android.App.Job.NetworkType.Any)
          .SetPeriodic(Constants.Environment.BackgroundSyncInterval)
          .Build();

        jobScheduler.Schedule(cloud_periodic);

        jobInfos = jobScheduler.AllPendingJobs;

        foreach (var jobInfo in jobInfos)
        {
        }
      }
    }


    /// <summary>
    /// Crash reporting and analytics are touched only when an App Center key is set. Analytics is
    /// re-enabled here because UnregisterManagers turns it off on pause.
    /// </summary>
    protected override async void OnResume()
    {
      base.OnResume();

      if (Constants.Environment.AppCenterAndroidKey.Length > 0)
      {
        await Crashes.SetEnabledAsync(true);
        await Analytics.SetEnabledAsync(true);
        Analytics.TrackEvent("OnResume");
      }

      Intercom.Client().HandlePushMessage();
    }

    /// <summary>
    /// This method is async void, so callers can't await it: OnPause and OnDestroy call their base
    /// methods before the disable has finished.
    /// </summary>
    private async void UnregisterManagers()
    {
      if (Constants.Environment.AppCenterAndroidKey.Length > 0)
      {
        await Analytics.SetEnabledAsync(false);
      }
    }


    protected override void OnPause()
    {
      if (Constants.Environment.AppCenterAndroidKey.Length > 0)
      {
        // Tracked before UnregisterManagers switches analytics off, so the event is sent while
        // analytics is still enabled.
        Analytics.TrackEvent("OnPause");
      }
      UnregisterManagers();
      base.OnPause();
    }

    protected override void OnDestroy()
    {
      if (Constants.Environment.AppCenterAndroidKey.Length > 0)
      {
        Analytics.TrackEvent("OnDestroy");
      }
      UnregisterManagers();
      base.OnDestroy();
    }

	/// <summary>
	/// With no Forms pages on the navigation or modal stack, back moves the task to the background
	/// instead of finishing the activity. Popup.SendBackPressed lets an open popup take the back
	/// press first.
	/// </summary>
	public override void OnBackPressed()
	{
		Action myAction = NavigationStackEmpty() ?
			() => MoveTaskToBack(true) :
			(Action)(() => base.OnBackPressed());
		Rg.Plugins.Popup.Popup.SendBackPressed(myAction);
	}

    bool NavigationStackEmpty()
    {
      var application = Xamarin.Forms.Application.Current;
      return !application.NavigationProxy.ModalStack.Any() &&
             !application.NavigationProxy.NavigationStack.Any();
    }

    public override void OnWindowFocusChanged(bool hasFocus)
    {
      base.OnWindowFocusChanged(hasFocus);
      ActivityVisibilityChanged?.Invoke(this, new BoolEventArgs(hasFocus));
    }
  
    private bool ViewTriggersKeyboardTrick(Android.Views.View v)
    {
      return (v as DataLink.Droid.Classes.Renderers.MarkerAView) != null;
    }
  
    /// <summary>
    /// Searches the view tree depth-first for a MarkerAView whose window rectangle fully contains
    /// p. For example, a MarkerAView at (100,200) sized 50x40 gives r = (100,200,150,240). A touch
    /// at (120.5,210.2) becomes p = (119,209,121,211), which lies inside r, so the method returns
    /// true.
    /// </summary>
    bool TouchedNoNDismissingView(View v, Rect p)
    {
      if (ViewTriggersKeyboardTrick(v))
      {
        int[] l = new int[2];
        v.GetLocationInWindow(l);
        int w = v.Right - v.Left;
        int h = v.Bottom - v.Top;
        Rect r = new Rect(l[0], l[1], l[0] + w, l[1] + h);
        if (r.Contains(p))
        {
          return true;
        }
      }
  
      if (v is ViewGroup)
      {
        ViewGroup vg = v as ViewGroup;
        for (int i = 0; i < vg.ChildCount; i++)
        {
          View child = vg.GetChildAt(i);
          if (TouchedNoNDismissingView(child, p))
          {
            return true;
          }
        }
      }
  
      return false;
    }
  
    /// <summary>
    /// True only while the base dispatch inside DispatchTouchEvent runs.
    /// </summary>
    private bool _lieAboutCurrentFocus;
  
    /// <summary>
    /// The flag is also cleared at the start, so a previous dispatch that threw cannot leave
    /// CurrentFocus stuck at null.
    /// </summary>
    public override bool DispatchTouchEvent(MotionEvent ev)
    {
      View v = CurrentFocus;
      View rootView = Window.DecorView.RootView;
      _lieAboutCurrentFocus = false;
  
      if (v != null && v.Parent is PEntry)
      {
        var entryRenderer = v.Parent as PEntry;
        Entry entry = (entryRenderer as Xamarin.Forms.Platform.Android.VisualElementRenderer<Entry>).Element;
  
        if (entry != null && entry is KeyboardPreservingEntry)
        {
          var kpEntry = entry as KeyboardPreservingEntry;
          if (kpEntry.KeepsKeyboard)
          {
            float fX = ev.GetX();
            float fY = ev.GetY();
            // The touch point is widened to a 2x2 rectangle because the search tests rectangle
            // containment.
            if (TouchedNoNDismissingView(rootView, new Rect((int)(fX - 1), (int)(fY - 1), (int)(fX + 1), (int)(fY + 1))))
            {
              _lieAboutCurrentFocus = true;
            }
          }
        }
      }
  
      bool result = base.DispatchTouchEvent(ev);
      _lieAboutCurrentFocus = false;
      return result;
    }
  
    public override View CurrentFocus
    {
      get
      {
        if (_lieAboutCurrentFocus == true)
        {
          return null;
        }
  
        return base.CurrentFocus;
      }
    }

    /// <summary>
    /// On Android 13 and later, notification permission is requested on every start until granted;
    /// the answer arrives in OnRequestPermissionsResult.
    /// </summary>
    protected override void OnStart()
    {
      base.OnStart();

      if ((Build.VERSION.SdkInt >= BuildVersionCodes.Tiramisu) && (CheckSelfPermission("android.permission.POST_NOTIFICATIONS") != Android.Content.PM.Permission.Granted))
      {
        RequestPermissions(new[] { "android.permission.POST_NOTIFICATIONS" }, 25989);
      }
    }
  }
}
