/*
 * Wraps the Java CardUpdatedEvent class for managed code, with construction as its only behavior.
 * The static peer-members cache looks up the Java class once. The protected constructor adopts an
 * existing Java object, while the public one creates a new Java object and binds its handle to
 * this wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Models.Events
{
    [Register("io/intercom/android/sdk/models/events/CardUpdatedEvent", DoNotGenerateAcw = true)]
    public class CardUpdatedEvent : Java.Lang.Object
    {
        internal static readonly JniPeerMembers _members = new XAPeerMembers("io/intercom/android/sdk/models/events/CardUpdatedEvent", typeof(CardUpdatedEvent));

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

        protected CardUpdatedEvent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe CardUpdatedEvent() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "()V";
            // A handle that is already set means the Java object exists, so returning here avoids
            // creating a second one.
            if (Handle != IntPtr.Zero)
                return;

            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance(signature, GetType(), null);
            // TransferLocalRef lets the wrapper take over the local reference returned by
            // StartCreateInstance.
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(signature, this, null);
        }
    }
}
