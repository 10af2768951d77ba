/*
 * Vibrates for the given span, or 500 ms by default. It first checks that a vibrator exists.
 */
using System;
using Android.OS;
using DataLink.Services;

namespace DataLink.Droid.Classes
{
    /// <summary>
    /// Vibrates through the device's vibrator service; a device without one does nothing.
    /// </summary>
    public class Vibrate : IVibrate
    {
        private static readonly TimeSpan DefaultVibration = TimeSpan.FromMilliseconds(500);

        /// <summary>
        /// Fetched anew on each access. It is null when the service is not a Vibrator.
        /// </summary>
        private Vibrator Vibrator =>
            global::Android.App.Application.Context.GetSystemService(global::Android.Content.Context.VibratorService) as Vibrator;

        public bool CanVibrate => Vibrator?.HasVibrator ?? false;

        public void Vibration(TimeSpan? vibrateSpan = null)
        {
            if (!CanVibrate)
            {
                return;
            }

            // The milliseconds are truncated, so 1.9 ms becomes 1.
            Vibrator.Vibrate((long)(vibrateSpan ?? DefaultVibration).TotalMilliseconds);
        }
    }
}
