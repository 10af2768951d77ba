/*
 * Hides the platform support chat so shared code can identify or reset the user, record named
 * events and open the chat views without a platform reference.
 */
using System.Collections.Generic;

namespace DataLink.Cloud
{
    /// <summary>
    /// The support chat and its event log, implemented per platform.
    /// </summary>
    public interface IIntercom
    {
        int NumberOfUnreadMessages { get; }

        void LogoutAndReset();

        void RegisterUser(string userId, string email);

        void RegisterUnidentifiedUser();

        void LogEvent(string eventName);

        void LogEvent(string eventName, Dictionary<string, object> metaData);

        void UpdateUser(IDictionary<string, object> customAttributes);

        string GetIntercomKey();

        void ShowBubbleAndMessages();

        void ShowMessageDialog();

        void ShowHelpDialog();
    }
}
