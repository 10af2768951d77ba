// Stand-in for Android.OS.Vibrator (Mono.Android): the phone's vibrator motor, which here only keeps
// when it is running.
using System;

namespace Android.OS
{
    public class Vibrator : Java.Lang.Object
    {
        DateTime until;

        internal Vibrator()
        {
        }

        public bool HasVibrator => true;

        public bool IsVibrating => DateTime.UtcNow < until;

        public void Vibrate(long milliseconds) => until = DateTime.UtcNow.AddMilliseconds(milliseconds);

        public void Cancel() => until = DateTime.MinValue;
    }
}
