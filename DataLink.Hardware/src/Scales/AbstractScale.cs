using DataLink.Hardware.Scales.DataModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraviNex.Abstractions.HardwareDrivers;

namespace DataLink.Hardware.Scales
{
    public abstract class AbstractScale : ISessionRetrieval, IDeviceDetection
    {
        public abstract IHardwareChannel Channel { get; set; }

        public abstract List<CommunicationLogEntry> DeviceLogs { get; }

        /// <summary>
        /// Return all the <see cref="SessionMeta"/>s in the device (all the sessions)
        /// </summary>
        /// <returns>All the sessions in the device</returns>
        public abstract Task<HashSet<SessionMeta>> DownloadMetaInformationAsync(ExtraMetaInfo extraMetaInfo = null);

        public abstract Task<Session> DownloadSessionAsync(SessionMeta sessionInfo);

        /// <summary>
        /// Compare two sessions and return an enum that determines whether the update is a different session, a different
        /// copy of the same session, or the same session with the same data.
        /// </summary>
        /// <param name="original">The original session already obtained before</param>
        /// <param name="update">The newly obtained session</param>
        /// <returns>An enum of the state of uniqueness</returns>
        public virtual SessionUniqueness ComputeUniquenessForSessions(SessionMeta original, SessionMeta update)
        {
            // Identity check first: model, serial number, file index and start time identify a
            // session, so any mismatch means a different session regardless of the remaining
            // fields. This check must stay before the data check, or a different session could be
            // reported as changed data.
            if (update.DeviceModel != original.DeviceModel
                || update.DeviceSerialNumber != original.DeviceSerialNumber
                || update.FileIndex != original.FileIndex
                || !update.StartTimestamp.Equals(original.StartTimestamp))
                return SessionUniqueness.DifferentSession;

            // Identity matches here, so end time, record count or file name changing means the
            // same session was recorded further or renamed, and the stored copy needs replacing.
            if (!update.EndTimestamp.Equals(original.EndTimestamp)
                || update.NumberOfRecords != original.NumberOfRecords
                || update.FileName != original.FileName)
                return SessionUniqueness.SameSessionDifferentData;

            else return SessionUniqueness.SameSessionSameData;
        }

        /// <summary>
        /// Returns extra meta information alongside the result so callers can pass it on to
        /// DownloadMetaInformationAsync.
        /// </summary>
        public abstract Task<(bool success, ExtraMetaInfo extraMetaInfo)> IsCompatiblePhysicalDeviceConnected();

        /// <summary>
        /// Does nothing by default; scales that can play sounds override it.
        /// </summary>
        public virtual async Task PlayMusic()
        {
        }
    }
}
