/*
 * Wraps a NAIT login result code; success means the Success code.
 */
namespace DataLink.Model
{
    public class NaitLoginResponse
    {
        public bool IsSuccessful => ResponseCode == NaitLoginResponseCode.Success;
        public NaitLoginResponseCode ResponseCode { get; set; }
    }
}
