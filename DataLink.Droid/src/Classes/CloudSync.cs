/*
 * Forwards sync requests to the live main activity and ignores them when none exists. It always
 * reports null background time remaining.
 */
using DataLink.Services;

namespace DataLink.Droid.Classes
{
    public class CloudSync : IBackgroundNetworkSync
    {
        public void TriggerNetworkSync()
        {
            MainActivity.Instance?.TriggerCloudSync();
        }

        public double? BackgroundTimeRemaining()
        {
            return null;
        }
    }
}
