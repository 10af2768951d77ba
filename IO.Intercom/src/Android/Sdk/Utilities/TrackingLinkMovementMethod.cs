/*
 * Lets managed code construct the Java TrackingLinkMovementMethod, a subclass of
 * LinkMovementMethod. No members of its own are bound, so from C# it is used through the inherited
 * LinkMovementMethod members, which dispatch to whatever the Java class overrides.
 */
using Android.Runtime;
using Android.Text.Method;
using Java.Interop;
using System;

namespace IO.Intercom.Android.Sdk.Utilities
{
	[global::Android.Runtime.Register("io/intercom/android/sdk/utilities/TrackingLinkMovementMethod", DoNotGenerateAcw=true)]
	public class TrackingLinkMovementMethod : global::Android.Text.Method.LinkMovementMethod
	{
		/// <summary>
		/// Registered under this class's own JNI name, so construction and type checks target the
		/// subclass, not LinkMovementMethod.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/intercom/android/sdk/utilities/TrackingLinkMovementMethod", typeof (TrackingLinkMovementMethod));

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

		/// <summary>
		/// Lets the runtime wrap an existing Java instance without creating another.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected TrackingLinkMovementMethod (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe TrackingLinkMovementMethod () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skipped when Java has already attached an object to this peer.
			if (Handle != IntPtr.Zero)
				return;

			// Creates the Java object, hands its local reference to this wrapper, then completes
			// construction, in that order.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}
}
