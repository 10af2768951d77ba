/*
 * Binds a Java validator whose one bound member is a static check of an Application, an API key
 * and an app ID, returning Java's boolean result. Beyond that there is only the peer plumbing and
 * a constructor that creates or attaches the Java object.
 */
using Android.App;
using Android.Runtime;
using Java.Interop;
using System;

namespace IO.Intercom.Android.Sdk.Utilities
{
	[global::Android.Runtime.Register("io/intercom/android/sdk/utilities/ValidatorUtil", DoNotGenerateAcw=true)]
	public class ValidatorUtil : global::Java.Lang.Object
	{
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/intercom/android/sdk/utilities/ValidatorUtil", typeof (ValidatorUtil));

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected ValidatorUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ValidatorUtil () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already attached.
			if (Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[global::Android.Runtime.Register ("isValidConstructorParams", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;)Z", "")]
		public static unsafe bool IsValidConstructorParams (global::Android.App.Application? application, string? apiKey, string? appId)
		{
			// Each string is copied into a new Java string local reference before the call; a null
			// string becomes a zero handle, that is, Java null.
			IntPtr native_apiKey = JNIEnv.NewString (apiKey);
			IntPtr native_appId = JNIEnv.NewString (appId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) application)?.Handle ?? IntPtr.Zero);
				__args [1] = new JniArgumentValue (native_apiKey);
				__args [2] = new JniArgumentValue (native_appId);
				// A static call, so no subclass can change the result. It is returned from inside
				// try, and the finally still runs.
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("isValidConstructorParams.(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;)Z", __args);
				return __rm;
			} finally {
				// Both local references are deleted on success and on exception, so repeated
				// validation calls leave none behind.
				JNIEnv.DeleteLocalRef (native_apiKey);
				JNIEnv.DeleteLocalRef (native_appId);
			}
		}
	}
}
