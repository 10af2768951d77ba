/*
 * Wraps a Java decoder whose Handles method reports whether the decoder accepts a given Uri under
 * given options. In a managed call, both handles are packed and InvokeVirtualBooleanMethod returns
 * Java's answer. In a Java call on a managed subclass, n_Handles… looks up the wrappers and
 * returns the override's result to Java. Only the handle constructor is shown, so instances here
 * wrap Java objects that already exist and are not created from managed code.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;


namespace IO.Intercom.Com.Bumptech.Glide.Load.Resource.Bitmap {
	[Register ("io/intercom/com/bumptech/glide/load/resource/bitmap/ResourceBitmapDecoder", DoNotGenerateAcw = true)]
	public class ResourceBitmapDecoder : global::Java.Lang.Object {

		/// <summary>
		/// Built on first request and then reused, with a signature of environment, instance, Uri
		/// and options handles that returns a bool.
		/// </summary>
		static Delegate cb_handles_Landroid_net_Uri_Lio_intercom_com_bumptech_glide_load_Options_;
#pragma warning disable 0169
		static Delegate GetHandles_Landroid_net_Uri_Lio_intercom_com_bumptech_glide_load_Options_Handler ()
		{
			if (cb_handles_Landroid_net_Uri_Lio_intercom_com_bumptech_glide_load_Options_ == null)
				cb_handles_Landroid_net_Uri_Lio_intercom_com_bumptech_glide_load_Options_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Handles_Landroid_net_Uri_Lio_intercom_com_bumptech_glide_load_Options_);
			return cb_handles_Landroid_net_Uri_Lio_intercom_com_bumptech_glide_load_Options_;
		}

		/// <summary>
		/// Java calls this callback, passing borrowed handles that are not released here, and it
		/// returns the managed answer as the Java boolean result.
		/// </summary>
		static bool n_Handles_Landroid_net_Uri_Lio_intercom_com_bumptech_glide_load_Options_ (IntPtr jnienv, IntPtr native__this, IntPtr native_source, IntPtr native_options)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Load.Resource.Bitmap.ResourceBitmapDecoder __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Load.Resource.Bitmap.ResourceBitmapDecoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Net.Uri source = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_source, JniHandleOwnership.DoNotTransfer);
			global::IO.Intercom.Com.Bumptech.Glide.Load.Options options = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Load.Options> (native_options, JniHandleOwnership.DoNotTransfer);
			// The virtual call lets a managed subclass's override decide the result.
			bool __ret = __this.Handles (source, options);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Maps this managed type to its Java class, and all lookups for Handles go through this
		/// table.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/com/bumptech/glide/load/resource/bitmap/ResourceBitmapDecoder", typeof (ResourceBitmapDecoder));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Attaches this wrapper to an existing Java decoder, and transfer says who owns the
		/// reference.
		/// </summary>
		protected ResourceBitmapDecoder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.com.bumptech.glide.load.resource.bitmap']/class[@name='ResourceBitmapDecoder']/method[@name='handles' and count(parameter)=2 and parameter[1][@type='android.net.Uri'] and parameter[2][@type='io.intercom.com.bumptech.glide.load.Options']]"
		[Register ("handles", "(Landroid/net/Uri;Lio/intercom/com/bumptech/glide/load/Options;)Z", "GetHandles_Landroid_net_Uri_Lio_intercom_com_bumptech_glide_load_Options_Handler")]
		public unsafe virtual bool Handles (global::Android.Net.Uri source, global::IO.Intercom.Com.Bumptech.Glide.Load.Options options)
		{
			// This must match the Java method's name and its JNI signature, which takes a Uri and
			// Options and returns a boolean (Z).
			const string __id = "handles.(Landroid/net/Uri;Lio/intercom/com/bumptech/glide/load/Options;)Z";

			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Each null argument goes to Java as a null reference, and the Java method decides how
			// to handle it.
			__args [0] = new JniArgumentValue ((source == null) ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
			__args [1] = new JniArgumentValue ((options == null) ? IntPtr.Zero : ((global::Java.Lang.Object) options).Handle);
			// The result returned here is whatever the Java method returns.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

	}
}
