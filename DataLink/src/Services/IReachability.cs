/*
 * Reports internet reachability as one of three NetworkStatus values.
 */
namespace DataLink.Services
{
	public enum NetworkStatus
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaWiFiNetwork
	}

	public interface IReachability
	{
		NetworkStatus InternetConnectionStatus();
	}
}
