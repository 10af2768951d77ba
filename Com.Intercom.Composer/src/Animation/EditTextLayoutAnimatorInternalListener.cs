/*
 * Wraps a Java EditTextLayoutAnimatorInternalListener built from an Activity, in the type that
 * EditTextLayoutAnimator.SetEditTextLayoutAnimatorListener accepts. Only construction is bound,
 * with all JNI lookups going through the _members table declared at the end.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Intercom.Composer.Animation
{
    /// <java-name>com/intercom/composer/animation/EditTextLayoutAnimatorInternalListener</java-name>
    [global::Android.Runtime.Register("com/intercom/composer/animation/EditTextLayoutAnimatorInternalListener", DoNotGenerateAcw=true)]
    public class EditTextLayoutAnimatorInternalListener : global::Java.Lang.Object
    {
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
        /// Wraps an existing Java listener object without creating a new one.
        /// </summary>
        protected EditTextLayoutAnimatorInternalListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <java-name>
        /// &lt;init&gt;
        /// </java-name>
        [Register (".ctor", "(Landroid/app/Activity;)V", "")]
        public unsafe EditTextLayoutAnimatorInternalListener (global::Android.App.Activity? activity) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creation when the peer already has a Java object.
            if (Handle != IntPtr.Zero)
                return;

            var __args = stackalloc JniArgumentValue [1];
            // A null activity reaches the Java constructor as null.
            __args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
            var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/app/Activity;)V", GetType (), __args);
            // The peer takes ownership of the new local reference before FinishCreateInstance
            // completes creation with the same arguments.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("(Landroid/app/Activity;)V", this, __args);
        }

        /// <summary>
        /// Lookup table for the Java listener class; the constructor and class_ref read it.
        /// </summary>
        internal static new readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/intercom/composer/animation/EditTextLayoutAnimatorInternalListener", typeof (EditTextLayoutAnimatorInternalListener));
    }
}
