/*
 * Wraps a Java EditTextLayoutAnimator object so managed code can create one around a view, show or
 * hide its edit text, and attach an EditTextLayoutAnimatorInternalListener. Calls from managed
 * code go through the shared _members table, which looks up each Java method by name and JNI
 * signature and invokes it on this peer's handle. Calls from Java arrive at the static n_ methods,
 * which the runtime reaches through the Get...Handler methods named in each Register attribute.
 * Those methods find the managed peer and call the matching virtual method, so a managed
 * subclass's override runs. A valid handle must be set by one of the constructors before any
 * method is called.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Intercom.Composer.Animation
{
    /// <java-name>com/intercom/composer/animation/EditTextLayoutAnimator</java-name>
    [global::Android.Runtime.Register("com/intercom/composer/animation/EditTextLayoutAnimator", DoNotGenerateAcw=true)]
    public class EditTextLayoutAnimator : global::Java.Lang.Object
    {
        /// <summary>
        /// Cached callback delegates, one per overridable Java method; each stays null until its
        /// Get...Handler method first runs and is then reused.
        /// </summary>
        static Delegate? cb_hideEditText;
        static Delegate? cb_setEditTextLayoutAnimatorListener_Lcom_intercom_composer_animation_EditTextLayoutAnimatorInternalListener_;
        static Delegate? cb_showEditText_Z;
        /// <summary>
        /// The JNI class reference for the Java type, resolved through _members; ThresholdClass
        /// returns the same handle.
        /// </summary>
        internal static new IntPtr class_ref {
            get => _members.JniPeerType.PeerReference.Handle;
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
        /// Wraps an existing Java object; transfer says whether this peer takes over the given JNI
        /// reference or leaves it with the caller.
        /// </summary>
        protected EditTextLayoutAnimator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <java-name>
        /// &lt;init&gt;
        /// </java-name>
        [Register (".ctor", "(Landroid/view/View;)V", "")]
        public unsafe EditTextLayoutAnimator (global::Android.Views.View? editText) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Handle is already non-zero when a Java object exists for this peer, so returning
            // here avoids creating a second Java instance.
            if (Handle != IntPtr.Zero)
                return;

            var __args = stackalloc JniArgumentValue [1];
            // A null view is passed to Java as a null reference (IntPtr.Zero).
            __args [0] = new JniArgumentValue ((editText == null) ? IntPtr.Zero : ((global::Java.Lang.Object) editText).Handle);
            // The signature string picks the Java constructor that takes one View, and GetType()
            // tells the runtime which managed type is being built.
            var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/view/View;)V", GetType (), __args);
            // The returned local reference is handed over to the peer, which now owns it.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            // Completes creation with the same signature and arguments, after the handle has been
            // set above.
            _members.InstanceMethods.FinishCreateInstance ("(Landroid/view/View;)V", this, __args);
        }

        /// <summary>
        /// Named in the Register attribute on HideEditText; wraps n_HideEditText in a JNI-callable
        /// delegate once and returns the cached delegate on later calls.
        /// </summary>
        static Delegate GetHideEditTextHandler ()
        {
            if (cb_hideEditText == null)
                cb_hideEditText = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HideEditText);
            return cb_hideEditText;
        }

        static void n_HideEditText (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because the reference belongs to the incoming JNI call, so
            // looking up the peer must not take it over.
            global::Com.Intercom.Composer.Animation.EditTextLayoutAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.Animation.EditTextLayoutAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.HideEditText ();
        }

        /// <summary>
        /// The base implementation calls Java hideEditText, which takes no arguments, so a null
        /// argument pointer is passed.
        /// </summary>
        [global::Android.Runtime.Register ("hideEditText", "()V", "GetHideEditTextHandler")]
        public virtual unsafe void HideEditText ()
        {
            const string __id = "hideEditText.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        static Delegate GetSetEditTextLayoutAnimatorListener_Lcom_intercom_composer_animation_EditTextLayoutAnimatorInternalListener_Handler ()
        {
            if (cb_setEditTextLayoutAnimatorListener_Lcom_intercom_composer_animation_EditTextLayoutAnimatorInternalListener_ == null)
                cb_setEditTextLayoutAnimatorListener_Lcom_intercom_composer_animation_EditTextLayoutAnimatorInternalListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetEditTextLayoutAnimatorListener_Lcom_intercom_composer_animation_EditTextLayoutAnimatorInternalListener_);
            return cb_setEditTextLayoutAnimatorListener_Lcom_intercom_composer_animation_EditTextLayoutAnimatorInternalListener_;
        }

        static void n_SetEditTextLayoutAnimatorListener_Lcom_intercom_composer_animation_EditTextLayoutAnimatorInternalListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_animatorListener)
        {
            global::Com.Intercom.Composer.Animation.EditTextLayoutAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.Animation.EditTextLayoutAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Unlike the receiver, the listener may be null and is passed on as null.
            global::Com.Intercom.Composer.Animation.EditTextLayoutAnimatorInternalListener? animatorListener = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.Animation.EditTextLayoutAnimatorInternalListener> (native_animatorListener, JniHandleOwnership.DoNotTransfer);
            __this.SetEditTextLayoutAnimatorListener (animatorListener);
        }

        [global::Android.Runtime.Register ("setEditTextLayoutAnimatorListener", "(Lcom/intercom/composer/animation/EditTextLayoutAnimatorInternalListener;)V", "GetSetEditTextLayoutAnimatorListener_Lcom_intercom_composer_animation_EditTextLayoutAnimatorInternalListener_Handler")]
        public virtual unsafe void SetEditTextLayoutAnimatorListener (global::Com.Intercom.Composer.Animation.EditTextLayoutAnimatorInternalListener? animatorListener)
        {
            // __id joins the method name and its JNI signature with a dot; _members uses this key
            // to look up the Java method.
            const string __id = "setEditTextLayoutAnimatorListener.(Lcom/intercom/composer/animation/EditTextLayoutAnimatorInternalListener;)V";
            var __args = stackalloc JniArgumentValue [1];
            // The listener handle, or IntPtr.Zero for null, goes in a one-slot stack buffer that
            // is valid only during this call.
            __args [0] = new JniArgumentValue ((animatorListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) animatorListener).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        static Delegate GetShowEditText_ZHandler ()
        {
            if (cb_showEditText_Z == null)
                cb_showEditText_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ShowEditText_Z);
            return cb_showEditText_Z;
        }

        static void n_ShowEditText_Z (IntPtr jnienv, IntPtr native__this, bool animated)
        {
            global::Com.Intercom.Composer.Animation.EditTextLayoutAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.Animation.EditTextLayoutAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.ShowEditText (animated);
        }

        [global::Android.Runtime.Register ("showEditText", "(Z)V", "GetShowEditText_ZHandler")]
        public virtual unsafe void ShowEditText (bool animated)
        {
            const string __id = "showEditText.(Z)V";
            var __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (animated);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Shared lookup table for the Java class named here; every constructor, property and
        /// method of this wrapper depends on it.
        /// </summary>
        internal static new readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/intercom/composer/animation/EditTextLayoutAnimator", typeof (EditTextLayoutAnimator));
    }
}
