/*
 * Tracks one session's synchronisation, with observable Status and Audit values and the metadata
 * used to load the stored Session from shared storage.
 */
using DataLink.Hardware.Helpers;
using DataLink.Hardware.Scales.DataModel;
using System;
using System.Threading.Tasks;

namespace DataLink.Hardware.ScaleSync
{
    public class SessionSynchronisationProgressReport
    {
        /// <summary>
        /// Returns StoredMeta when it is set, otherwise the value last assigned here; setting Meta
        /// never changes StoredMeta.
        /// </summary>
        public SessionMeta Meta
        {
            get { return StoredMeta ?? _meta; }
            set { _meta = value; }
        }

        public SessionMeta StoredMeta { get; set; }

        public ObservableProperty<SessionSynchronisationStatus> Status { get; set; }

        public ObservableProperty<DeviceCommunicationAudit> Audit { get; set; }

        /// <summary>
        /// Both observables are created here, so they are never null after construction.
        /// </summary>
        public SessionSynchronisationProgressReport()
        {
            Status = new ObservableProperty<SessionSynchronisationStatus>();
            Audit = new ObservableProperty<DeviceCommunicationAudit>();
        }

        /// <summary>
        /// Loads the Session keyed by Meta from shared storage. On any exception it saves an
        /// Unknown-type audit whose message also lists the storage folder contents, then returns
        /// null.
        /// </summary>
        public async Task<Session> GetSession()
        {
            var storage = GenericStorage<SessionMeta, Session>.SharedInstance;
            try
            {
                return await storage.TryLoadObjectAsync(Meta);
            }
            catch (Exception ex)
            {

                var auditStorage = GenericStorage<string, DeviceCommunicationAudit>.SharedInstance;
                var ew = new ExceptionWrapper(ex);
                ew.Message += "\nStorage contains:\n" + await GenericStorageDebug.ListFolderAndFilesAsync();
                var audit = new DeviceCommunicationAudit(DeviceCommunicationType.Unknown, null, ew, null, null, null);
                await auditStorage.SaveObjectAsync(audit);
                return null;
            }
        }

        private SessionMeta _meta;
    }
}
