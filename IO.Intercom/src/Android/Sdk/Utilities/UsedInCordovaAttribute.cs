/*
 * Managed form of a Java annotation; it carries no data and has no behaviour.
 */
using Android.Runtime;

namespace IO.Intercom.Android.Sdk.Utilities
{
	[global::Android.Runtime.Annotation("io.intercom.android.sdk.utilities.UsedInCordova")]
	public class UsedInCordovaAttribute : global::System.Attribute {
		public UsedInCordovaAttribute ()
		{
		}
	}
}
