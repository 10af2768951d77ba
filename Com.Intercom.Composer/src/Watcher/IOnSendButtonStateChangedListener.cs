/*
 * Lets .NET code and Java code exchange a Java listener interface with one boolean callback that
 * animates send-button visibility, using the same invoker/implementor pattern as the composer
 * animation listener. The invoker wraps an existing Java object and calls its
 * animateSendButtonVisibility over JNI, holding a global class reference and a lazily resolved
 * method ID. Its static n_ method is the entry point Java calls, supplied through the handler
 * getter named in the Register attribute. The implementor is a managed-created Java peer that
 * raises its Handler delegate with the stored sender and a SendButtonStateChangedEventArgs.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Intercom.Composer.Watcher {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.intercom.composer.watcher']/interface[@name='OnSendButtonStateChangedListener']"
	[Register ("com/intercom/composer/watcher/OnSendButtonStateChangedListener", "", "Com.Intercom.Composer.Watcher.IOnSendButtonStateChangedListenerInvoker")]
	public partial interface IOnSendButtonStateChangedListener : IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.intercom.composer.watcher']/interface[@name='OnSendButtonStateChangedListener']/method[@name='animateSendButtonVisibility' and count(parameter)=1 and parameter[1][@type='boolean']]"
		/// <summary>
		/// The JNI signature "(Z)V" means one Java boolean and no return value. The third Register
		/// argument names the invoker type and assembly that supply the native callback, so
		/// renaming either breaks the binding.
		/// </summary>
		[Register ("animateSendButtonVisibility", "(Z)V", "GetAnimateSendButtonVisibility_ZHandler:Com.Intercom.Composer.Watcher.IOnSendButtonStateChangedListenerInvoker, GarvoBex")]
		void AnimateSendButtonVisibility (bool p0);
	}
	
	/// <summary>
	/// DoNotGenerateAcw=true: this class only wraps Java objects that already implement the
	/// interface; no Java class is produced for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/intercom/composer/watcher/OnSendButtonStateChangedListener", DoNotGenerateAcw=true)]
	internal class IOnSendButtonStateChangedListenerInvoker : global::Java.Lang.Object, IOnSendButtonStateChangedListener {
		
		/// <summary>
		/// The interface class from _members, used only to type-check handles in Validate.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
		
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		
		/// <summary>
		/// A global reference to the wrapped object's runtime class, owned by this instance and
		/// freed in Dispose.
		/// </summary>
		IntPtr class_ref;
		
		public static IOnSendButtonStateChangedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IOnSendButtonStateChangedListener> (handle, transfer);
		}
		
		/// <summary>
		/// Throws InvalidCastException before construction if the handle is not an instance of the
		/// Java interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.intercom.composer.watcher.OnSendButtonStateChangedListener"));
			return handle;
		}
		
		/// <summary>
		/// Clearing class_ref after deletion keeps a repeated Dispose from freeing the reference
		/// twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// A shared static callback delegate, plus a per-instance method ID resolved on the first
		/// outgoing call.
		/// </summary>
		static Delegate cb_animateSendButtonVisibility_Z;
		IntPtr id_animateSendButtonVisibility_Z;
		
		public IOnSendButtonStateChangedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one so later calls can use it,
			// then freed immediately.
			IntPtr jniClass = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (jniClass);
			JNIEnv.DeleteLocalRef (jniClass);
		}
		
		/// <summary>
		/// Creates the delegate around n_AnimateSendButtonVisibility on the first request and
		/// returns the cached one afterwards.
		/// </summary>
		static Delegate GetAnimateSendButtonVisibility_ZHandler ()
		{
			if (cb_animateSendButtonVisibility_Z == null)
				cb_animateSendButtonVisibility_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_AnimateSendButtonVisibility_Z);
			return cb_animateSendButtonVisibility_Z;
		}
		
		/// <summary>
		/// Java calls this; the Java boolean arrives as bool, and the Java this is resolved to its
		/// managed object without taking ownership.
		/// </summary>
		static void n_AnimateSendButtonVisibility_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Intercom.Composer.Watcher.IOnSendButtonStateChangedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.AnimateSendButtonVisibility (p0);
		}
		
		/// <summary>
		/// Resolves the method ID on class_ref once, then passes p0 in a one-element
		/// stack-allocated JValue array.
		/// </summary>
		public unsafe void AnimateSendButtonVisibility (bool p0)
		{
			if (id_animateSendButtonVisibility_Z == IntPtr.Zero)
				id_animateSendButtonVisibility_Z = JNIEnv.GetMethodID (class_ref, "animateSendButtonVisibility", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_animateSendButtonVisibility_Z, __args);
		}

		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/intercom/composer/watcher/OnSendButtonStateChangedListener", typeof (IOnSendButtonStateChangedListenerInvoker));
	}

	/// <summary>
	/// Holds the boolean from one callback as the read-only P0.
	/// </summary>
	public class SendButtonStateChangedEventArgs : global::System.EventArgs {
		public SendButtonStateChangedEventArgs (bool p0)
		{
			this.p0 = p0;
		}
		bool p0;
		public bool P0 {
			get { return p0; }
		}
	}
	[global::Android.Runtime.Register ("mono/com/intercom/composer/watcher/OnSendButtonStateChangedListenerImplementor")]
	internal sealed class IOnSendButtonStateChangedListenerImplementor : global::Java.Lang.Object, IOnSendButtonStateChangedListener {
		
		/// <summary>
		/// The Java object is created first and the sender stored after it; every Handler call
		/// receives that sender.
		/// </summary>
		public IOnSendButtonStateChangedListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/intercom/composer/watcher/OnSendButtonStateChangedListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}
		
		object sender;
		
		public EventHandler<global::Com.Intercom.Composer.Watcher.SendButtonStateChangedEventArgs> Handler;
		
		public void AnimateSendButtonVisibility (bool p0)
		{
			// Reading Handler into a local before testing it keeps a concurrent removal from
			// causing a null call.
			var __h = Handler;
			if (__h != null)
				__h (sender, new global::Com.Intercom.Composer.Watcher.SendButtonStateChangedEventArgs (p0));
		}
		/// <summary>
		/// True when no handler is attached. value itself must be non-null.
		/// </summary>
		internal static bool __IsEmpty (IOnSendButtonStateChangedListenerImplementor value)
		{
			return value.Handler == null;
		}
	}

}
