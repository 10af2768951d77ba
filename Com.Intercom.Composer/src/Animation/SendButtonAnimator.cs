/*
 * Wraps a Java SendButtonAnimator with one bound operation, which takes a show flag and an
 * AnimationStatus. There is no public constructor, so managed code only gets instances that
 * already exist in Java, wrapped through the protected handle constructor. Managed calls reach
 * Java through _members. Calls from Java enter at n_AnimateButtonVisibility..., which finds the
 * managed peer and calls the virtual method so that a subclass override can intercept them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Intercom.Composer.Animation
{
    /// <java-name>com/intercom/composer/animation/SendButtonAnimator</java-name>
    [global::Android.Runtime.Register("com/intercom/composer/animation/SendButtonAnimator", DoNotGenerateAcw=true)]
    public class SendButtonAnimator : global::Java.Lang.Object
    {
        /// <summary>
        /// Cached delegate for the Java callback; it is filled on the first use of the handler
        /// getter.
        /// </summary>
        static Delegate? cb_animateButtonVisibility_ZLcom_intercom_composer_animation_AnimationStatus_;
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
        /// The only way to get an instance: it wraps an existing Java object, taking or leaving the
        /// reference as transfer says.
        /// </summary>
        protected SendButtonAnimator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        static Delegate GetAnimateButtonVisibility_ZLcom_intercom_composer_animation_AnimationStatus_Handler ()
        {
            if (cb_animateButtonVisibility_ZLcom_intercom_composer_animation_AnimationStatus_ == null)
                cb_animateButtonVisibility_ZLcom_intercom_composer_animation_AnimationStatus_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, IntPtr>) n_AnimateButtonVisibility_ZLcom_intercom_composer_animation_AnimationStatus_);
            return cb_animateButtonVisibility_ZLcom_intercom_composer_animation_AnimationStatus_;
        }

        static void n_AnimateButtonVisibility_ZLcom_intercom_composer_animation_AnimationStatus_ (IntPtr jnienv, IntPtr native__this, bool show, IntPtr native_animationStatus)
        {
            global::Com.Intercom.Composer.Animation.SendButtonAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.Animation.SendButtonAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The status may be null; it is wrapped as a managed object without taking ownership
            // of the reference.
            global::Com.Intercom.Composer.Animation.AnimationStatus? animationStatus = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.Animation.AnimationStatus> (native_animationStatus, JniHandleOwnership.DoNotTransfer);
            __this.AnimateButtonVisibility (show, animationStatus);
        }

        [global::Android.Runtime.Register ("animateButtonVisibility", "(ZLcom/intercom/composer/animation/AnimationStatus;)V", "GetAnimateButtonVisibility_ZLcom_intercom_composer_animation_AnimationStatus_Handler")]
        public virtual unsafe void AnimateButtonVisibility (bool show, global::Com.Intercom.Composer.Animation.AnimationStatus? animationStatus)
        {
            const string __id = "animateButtonVisibility.(ZLcom/intercom/composer/animation/AnimationStatus;)V";
            // Two slots in signature order: first the boolean show (Z), then the status object
            // reference, or IntPtr.Zero when null.
            var __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (show);
            __args [1] = new JniArgumentValue ((animationStatus == null) ? IntPtr.Zero : ((global::Java.Lang.Object) animationStatus).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Lookup table keyed to the Java class name; the class reference and the method lookups
        /// come from here.
        /// </summary>
        internal static new readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/intercom/composer/animation/SendButtonAnimator", typeof (SendButtonAnimator));
    }
}
