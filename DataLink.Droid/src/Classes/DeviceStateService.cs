/*
 * Controls whether the screen stays on by toggling the KeepScreenOn flag on the current
 * MainActivity window. OpenSettings performs no action.
 */
using Android.Views;
using DataLink.Services;

namespace DataLink.Droid.Classes
{
    class DeviceStateService : IDeviceStateService
    {
        public void OpenSettings()
        {
        }

        /// <summary>
        /// Passing true clears the flag so the device may sleep again. Passing false sets it,
        /// keeping the screen on while this window is visible.
        /// </summary>
        public void SetSleepMode(bool sleepOn)
        {
            if (sleepOn)
            {
                MainActivity.Instance.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
            }
            else
            {
                MainActivity.Instance.Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
            }
        }
    }
}
