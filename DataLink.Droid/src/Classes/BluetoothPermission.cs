using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using DataLink.Services.Interfaces;
using PermissionStatus = Xamarin.Essentials.PermissionStatus;
using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;

namespace DataLink.Droid.Classes
{
    public class BluetoothPermission : BasePlatformPermission, IBluetoothPermission
    {
#pragma warning disable 419 // Ambiguous reference in cref attribute
        /// <summary>
        /// Returns an array of all the Android permissions required.
        /// </summary>
        /// <remarks>
        /// You can override this and customize the return values to return what you want.
        /// The <see cref="EnsureDeclared"/> will automatically check this array.
        /// </remarks>
#pragma warning restore 419 // Ambiguous reference in cref attribute
        public override (string androidPermission, bool isRuntime)[] RequiredPermissions
        {
            get
            {
                // API 31 (Android 12) split Bluetooth scanning and connecting into their own
                // runtime permissions; earlier releases gate Bluetooth discovery behind location
                // access instead.
                if ((int)Build.VERSION.SdkInt < 31)
                {
                    var permissions = new List<(string androidPermission, bool isRuntime)>();
                    permissions.Add((global::Android.Manifest.Permission.AccessFineLocation, true));
                    permissions.Add((global::Android.Manifest.Permission.AccessCoarseLocation, true));

                    return permissions.ToArray();
                }

                // On API 31 and above only the Bluetooth permissions are requested, so location is
                // not asked for here.
                var permissions2 = new List<(string androidPermission, bool isRuntime)>();
                permissions2.Add((global::Android.Manifest.Permission.BluetoothScan, true));
                permissions2.Add((global::Android.Manifest.Permission.BluetoothConnect, true));

                return permissions2.ToArray();
            }
        }
    }
}
