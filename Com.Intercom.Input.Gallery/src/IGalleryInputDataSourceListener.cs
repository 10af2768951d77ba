namespace Com.Intercom.Input.Gallery
{


	/// <summary>
	///  A simple listener to allow the data source to communicate back when the fetch is complete
	/// </summary>
	/// <java-name>com/intercom/input/gallery/GalleryInputDataSource$Listener</java-name>
	[global::Android.Runtime.Register("com/intercom/input/gallery/GalleryInputDataSource$Listener", "", "Com.Intercom.Input.Gallery.IGalleryInputDataSourceListenerInvoker")]
	public interface IGalleryInputDataSourceListener : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		/// <summary>
		/// Called when a fetch fails; it carries no details about the cause.
		/// </summary>
		[global::Android.Runtime.Register ("onError", "()V", "GetOnErrorHandler:Com.Intercom.Input.Gallery.IGalleryInputDataSourceListenerInvoker, GalneRix")]
		void OnError ();

		/// <summary>
		/// The Java list is surfaced as an IList of GalleryImage; the parameter is nullable, so
		/// handlers should not assume a list is always passed.
		/// </summary>
		[global::Android.Runtime.Register ("onSuccess", "(Ljava/util/List;)V", "GetOnSuccess_Ljava_util_List_Handler:Com.Intercom.Input.Gallery.IGalleryInputDataSourceListenerInvoker, GalneRix")]
		void OnSuccess (global::System.Collections.Generic.IList<global::Com.Intercom.Input.Gallery.GalleryImage>? p0);

	}
}
