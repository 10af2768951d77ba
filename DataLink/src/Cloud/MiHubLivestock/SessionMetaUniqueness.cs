using DataLink.Hardware.Scales.DataModel;

namespace DataLink.Cloud.MiHubLivestock
{
    /// <summary>
    /// What the livestock service knows of a session: Exists (uploaded and current), Outdated
    /// (uploaded, but the device's copy has changed) or Unknown (not uploaded).
    /// </summary>
    public enum SessionUniqueness
    {
        Unknown,
        Exists,
        Outdated
    }

    public class SessionMetaUniqueness
    {
        public SessionMeta Meta { get; set; }
        public SessionUniqueness Uniqueness { get; set; }
    }
}
