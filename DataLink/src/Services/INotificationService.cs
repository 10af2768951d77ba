/*
 * Sends a local notification built from a title and a message.
 */
namespace DataLink.Services
{
    public interface INotificationService
    {
        void SendLocalNotification(string title, string message);
    }
}
