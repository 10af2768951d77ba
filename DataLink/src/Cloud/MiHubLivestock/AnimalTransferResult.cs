namespace DataLink.Cloud.MiHubLivestock
{
    /// <summary>
    /// Outcome of one transfer request; only PartialSuccess means some IDs went through and others
    /// did not.
    /// </summary>
    public enum AnimalTransferResult
    {
        Success, // Upload Completed Successfully
        PartialSuccess, // Upload Completed but some IDs failed to upload
        Failure, // Upload failure, no records uploaded
        ConnectionIssue, // Upload completely failed due to internet/http connection issue
        TimeOut,
        UnAuthorised
    }
}
