using DataLink.Services.Interfaces;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace DataLink.Services.Extensions
{
    public static class PermissionsHelper
    {
        /// <summary>
        /// Checks the status of the provided permissions. If permission has not been granted
        /// then the user will be prompted for permission.
        /// </summary>
        /// <returns>A task containing the status of the permission.</returns>
        /// <param name="permission">permission whose status to check</param>
        /// <typeparam name="T">permission type</typeparam>
        public static async Task<PermissionStatus> CheckAndRequestPermissionAsync<T>(this T permission)
            where T : ICustomPermission
        {
            // Do i have permission.
            var status = await permission.CheckStatusAsync();

            // Only Granted skips the request; every other status, Denied included, goes on to
            // RequestAsync.
            if (status == PermissionStatus.Granted) {
                // Good to go.
                return status;
            }

            // Request all permissions required for this feature.
            status = await permission.RequestAsync();

            // The request result may still be other than Granted, so callers must check it.
            return status;
        }
    }
}
