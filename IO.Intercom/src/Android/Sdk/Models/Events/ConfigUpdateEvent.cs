/*
 * Managed binding for the Java ConfigUpdateEvent class that exposes only construction. The shared
 * static member cache resolves the Java class once. Its handle backs class_ref and ThresholdClass,
 * and ThresholdType reports this managed type to the base class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Models.Events
{
    [Register("io/intercom/android/sdk/models/events/ConfigUpdateEvent", DoNotGenerateAcw = true)]
    public class ConfigUpdateEvent : Java.Lang.Object
    {
        internal static readonly JniPeerMembers _members = new XAPeerMembers("io/intercom/android/sdk/models/events/ConfigUpdateEvent", typeof(ConfigUpdateEvent));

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

        /// <summary>
        /// Used when a Java object already exists, such as one passed in from Java; the transfer
        /// value decides who owns the incoming reference.
        /// </summary>
        protected ConfigUpdateEvent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe ConfigUpdateEvent() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "()V";
            if (Handle != IntPtr.Zero)
                return;

            // StartCreateInstance is given GetType(), so for a managed subclass the constructor
            // lookup uses that subclass's Java type, not this one.
            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance(signature, GetType(), null);
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(signature, this, null);
        }
    }
}
