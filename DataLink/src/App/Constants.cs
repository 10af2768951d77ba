using System.Collections.Generic;

namespace DataLink
{
    /// <summary>
    /// The settings of one cloud environment. No real keys are known, so the keys are empty
    /// placeholders (Firebase refuses an empty application id, so that one is a named
    /// placeholder); an empty App Center key turns analytics off.
    /// </summary>
    public class AppEnvironment
    {
        public string LivestockBaseUrl { get; set; }
        public string LivestockEnvironment { get; set; }
        public bool AnimalMovementStaging { get; set; }
        public string IntercomAndroidKey { get; set; } = "";
        public string IntercomApp { get; set; } = "";
        public string IntercomAndroidSecret { get; set; } = "";
        public string FirebaseAppId { get; set; } = "firebase-app-id-placeholder";
        public string AppCenterAndroidKey { get; set; } = "";
        /// <summary>
        /// Milliseconds between background cloud syncs.
        /// </summary>
        public long BackgroundSyncInterval { get; set; } = 15 * 60 * 1000;
    }

    /// <summary>
    /// App-wide settings; the cloud environment is chosen from the saved state's
    /// <see cref="EnvironmentType"/> (the secret menu).
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Debug (the default of a new state) is the environment used on development machines and
        /// Test the one of automated test runs: the service of both runs on this machine.
        /// </summary>
        public static readonly Dictionary<EnvironmentType, AppEnvironment> Environments = new Dictionary<EnvironmentType, AppEnvironment>
        {
            { EnvironmentType.Debug, new AppEnvironment { LivestockBaseUrl = "http://127.0.0.1:5080", LivestockEnvironment = "Debug", AnimalMovementStaging = true, BackgroundSyncInterval = 15 * 60 * 1000 } },
            { EnvironmentType.UAT, new AppEnvironment { LivestockBaseUrl = "https://uat.livestock.example", LivestockEnvironment = "UAT", AnimalMovementStaging = true } },
            { EnvironmentType.Production, new AppEnvironment { LivestockBaseUrl = "https://livestock.example", LivestockEnvironment = "Production" } },
            { EnvironmentType.Release, new AppEnvironment { LivestockBaseUrl = "https://livestock.example", LivestockEnvironment = "Release" } },
            { EnvironmentType.Test, new AppEnvironment { LivestockBaseUrl = "http://127.0.0.1:5080", LivestockEnvironment = "Test", AnimalMovementStaging = true } },
        };

        /// <summary>
        /// Null until the app or the background job has chosen one.
        /// </summary>
        public static AppEnvironment Environment { get; private set; }

        public static void SetEnvironment_Raw(AppEnvironment environment)
        {
            Environment = environment;
        }

        public const string DateFormat = "dd/MM/yyyy";

#if DEBUG
        public const bool IsDebug = true;
        public const bool IsTargetDebugBuild = true;
#else
        public const bool IsDebug = false;
        public const bool IsTargetDebugBuild = false;
#endif

        public const string FirebaseApiKey = "";
        public const string FirebaseDatabaseUrl = "";
        public const string FirebaseProjectId = "";
    }
}
