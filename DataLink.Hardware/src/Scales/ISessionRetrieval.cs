using System.Collections.Generic;
using System.Threading.Tasks;
using DataLink.Hardware.Scales.DataModel;
using DraviNex.Abstractions.HardwareDrivers;

namespace DataLink.Hardware.Scales
{
    /// <summary>
    /// Maintains the methods required to download complete sessions, as well
    /// as the meta information for downloading.
    /// </summary>
    public interface ISessionRetrieval
    {
        /// <summary>
        /// Play an event on the device. If the device is
        /// not connected this function does nothing.
        /// </summary>
        Task PlayMusic();

        /// <summary>
        /// Downloads a set of unique session meta information. Throws if
        /// channel is not connected, or the device is not compatible.
        /// </summary>
        Task<HashSet<SessionMeta>> DownloadMetaInformationAsync(ExtraMetaInfo extraMetaInfo = null);

        /// <summary>
        /// Download a complete session (all chunks and all data) from the scale.
        /// Throws if uncompatible device or if the channel is not connected.
        /// </summary>
        /// <returns>The complete session downloaded.</returns>
        Task<Session> DownloadSessionAsync(SessionMeta sessionInfo);

        /// <summary>
        /// Allows for comparison over different versions of the same session,
        /// and determine which version is most recent and whether any data is different.
        /// </summary>
        SessionUniqueness ComputeUniquenessForSessions(SessionMeta original, SessionMeta update);

        /// <summary>
        /// Provides a channel instance to the detection class
        /// </summary>
        IHardwareChannel Channel { get; set; }

        /// <summary>
        /// Logs a communication with the scale.
        /// </summary>
        List<CommunicationLogEntry> DeviceLogs { get; }
    }

}
