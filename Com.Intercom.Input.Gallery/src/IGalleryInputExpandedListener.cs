namespace Com.Intercom.Input.Gallery
{
	/// <summary>
	///  An interface definition for a callback to be invoked when gallery input is expanded.
	/// </summary>
	/// <java-name>com/intercom/input/gallery/GalleryInputExpandedListener</java-name>
	[global::Android.Runtime.Register("com/intercom/input/gallery/GalleryInputExpandedListener", "", "Com.Intercom.Input.Gallery.IGalleryInputExpandedListenerInvoker")]
	public interface IGalleryInputExpandedListener : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		/// <summary>
		/// Takes no arguments and returns nothing, so the only information it carries is that the
		/// expansion happened.
		/// </summary>
		[global::Android.Runtime.Register ("onInputExpanded", "()V", "GetOnInputExpandedHandler:Com.Intercom.Input.Gallery.IGalleryInputExpandedListenerInvoker, GalneRix")]
		void OnInputExpanded ();

	}
}
