/*
 * A plain property bag for one error-log entry. Every field is a string with no initialiser, so
 * any field left unset is null.
 */
namespace DraviNex.Xr3.HubModels
{
    /// <summary>
    /// One entry of the livestock service's error log (POST Api/Error/Log).
    /// </summary>
    public class KibanaLog
    {
        public string Msg { get; set; }
        public string Error { get; set; }
        /// <summary>
        /// Col and Line are strings, so callers must format numeric positions themselves.
        /// </summary>
        public string Col { get; set; }
        public string Line { get; set; }
        public string FarmId { get; set; }
        public string FarmName { get; set; }
        public string WindowUrl { get; set; }
        public string JsErrorUrl { get; set; }
        public string Environment { get; set; }
        public string JwtPayload { get; set; }
        public string Username { get; set; }
        public string UserId { get; set; }
        public string UniqueDataLinkDeviceId { get; set; }
    }
}
