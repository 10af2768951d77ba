/*
 * Reports internet reachability from Xamarin.Essentials connectivity. Internet access maps to
 * ReachableViaWiFiNetwork whatever the connection type. Every other access level, including
 * ConstrainedInternet and Local, maps to NotReachable.
 */
using DataLink.Services;

namespace DataLink.Droid.Classes
{
    public class Reachability : IReachability
    {
        public NetworkStatus InternetConnectionStatus()
        {
            var current = Xamarin.Essentials.Connectivity.NetworkAccess;

            if(current == Xamarin.Essentials.NetworkAccess.Internet)
            {
                return NetworkStatus.ReachableViaWiFiNetwork;
            }

            return NetworkStatus.NotReachable;
        }
    }
}
