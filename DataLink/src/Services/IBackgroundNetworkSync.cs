/*
 * Triggers a network sync and reports remaining background time as nullable double.
 */
namespace DataLink.Services
{
    public interface IBackgroundNetworkSync
    {
        void TriggerNetworkSync();

        double? BackgroundTimeRemaining();
    }
}
