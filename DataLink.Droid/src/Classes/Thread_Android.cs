/*
 * Checks whether the caller runs on Android's main UI thread by comparing the current thread's
 * looper with the main looper.
 */
using System;
using Android.OS;
using DataLink.Hardware.Helpers;

namespace DataLink.Droid.Classes
{
    public class Thread_Android : IThread
    {
        /// <summary>
        /// Threads without a looper get null from MyLooper, so they compare unequal and count as
        /// off the UI thread.
        /// </summary>
        public bool IsOnMainUserInterfaceThread => Looper.MyLooper() == Looper.MainLooper;

        public void DebugAssertIsOnMainUserInterfaceThread()
        {
            var isNotOnMainThread = !IsOnMainUserInterfaceThread;

            if (isNotOnMainThread)
            {
                // Throws in every build, not only in debug builds, whenever the caller is off the
                // main looper thread.
                throw new Exception("Not on UI thread!");
            }
        }
    }
}
