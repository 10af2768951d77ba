/*
 * Wraps a Java SafeKeyGenerator object so managed code can create one and call its getSafeKey
 * method. Calls go through a shared peer-member table bound to the Java class. The registered
 * handler also lets Java call getSafeKey on a managed subclass: the callback finds the managed
 * wrappers and runs the virtual GetSafeKey.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Com.Bumptech.Glide.Load.Engine.Cache
{
    [Register("io/intercom/com/bumptech/glide/load/engine/cache/SafeKeyGenerator", DoNotGenerateAcw = true)]
    public class SafeKeyGenerator : Java.Lang.Object
    {
        /// <summary>
        /// Created on first use by the handler method below and reused for every later call.
        /// </summary>
        private static Delegate cb_getSafeKey_Lio_intercom_com_bumptech_glide_load_Key_;

        internal static readonly JniPeerMembers _members = new XAPeerMembers("io/intercom/com/bumptech/glide/load/engine/cache/SafeKeyGenerator", typeof(SafeKeyGenerator));

        internal static IntPtr class_ref =>
            _members.JniPeerType.PeerReference.Handle;

        public override global::Java.Interop.JniPeerMembers JniPeerMembers =>
            _members;

        protected override IntPtr ThresholdClass =>
            _members.JniPeerType.PeerReference.Handle;

        protected override global::System.Type ThresholdType =>
            _members.ManagedPeerType;

        /// <summary>
        /// Used when wrapping an existing Java object; transfer says whether this wrapper takes
        /// over the JNI reference.
        /// </summary>
        protected SafeKeyGenerator(IntPtr javaReference, JniHandleOwnership transfer)
           : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe SafeKeyGenerator()
           : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle already set means the Java object exists, so no second instance is created.
            if (Handle != IntPtr.Zero)
                return;

            // Start allocates the Java object, SetHandle takes ownership of its local reference,
            // and only then does Finish run the Java constructor on it.
            var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }


        static Delegate GetGetSafeKey_Lio_intercom_com_bumptech_glide_load_Key_Handler()
        {
            if (cb_getSafeKey_Lio_intercom_com_bumptech_glide_load_Key_ == null)
                cb_getSafeKey_Lio_intercom_com_bumptech_glide_load_Key_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_GetSafeKey_Lio_intercom_com_bumptech_glide_load_Key_);
            return cb_getSafeKey_Lio_intercom_com_bumptech_glide_load_Key_;
        }

        static IntPtr n_GetSafeKey_Lio_intercom_com_bumptech_glide_load_Key_(IntPtr jnienv, IntPtr native__this, IntPtr native_key)
        {
            // Neither wrapper takes ownership, because Java still owns both references passed into
            // this callback.
            var __this = global::Java.Lang.Object.GetObject<IO.Intercom.Com.Bumptech.Glide.Load.Engine.Cache.SafeKeyGenerator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var key = global::Java.Lang.Object.GetObject<IO.Intercom.Com.Bumptech.Glide.Load.IKey>(native_key, JniHandleOwnership.DoNotTransfer);
            var __ret = __this.GetSafeKey(key);
            // The managed result goes back to Java as a new Java string.
            return JNIEnv.NewString(__ret);
        }

        [Register("getSafeKey", "(Lio/intercom/com/bumptech/glide/load/Key;)Ljava/lang/String;", "GetGetSafeKey_Lio_intercom_com_bumptech_glide_load_Key_Handler")]
        public virtual unsafe string GetSafeKey(global::IO.Intercom.Com.Bumptech.Glide.Load.IKey key)
        {
            const string __id = "getSafeKey.(Lio/intercom/com/bumptech/glide/load/Key;)Ljava/lang/String;";
            var __args = stackalloc JniArgumentValue[1];
            // A null key is passed to Java as a null reference.
            __args[0] = new JniArgumentValue(key == null ? IntPtr.Zero : ((global::Java.Lang.Object)key).Handle);
            // The returned local reference is released once it has been converted to a managed
            // string.
            return JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
