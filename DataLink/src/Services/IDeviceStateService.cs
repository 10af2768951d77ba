/*
 * Switches device sleep mode on or off and opens the settings.
 */
namespace DataLink.Services
{
    public interface IDeviceStateService
    {
        void SetSleepMode(bool sleepOn);
        void OpenSettings();
    }
}
