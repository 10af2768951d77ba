/*
 * Wraps a Java composer view class so .NET code can create it, call its Java methods and override
 * them in managed subclasses. Each Java method has two paths. The public virtual managed member
 * calls the Java method through JNI, looking it up in the shared _members table by a
 * "name.signature" id. The static n_ callback, reached through a lazily created and cached
 * delegate, is how Java calls back into a managed override. Outgoing calls pack their arguments
 * into stack-allocated JniArgumentValue arrays, pass null objects as IntPtr.Zero, and delete any
 * local references they create in finally blocks. The SendButtonClick event layers a C# event over
 * the Java send-button listener setter and holds its helper listener through a weak reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Java.Lang;

namespace Com.Intercom.Composer {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.intercom.composer']/class[@name='ComposerView']"
	[global::Android.Runtime.Register ("com/intercom/composer/ComposerView", DoNotGenerateAcw=true)]
	public partial class ComposerView : global::Android.Widget.LinearLayout, global::Com.Intercom.Composer.IComposerAnimationStateListener, global::Com.Intercom.Composer.Input.Text.Listener.IOnSendButtonClickedListener, global::Com.Intercom.Composer.Watcher.IOnSendButtonStateChangedListener {

		/// <summary>
		/// Member table tied to the Java class name and this managed type. Every constructor,
		/// method and property below finds its Java member here by id string, so each id must match
		/// the Java name and JNI signature exactly or the lookup fails at call time.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/intercom/composer/ComposerView", typeof (ComposerView));

		/// <summary>
		/// JNI class handle taken from the same member table, for code that needs the raw Java
		/// class rather than an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Overriding this makes the base Java.Lang.Object machinery resolve members against this
		/// class's table instead of the LinearLayout table it would otherwise inherit.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		/// <summary>
		/// Together with ThresholdType below, this reports the Java class handle and managed type
		/// of this class to the base, which uses them when invoking members on this type and its
		/// subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with the Java class above; for a managed subclass it still names
		/// ComposerView, not the subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; the runtime uses it when a Java
		/// reference to this class surfaces in managed code, and transfer says whether this wrapper
		/// takes over that reference.
		/// </summary>
		protected ComposerView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.intercom.composer']/class[@name='ComposerView']/constructor[@name='ComposerView' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe ComposerView (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature that selects the one-argument Java constructor; it must match the
			// Register attribute above.
			const string __id = "(Landroid/content/Context;)V";

			// A non-zero handle means a Java object is already attached to this wrapper, so
			// creating a second Java instance here would orphan one of them.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// One slot for the context; a null context goes to Java as a null reference
			// (IntPtr.Zero) and is not rejected here.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// The runtime type of this is passed, not typeof(ComposerView), so a managed subclass
			// is created as its own Java type; SetHandle must run between the start and finish
			// calls so the wrapper owns the new local reference before construction completes.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.intercom.composer']/class[@name='ComposerView']/constructor[@name='ComposerView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe ComposerView (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Selects the two-argument Java constructor taking a context and an attribute set, as
			// used when the view is inflated from layout.
			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";

			// Same guard as the one-argument constructor: skip Java creation when a handle is
			// already attached.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// A null attribute set is passed through as IntPtr.Zero, the same way as a null
			// context.
			__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.intercom.composer']/class[@name='ComposerView']/constructor[@name='ComposerView' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe ComposerView (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;I)V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
			// The style attribute goes through as a plain JNI int with no conversion or range
			// check.
			__args [2] = new JniArgumentValue (defStyleAttr);
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate that Java uses to reach the managed getter; it stays null until the
		/// runtime first asks for the handler.
		/// </summary>
		static Delegate cb_getTextInputHeight;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on TextInputHeight; the runtime calls it to get the
		/// callback when a managed subclass overrides the property.
		/// </summary>
		static Delegate GetGetTextInputHeightHandler ()
		{
			// Built on first request and reused afterwards, so each later registration gets the
			// same delegate instance.
			if (cb_getTextInputHeight == null)
				cb_getTextInputHeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTextInputHeight);
			return cb_getTextInputHeight;
		}

		/// <summary>
		/// Entry point from Java: it finds or creates the managed wrapper for the Java this without
		/// taking ownership of the reference, then reads the virtual property so a managed override
		/// supplies the value.
		/// </summary>
		static int n_GetTextInputHeight (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Intercom.Composer.ComposerView __this = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.ComposerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TextInputHeight;
		}
#pragma warning restore 0169

		/// <summary>
		/// Height of the text input as an int, read from Java's getTextInputHeight.
		/// </summary>
		public virtual unsafe int TextInputHeight {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.intercom.composer']/class[@name='ComposerView']/method[@name='getTextInputHeight' and count(parameter)=0]"
			[Register ("getTextInputHeight", "()I", "GetGetTextInputHeightHandler")]
			get {
				const string __id = "getTextInputHeight.()I";
				try {
					// Virtual dispatch on the Java object, so a Java-side override of
					// getTextInputHeight answers; no arguments, so the argument pointer is null.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached callback delegate for animateSendButtonVisibility, built on first request.
		/// </summary>
		static Delegate cb_animateSendButtonVisibility_Z;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on AnimateSendButtonVisibility; supplies the
		/// Java-to-managed delegate.
		/// </summary>
		static Delegate GetAnimateSendButtonVisibility_ZHandler ()
		{
			if (cb_animateSendButtonVisibility_Z == null)
				cb_animateSendButtonVisibility_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_AnimateSendButtonVisibility_Z);
			return cb_animateSendButtonVisibility_Z;
		}

		/// <summary>
		/// Java passes the flag as a JNI boolean, already converted to bool here, and the call goes
		/// to the virtual managed method.
		/// </summary>
		static void n_AnimateSendButtonVisibility_Z (IntPtr jnienv, IntPtr native__this, bool visible)
		{
			global::Com.Intercom.Composer.ComposerView __this = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.ComposerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AnimateSendButtonVisibility (visible);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.intercom.composer']/class[@name='ComposerView']/method[@name='animateSendButtonVisibility' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("animateSendButtonVisibility", "(Z)V", "GetAnimateSendButtonVisibility_ZHandler")]
		public virtual unsafe void AnimateSendButtonVisibility (bool visible)
		{
			// Id of the Java method taking one boolean and returning void.
			const string __id = "animateSendButtonVisibility.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool goes to Java as a JNI boolean in the single argument slot.
				__args [0] = new JniArgumentValue (visible);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for hideAllInputsExcept, built on first request.
		/// </summary>
		static Delegate cb_hideAllInputsExcept_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on HideAllInputsExcept; returns the cached delegate.
		/// </summary>
		static Delegate GetHideAllInputsExcept_Ljava_util_List_Handler ()
		{
			if (cb_hideAllInputsExcept_Ljava_util_List_ == null)
				cb_hideAllInputsExcept_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_HideAllInputsExcept_Ljava_util_List_);
			return cb_hideAllInputsExcept_Ljava_util_List_;
		}

		/// <summary>
		/// Java hands over a java.util.List of identifier strings; it is wrapped before the managed
		/// override is called.
		/// </summary>
		static void n_HideAllInputsExcept_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_visibleInputIdentifiers)
		{
			global::Com.Intercom.Composer.ComposerView __this = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.ComposerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Exposes the Java list as an IList<string> without taking ownership of the caller's
			// reference.
			global::System.Collections.Generic.IList<string> visibleInputIdentifiers = global::Android.Runtime.JavaList<string>.FromJniHandle (native_visibleInputIdentifiers, JniHandleOwnership.DoNotTransfer);
			__this.HideAllInputsExcept (visibleInputIdentifiers);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.intercom.composer']/class[@name='ComposerView']/method[@name='hideAllInputsExcept' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[Register ("hideAllInputsExcept", "(Ljava/util/List;)V", "GetHideAllInputsExcept_Ljava_util_List_Handler")]
		public virtual unsafe void HideAllInputsExcept (global::System.Collections.Generic.IList<string> visibleInputIdentifiers)
		{
			// The erased signature takes a raw java.util.List; the element type is string only by
			// the Java declaration.
			const string __id = "hideAllInputsExcept.(Ljava/util/List;)V";
			// Turns the managed list into a Java list local reference before the try, so the
			// finally below can always release it.
			IntPtr native_visibleInputIdentifiers = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (visibleInputIdentifiers);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_visibleInputIdentifiers);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the local reference even when the Java call throws; without this, each
				// call would leave a local reference behind.
				JNIEnv.DeleteLocalRef (native_visibleInputIdentifiers);
			}
		}

		/// <summary>
		/// Cached callback delegate for onAnimationStateChanged, built on first request.
		/// </summary>
		static Delegate cb_onAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on OnAnimationStateChanged; returns the cached delegate.
		/// </summary>
		static Delegate GetOnAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_Handler ()
		{
			if (cb_onAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_ == null)
				cb_onAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_);
			return cb_onAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_;
		}

		/// <summary>
		/// Receives the Java AnimationStatus handle along with the env and this pointers.
		/// </summary>
		static void n_OnAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_ (IntPtr jnienv, IntPtr native__this, IntPtr native_animationStatus)
		{
			global::Com.Intercom.Composer.ComposerView __this = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.ComposerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the status object without taking ownership, so the Java caller keeps its
			// reference.
			global::Com.Intercom.Composer.Animation.AnimationStatus animationStatus = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.Animation.AnimationStatus> (native_animationStatus, JniHandleOwnership.DoNotTransfer);
			__this.OnAnimationStateChanged (animationStatus);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.intercom.composer']/class[@name='ComposerView']/method[@name='onAnimationStateChanged' and count(parameter)=1 and parameter[1][@type='com.intercom.composer.animation.AnimationStatus']]"
		[Register ("onAnimationStateChanged", "(Lcom/intercom/composer/animation/AnimationStatus;)V", "GetOnAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_Handler")]
		public virtual unsafe void OnAnimationStateChanged (global::Com.Intercom.Composer.Animation.AnimationStatus animationStatus)
		{
			// Id of the Java listener method that takes an AnimationStatus; this class implements
			// that listener interface.
			const string __id = "onAnimationStateChanged.(Lcom/intercom/composer/animation/AnimationStatus;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null status reaches Java as a null reference; otherwise the wrapper's existing
				// handle is passed and no new reference is created.
				__args [0] = new JniArgumentValue ((animationStatus == null) ? IntPtr.Zero : ((global::Java.Lang.Object) animationStatus).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for onBackPressed, built on first request.
		/// </summary>
		static Delegate cb_onBackPressed;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on OnBackPressed; returns the cached delegate.
		/// </summary>
		static Delegate GetOnBackPressedHandler ()
		{
			if (cb_onBackPressed == null)
				cb_onBackPressed = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_OnBackPressed);
			return cb_onBackPressed;
		}

		/// <summary>
		/// The bool returned by a managed override goes straight back to Java as the result of
		/// onBackPressed.
		/// </summary>
		static bool n_OnBackPressed (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Intercom.Composer.ComposerView __this = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.ComposerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Virtual call, so a managed subclass override decides the returned value.
			return __this.OnBackPressed ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.intercom.composer']/class[@name='ComposerView']/method[@name='onBackPressed' and count(parameter)=0]"
		[Register ("onBackPressed", "()Z", "GetOnBackPressedHandler")]
		public virtual unsafe bool OnBackPressed ()
		{
			// Id of the Java method with no arguments returning boolean.
			const string __id = "onBackPressed.()Z";
			try {
				// Returns Java's boolean result unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for onDestroy, built on first request.
		/// </summary>
		static Delegate cb_onDestroy;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on OnDestroy; returns the cached delegate.
		/// </summary>
		static Delegate GetOnDestroyHandler ()
		{
			if (cb_onDestroy == null)
				cb_onDestroy = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDestroy);
			return cb_onDestroy;
		}

		/// <summary>
		/// Forwards Java's onDestroy to the virtual managed method on the wrapper for the Java
		/// this.
		/// </summary>
		static void n_OnDestroy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Intercom.Composer.ComposerView __this = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.ComposerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnDestroy ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.intercom.composer']/class[@name='ComposerView']/method[@name='onDestroy' and count(parameter)=0]"
		[Register ("onDestroy", "()V", "GetOnDestroyHandler")]
		public virtual unsafe void OnDestroy ()
		{
			// Id of the Java method with no arguments returning void.
			const string __id = "onDestroy.()V";
			try {
				// No arguments, so null is passed instead of an argument array.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for onSendButtonClicked, built on first request.
		/// </summary>
		static Delegate cb_onSendButtonClicked_Ljava_lang_CharSequence_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on the ICharSequence overload of OnSendButtonClicked.
		/// </summary>
		static Delegate GetOnSendButtonClicked_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_onSendButtonClicked_Ljava_lang_CharSequence_ == null)
				cb_onSendButtonClicked_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSendButtonClicked_Ljava_lang_CharSequence_);
			return cb_onSendButtonClicked_Ljava_lang_CharSequence_;
		}

		/// <summary>
		/// Receives the text to send as a Java CharSequence handle.
		/// </summary>
		static void n_OnSendButtonClicked_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_textToBeSent)
		{
			global::Com.Intercom.Composer.ComposerView __this = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.ComposerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the text without taking ownership; the Java caller keeps its reference.
			global::Java.Lang.ICharSequence textToBeSent = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_textToBeSent, JniHandleOwnership.DoNotTransfer);
			__this.OnSendButtonClicked (textToBeSent);
		}
#pragma warning restore 0169

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.intercom.composer.input.text.listener']/interface[@name='OnSendButtonClickedListener']/method[@name='onSendButtonClicked' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
		[Register ("onSendButtonClicked", "(Ljava/lang/CharSequence;)V", "GetOnSendButtonClicked_Ljava_lang_CharSequence_Handler")]
		public virtual unsafe void OnSendButtonClicked (global::Java.Lang.ICharSequence textToBeSent)
		{
			// The id names the listener interface method this class implements, not a method of
			// its own Java class.
			const string __id = "onSendButtonClicked.(Ljava/lang/CharSequence;)V";
			// Makes a local JNI reference for the text before the try, so the finally can release
			// it whether or not the call succeeds.
			IntPtr native_textToBeSent = CharSequence.ToLocalJniHandle (textToBeSent);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_textToBeSent);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases the local reference made above; the text wrapper passed in is left
				// untouched.
				JNIEnv.DeleteLocalRef (native_textToBeSent);
			}
		}

		/// <summary>
		/// String convenience overload: it wraps the text in a Java.Lang.String and forwards it to
		/// the ICharSequence overload; null stays null.
		/// </summary>
		public void OnSendButtonClicked (string textToBeSent)
		{
			// A temporary Java string is created only for a non-null argument.
			global::Java.Lang.String jnetextToBeSent = textToBeSent == null ? null : new global::Java.Lang.String (textToBeSent);
			OnSendButtonClicked ((global::Java.Lang.ICharSequence) jnetextToBeSent);
			// Disposes the temporary Java string after the call returns; the null-conditional
			// skips disposal when no string was made.
			jnetextToBeSent?.Dispose ();
		}

		/// <summary>
		/// Cached callback delegate for setEditTextLayoutAnimationListener, built on first request.
		/// </summary>
		static Delegate cb_setEditTextLayoutAnimationListener_Lcom_intercom_composer_animation_EditTextLayoutAnimatorInternalListener_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on SetEditTextLayoutAnimationListener; returns the
		/// cached delegate.
		/// </summary>
		static Delegate GetSetEditTextLayoutAnimationListener_Lcom_intercom_composer_animation_EditTextLayoutAnimatorInternalListener_Handler ()
		{
			if (cb_setEditTextLayoutAnimationListener_Lcom_intercom_composer_animation_EditTextLayoutAnimatorInternalListener_ == null)
				cb_setEditTextLayoutAnimationListener_Lcom_intercom_composer_animation_EditTextLayoutAnimatorInternalListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetEditTextLayoutAnimationListener_Lcom_intercom_composer_animation_EditTextLayoutAnimatorInternalListener_);
			return cb_setEditTextLayoutAnimationListener_Lcom_intercom_composer_animation_EditTextLayoutAnimatorInternalListener_;
		}

		/// <summary>
		/// Receives the listener handle from Java and wraps it before calling the managed setter.
		/// </summary>
		static void n_SetEditTextLayoutAnimationListener_Lcom_intercom_composer_animation_EditTextLayoutAnimatorInternalListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_editTextAnimatorListener)
		{
			global::Com.Intercom.Composer.ComposerView __this = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.ComposerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the listener as its class type without taking ownership of the reference.
			global::Com.Intercom.Composer.Animation.EditTextLayoutAnimatorInternalListener editTextAnimatorListener = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.Animation.EditTextLayoutAnimatorInternalListener> (native_editTextAnimatorListener, JniHandleOwnership.DoNotTransfer);
			__this.SetEditTextLayoutAnimationListener (editTextAnimatorListener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.intercom.composer']/class[@name='ComposerView']/method[@name='setEditTextLayoutAnimationListener' and count(parameter)=1 and parameter[1][@type='com.intercom.composer.animation.EditTextLayoutAnimatorInternalListener']]"
		[Register ("setEditTextLayoutAnimationListener", "(Lcom/intercom/composer/animation/EditTextLayoutAnimatorInternalListener;)V", "GetSetEditTextLayoutAnimationListener_Lcom_intercom_composer_animation_EditTextLayoutAnimatorInternalListener_Handler")]
		public virtual unsafe void SetEditTextLayoutAnimationListener (global::Com.Intercom.Composer.Animation.EditTextLayoutAnimatorInternalListener editTextAnimatorListener)
		{
			// Id of the Java setter taking the edit-text layout animator listener.
			const string __id = "setEditTextLayoutAnimationListener.(Lcom/intercom/composer/animation/EditTextLayoutAnimatorInternalListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The parameter is a class, not an interface, so its Handle is read directly with
				// no cast; null goes as IntPtr.Zero.
				__args [0] = new JniArgumentValue ((editTextAnimatorListener == null) ? IntPtr.Zero : editTextAnimatorListener.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for setOnSendButtonClickListener, built on first request.
		/// </summary>
		static Delegate cb_setOnSendButtonClickListener_Lcom_intercom_composer_input_text_listener_OnSendButtonClickedListener_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on SetOnSendButtonClickListener; returns the cached
		/// delegate.
		/// </summary>
		static Delegate GetSetOnSendButtonClickListener_Lcom_intercom_composer_input_text_listener_OnSendButtonClickedListener_Handler ()
		{
			if (cb_setOnSendButtonClickListener_Lcom_intercom_composer_input_text_listener_OnSendButtonClickedListener_ == null)
				cb_setOnSendButtonClickListener_Lcom_intercom_composer_input_text_listener_OnSendButtonClickedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnSendButtonClickListener_Lcom_intercom_composer_input_text_listener_OnSendButtonClickedListener_);
			return cb_setOnSendButtonClickListener_Lcom_intercom_composer_input_text_listener_OnSendButtonClickedListener_;
		}

		/// <summary>
		/// Receives the listener handle from Java and wraps it as the listener interface before
		/// calling the managed setter.
		/// </summary>
		static void n_SetOnSendButtonClickListener_Lcom_intercom_composer_input_text_listener_OnSendButtonClickedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_onSendButtonClickListener)
		{
			global::Com.Intercom.Composer.ComposerView __this = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.ComposerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the listener without taking ownership of the reference.
			global::Com.Intercom.Composer.Input.Text.Listener.IOnSendButtonClickedListener onSendButtonClickListener = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.Input.Text.Listener.IOnSendButtonClickedListener> (native_onSendButtonClickListener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnSendButtonClickListener (onSendButtonClickListener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.intercom.composer']/class[@name='ComposerView']/method[@name='setOnSendButtonClickListener' and count(parameter)=1 and parameter[1][@type='com.intercom.composer.input.text.listener.OnSendButtonClickedListener']]"
		[Register ("setOnSendButtonClickListener", "(Lcom/intercom/composer/input/text/listener/OnSendButtonClickedListener;)V", "GetSetOnSendButtonClickListener_Lcom_intercom_composer_input_text_listener_OnSendButtonClickedListener_Handler")]
		public virtual unsafe void SetOnSendButtonClickListener (global::Com.Intercom.Composer.Input.Text.Listener.IOnSendButtonClickedListener onSendButtonClickListener)
		{
			// The SendButtonClick event below installs and clears its helper listener through this
			// same setter, so a direct call and the event both set the listener on the Java view.
			const string __id = "setOnSendButtonClickListener.(Lcom/intercom/composer/input/text/listener/OnSendButtonClickedListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The interface value is cast to Java.Lang.Object to reach its JNI handle, so the
				// listener must be a Java-backed object.
				__args [0] = new JniArgumentValue ((onSendButtonClickListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onSendButtonClickListener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for setSendButtonVisibility, built on first request.
		/// </summary>
		static Delegate cb_setSendButtonVisibility_I;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on SetSendButtonVisibility; returns the cached delegate.
		/// </summary>
		static Delegate GetSetSendButtonVisibility_IHandler ()
		{
			if (cb_setSendButtonVisibility_I == null)
				cb_setSendButtonVisibility_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSendButtonVisibility_I);
			return cb_setSendButtonVisibility_I;
		}

		/// <summary>
		/// Forwards the int visibility from Java unchanged to the virtual managed method.
		/// </summary>
		static void n_SetSendButtonVisibility_I (IntPtr jnienv, IntPtr native__this, int visibility)
		{
			global::Com.Intercom.Composer.ComposerView __this = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.ComposerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSendButtonVisibility (visibility);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.intercom.composer']/class[@name='ComposerView']/method[@name='setSendButtonVisibility' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setSendButtonVisibility", "(I)V", "GetSetSendButtonVisibility_IHandler")]
		public virtual unsafe void SetSendButtonVisibility (int visibility)
		{
			// Id of the Java setter taking one int.
			const string __id = "setSendButtonVisibility.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The visibility value goes through as a raw int; no range or enum check is made
				// here.
				__args [0] = new JniArgumentValue (visibility);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for showAllInputs, built on first request.
		/// </summary>
		static Delegate cb_showAllInputs;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on ShowAllInputs; returns the cached delegate.
		/// </summary>
		static Delegate GetShowAllInputsHandler ()
		{
			if (cb_showAllInputs == null)
				cb_showAllInputs = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowAllInputs);
			return cb_showAllInputs;
		}

		/// <summary>
		/// Forwards Java's showAllInputs to the virtual managed method.
		/// </summary>
		static void n_ShowAllInputs (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Intercom.Composer.ComposerView __this = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.ComposerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowAllInputs ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.intercom.composer']/class[@name='ComposerView']/method[@name='showAllInputs' and count(parameter)=0]"
		[Register ("showAllInputs", "()V", "GetShowAllInputsHandler")]
		public virtual unsafe void ShowAllInputs ()
		{
			// Id of the Java method with no arguments returning void.
			const string __id = "showAllInputs.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for updateColors, built on first request.
		/// </summary>
		static Delegate cb_updateColors_II;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on UpdateColors; returns the cached delegate.
		/// </summary>
		static Delegate GetUpdateColors_IIHandler ()
		{
			if (cb_updateColors_II == null)
				cb_updateColors_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_UpdateColors_II);
			return cb_updateColors_II;
		}

		/// <summary>
		/// Java passes the two ints in declaration order, and they are forwarded in the same order.
		/// </summary>
		static void n_UpdateColors_II (IntPtr jnienv, IntPtr native__this, int backgroundColorRes, int borderColorRes)
		{
			global::Com.Intercom.Composer.ComposerView __this = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.ComposerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateColors (backgroundColorRes, borderColorRes);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.intercom.composer']/class[@name='ComposerView']/method[@name='updateColors' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("updateColors", "(II)V", "GetUpdateColors_IIHandler")]
		public virtual unsafe void UpdateColors (int backgroundColorRes, int borderColorRes)
		{
			// The (II) signature takes two ints; swapping the arguments would still type-check
			// while reaching Java in the wrong order.
			const string __id = "updateColors.(II)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (backgroundColorRes);
				__args [1] = new JniArgumentValue (borderColorRes);
				// Slot 0 carries backgroundColorRes and slot 1 carries borderColorRes, matching
				// the Java parameter order.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// C# event view of the send-button listener: handlers are collected on one helper listener
		/// object, which is created and installed on the Java view when needed.
		/// </summary>
		public event EventHandler<global::Com.Intercom.Composer.Input.Text.Listener.SendButtonClickedEventArgs> SendButtonClick {
			add {
				// Reuses the helper listener if the weak reference still holds it; otherwise it
				// creates one through the factory below, passes it to
				// SetOnSendButtonClickListener, and then adds the handler to its Handler delegate.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Intercom.Composer.Input.Text.Listener.IOnSendButtonClickedListener, global::Com.Intercom.Composer.Input.Text.Listener.IOnSendButtonClickedListenerImplementor>(
						ref weak_implementor_SetOnSendButtonClickListener,
						__CreateIOnSendButtonClickedListenerImplementor,
						SetOnSendButtonClickListener,
						__h => __h.Handler += value);
			}
			// Removes the handler from the helper; once __IsEmpty reports no handlers remain, the
			// Java listener is cleared by setting it to null.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Intercom.Composer.Input.Text.Listener.IOnSendButtonClickedListener, global::Com.Intercom.Composer.Input.Text.Listener.IOnSendButtonClickedListenerImplementor>(
						ref weak_implementor_SetOnSendButtonClickListener,
						global::Com.Intercom.Composer.Input.Text.Listener.IOnSendButtonClickedListenerImplementor.__IsEmpty,
						__v => SetOnSendButtonClickListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory for the helper listener, bound to this view so it can raise the event for it.
		/// </summary>
		global::Com.Intercom.Composer.Input.Text.Listener.IOnSendButtonClickedListenerImplementor __CreateIOnSendButtonClickedListenerImplementor ()
		{
			// Passes this view to the helper's constructor.
			return new global::Com.Intercom.Composer.Input.Text.Listener.IOnSendButtonClickedListenerImplementor (this);
		}
		/// <summary>
		/// Weak reference to the helper listener, so this field alone does not keep the helper
		/// alive; the event add and remove paths share it through ref.
		/// </summary>
		System.WeakReference weak_implementor_SetOnSendButtonClickListener;

	}

}
