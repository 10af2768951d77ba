/*
 * Gives .NET a concrete class for Java Upload objects whose getters are implemented on the Java
 * side. It is registered under the same Java class name as Upload, and each property override
 * calls the matching Java getter through JNI instead of holding managed state. String results are
 * copied into managed strings, and their local references are released. Id is read as a plain int.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Models
{
	[global::Android.Runtime.Register ("io/intercom/android/sdk/models/Upload", DoNotGenerateAcw=true)]
	internal partial class UploadInvoker : Upload {
		/// <summary>
		/// Wraps an existing Java Upload reference; this class has no constructor that creates a
		/// new Java object.
		/// </summary>
		public UploadInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// This table is built with JniPeerMembers rather than XAPeerMembers and tied to
		/// UploadInvoker, so the invoke calls below resolve against it.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new JniPeerMembers ("io/intercom/android/sdk/models/Upload", typeof (UploadInvoker));

		/// <summary>
		/// Returning this table routes the invoke calls in this class through UploadInvoker's own
		/// lookups.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Only the managed type is overridden here; ThresholdClass is still inherited from Upload.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getAcl' and count(parameter)=0]"
		public override unsafe string Acl {
			[Register ("getAcl", "()Ljava/lang/String;", "GetGetAclHandler")]
			get {
				// Key made of the Java name plus signature, matching the Register attribute above.
				const string __id = "getAcl.()Ljava/lang/String;";
				// Calls Java getAcl on this object and receives a local object reference.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Copies the Java string into a managed string; TransferLocalRef releases the
				// local reference afterward.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getAwsAccessKey' and count(parameter)=0]"
		public override unsafe string AwsAccessKey {
			[Register ("getAwsAccessKey", "()Ljava/lang/String;", "GetGetAwsAccessKeyHandler")]
			get {
				const string __id = "getAwsAccessKey.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getContentType' and count(parameter)=0]"
		public override unsafe string ContentType {
			[Register ("getContentType", "()Ljava/lang/String;", "GetGetContentTypeHandler")]
			get {
				// Same lookup-and-call steps as Acl, for getContentType.
				const string __id = "getContentType.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getId' and count(parameter)=0]"
		public override unsafe int Id {
			[Register ("getId", "()I", "GetGetIdHandler")]
			get {
				// The "()I" signature tells the runtime to expect a Java int.
				const string __id = "getId.()I";
				// The Int32 variant returns the value directly, so there is no reference to
				// convert or release.
				int __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getKey' and count(parameter)=0]"
		public override unsafe string Key {
			[Register ("getKey", "()Ljava/lang/String;", "GetGetKeyHandler")]
			get {
				// Key is fetched the same way as the other string getters.
				const string __id = "getKey.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getPolicy' and count(parameter)=0]"
		public override unsafe string Policy {
			[Register ("getPolicy", "()Ljava/lang/String;", "GetGetPolicyHandler")]
			get {
				// Policy is fetched with the same call, then copied into a managed string.
				const string __id = "getPolicy.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getPublicUrl' and count(parameter)=0]"
		public override unsafe string PublicUrl {
			[Register ("getPublicUrl", "()Ljava/lang/String;", "GetGetPublicUrlHandler")]
			get {
				const string __id = "getPublicUrl.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getSignature' and count(parameter)=0]"
		public override unsafe string Signature {
			[Register ("getSignature", "()Ljava/lang/String;", "GetGetSignatureHandler")]
			get {
				// Signature follows the same call-then-copy steps.
				const string __id = "getSignature.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getSuccessActionStatus' and count(parameter)=0]"
		public override unsafe string SuccessActionStatus {
			[Register ("getSuccessActionStatus", "()Ljava/lang/String;", "GetGetSuccessActionStatusHandler")]
			get {
				// SuccessActionStatus is read as a string, not a number, since its signature
				// returns java.lang.String.
				const string __id = "getSuccessActionStatus.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getUploadDestination' and count(parameter)=0]"
		public override unsafe string UploadDestination {
			[Register ("getUploadDestination", "()Ljava/lang/String;", "GetGetUploadDestinationHandler")]
			get {
				const string __id = "getUploadDestination.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Converting the result and releasing the reference happen in one call, so nothing
				// else needs to be cleaned up.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
