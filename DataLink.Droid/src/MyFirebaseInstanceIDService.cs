/*
 * Firebase instance ID service whose token refresh only defers to the base behaviour.
 */
using Firebase.Iid;

namespace DataLink.Droid
{
	public class MyFirebaseInstanceIDService : FirebaseInstanceIdService
	{
		public override void OnTokenRefresh()
		{
			base.OnTokenRefresh();
		}
	}
}
