/*
 * Gives each scale and reader model name as one string constant. Several keep a lowercase final i,
 * such as XRP2i and SRS2i, so case-sensitive comparisons must match exactly.
 */
namespace DataLink.Model
{
    public static class DeviceModels
    {
        public const string S2 = "S2";
        public const string S3 = "S3";
        public const string Xrp2i = "XRP2i";
        public const string Xr5000 = "XR5000";
        public const string Xr3000 = "XR3000";
        public const string Id5000 = "ID5000";
        public const string Id3000 = "ID3000";
        public const string Jr5000 = "JR5000";
        public const string Xrs2 = "XRS2";
        public const string Srs2 = "SRS2";
        public const string Xrs2i = "XRS2i";
        public const string Srs2i = "SRS2i";
    }
}
