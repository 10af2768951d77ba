// Stand-in for Android.Manifest (Mono.Android): permission names.
namespace Android
{
    public static class Manifest
    {
        /// <summary>
        /// Only four of the many permission names that Mono.Android defines.
        /// </summary>
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string BluetoothScan = "android.permission.BLUETOOTH_SCAN";
            public const string BluetoothConnect = "android.permission.BLUETOOTH_CONNECT";
        }
    }
}
