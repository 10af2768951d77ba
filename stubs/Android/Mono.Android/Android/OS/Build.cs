// Stand-in for Android.OS.Build (Mono.Android): the device's build values. There is no device here, so
// they describe a generic Android 13 (API 33) phone; a host or test may set them.
namespace Android.OS
{
    public static class Build
    {
        public static string Manufacturer { get; set; } = "unknown";

        public static string Model { get; set; } = "generic";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.Tiramisu;

            public static string Release { get; set; } = "13";
        }
    }

    public enum BuildVersionCodes
    {
        L = 21,
        M = 23,
        O = 26,
        P = 28,
        S = 31,
        Tiramisu = 33,
    }
}
