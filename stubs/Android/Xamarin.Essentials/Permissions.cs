// Stand-in for Xamarin.Essentials.Permissions on Android: a permission is granted when every runtime
// Android permission it requires is granted to the app; a request asks the user through the current
// activity (Android.App.Activity.RequestPermissions of the stand-in) for the missing ones.
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content.PM;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown = 0,
        Denied = 1,
        Disabled = 2,
        Granted = 3,
        Restricted = 4,
    }

    public static partial class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>()
            where TPermission : BasePermission, new() =>
            new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>()
            where TPermission : BasePermission, new() =>
            new TPermission().RequestAsync();

        public abstract class BasePermission
        {
            public abstract Task<PermissionStatus> CheckStatusAsync();

            public abstract Task<PermissionStatus> RequestAsync();
        }

        public abstract class BasePlatformPermission : BasePermission
        {
            public virtual (string androidPermission, bool isRuntime)[] RequiredPermissions => new (string, bool)[0];

            /// <summary>
            /// Only the app's grants are checked here; Xamarin.Essentials also throws
            /// PermissionException when a required permission is not declared in the manifest.
            /// </summary>
            public override Task<PermissionStatus> CheckStatusAsync() =>
                Task.FromResult(RequiredPermissions.Where(p => p.isRuntime)
                    .All(p => Platform.AppContext.CheckSelfPermission(p.androidPermission) == Permission.Granted)
                    ? PermissionStatus.Granted : PermissionStatus.Denied);

            public override async Task<PermissionStatus> RequestAsync()
            {
                var status = await CheckStatusAsync();
                if (status == PermissionStatus.Granted)
                    return status;
                var activity = Platform.CurrentActivity ?? throw new PermissionException("No activity to ask the user from; call Platform.Init first.");
                var missing = RequiredPermissions.Where(p => p.isRuntime).Select(p => p.androidPermission).ToArray();
                // The status is read again as soon as the request is sent; Xamarin.Essentials
                // waits for the user's answer from Platform.OnRequestPermissionsResult.
                activity.RequestPermissions(missing, 0x4500);
                return await CheckStatusAsync();
            }
        }

        public class LocationWhenInUse : BasePlatformPermission
        {
            public override (string androidPermission, bool isRuntime)[] RequiredPermissions => new[]
            {
                (Android.Manifest.Permission.AccessCoarseLocation, true),
                (Android.Manifest.Permission.AccessFineLocation, true),
            };
        }
    }
}
