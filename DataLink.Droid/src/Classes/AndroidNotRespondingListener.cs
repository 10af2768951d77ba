/*
 * Handles ANR watchdog callbacks. The reported error is kept in the static ANR property. Outside
 * the Test environment, the thread stored in MainThread is aborted, so MainThread must be assigned
 * before the watchdog fires.
 */
using System;
using System.Threading;
using DataLink.DataLinkLogic;
using DataLink.Services;
using Xamarin.ANRWatchDog;

namespace DataLink.Droid.Classes
{
    public class AndroidNotRespondingListener : ANRWatchDog.IANRListener
    {
        public static Thread MainThread { get; set; }
        public static Exception ANR { get; set; }

        public void OnAppNotResponding(ANRError error)
        {
            ANR = error;
            ApplicationModel applicationModel = ApplicationHelper.GetApplicationState();
            if (applicationModel.Environment != EnvironmentType.Test)
            {
                MainThread.Abort();
            }
        }
    }
}
