namespace Com.Intercom.Input.Gallery
{
	/// <summary>
	///  An interface definition for a callback to be invoked when the user picks an image from the gallery.
	/// </summary>
	/// <java-name>com/intercom/input/gallery/GalleryOutputListener</java-name>
	[global::Android.Runtime.Register("com/intercom/input/gallery/GalleryOutputListener", "", "Com.Intercom.Input.Gallery.IGalleryOutputListenerInvoker")]
	public interface IGalleryOutputListener : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		/// <summary>
		/// The chosen image arrives as a nullable GalleryImage, so a handler should be ready for
		/// null before reading it.
		/// </summary>
		[global::Android.Runtime.Register ("onGalleryOutputReceived", "(Lcom/intercom/input/gallery/GalleryImage;)V", "GetOnGalleryOutputReceived_Lcom_intercom_input_gallery_GalleryImage_Handler:Com.Intercom.Input.Gallery.IGalleryOutputListenerInvoker, GalneRix")]
		void OnGalleryOutputReceived (global::Com.Intercom.Input.Gallery.GalleryImage? p0);

	}
}
