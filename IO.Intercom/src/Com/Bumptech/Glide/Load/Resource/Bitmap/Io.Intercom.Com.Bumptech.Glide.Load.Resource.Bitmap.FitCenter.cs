/*
 * Wraps a Java bitmap transformation that extends BitmapTransformation. Each public constructor
 * creates the Java object in three steps: StartCreateInstance makes the object, SetHandle makes
 * this wrapper its owner, and FinishCreateInstance runs the Java constructor. Each constructor
 * first checks Handle and skips all three steps if a Java object is already attached.
 * UpdateDiskCacheKey works in two directions, like its base. Managed callers reach Java through
 * InvokeVirtualVoidMethod, and Java reaches a managed override through the cached callback
 * delegate.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;


namespace IO.Intercom.Com.Bumptech.Glide.Load.Resource.Bitmap {
	[Register ("io/intercom/com/bumptech/glide/load/resource/bitmap/FitCenter", DoNotGenerateAcw = true)]
	public class FitCenter : global::IO.Intercom.Com.Bumptech.Glide.Load.Resource.Bitmap.BitmapTransformation {

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.com.bumptech.glide.load.resource.bitmap']/class[@name='FitCenter']/constructor[@name='FitCenter' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe FitCenter ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor receives IntPtr.Zero, so Handle is non-zero only if the runtime
			// has already attached a Java object to this wrapper. In that case a second Java
			// instance must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// Passing this.GetType() lets a managed subclass create a Java object that matches its
			// own type, not FitCenter's.
			global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			// The wrapper takes over the local reference, and the handle must be in place before
			// FinishCreateInstance runs.
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.com.bumptech.glide.load.resource.bitmap']/class[@name='FitCenter']/constructor[@name='FitCenter' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		[global::System.Obsolete ("deprecated")]
		public unsafe FitCenter (global::Android.Content.Context context)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The same check as in the no-argument constructor keeps an already attached Java
			// object from being replaced.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null context goes to Java as a null reference, and any argument check is left to
			// the Java constructor.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", this.GetType (), __args);
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			// The same argument block is passed to both steps, because the Java constructor is
			// chosen by signature and runs with these arguments.
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
		}

		/// <summary>
		/// This is separate from the base class's cache, because this type registers its own
		/// callback for updateDiskCacheKey.
		/// </summary>
		static Delegate cb_updateDiskCacheKey_Ljava_security_MessageDigest_;
#pragma warning disable 0169
		static Delegate GetUpdateDiskCacheKey_Ljava_security_MessageDigest_Handler ()
		{
			if (cb_updateDiskCacheKey_Ljava_security_MessageDigest_ == null)
				cb_updateDiskCacheKey_Ljava_security_MessageDigest_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UpdateDiskCacheKey_Ljava_security_MessageDigest_);
			return cb_updateDiskCacheKey_Ljava_security_MessageDigest_;
		}

		/// <summary>
		/// Java calls this with borrowed handles when the object is backed by a managed override,
		/// and it never releases them.
		/// </summary>
		static void n_UpdateDiskCacheKey_Ljava_security_MessageDigest_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageDigest)
		{
			global::IO.Intercom.Com.Bumptech.Glide.Load.Resource.Bitmap.FitCenter __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Com.Bumptech.Glide.Load.Resource.Bitmap.FitCenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Security.MessageDigest messageDigest = global::Java.Lang.Object.GetObject<global::Java.Security.MessageDigest> (native_messageDigest, JniHandleOwnership.DoNotTransfer);
			__this.UpdateDiskCacheKey (messageDigest);
		}
#pragma warning restore 0169

		/// <summary>
		/// The new keyword hides the base class's member table, so calls made here use FitCenter's
		/// Java class and not BitmapTransformation's.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/com/bumptech/glide/load/resource/bitmap/FitCenter", typeof (FitCenter));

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

		protected FitCenter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.com.bumptech.glide.load.resource.bitmap']/class[@name='FitCenter']/method[@name='updateDiskCacheKey' and count(parameter)=1 and parameter[1][@type='java.security.MessageDigest']]"
		[Register ("updateDiskCacheKey", "(Ljava/security/MessageDigest;)V", "GetUpdateDiskCacheKey_Ljava_security_MessageDigest_Handler")]
		public unsafe virtual void UpdateDiskCacheKey (global::Java.Security.MessageDigest messageDigest)
		{
			const string __id = "updateDiskCacheKey.(Ljava/security/MessageDigest;)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((messageDigest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) messageDigest).Handle);
			// Dispatches through Java's virtual call rules.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

	}
}
