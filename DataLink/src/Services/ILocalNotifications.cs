/*
 * Sends a local notification from a name and a description text.
 */
namespace DataLink.Services
{
	public interface ILocalNotifications
	{
		void SendNotification(string name, string description);
	}
}
