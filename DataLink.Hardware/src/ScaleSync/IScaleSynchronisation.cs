using System.Collections.Generic;
using System.Threading.Tasks;
using DataLink.Hardware.Helpers;
using DataLink.Hardware.Scales;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scales.Interfaces;
using DraviNex.Abstractions.HardwareDrivers;

namespace DataLink.Hardware.ScaleSync
{
    /// <summary>
    /// This class contains all upload and download methods for the scale backup
    /// features.
    /// </summary>
    public interface IScaleSynchronisation
    {
        /// <summary>
        /// The logs taken during the synchronisation process will be appended and
        /// stored in this list. Uses CommunicationLogEntry.ToString() to export
        /// a string.
        /// </summary>
        List<CommunicationLogEntry> Logs { get; }


        /// <summary>
        /// This completes and synchronised all the tasks currently in progress in
        /// the synchronsiation system with the actual device hardware. Tasks which
        /// were completed erroneously on the system end (because of an exception) will
        /// mark the task as not done, and return the task to a pending state.
        /// </summary>
        Task<SynchronisationResult> SynchroniseWithTheDeviceAsync(IHardwareDevice device, ExtraMetaInfo extraMetaInfo, IGenericStorage<SessionMeta, Session> storage, IGenericStorage<string, DeviceCommunicationAudit> auditStorage, IGenericStorage<SessionMeta, SessionUpload> uploadStorage, System.Type[] scaleTypes, System.Action<ExtraMetaInfo> uploadStats = null, bool includeGpsLocation = false, bool playsMusic = false);

        /// <summary>
        /// Cancel the current synchronisation if it is running
        /// </summary>
        Task CancelSynchronisationAsync();

        /// <summary>
        /// The callback just gives the metas for the sessions downloaded, the sessions are streamed directly
        /// to storage.
        /// </summary>
        event CallbackEventHandler MetasDownloaded;

        event System.EventHandler<ExtraMetaInfoEventArgs> ExtraMetaInfoReceived;

        /// <summary>
        /// Observable Boolean property indicating whether the
        /// ScaleSynchronisation is running
        /// </summary>
        ObservableProperty<bool> SyncInProgress { get; }

        /// <summary>
        /// Observable Boolean property indicating whether the
        /// ScaleSynchronisation is downloading sessions, or calculating which 
        /// sessions to download after receiving the session meta list from the
        /// scale
        /// </summary>
        ObservableProperty<bool> DownloadingMetaInformation { get; }

        /// <summary>
        /// Observable property indicating the number of sessions already synced.
        /// Updates every time a single session is synced.
        /// </summary>
        ObservableProperty<int> SessionsSynced { get; }

        /// <summary>
        /// Observable property indicating how many sessions need to be synced in 
        /// total (not just by a single connection attempt - it is accurate across
        /// multiple connections).
        /// </summary>
        ObservableProperty<int> SessionsRequiredForSyncing { get; }

        /// <summary>
        /// Allows manual setting of item to high priority to bump the item to the
        /// front of the queue. Useful if a user manually interacts with a session
        /// of concern.
        /// </summary>
        void PrioritiseSessionDownload(SessionMeta meta);

        /// <summary>
        /// Exposes a progress report for any sessions that have entered the 'downloaded sessions'
        /// state. This momentary moment happens after a successful download before the session
        /// is subsequently processed and stored in local storage. As more and more sessions enter
        /// this momentary state, more progress reports will be kept in the dictionary. As
        /// sessions exit this momentary state and are stored successfully, their progress
        /// reports will be removed.
        /// </summary>
        ObservableProperty<Dictionary<SessionMeta, SessionSynchronisationProgressReport>> ProgressReports { get; }
    }

    /// <summary>
    /// Download state of one session. Unknown is declared first, so it is the default value of an
    /// unset field.
    /// </summary>
    public enum SessionSynchronisationStatus
    {
        Unknown,
        MarkedForDownload,
        DownloadInProgress,
        Downloaded,
        FailedToDownload,
        NotDownloaded = MarkedForDownload,
        WaitingForDownload = MarkedForDownload,
        Downloading = DownloadInProgress
    }
}
