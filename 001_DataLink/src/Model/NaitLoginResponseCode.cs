namespace DataLink.Model
{
	public enum NaitLoginResponseCode
	{
        Unknown,
        Success,
        Failure,
        ConnectionIssue,
        FailureBadCredentials,
        ApplicationLockedDueToTooManyIncorrectLogins,
        FailureButNoMessageProvided,
        FailureButMessageProvided
    }
}
