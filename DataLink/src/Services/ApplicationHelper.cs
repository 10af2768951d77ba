using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DataLink.Cloud.MiHubLivestock;
using DataLink.Cloud.MiHubLivestock.Implementations;
using DataLink.CrossCutting;
using DataLink.DataLinkLogic;
using DataLink.Hardware.Scales.DataModel;

namespace DataLink.Services
{
    /// <summary>
    /// App-wide helpers that need no page: the saved state, the NLIS login check and the full
    /// cloud synchronisation.
    /// </summary>
    public static class ApplicationHelper
    {
        private static NLog.ILogger logger = NLogManager.GetLogger();

        public static ApplicationModel GetApplicationState()
        {
            return BasicDependencyService.Get<IApplicationModelRetrieval>().GetApplicationState();
        }

        /// <summary>
        /// True when the state holds an NLIS user name and password.
        /// </summary>
        public static bool IsNlisConnected(ApplicationModel app)
        {
            return !string.IsNullOrWhiteSpace(app.NlisUserName) && !string.IsNullOrWhiteSpace(app.NlisPassword);
        }

        /// <summary>
        /// Uploads the stored sessions (when a session synchroniser is registered), the animal
        /// movements, the logged user activities and the device registration, then calls
        /// completed with what was processed; the periodic
        /// background sync is kept (stopAutoSync false). completed is called even when a step
        /// fails or another run is still going.
        /// </summary>
        public static async Task FullNetworkSynchronisation(Action<IEnumerable<SessionUpload>, IEnumerable<AnimalTransferModelUpload>, bool> completed)
        {
            IEnumerable<SessionUpload> uploads = null;
            IEnumerable<AnimalTransferModelUpload> transfers = null;
            var livestock = BasicDependencyService.Get<IMiHubLivestockService>();

            try
            {
                var sessionSynchroniser = BasicDependencyService.Get<ICloudSynchroniser>();
                if (sessionSynchroniser != null)
                {
                    uploads = await sessionSynchroniser.SynchroniseSessionsWithLivestockAsync(
                        GenericStorage<SessionMeta, Session>.SharedInstance,
                        GenericStorage<SessionMeta, SessionUpload>.SharedInstance,
                        GenericStorage<string, DeviceCommunicationAudit>.SharedInstance,
                        GenericStorage<SessionMeta, SessionFarmAllocation>.SharedInstance,
                        livestock,
                        BasicDependencyService.Get<IVersionCheck>(),
                        BasicDependencyService.Get<IBackgroundNetworkSync>(),
                        GetApplicationState().DefaultFarmId ?? 0);
                }

                transfers = await AnimalMovementSynchroniser.SharedInstance.SynchroniseTransfersWithLivestockAsync(
                    GenericStorage<string, AnimalTransferModelUpload>.SharedInstance, livestock);

                await livestock.SynchroniseUserTrackingEventsAsync();
                await livestock.SynchroniseDeviceRegistrationAsync();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Full network synchronisation failed");
            }

            completed(uploads, transfers, false);
        }
    }
}
