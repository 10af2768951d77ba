/*
 * Bridges a Java listener interface whose single callback takes an AnimationStatus, in both
 * directions. The invoker wraps a Java object that implements the interface so managed code can
 * call it. Its constructor checks the handle's type and keeps a global reference to the object's
 * runtime class, and the call looks up a method ID on that class. The static n_ method is the
 * native entry point through which Java reaches a managed implementation. The implementor is a
 * Java-side object built from managed code that turns each callback into an EventHandler call with
 * EditTextLayoutAnimatorEventArgs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Intercom.Composer.Animation
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.intercom.composer.animation']/interface[@name='EditTextLayoutAnimatorListener']"
    [Register("com/intercom/composer/animation/EditTextLayoutAnimatorListener", "", "Com.Intercom.Composer.Animation.IEditTextLayoutAnimatorListenerInvoker")]
    public interface IEditTextLayoutAnimatorListener : IJavaObject, IDisposable
    {
        /// <summary>
        /// The third Register argument names the invoker method that supplies the native delegate
        /// used when Java calls a managed implementation.
        /// </summary>
        [Register("onEditTextLayoutAnimationEnd", "(Lcom/intercom/composer/animation/AnimationStatus;)V", "GetOnEditTextLayoutAnimationEnd_Lcom_intercom_composer_animation_AnimationStatus_Handler:Com.Intercom.Composer.Animation.IEditTextLayoutAnimatorListenerInvoker, GarvoBex")]
        void OnEditTextLayoutAnimationEnd(AnimationStatus p0);
    }

    [Register("com/intercom/composer/animation/EditTextLayoutAnimatorListener", DoNotGenerateAcw = true)]
    internal class IEditTextLayoutAnimatorListenerInvoker : global::Java.Lang.Object, IEditTextLayoutAnimatorListener
    {
        /// <summary>
        /// java_class_ref, taken from this table, is the interface class and is used only by
        /// Validate; ThresholdClass instead returns the per-instance class_ref.
        /// </summary>
        internal static readonly JniPeerMembers _members = new JniPeerMembers("com/intercom/composer/animation/EditTextLayoutAnimatorListener", typeof(IEditTextLayoutAnimatorListenerInvoker));

        static IntPtr java_class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        IntPtr class_ref;

        public static IEditTextLayoutAnimatorListener GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IEditTextLayoutAnimatorListener>(handle, transfer);
        }

        static IntPtr Validate(IntPtr handle)
        {
            // Validate runs before the base constructor. A handle whose object does not implement
            // the interface therefore throws InvalidCastException, naming the actual Java class,
            // before any peer exists.
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                    JNIEnv.GetClassNameFromInstance(handle), "com.intercom.composer.animation.EditTextLayoutAnimatorListener"));
            return handle;
        }

        protected override void Dispose(bool disposing)
        {
            // The global class reference is freed and zeroed before base disposal, so a second
            // Dispose does not delete it again.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        public IEditTextLayoutAnimatorListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            // GetObjectClass returns a local reference that is valid only in the current JNI
            // frame. Promoting it to a global reference keeps it usable for later calls, and the
            // local copy is then deleted.
            IntPtr local_ref = JNIEnv.GetObjectClass(((global::Java.Lang.Object)this).Handle);
            this.class_ref = JNIEnv.NewGlobalRef(local_ref);
            JNIEnv.DeleteLocalRef(local_ref);
        }

        static Delegate cb_onEditTextLayoutAnimationEnd_Lcom_intercom_composer_animation_AnimationStatus_;

        static Delegate GetOnEditTextLayoutAnimationEnd_Lcom_intercom_composer_animation_AnimationStatus_Handler()
        {
            // The delegate is built once and kept in a static field, which stops it from being
            // collected while Java still holds it as a native callback.
            if (cb_onEditTextLayoutAnimationEnd_Lcom_intercom_composer_animation_AnimationStatus_ == null)
                cb_onEditTextLayoutAnimationEnd_Lcom_intercom_composer_animation_AnimationStatus_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnEditTextLayoutAnimationEnd_Lcom_intercom_composer_animation_AnimationStatus_);
            return cb_onEditTextLayoutAnimationEnd_Lcom_intercom_composer_animation_AnimationStatus_;
        }

        /// <summary>
        /// Here jnienv is the JNI environment, native__this is the Java object receiving the call
        /// and native_p0 is the status argument. DoNotTransfer leaves both references owned by the
        /// Java caller.
        /// </summary>
        static void n_OnEditTextLayoutAnimationEnd_Lcom_intercom_composer_animation_AnimationStatus_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<IEditTextLayoutAnimatorListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<AnimationStatus>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnEditTextLayoutAnimationEnd(p0);
        }

        /// <summary>
        /// The method ID is cached per instance because it is resolved on this object's own runtime
        /// class, class_ref, and not on the interface class.
        /// </summary>
        IntPtr id_onEditTextLayoutAnimationEnd_Lcom_intercom_composer_animation_AnimationStatus_;

        public unsafe void OnEditTextLayoutAnimationEnd(AnimationStatus p0)
        {
            if (id_onEditTextLayoutAnimationEnd_Lcom_intercom_composer_animation_AnimationStatus_ == IntPtr.Zero)
                id_onEditTextLayoutAnimationEnd_Lcom_intercom_composer_animation_AnimationStatus_ = JNIEnv.GetMethodID(class_ref, "onEditTextLayoutAnimationEnd", "(Lcom/intercom/composer/animation/AnimationStatus;)V");
            JValue* __args = stackalloc JValue[1];
            // A null status is passed to Java as a null reference (IntPtr.Zero).
            __args[0] = new JValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
            JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_onEditTextLayoutAnimationEnd_Lcom_intercom_composer_animation_AnimationStatus_, __args);
        }
    }

    [Register("mono/com/intercom/composer/animation/EditTextLayoutAnimatorListenerImplementor")]
    internal sealed class IEditTextLayoutAnimatorListenerImplementor : global::Java.Lang.Object, IEditTextLayoutAnimatorListener
    {
        object sender;

        /// <summary>
        /// This is a public delegate field, so several subscribers can be combined into it; each
        /// callback then invokes all of them with the stored sender.
        /// </summary>
        public EventHandler<EditTextLayoutAnimatorEventArgs> Handler;

        public IEditTextLayoutAnimatorListenerImplementor(object sender)
            : base(JNIEnv.StartCreateInstance("mono/com/intercom/composer/animation/EditTextLayoutAnimatorListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
        {
            JNIEnv.FinishCreateInstance(((global::Java.Lang.Object)this).Handle, "()V");
            this.sender = sender;
        }

        public void OnEditTextLayoutAnimationEnd(AnimationStatus p0)
        {
            // Copying the handler to a local first means that if Handler is cleared between the
            // null check and the call, the call still runs on the copy; with no handler attached
            // the callback does nothing.
            var __h = Handler;
            if (__h != null)
                __h(sender, new EditTextLayoutAnimatorEventArgs(p0));
        }

        /// <summary>
        /// Reports true once no handler remains; value is dereferenced directly, so it must not be
        /// null.
        /// </summary>
        internal static bool __IsEmpty(IEditTextLayoutAnimatorListenerImplementor value)
        {
            return value.Handler == null;
        }
    }
}
