/*
 * Lists the possible results of a login attempt, from success through failures to lockout.
 */
namespace DataLink.Model
{
	public enum NaitLoginResponseCode
	{
        /// <summary>
        /// Being first, Unknown is this type's default value.
        /// </summary>
        Unknown,
        Success,
        Failure,
        ConnectionIssue,
        InvalidLogin,
        TooManyTries,
        FailureBadCredentials,
        ApplicationLockedDueToTooManyIncorrectLogins,
        FailureButNoMessageProvided,
        FailureButMessageProvided
    }
}
