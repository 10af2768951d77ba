/*
 * Lets managed code work with a Java object of this class, and lets Java reach back into managed
 * code. A call to UpdateDiskCacheKey packs the digest's JNI handle and invokes the Java method
 * through the shared _members table. When Java invokes updateDiskCacheKey on an object backed by a
 * managed subclass, the call comes in through the handler's cached delegate to
 * n_UpdateDiskCacheKey…, which looks up the managed wrappers and calls the virtual method. The
 * _members table holds the class reference and method IDs that both directions use.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Security;


namespace IO.Intercom.Com.Bumptech.Glide.Load.Resource.Bitmap {
	[Register ("io/intercom/com/bumptech/glide/load/resource/bitmap/DrawableTransformation", DoNotGenerateAcw = true)]
	public class DrawableTransformation : global::Java.Lang.Object {

		/// <summary>
		/// Starts as null and is filled on the first handler request; later requests reuse the same
		/// delegate.
		/// </summary>
		static Delegate cb_updateDiskCacheKey_Ljava_security_MessageDigest_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on UpdateDiskCacheKey names this method, so the runtime asks it
		/// for the callback when it binds the Java method to managed code.
		/// </summary>
		static Delegate GetUpdateDiskCacheKey_Ljava_security_MessageDigest_Handler ()
		{
			if (cb_updateDiskCacheKey_Ljava_security_MessageDigest_ == null)
				cb_updateDiskCacheKey_Ljava_security_MessageDigest_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UpdateDiskCacheKey_Ljava_security_MessageDigest_);
			return cb_updateDiskCacheKey_Ljava_security_MessageDigest_;
		}

		/// <summary>
		/// Both handles are borrowed (DoNotTransfer), so this callback does not release the JNI
		/// references that Java passed in.
		/// </summary>
		static void n_UpdateDiskCacheKey_Ljava_security_MessageDigest_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageDigest)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Load.Resource.Bitmap.DrawableTransformation __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Load.Resource.Bitmap.DrawableTransformation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Security.MessageDigest messageDigest = global::Java.Lang.Object.GetObject<global::Java.Security.MessageDigest> (native_messageDigest, JniHandleOwnership.DoNotTransfer);
			// This is a virtual call, so an override in a managed subclass runs instead of the
			// wrapper below, which would call straight back into Java.
			__this.UpdateDiskCacheKey (messageDigest);
		}
#pragma warning restore 0169

		/// <summary>
		/// Ties this managed type to its Java class name, and every lookup in this class uses it to
		/// find methods.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/com/bumptech/glide/load/resource/bitmap/DrawableTransformation", typeof (DrawableTransformation));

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
		/// The runtime uses this constructor to wrap an existing Java object, and transfer says
		/// whether the wrapper now owns the JNI reference.
		/// </summary>
		protected DrawableTransformation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.com.bumptech.glide.load.resource.bitmap']/class[@name='DrawableTransformation']/method[@name='updateDiskCacheKey' and count(parameter)=1 and parameter[1][@type='java.security.MessageDigest']]"
		[Register ("updateDiskCacheKey", "(Ljava/security/MessageDigest;)V", "GetUpdateDiskCacheKey_Ljava_security_MessageDigest_Handler")]
		public unsafe virtual void UpdateDiskCacheKey (global::Java.Security.MessageDigest messageDigest)
		{
			// The method is looked up by its name plus its JNI signature, so this string must
			// match the Java method exactly.
			const string __id = "updateDiskCacheKey.(Ljava/security/MessageDigest;)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null digest goes to Java as a null reference instead of failing on the managed
			// side.
			__args [0] = new JniArgumentValue ((messageDigest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) messageDigest).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

	}
}
