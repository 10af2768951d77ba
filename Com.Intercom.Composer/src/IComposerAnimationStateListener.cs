/*
 * Lets .NET code and Java code exchange a Java listener interface with two callbacks: an animation
 * status change and an int send-button visibility. The invoker class wraps a Java object that
 * already implements the interface. It forwards managed calls over JNI, caching a global class
 * reference and lazily resolved method IDs. Its static n_ methods are the entry points Java calls
 * into; the runtime gets them from the Get…Handler methods named in the interface's Register
 * attributes. The implementor class is a Java-visible peer created from managed code. It turns
 * each Java callback into an EventHandler call, passing the sender it was built with and an
 * EventArgs that holds the single argument.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Intercom.Composer {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.intercom.composer']/interface[@name='ComposerAnimationStateListener']"
	[Register ("com/intercom/composer/ComposerAnimationStateListener", "", "Com.Intercom.Composer.IComposerAnimationStateListenerInvoker")]
	public partial interface IComposerAnimationStateListener : IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.intercom.composer']/interface[@name='ComposerAnimationStateListener']/method[@name='onAnimationStateChanged' and count(parameter)=1 and parameter[1][@type='com.intercom.composer.animation.AnimationStatus']]"
		/// <summary>
		/// The signature must match the Java method exactly, or the runtime cannot bind the
		/// callback when Java calls in.
		/// </summary>
		[Register ("onAnimationStateChanged", "(Lcom/intercom/composer/animation/AnimationStatus;)V", "GetOnAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_Handler:Com.Intercom.Composer.IComposerAnimationStateListenerInvoker, GarvoBex")]
		void OnAnimationStateChanged (Com.Intercom.Composer.Animation.AnimationStatus p0);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.intercom.composer']/interface[@name='ComposerAnimationStateListener']/method[@name='setSendButtonVisibility' and count(parameter)=1 and parameter[1][@type='int']]"
		/// <summary>
		/// The parameter is a Java int. This interface does not restrict which values are passed.
		/// </summary>
		[Register ("setSendButtonVisibility", "(I)V", "GetSetSendButtonVisibility_IHandler:Com.Intercom.Composer.IComposerAnimationStateListenerInvoker, GarvoBex")]
		void SetSendButtonVisibility (int p0);
	}
	
	/// <summary>
	/// DoNotGenerateAcw=true means no Java wrapper class is produced for this type, so it only
	/// wraps Java objects that already implement the interface.
	/// </summary>
	[global::Android.Runtime.Register ("com/intercom/composer/ComposerAnimationStateListener", DoNotGenerateAcw=true)]
	internal class IComposerAnimationStateListenerInvoker : global::Java.Lang.Object, IComposerAnimationStateListener {
		
		/// <summary>
		/// This is the interface class taken from _members, used by Validate. It is not class_ref,
		/// which holds the runtime class of the wrapped instance.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
		
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		
		/// <summary>
		/// Returns class_ref, so after Dispose this is IntPtr.Zero.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		
		/// <summary>
		/// A global reference owned by this instance: created in the constructor, released in
		/// Dispose, and used for every method ID lookup.
		/// </summary>
		IntPtr class_ref;
		
		public static IComposerAnimationStateListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IComposerAnimationStateListener> (handle, transfer);
		}
		
		/// <summary>
		/// Runs inside the base-constructor argument, so a handle of the wrong Java type throws
		/// InvalidCastException, naming its runtime class, before any wrapper exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.intercom.composer.ComposerAnimationStateListener"));
			return handle;
		}
		
		/// <summary>
		/// Zeroing the field after deleting the reference means a second Dispose call does not
		/// delete it twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The callback delegate is static and shared by all instances; the method ID beside it is
		/// per instance and resolved on first use.
		/// </summary>
		static Delegate cb_onAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_;
		IntPtr id_onAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_;
		
		static Delegate cb_setSendButtonVisibility_I;
		IntPtr id_setSendButtonVisibility_I;
		
		public IComposerAnimationStateListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that would not outlive the current JNI
			// frame, so it is promoted to a global reference and the local one is freed at once.
			IntPtr jniClass = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (jniClass);
			JNIEnv.DeleteLocalRef (jniClass);
		}
		
		/// <summary>
		/// The Register attribute names this method by string. It creates the delegate around
		/// n_OnAnimationStateChanged on the first request and returns that same delegate
		/// afterwards.
		/// </summary>
		static Delegate GetOnAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_Handler ()
		{
			if (cb_onAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_ == null)
				cb_onAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_);
			return cb_onAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_;
		}
		
		/// <summary>
		/// The Java-to-managed direction. Both handles are looked up with DoNotTransfer, so the
		/// managed side takes no ownership of the caller's references.
		/// </summary>
		static void n_OnAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Intercom.Composer.IComposerAnimationStateListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<Com.Intercom.Composer.Animation.AnimationStatus> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnAnimationStateChanged (p0);
		}
		
		/// <summary>
		/// The managed-to-Java direction. A null p0 is sent as IntPtr.Zero, which Java receives as
		/// null.
		/// </summary>
		public unsafe void OnAnimationStateChanged (Com.Intercom.Composer.Animation.AnimationStatus p0)
		{
			if (id_onAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_ == IntPtr.Zero)
				id_onAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_ = JNIEnv.GetMethodID (class_ref, "onAnimationStateChanged", "(Lcom/intercom/composer/animation/AnimationStatus;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_, __args);
		}
		
		static Delegate GetSetSendButtonVisibility_IHandler ()
		{
			if (cb_setSendButtonVisibility_I == null)
				cb_setSendButtonVisibility_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSendButtonVisibility_I);
			return cb_setSendButtonVisibility_I;
		}
		
		/// <summary>
		/// Like n_OnAnimationStateChanged, but the Java int arrives as a plain int and needs no
		/// object lookup.
		/// </summary>
		static void n_SetSendButtonVisibility_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Intercom.Composer.IComposerAnimationStateListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SetSendButtonVisibility (p0);
		}
		
		/// <summary>
		/// p0 is forwarded unchanged; no range check is done here.
		/// </summary>
		public unsafe void SetSendButtonVisibility (int p0)
		{
			if (id_setSendButtonVisibility_I == IntPtr.Zero)
				id_setSendButtonVisibility_I = JNIEnv.GetMethodID (class_ref, "setSendButtonVisibility", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setSendButtonVisibility_I, __args);
		}

		/// <summary>
		/// Supplies the JNI type name and managed type behind java_class_ref, JniPeerMembers and
		/// ThresholdType.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/intercom/composer/ComposerAnimationStateListener", typeof (IComposerAnimationStateListenerInvoker));
	}

	/// <summary>
	/// Carries the AnimationStatus from one callback as P0, fixed at construction.
	/// </summary>
	public class AnimationStateChangedEventArgs : global::System.EventArgs {
		public AnimationStateChangedEventArgs (global::Com.Intercom.Composer.Animation.AnimationStatus p0)
		{
			this.p0 = p0;
		}
		global::Com.Intercom.Composer.Animation.AnimationStatus p0;
		public global::Com.Intercom.Composer.Animation.AnimationStatus P0 {
			get { return p0; }
		}
	}
	
	/// <summary>
	/// Carries the int from one visibility callback as P0, unchanged.
	/// </summary>
	public class SetSendButtonVisibilityEventArgs : global::System.EventArgs {
		public SetSendButtonVisibilityEventArgs (int p0)
		{
			this.p0 = p0;
		}
		int p0;
		public int P0 {
			get { return p0; }
		}
	}
	/// <summary>
	/// Registered under a mono/ Java name so the runtime has a Java class for this managed type,
	/// which lets managed code hand Java a listener.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/intercom/composer/ComposerAnimationStateListenerImplementor")]
	internal sealed class IComposerAnimationStateListenerImplementor : global::Java.Lang.Object, IComposerAnimationStateListener {
		
		/// <summary>
		/// StartCreateInstance makes the Java object through its no-argument constructor and hands
		/// its local reference to the base. FinishCreateInstance then completes construction with
		/// the managed peer attached. The stored sender becomes the first argument of every handler
		/// call.
		/// </summary>
		public IComposerAnimationStateListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/intercom/composer/ComposerAnimationStateListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}
		
		object sender;
		
		/// <summary>
		/// A public delegate field, not an event, so owners attach and detach handlers with += and
		/// -= directly.
		/// </summary>
		public EventHandler<global::Com.Intercom.Composer.AnimationStateChangedEventArgs> OnAnimationStateChangedHandler;
		
		public void OnAnimationStateChanged (global::Com.Intercom.Composer.Animation.AnimationStatus p0)
		{
			// Copying the delegate to a local before the null check means a handler removed on
			// another thread between the check and the call cannot cause a NullReferenceException.
			var __h = OnAnimationStateChangedHandler;
			if (__h != null)
				__h (sender, new global::Com.Intercom.Composer.AnimationStateChangedEventArgs (p0));
		}
		
		public EventHandler<global::Com.Intercom.Composer.SetSendButtonVisibilityEventArgs> SetSendButtonVisibilityHandler;
		
		public void SetSendButtonVisibility (int p0)
		{
			// Same copy-then-check pattern as OnAnimationStateChanged; if no handler is set, the
			// Java call does nothing.
			var __h = SetSendButtonVisibilityHandler;
			if (__h != null)
				__h (sender, new global::Com.Intercom.Composer.SetSendButtonVisibilityEventArgs (p0));
		}
		/// <summary>
		/// True only when both delegate fields are null. value is dereferenced directly, so it must
		/// not be null.
		/// </summary>
		internal static bool __IsEmpty (IComposerAnimationStateListenerImplementor value)
		{
			return value.OnAnimationStateChangedHandler == null && value.SetSendButtonVisibilityHandler == null;
		}
	}

}
