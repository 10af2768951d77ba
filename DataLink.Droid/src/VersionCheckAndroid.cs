/*
 * Supplies app version and device identity for IVersionCheck and keeps a persisted
 * ApplicationModel in step. Once Xamarin.Forms is initialised, the five device and version
 * properties read live values from the package manager, Build, Essentials DeviceInfo and
 * Settings.Secure. Before that, they fall back to the saved model, or to "NO_XF" when a saved
 * field is null. The constructor loads the model and, if Forms is up and any of those five fields
 * differs from its live value, overwrites all five and saves once.
 */
using System;
using Android.Content.PM;
using DataLink;
using DataLink.DataLinkLogic;
using Xamarin.Forms;
using Xamarin.Essentials;
using Firebase.Iid;
using DataLink.Services;

namespace DataLink.Droid
{
    public class VersionCheckAndroid : IVersionCheck
    {
        ApplicationModel model;

        public VersionCheckAndroid(IApplicationModelRetrieval applicationModelRetrieval)
        {
            model = applicationModelRetrieval.GetApplicationState();

            if (App.IsXamarinFormsInitialised)
            {
                if ((model.DataLinkXamarinSoftwareVersion != DataLinkXamarinSoftwareVersion) ||
                    (model.MobileDeviceName != MobileDeviceName) ||
                    (model.MobileDeviceModel != MobileDeviceModel) ||
                    (model.MobileDeviceOSVersion != MobileDeviceOSVersion) ||
                    (model.MobileDeviceSoftwareSerialNumber != MobileDeviceSoftwareSerialNumber))
                {
                    model.DataLinkXamarinSoftwareVersion = DataLinkXamarinSoftwareVersion;
                    model.MobileDeviceName = MobileDeviceName;
                    model.MobileDeviceModel = MobileDeviceModel;
                    model.MobileDeviceOSVersion = MobileDeviceOSVersion;
                    model.MobileDeviceSoftwareSerialNumber = MobileDeviceSoftwareSerialNumber;

                    applicationModelRetrieval.SaveApplicationState(model);
                }
            }
        }

        /// <summary>
        /// Each access queries the package manager again; the full version string queries it twice.
        /// </summary>
        private PackageInfo Manager
      {
        get { return global::Android.App.Application.Context.PackageManager.GetPackageInfo(global::Android.App.Application.Context.PackageName, 0); }
      }

      public string DataLinkXamarinSoftwareVersion
      {
        get
        {
            if (App.IsXamarinFormsInitialised)
            {
              // For example, VersionName "2.4.1" and VersionCode 57 give "2.4.1 (57)".
              return Manager.VersionName + " (" + Manager.VersionCode + ")";
            }

            return model.DataLinkXamarinSoftwareVersion ?? "NO_XF";
        }
      }

      public string DataLinkXamarinSoftwareShortVersion
      {
        get
        {
          if (App.IsXamarinFormsInitialised)
          {
            return Manager.VersionName;
          }

          // Takes the text before the first space of the saved full version, so "2.4.1 (57)" gives
          // "2.4.1", the same as the live branch; a value with no space is returned whole.
          return model.DataLinkXamarinSoftwareVersion?.Split(' ')[0] ?? "NO_XF";
        }
      }

      public string MobileDeviceName
      {
        get
        {
            if (App.IsXamarinFormsInitialised)
            {
                return "Android " + global::Android.OS.Build.VERSION.Release;
            }

            return model.MobileDeviceName ?? "NO_XF";
        }
      }

      public string MobileDeviceModel
      {
        get
        {
            if (App.IsXamarinFormsInitialised)
            {
                return DeviceInfo.Model;
            }

            return model.MobileDeviceModel ?? "NO_XF";
        }
      }

      public string MobileDeviceOSVersion
      {
        get
        {
            if (App.IsXamarinFormsInitialised)
            {
                return DeviceInfo.VersionString;
            }

            return model.MobileDeviceOSVersion ?? "NO_XF";
        }
      }

      public string MobileDeviceSoftwareSerialNumber
      {
        get
        {
            if (App.IsXamarinFormsInitialised)
            {
                // The Android ID needs MainActivity.Instance and its ContentResolver; if either is
                // missing or the lookup returns null, a placeholder message is returned.
                var softwareId = (MainActivity.Instance?.ContentResolver != null
                    ? Android.Provider.Settings.Secure.GetString(MainActivity.Instance.ContentResolver, Android.Provider.Settings.Secure.AndroidId)
                    : null) ?? "Mobile SW serial number not available";

                return softwareId;
            }

            return model.MobileDeviceSoftwareSerialNumber ?? "NO_XF";
        }
      }

      public string MobileDevicePlatform
      {
        get
        {
          return "Android";
        }
      }

      public string FCMToken
      {
        get
        {
          // Null when no Firebase instance ID exists; the setter ignores every assignment.
          return FirebaseInstanceId.Instance?.Token;
        }
        set
        {
        }
      }

      public float UIScale
      {
          get
          {
              // Display density relative to the 160 dpi baseline, for example 2.0 on an xhdpi
              // screen.
              return global::Android.Content.Res.Resources.System.DisplayMetrics.Density;
          }
      }

    public string Country
    {
      get
      {
        // Taken from the current culture's region, for example "France".
        return System.Globalization.RegionInfo.CurrentRegion.EnglishName;
      }
    }
  }
}
