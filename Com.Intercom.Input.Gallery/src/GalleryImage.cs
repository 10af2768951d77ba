using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Intercom.Input.Gallery
{
	/// <summary>
	/// An image picked from the device gallery. Only the peer is bound: the gallery listeners and
	/// the SDK's upload pass it on by handle.
	/// </summary>
	/// <java-name>com/intercom/input/gallery/GalleryImage</java-name>
	[global::Android.Runtime.Register ("com/intercom/input/gallery/GalleryImage", DoNotGenerateAcw=true)]
	public partial class GalleryImage : global::Java.Lang.Object {

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/intercom/input/gallery/GalleryImage", typeof (GalleryImage));

		internal static new IntPtr class_ref {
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

		protected GalleryImage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
