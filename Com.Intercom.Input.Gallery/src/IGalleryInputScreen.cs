namespace Com.Intercom.Input.Gallery
{
	/// <summary>
	///  An interface to allow the gallery input view to request permissions
	///  when Android M runtime permissions are needed
	/// </summary>
	/// <java-name>com/intercom/input/gallery/GalleryInputScreen</java-name>
	[global::Android.Runtime.Register("com/intercom/input/gallery/GalleryInputScreen", "", "Com.Intercom.Input.Gallery.IGalleryInputScreenInvoker")]
	public interface IGalleryInputScreen : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		/// <summary>
		/// The array holds the permission names and the int is the request code, matching the Java
		/// signature "([Ljava/lang/String;I)V".
		/// </summary>
		[global::Android.Runtime.Register ("requestPermissions", "([Ljava/lang/String;I)V", "GetRequestPermissions_arrayLjava_lang_String_IHandler:Com.Intercom.Input.Gallery.IGalleryInputScreenInvoker, GalneRix")]
		void RequestPermissions (string?[]? p0, int p1);

	}
}
