/*
 * Binds the Java class io.intercom.android.sdk.models.Upload and its nested Builder so .NET code
 * can use them through JNI. Each abstract property getter is registered against a Java getter name
 * and JNI signature, so a managed subclass can supply the value when Java calls that getter. The
 * static GetGet…Handler methods create a callback delegate on first use and keep it in a cb_
 * field. Each callback finds the managed peer for the incoming Java reference, reads the property,
 * and returns it to Java, turning strings into new JNI string references. Builder.Build calls the
 * Java build method and wraps the returned object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Models
{
	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']"
	[global::Android.Runtime.Register ("io/intercom/android/sdk/models/Upload", DoNotGenerateAcw=true)]
	public abstract partial class Upload : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload.Builder']"
		[global::Android.Runtime.Register ("io/intercom/android/sdk/models/Upload$Builder", DoNotGenerateAcw=true)]
		public sealed partial class Builder : global::Java.Lang.Object {


			/// <summary>
			/// Wraps a Java Builder reference that already exists; transfer says whether this
			/// wrapper takes over releasing that reference.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Maps this constructor to the Java no-argument constructor, whose JNI signature is
			/// "()V".
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero handle here means the Java object already exists and this instance is
				// only its managed peer, so no second Java object is created.
				if (Handle != IntPtr.Zero)
					return;

				// Creates the Java object through its "()V" constructor, keyed on the runtime type
				// so a managed subclass gets a matching Java instance.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// The handle must be set before FinishCreateInstance, which runs the constructor
				// against this instance.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lio/intercom/android/sdk/models/Upload;", "")]
			public unsafe global::IO.Intercom.Android.Sdk.Models.Upload Build ()
			{
				// The lookup key is the Java method name followed by a dot and its JNI signature,
				// here returning an Upload.
				const string __id = "build.()Lio/intercom/android/sdk/models/Upload;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned local reference to the wrapper, which
				// releases it, so it must not be freed again here.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Upload> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Per-type table of Java class and member lookups; the Builder and its outer class
			/// each keep their own under their own JNI class name.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/models/Upload$Builder", typeof (Builder));

			/// <summary>
			/// Raw JNI handle of the Java Builder class, read from the peer type held in _members.
			/// </summary>
			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Java class that marks where this binding's members begin in the hierarchy, taken
			/// from the same class reference as class_ref.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type that goes with ThresholdClass; both come from _members, so they stay
			/// matched.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getAcl' and count(parameter)=0]"
		public abstract string Acl {
			// The third argument names the static method that supplies the JNI callback for
			// getAcl; it must match a method in this class.
			[global::Android.Runtime.Register ("getAcl", "()Ljava/lang/String;", "GetGetAclHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getAwsAccessKey' and count(parameter)=0]"
		public abstract string AwsAccessKey {
			[global::Android.Runtime.Register ("getAwsAccessKey", "()Ljava/lang/String;", "GetGetAwsAccessKeyHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getContentType' and count(parameter)=0]"
		public abstract string ContentType {
			[global::Android.Runtime.Register ("getContentType", "()Ljava/lang/String;", "GetGetContentTypeHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getId' and count(parameter)=0]"
		public abstract int Id {
			// The only getter with a primitive result; "()I" means Java int, so no string
			// conversion happens in its callback.
			[global::Android.Runtime.Register ("getId", "()I", "GetGetIdHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getKey' and count(parameter)=0]"
		public abstract string Key {
			[global::Android.Runtime.Register ("getKey", "()Ljava/lang/String;", "GetGetKeyHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getPolicy' and count(parameter)=0]"
		public abstract string Policy {
			[global::Android.Runtime.Register ("getPolicy", "()Ljava/lang/String;", "GetGetPolicyHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getPublicUrl' and count(parameter)=0]"
		public abstract string PublicUrl {
			[global::Android.Runtime.Register ("getPublicUrl", "()Ljava/lang/String;", "GetGetPublicUrlHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getSignature' and count(parameter)=0]"
		public abstract string Signature {
			[global::Android.Runtime.Register ("getSignature", "()Ljava/lang/String;", "GetGetSignatureHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getSuccessActionStatus' and count(parameter)=0]"
		public abstract string SuccessActionStatus {
			[global::Android.Runtime.Register ("getSuccessActionStatus", "()Ljava/lang/String;", "GetGetSuccessActionStatusHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Upload']/method[@name='getUploadDestination' and count(parameter)=0]"
		public abstract string UploadDestination {
			[global::Android.Runtime.Register ("getUploadDestination", "()Ljava/lang/String;", "GetGetUploadDestinationHandler")]
			get;
		}

		/// <summary>
		/// Each cb_ field holds one callback delegate, created on first request and then reused;
		/// they start out null.
		/// </summary>
		static Delegate cb_getAcl;
		static Delegate cb_getAwsAccessKey;
		static Delegate cb_getContentType;
		static Delegate cb_getId;
		static Delegate cb_getKey;
		static Delegate cb_getPolicy;
		static Delegate cb_getPublicUrl;
		static Delegate cb_getSignature;
		static Delegate cb_getSuccessActionStatus;
		static Delegate cb_getUploadDestination;
		/// <summary>
		/// Lookups for the outer Java class Upload, separate from the Builder's table.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/models/Upload", typeof (Upload));

		/// <summary>
		/// JNI handle of the Java Upload class.
		/// </summary>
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
		/// Lets subclasses wrap an existing Java Upload reference without creating a new Java
		/// object.
		/// </summary>
		protected Upload (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Same creation steps as the Builder constructor: skip when a handle already exists,
		/// otherwise build the Java object and then bind this instance to it.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Upload () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var __o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Returns the callback Java uses for getAcl, wrapped by JNINativeWrapper.CreateDelegate;
		/// the null check means it is created at most once unless two threads race on first use.
		/// </summary>
		static Delegate GetGetAclHandler ()
		{
			if (cb_getAcl == null)
				cb_getAcl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAcl);
			return cb_getAcl;
		}

		/// <summary>
		/// DoNotTransfer is used because the Java caller owns native__this; the managed peer must
		/// not release it.
		/// </summary>
		static IntPtr n_GetAcl (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Upload __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Upload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the managed Acl value and hands Java a new JNI string reference made from it.
			return JNIEnv.NewString (__this.Acl);
		}

		/// <summary>
		/// Same caching as GetGetAclHandler, for getAwsAccessKey.
		/// </summary>
		static Delegate GetGetAwsAccessKeyHandler ()
		{
			if (cb_getAwsAccessKey == null)
				cb_getAwsAccessKey = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAwsAccessKey);
			return cb_getAwsAccessKey;
		}

		static IntPtr n_GetAwsAccessKey (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Upload __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Upload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The AwsAccessKey value from the managed override is converted into a Java string.
			return JNIEnv.NewString (__this.AwsAccessKey);
		}

		static Delegate GetGetContentTypeHandler ()
		{
			if (cb_getContentType == null)
				cb_getContentType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetContentType);
			return cb_getContentType;
		}

		static IntPtr n_GetContentType (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Upload __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Upload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ContentType goes back to Java through the same string conversion.
			return JNIEnv.NewString (__this.ContentType);
		}

		/// <summary>
		/// The delegate type ends in int, not IntPtr, because this callback returns a primitive.
		/// </summary>
		static Delegate GetGetIdHandler ()
		{
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetId);
			return cb_getId;
		}

		/// <summary>
		/// Returns the int Id unchanged; unlike the string callbacks, no JNI object is created.
		/// </summary>
		static int n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Upload __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Upload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Id;
		}

		/// <summary>
		/// Same caching, for getKey.
		/// </summary>
		static Delegate GetGetKeyHandler ()
		{
			if (cb_getKey == null)
				cb_getKey = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetKey);
			return cb_getKey;
		}

		static IntPtr n_GetKey (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Upload __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Upload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Key is converted to a new Java string for the caller.
			return JNIEnv.NewString (__this.Key);
		}

		static Delegate GetGetPolicyHandler ()
		{
			if (cb_getPolicy == null)
				cb_getPolicy = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPolicy);
			return cb_getPolicy;
		}

		static IntPtr n_GetPolicy (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Upload __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Upload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Policy is converted to a new Java string for the caller.
			return JNIEnv.NewString (__this.Policy);
		}

		static Delegate GetGetPublicUrlHandler ()
		{
			if (cb_getPublicUrl == null)
				cb_getPublicUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPublicUrl);
			return cb_getPublicUrl;
		}

		static IntPtr n_GetPublicUrl (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Upload __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Upload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// PublicUrl is returned to Java as a new string reference.
			return JNIEnv.NewString (__this.PublicUrl);
		}

		static Delegate GetGetSignatureHandler ()
		{
			if (cb_getSignature == null)
				cb_getSignature = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSignature);
			return cb_getSignature;
		}

		static IntPtr n_GetSignature (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Upload __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Upload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Signature is returned to Java as a new string reference.
			return JNIEnv.NewString (__this.Signature);
		}

		static Delegate GetGetSuccessActionStatusHandler ()
		{
			if (cb_getSuccessActionStatus == null)
				cb_getSuccessActionStatus = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSuccessActionStatus);
			return cb_getSuccessActionStatus;
		}

		static IntPtr n_GetSuccessActionStatus (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Upload __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Upload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// SuccessActionStatus is a string here, so it goes through NewString like the other
			// text values.
			return JNIEnv.NewString (__this.SuccessActionStatus);
		}

		static Delegate GetGetUploadDestinationHandler ()
		{
			if (cb_getUploadDestination == null)
				cb_getUploadDestination = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUploadDestination);
			return cb_getUploadDestination;
		}

		static IntPtr n_GetUploadDestination (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Upload __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Upload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// UploadDestination is the last of the ten getters and follows the same string
			// conversion.
			return JNIEnv.NewString (__this.UploadDestination);
		}

	}
}
