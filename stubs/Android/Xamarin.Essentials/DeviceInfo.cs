// Stand-in for Xamarin.Essentials.DeviceInfo and Connectivity on Android: device values come from the
// Android stand-in's Build; network access from this machine's network interfaces.
using System;
using System.Linq;
using System.Net.NetworkInformation;
using Android.OS;

namespace Xamarin.Essentials
{
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string name;

        DevicePlatform(string name)
        {
            this.name = name;
        }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public static DevicePlatform Unknown { get; } = new DevicePlatform("Unknown");

        public bool Equals(DevicePlatform other) => name == other.name;

        public override bool Equals(object obj) => obj is DevicePlatform p && Equals(p);

        public override int GetHashCode() => name?.GetHashCode() ?? 0;

        public override string ToString() => name ?? "";

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        public static string Model => Build.Model;

        public static string Manufacturer => Build.Manufacturer;

        public static string VersionString => Build.VERSION.Release;

        public static Version Version => Version.TryParse(VersionString.Contains(".") ? VersionString : VersionString + ".0", out var v) ? v : new Version(0, 0);

        public static DevicePlatform Platform => DevicePlatform.Android;
    }

    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4,
    }

    public static class Connectivity
    {
        /// <summary>Internet when a non-loopback interface is up with a gateway, Local when one is up without.</summary>
        public static NetworkAccess NetworkAccess
        {
            // Never gives ConstrainedInternet or Unknown here and needs no network-state
            // permission, unlike Essentials on Android, which asks the ConnectivityManager.
            get
            {
                var up = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .ToList();
                if (up.Count == 0)
                    return NetworkAccess.None;
                return up.Any(n => n.GetIPProperties().GatewayAddresses.Any()) ? NetworkAccess.Internet : NetworkAccess.Local;
            }
        }
    }
}
