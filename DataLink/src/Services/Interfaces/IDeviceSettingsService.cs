/*
 * Opens the device's location, app-permission or Wi-Fi settings screens.
 */
namespace DataLink.Services.Interfaces
{
    public interface IDeviceSettingsService
    {
        void ShowLocationSettings();

        void ShowAppPermissionsSettings();

        void ShowWifiSettings();
    }
}
