using DataLink.Hardware.Scales.DataModel;

namespace DataLink.Services.WeightUpload
{
    /// <summary>
    /// An upload record together with the session it uploads, so the upload JSON carries the
    /// session's data.
    /// </summary>
    public class SessionUploadWithSession : SessionUpload
    {
        public Session Session { get; set; }

        public SessionUploadWithSession(SessionUpload upload)
        {
            foreach (var property in typeof(SessionUpload).GetProperties())
            {
                if (property.CanRead && property.CanWrite)
                    property.SetValue(this, property.GetValue(upload));
            }
        }
    }
}
