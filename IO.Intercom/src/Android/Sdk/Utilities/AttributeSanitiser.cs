/*
 * Exposes a Java utility class to managed code as a thin JNI wrapper. A shared static member table
 * resolves the Java class, and the single static method turns a managed dictionary into a Java map
 * reference, calls the Java method by name and signature, and then releases that reference.
 * Instances can be created, but the static call needs none.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Utilities {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='AttributeSanitiser']"
	[global::Android.Runtime.Register ("io/intercom/android/sdk/utilities/AttributeSanitiser", DoNotGenerateAcw=true)]
	public class AttributeSanitiser : global::Java.Lang.Object {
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
		/// Shared JNI lookup table for this Java class. Every property, constructor and call in the
		/// class goes through it, so the class path string must match the Java class exactly.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("io/intercom/android/sdk/utilities/AttributeSanitiser", typeof (AttributeSanitiser));

		protected AttributeSanitiser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='AttributeSanitiser']/constructor[@name='AttributeSanitiser' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AttributeSanitiser ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a handle is already set, so this wrapper is never bound to a
			// second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// Creation happens in two steps. The Java object is allocated and bound to this
			// wrapper by SetHandle before FinishCreateInstance completes the no-argument
			// constructor, so the wrapper owns the reference from then on.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='AttributeSanitiser']/method[@name='anonymousSanitisation' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[global::Android.Runtime.Register ("anonymousSanitisation", "(Ljava/util/Map;)V", "")]
		public static unsafe void AnonymousSanitisation (global::System.Collections.Generic.IDictionary<string, object>? attributes)
		{
			// The map reference is a local reference owned by this method. The finally block
			// deletes it even when the Java call throws, so a failing call leaks no reference.
			IntPtr native_attributes = global::Android.Runtime.JavaDictionary<string, object>.ToLocalJniHandle (attributes);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_attributes);
			// The method key is the Java name and JNI signature joined by a dot. If the signature
			// does not match the Java declaration, the lookup fails at call time.
			_members.StaticMethods.InvokeVoidMethod ("anonymousSanitisation.(Ljava/util/Map;)V", __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_attributes);
		}
		}
	}
}
