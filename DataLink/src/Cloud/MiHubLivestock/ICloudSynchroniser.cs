/*
 * Declares the session upload run to the livestock cloud. The caller passes in every storage it
 * uses, the service connection, version and background-sync helpers and a default farm id.
 * Progress is visible through SyncInProgress and through the uploads grouped per device MAC
 * address.
 */
using DataLink.Hardware.Helpers;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scales.Interfaces;
using DataLink.Services;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading.Tasks;

namespace DataLink.Cloud.MiHubLivestock
{
    public interface ICloudSynchroniser
    {
        ObservableProperty<bool> SyncInProgress { get; }
        ObservableProperty<ImmutableDictionary<string, ImmutableHashSet<SessionMeta>>> UploadsPerDeviceMacAddress { get; }

        Task CancelSynchronisationAsync();

        /// <summary>
        /// defaultFarmId is a plain int, while GetFarmsAsync returns a nullable default.
        /// </summary>
        Task<IEnumerable<SessionUpload>> SynchroniseSessionsWithLivestockAsync(
            IGenericStorage<SessionMeta, Session> sessionStorage,
            IGenericStorage<SessionMeta, SessionUpload> uploadStorage,
            IGenericStorage<string, DeviceCommunicationAudit> auditStorage,
            IGenericStorage<SessionMeta, SessionFarmAllocation> farmStorage,
            IMiHubLivestockService connection,
            IVersionCheck versionChecker,
            IBackgroundNetworkSync backgroundNetworkSync,
            int defaultFarmId,
            bool fullSync = true);
    }
}
