/*
 * Binds the Java ConversationFailedEvent class for managed code, offering only the Java
 * no-argument constructor plus the peer plumbing the runtime needs. New instances are created on
 * the Java side first, and their handle is then attached to the wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Models.Events.Failure
{
    [Register("io/intercom/android/sdk/models/events/failure/ConversationFailedEvent", DoNotGenerateAcw = true)]
    public class ConversationFailedEvent : Java.Lang.Object
    {
        /// <summary>
        /// Static, so it is created once and shared by all instances; it caches the Java class
        /// reference and the member lookups used below.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("io/intercom/android/sdk/models/events/failure/ConversationFailedEvent", typeof(ConversationFailedEvent));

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

        protected ConversationFailedEvent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe ConversationFailedEvent() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "()V";
            // Skips creation when a handle is already present, which keeps one Java object per
            // wrapper.
            if (Handle != IntPtr.Zero)
                return;

            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance(signature, GetType(), null);
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            // FinishCreateInstance receives this wrapper, so it needs the handle that was set on
            // the line above.
            _members.InstanceMethods.FinishCreateInstance(signature, this, null);
        }
    }
}
