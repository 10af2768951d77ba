/*
 * Supplies a base URL string through one parameterless Get call.
 */
namespace DataLink
{
    public interface IBaseUrl
    {
        string Get();
    }
}
