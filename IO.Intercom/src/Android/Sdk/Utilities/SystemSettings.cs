/*
 * Binds the Java SystemSettings class. Its one bound member is a static call that takes an Android
 * Context and returns a float from Java. The rest is the shared peer plumbing: a cached member
 * table, the threshold properties, and constructors that either wrap an existing Java object or
 * create a new one.
 */
using Android.Content;
using Android.Runtime;
using Java.Interop;
using System;

namespace IO.Intercom.Android.Sdk.Utilities
{
	[global::Android.Runtime.Register("io/intercom/android/sdk/utilities/SystemSettings", DoNotGenerateAcw=true)]
	public class SystemSettings : global::Java.Lang.Object
	{
		/// <summary>
		/// Cached JNI lookups for the class, shared by every instance and by the static call below.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/intercom/android/sdk/utilities/SystemSettings", typeof (SystemSettings));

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
		protected SystemSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe SystemSettings () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when Java already supplied the object.
			if (Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Static and not overridable, so no handler name is registered. A null context is sent as
		/// a zero handle, and the float Java computes is returned unchanged.
		/// </summary>
		[global::Android.Runtime.Register ("getTransitionScale", "(Landroid/content/Context;)F", "")]
		public static unsafe float GetTransitionScale (global::Android.Content.Context? context)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) context)?.Handle ?? IntPtr.Zero);
			var __rm = _members.StaticMethods.InvokeSingleMethod ("getTransitionScale.(Landroid/content/Context;)F", __args);
			return __rm;
		}
	}
}
