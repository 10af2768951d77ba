namespace DataLink.Services.WeightUpload
{
    /// <summary>
    /// One answer of POST Csv/SessionsExist: DeviceSessionId is the session's file index on the
    /// device.
    /// </summary>
    public class SessionExistsResponse
    {
        public int DeviceSessionId { get; set; }
        public bool Exists { get; set; }
        public bool Outdated { get; set; }
    }
}
