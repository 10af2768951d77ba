/*
 * Binds a Java class with two static methods that return drawable objects. One takes a context and
 * an app configuration, the other a string and an app configuration. Each wrapper packs its
 * arguments into a stack array in Java parameter order, calls through the shared member table, and
 * wraps the returned local reference in a managed peer. Null managed objects reach Java as null
 * handles. The string variant also creates a Java string before the call and frees it afterward.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Utilities {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='AvatarUtils']"
	[global::Android.Runtime.Register ("io/intercom/android/sdk/utilities/AvatarUtils", DoNotGenerateAcw=true)]
	public class AvatarUtils : global::Java.Lang.Object {
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Lookup table keyed by the Java class path. class_ref, the threshold properties and both
		/// static calls all read from this one instance.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("io/intercom/android/sdk/utilities/AvatarUtils", typeof (AvatarUtils));

		/// <summary>
		/// The runtime uses this to wrap a Java instance that already exists. transfer states
		/// whether the wrapper takes ownership of javaReference or leaves it with the caller.
		/// </summary>
		protected AvatarUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='AvatarUtils']/constructor[@name='AvatarUtils' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AvatarUtils ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle set before this point means a Java object is already bound, so no new one
			// is allocated.
			if (Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// TransferLocalRef makes the wrapper responsible for the new local reference. The
			// handle must be set before FinishCreateInstance runs.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='AvatarUtils']/method[@name='getDefaultDrawable' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='io.intercom.android.sdk.identity.AppConfig']]"
		[global::Android.Runtime.Register ("getDefaultDrawable", "(Landroid/content/Context;Lio/intercom/android/sdk/identity/AppConfig;)Lio/intercom/android/sdk/views/AvatarDefaultDrawable;", "")]
		public static unsafe global::IO.Intercom.Android.Sdk.Views.AvatarDefaultDrawable GetDefaultDrawable (global::Android.Content.Context? context, global::IO.Intercom.Android.Sdk.Identity.AppConfig? appConfig)
		{
			// Two slots, one per Java parameter, in declaration order. Because they live on this
			// call's stack, nothing needs to be freed.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Each object is cast to Java.Lang.Object to read its JNI handle. A null argument
			// becomes IntPtr.Zero, which Java receives as null.
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (appConfig == null ? IntPtr.Zero : ((global::Java.Lang.Object) appConfig).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("getDefaultDrawable.(Landroid/content/Context;Lio/intercom/android/sdk/identity/AppConfig;)Lio/intercom/android/sdk/views/AvatarDefaultDrawable;", __args);
			// The returned local reference is handed to the new wrapper, so no delete is needed
			// here. A zero handle from Java yields null, even though the return type is not marked
			// nullable.
			return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Views.AvatarDefaultDrawable> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='AvatarUtils']/method[@name='getInitialsDrawable' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='io.intercom.android.sdk.identity.AppConfig']]"
		[global::Android.Runtime.Register ("getInitialsDrawable", "(Ljava/lang/String;Lio/intercom/android/sdk/identity/AppConfig;)Lio/intercom/android/sdk/views/AvatarInitialsDrawable;", "")]
		public static unsafe global::IO.Intercom.Android.Sdk.Views.AvatarInitialsDrawable GetInitialsDrawable (string? initials, global::IO.Intercom.Android.Sdk.Identity.AppConfig? appConfig)
		{
			// NewString creates a Java string local reference, or zero for a null input. This
			// method owns it, and the finally block deletes it whether the call succeeds or
			// throws.
			IntPtr native_initials = JNIEnv.NewString (initials);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_initials);
			__args [1] = new JniArgumentValue (appConfig == null ? IntPtr.Zero : ((global::Java.Lang.Object) appConfig).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("getInitialsDrawable.(Ljava/lang/String;Lio/intercom/android/sdk/identity/AppConfig;)Lio/intercom/android/sdk/views/AvatarInitialsDrawable;", __args);
			// The drawable's reference passes to its wrapper before the finally block runs, so
			// only the string reference is deleted there.
			return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Views.AvatarInitialsDrawable> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_initials);
		}
		}
	}
}
