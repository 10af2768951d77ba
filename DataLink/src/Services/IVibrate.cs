/*
 * Reports vibration support and vibrates for an optional span that defaults to null.
 */
using System;

namespace DataLink.Services
{
    public interface IVibrate
    {
        bool CanVibrate { get; }

        void Vibration(TimeSpan? vibrateSpan = null);
    }
}
