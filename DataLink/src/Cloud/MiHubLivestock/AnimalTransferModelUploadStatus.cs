/*
 * Upload state of one transfer: waiting, failed by network or integrator, or succeeded.
 */
namespace DataLink.Cloud.MiHubLivestock
{
    public enum AnimalTransferModelUploadStatus
    {
        AwaitingUpload,
        UploadedWithNetworkErrors,
        UploadedWithIntegratorErrors,
        UploadedSuccessfully
    }
}
