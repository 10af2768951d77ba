/*
 * Declares the .NET binding of a Java gallery data source. Each member's Register attribute pairs
 * it with a Java method name and JNI signature, and names a handler on the invoker class in the
 * GalneRix assembly that routes calls between runtimes. Results come back through the listener
 * passed to SetListener.
 */
namespace Com.Intercom.Input.Gallery
{
	/// <summary>
	///  An interface to fetch gallery images from the device
	/// </summary>
	/// <java-name>com/intercom/input/gallery/GalleryInputDataSource</java-name>
	[global::Android.Runtime.Register("com/intercom/input/gallery/GalleryInputDataSource", "", "Com.Intercom.Input.Gallery.IGalleryInputDataSourceInvoker")]
	public interface IGalleryInputDataSource : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		int Count {
			// The JNI signature "()I" means no arguments and a Java int result.
			[global::Android.Runtime.Register ("getCount", "()I", "GetGetCountHandler:Com.Intercom.Input.Gallery.IGalleryInputDataSourceInvoker, GalneRix")] get;
		}

		bool IsLoading {
			// "()Z" means the Java method returns a boolean.
			[global::Android.Runtime.Register ("isLoading", "()Z", "GetIsLoadingHandler:Com.Intercom.Input.Gallery.IGalleryInputDataSourceInvoker, GalneRix")] get;
		}

		int PermissionStatus {
			[global::Android.Runtime.Register ("getPermissionStatus", "()I", "GetGetPermissionStatusHandler:Com.Intercom.Input.Gallery.IGalleryInputDataSourceInvoker, GalneRix")] get;
		}

		/// <summary>
		/// "(ILjava/lang/String;)V" takes an int and a nullable string, returning nothing.
		/// </summary>
		[global::Android.Runtime.Register ("getImages", "(ILjava/lang/String;)V", "GetGetImages_ILjava_lang_String_Handler:Com.Intercom.Input.Gallery.IGalleryInputDataSourceInvoker, GalneRix")]
		void GetImages (int p0, string? p1);

		[global::Android.Runtime.Register ("requestPermission", "()V", "GetRequestPermissionHandler:Com.Intercom.Input.Gallery.IGalleryInputDataSourceInvoker, GalneRix")]
		void RequestPermission ();

		/// <summary>
		/// The listener crosses to Java as the nested interface GalleryInputDataSource$Listener.
		/// </summary>
		[global::Android.Runtime.Register ("setListener", "(Lcom/intercom/input/gallery/GalleryInputDataSource$Listener;)V", "GetSetListener_Lcom_intercom_input_gallery_GalleryInputDataSource_Listener_Handler:Com.Intercom.Input.Gallery.IGalleryInputDataSourceInvoker, GalneRix")]
		void SetListener (global::Com.Intercom.Input.Gallery.IGalleryInputDataSourceListener? p0);

	}
}
