namespace DataLink.Cloud.MiHubLivestock.Implementations
{
    /// <summary>
    /// The session upload to the livestock service (<see cref="ICloudSynchroniser"/>).
    /// </summary>
    public partial class CloudSynchroniser
    {
        /// <summary>
        /// The message of the exception a synchroniser throws when a run is started while one is
        /// still going.
        /// </summary>
        public const string TheSynchronisationIsAlreadyInProgress = "The synchronisation is already in progress.";
    }
}
