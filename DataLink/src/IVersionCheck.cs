/*
 * Exposes read-only app version and device details, a country and the UI scale. FCMToken is the
 * only member that also has a setter.
 */
namespace DataLink
{
    public interface IVersionCheck
    {
        string DataLinkXamarinSoftwareVersion { get; }
        string DataLinkXamarinSoftwareShortVersion { get; }

        string MobileDeviceName { get; }
        string MobileDeviceModel { get; }
        string MobileDeviceOSVersion { get; }
        string MobileDeviceSoftwareSerialNumber { get; }
        string MobileDevicePlatform { get; }
        string FCMToken { get; set; }
        float UIScale { get; }
        string Country { get; }
    }
}
