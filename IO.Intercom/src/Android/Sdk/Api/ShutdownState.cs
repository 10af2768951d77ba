/*
 * Exposes a Java shutdown-state class to C#, with a reason getter, a check for whether network
 * requests may be sent, and an update taking a period in milliseconds and a reason. Managed calls
 * reach Java through the shared _members table, which finds each Java method by its name and JNI
 * signature. Calls from Java back into managed overrides arrive through the static n_ methods,
 * whose delegates are created once and cached. Strings cross the boundary as JNI local references,
 * which each method either hands to a conversion that releases them or deletes itself.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;
using IO.Intercom.Android.Sdk.Commons.Utilities;
using IO.Intercom.Android.Sdk.Identity;
using Android.Content;

namespace IO.Intercom.Android.Sdk.Api
{
    /// <summary>
    /// The Register attribute maps this managed type to the Java class path, so the runtime can
    /// pair Java instances with this wrapper.
    /// </summary>
    [Register("io/intercom/android/sdk/api/ShutdownState", DoNotGenerateAcw = true)]
    public class ShutdownState : Java.Lang.Object
    {
        public virtual unsafe string ShutdownReason
        {
            [Register("getShutdownReason", "()Ljava/lang/String;", "GetGetShutdownReasonHandler")]
            get
            {
                // TransferLocalRef lets the conversion release the local reference that the Java
                // call returned once the managed string is built.
                return JNIEnv.GetString((_members.InstanceMethods.InvokeVirtualObjectMethod("getShutdownReason.()Ljava/lang/String;", this, null)).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// One table per class caches method lookups by the key "name.signature". Every call below
        /// and the class_ref and Threshold members read it.
        /// </summary>
        internal new static readonly JniPeerMembers _members = new XAPeerMembers("io/intercom/android/sdk/api/ShutdownState", typeof(ShutdownState));
        internal static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime uses this constructor to wrap a Java object that already exists; transfer
        /// tells the base class whether it now owns the reference.
        /// </summary>
        protected ShutdownState(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Landroid/content/Context;Lio/intercom/android/sdk/identity/AppIdentity;Lio/intercom/android/sdk/commons/utilities/TimeProvider;)V", "")]
        public unsafe ShutdownState(global::Android.Content.Context context, global::IO.Intercom.Android.Sdk.Identity.AppIdentity appIdentity, global::IO.Intercom.Android.Sdk.Commons.Utilities.ITimeProvider timeProvider) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero handle means a Java object is already bound to this instance, so creating
            // a second one is skipped.
            if (Handle != IntPtr.Zero)
                return;

            // The three slots follow the order of the constructor signature; a null managed
            // argument is passed as a null Java reference.
            global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[3];
            __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
            __args[1] = new JniArgumentValue((appIdentity == null) ? IntPtr.Zero : ((global::Java.Lang.Object)appIdentity).Handle);
            __args[2] = new JniArgumentValue((timeProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object)timeProvider).Handle);
            var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/content/Context;Lio/intercom/android/sdk/identity/AppIdentity;Lio/intercom/android/sdk/commons/utilities/TimeProvider;)V", this.GetType(), __args);
            // Setting the handle between the start and finish calls binds this managed object to
            // the new Java object before its constructor completes.
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("(Landroid/content/Context;Lio/intercom/android/sdk/identity/AppIdentity;Lio/intercom/android/sdk/commons/utilities/TimeProvider;)V", this, __args);
        }

        static Delegate cb_getShutdownReason;
        /// <summary>
        /// The third Register argument on a member names this method. The delegate is built on
        /// first request and then reused.
        /// </summary>
        static Delegate GetGetShutdownReasonHandler()
        {
            if (cb_getShutdownReason == null)
                cb_getShutdownReason = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetShutdownReason);
            return cb_getShutdownReason;
        }

        static IntPtr n_GetShutdownReason(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because the reference belongs to the calling Java frame.
            // Reading the virtual property lets a managed override supply the value.
            global::IO.Intercom.Android.Sdk.Api.ShutdownState __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Api.ShutdownState>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.ShutdownReason);
        }

        [Register("canSendNetworkRequests", "()Z", "GetCanSendNetworkRequestsHandler")]
        public virtual unsafe bool CanSendNetworkRequests()
        {
            // The key joins the method name with "()Z", meaning no arguments and a boolean result.
            const string __id = "canSendNetworkRequests.()Z";

            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            return __rm;

        }

        static Delegate cb_canSendNetworkRequests;
        static Delegate GetCanSendNetworkRequestsHandler()
        {
            if (cb_canSendNetworkRequests == null)
                cb_canSendNetworkRequests = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_CanSendNetworkRequests);
            return cb_canSendNetworkRequests;
        }

        /// <summary>
        /// Java reaches this when it calls the method on an object whose managed class overrides
        /// it, and the call is forwarded to the virtual C# method.
        /// </summary>
        static bool n_CanSendNetworkRequests(IntPtr jnienv, IntPtr native__this)
        {
            global::IO.Intercom.Android.Sdk.Api.ShutdownState __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Api.ShutdownState>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.CanSendNetworkRequests();
        }

        [Register("updateShutdownState", "(JLjava/lang/String;)V", "GetUpdateShutdownState_JLjava_lang_String_Handler")]
        public virtual unsafe void UpdateShutdownState(long shutdownPeriodMs, string shutdownReason)
        {
            // The Java string is a local reference. The finally block deletes it even when the
            // call throws, so repeated calls do not pile up references.
            global::System.IntPtr native_shutdownReason = JNIEnv.NewString(shutdownReason);
            try
            {
                const string __id = "updateShutdownState.(JLjava/lang/String;)V";

                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                // Argument order matches "(JLjava/lang/String;)V". For example, a call with 60000
                // and "x" puts the long 60000 in slot 0 and the string reference in slot 1.
                __args[0] = new JniArgumentValue(shutdownPeriodMs);
                __args[1] = new JniArgumentValue(native_shutdownReason);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_shutdownReason);
            }
        }

        static Delegate cb_updateShutdownState_JLjava_lang_String_;
        static Delegate GetUpdateShutdownState_JLjava_lang_String_Handler()
        {
            if (cb_updateShutdownState_JLjava_lang_String_ == null)
                cb_updateShutdownState_JLjava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, long, IntPtr>)n_UpdateShutdownState_JLjava_lang_String_);
            return cb_updateShutdownState_JLjava_lang_String_;
        }

        static void n_UpdateShutdownState_JLjava_lang_String_(IntPtr jnienv, IntPtr native__this, long shutdownPeriodMs, IntPtr native_shutdownReason)
        {
            global::IO.Intercom.Android.Sdk.Api.ShutdownState __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Api.ShutdownState>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The string reference belongs to the JNI caller, so it is read without taking
            // ownership and is not deleted here.
            string shutdownReason = JNIEnv.GetString(native_shutdownReason, JniHandleOwnership.DoNotTransfer);
            __this.UpdateShutdownState(shutdownPeriodMs, shutdownReason);
        }
    }
}
