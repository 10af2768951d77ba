/*
 * Wraps the Java UserContentSeenByAdminEvent, which carries a conversation ID string, and links it
 * in both directions. Managed construction converts the ID to a Java string, passes it to the Java
 * constructor and then frees the temporary reference. Reading ConversationId calls the Java getter
 * and converts the result back. When Java calls getConversationId on a managed subclass that
 * overrides the property, the registered handler routes the call through n_GetConversationId.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Models.Events.Realtime
{
    [Register("io/intercom/android/sdk/models/events/realtime/UserContentSeenByAdminEvent", DoNotGenerateAcw = true)]
    public class UserContentSeenByAdminEvent : Java.Lang.Object
    {
        internal static readonly JniPeerMembers _members = new XAPeerMembers("io/intercom/android/sdk/models/events/realtime/UserContentSeenByAdminEvent", typeof(UserContentSeenByAdminEvent));

        /// <summary>
        /// Cached delegate for the Java-to-managed getter callback; it stays null until
        /// GetGetConversationIdHandler first runs.
        /// </summary>
        private static Delegate cb_getConversationId;

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        protected UserContentSeenByAdminEvent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe UserContentSeenByAdminEvent(string conversationId) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Ljava/lang/String;)V";
            if (Handle != IntPtr.Zero)
                return;

            // This method owns the Java string's local reference, so the finally block deletes it
            // whether or not construction succeeds.
            IntPtr nativeConversationId = JNIEnv.NewString(conversationId);
            try
            {
                // Holds one stack slot, matching the single String parameter in the constructor
                // signature.
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeConversationId);
                JniObjectReference instance = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeConversationId);
            }
        }

        private static Delegate GetGetConversationIdHandler()
        {
            if (cb_getConversationId == null)
                cb_getConversationId = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetConversationId));
            return cb_getConversationId;
        }

        /// <summary>
        /// Looks up the managed wrapper for the Java receiver without taking ownership of its
        /// reference. It then returns the property value as a new Java string to the Java caller.
        /// </summary>
        private static IntPtr n_GetConversationId(IntPtr jnienv, IntPtr native__this)
        {
            UserContentSeenByAdminEvent self = Java.Lang.Object.GetObject<UserContentSeenByAdminEvent>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(self.ConversationId);
        }

        public virtual unsafe string ConversationId
        {
            [Register("getConversationId", "()Ljava/lang/String;", "GetGetConversationIdHandler")]
            get
            {
                const string signature = "getConversationId.()Ljava/lang/String;";
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod(signature, this, null);
                // TransferLocalRef frees the returned Java string's local reference after it is
                // copied into a managed string.
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
