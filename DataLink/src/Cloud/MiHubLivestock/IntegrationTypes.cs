/*
 * Integration targets with explicit values: NAIT is 2 and NLIS is 3.
 */
namespace DataLink.Cloud.MiHubLivestock
{
    public enum IntegrationTypes
    {
        NAIT = 2,
        NLIS = 3
    }
}
