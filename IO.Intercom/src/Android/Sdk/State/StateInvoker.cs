/*
 * Wraps a Java State object for .NET callers when its class has no managed subclass, giving
 * concrete bodies to the eight abstract members of State. Each member calls the matching Java
 * method virtually through the invoker's own _members table, using a JNI "name.descriptor" key. It
 * then converts the result: a boolean is returned as-is, a Java Set becomes a JavaSet<string>, and
 * any other object becomes a typed peer. Each returned local reference is handed over to its
 * wrapper with TransferLocalRef, so nothing is released by hand.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;

using IO.Intercom.Android.Sdk.Models;

namespace IO.Intercom.Android.Sdk.State
{
    // Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']"
    [global::Android.Runtime.Register("io/intercom/android/sdk/state/State", DoNotGenerateAcw = true)]
    internal class StateInvoker : State {

        /// <summary>
        /// Wraps an existing Java State handle; transfer decides whether the base wrapper takes
        /// ownership of the reference.
        /// </summary>
        public StateInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) {}

        /// <summary>
        /// Returns the invoker's table, so member lookups use the Java State class with
        /// StateInvoker as the managed type.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Reports StateInvoker as the managed type that this wrapper level stands for.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/method[@name='hasConversations' and count(parameter)=0]"
        public override unsafe bool HasConversations
        {
            // The Register attribute is on the getter because the Java method hasConversations
            // backs this read-only property.
            [global::Android.Runtime.Register("hasConversations", "()Z", "GetHasConversationsHandler")]
            get
            {
                // "()Z" means no parameters and a JNI boolean result.
                const string __id = "hasConversations.()Z";

                // A virtual call is used because the Java method is abstract; the boolean comes
                // back directly with no reference to release.
                bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
                return __rm;
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/method[@name='activeConversationState' and count(parameter)=0]"
        [global::Android.Runtime.Register("activeConversationState", "()Lio/intercom/android/sdk/state/ActiveConversationState;", "GetActiveConversationStateHandler")]
        public override unsafe global::IO.Intercom.Android.Sdk.State.ActiveConversationState ActiveConversationState()
        {
            // The descriptor's return type names the Java ActiveConversationState class, which
            // GetObject maps to the managed type of the same name.
            const string __id = "activeConversationState.()Lio/intercom/android/sdk/state/ActiveConversationState;";

            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            // TransferLocalRef lets the new peer take over the local reference returned by the
            // call.
            return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.ActiveConversationState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/method[@name='hostAppState' and count(parameter)=0]"
        [global::Android.Runtime.Register("hostAppState", "()Lio/intercom/android/sdk/state/HostAppState;", "GetHostAppStateHandler")]
        public override unsafe global::IO.Intercom.Android.Sdk.State.HostAppState HostAppState()
        {
            const string __id = "hostAppState.()Lio/intercom/android/sdk/state/HostAppState;";

            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            // Same pattern as ActiveConversationState: one virtual call, then the local reference
            // is handed to a typed peer.
            return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.HostAppState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/method[@name='inboxState' and count(parameter)=0]"
        [global::Android.Runtime.Register("inboxState", "()Lio/intercom/android/sdk/state/InboxState;", "GetInboxStateHandler")]
        public override unsafe global::IO.Intercom.Android.Sdk.State.InboxState InboxState()
        {
            const string __id = "inboxState.()Lio/intercom/android/sdk/state/InboxState;";

            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.InboxState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/method[@name='overlayState' and count(parameter)=0]"
        [global::Android.Runtime.Register("overlayState", "()Lio/intercom/android/sdk/state/OverlayState;", "GetOverlayStateHandler")]
        public override unsafe global::IO.Intercom.Android.Sdk.State.OverlayState OverlayState()
        {
            const string __id = "overlayState.()Lio/intercom/android/sdk/state/OverlayState;";

            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            // The returned OverlayState is wrapped as a peer; for a Java object with no managed
            // subclass, that peer would be an OverlayStateInvoker.
            return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/method[@name='teamPresence' and count(parameter)=0]"
        [global::Android.Runtime.Register("teamPresence", "()Lio/intercom/android/sdk/models/TeamPresence;", "GetTeamPresenceHandler")]
        public override unsafe global::IO.Intercom.Android.Sdk.Models.TeamPresence TeamPresence()
        {
            const string __id = "teamPresence.()Lio/intercom/android/sdk/models/TeamPresence;";

            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            // TeamPresence comes from the models package, not the state package, as its descriptor
            // shows.
            return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.TeamPresence> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/method[@name='uiState' and count(parameter)=0]"
        [global::Android.Runtime.Register("uiState", "()Lio/intercom/android/sdk/state/UiState;", "GetUiStateHandler")]
        public override unsafe global::IO.Intercom.Android.Sdk.State.UiState UiState()
        {
            const string __id = "uiState.()Lio/intercom/android/sdk/state/UiState;";

            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.UiState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/method[@name='unreadConversationIds' and count(parameter)=0]"
        [global::Android.Runtime.Register("unreadConversationIds", "()Ljava/util/Set;", "GetUnreadConversationIdsHandler")]
        public override unsafe global::System.Collections.Generic.ICollection<string> UnreadConversationIds()
        {
            // "()Ljava/util/Set;" means no parameters and a java.util.Set result.
            const string __id = "unreadConversationIds.()Ljava/util/Set;";

            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            // The Set reference is wrapped as a JavaSet<string> and exposed as
            // ICollection<string>; the wrapper takes ownership of the reference.
            return global::Android.Runtime.JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// "new" hides State's table, so lookups target the Java State class while recording
        /// StateInvoker as the managed type.
        /// </summary>
        internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("io/intercom/android/sdk/state/State", typeof (StateInvoker));
    }
}
