/*
 * Exposes the Java State class to .NET in both directions. Managed code can create a Java instance
 * through the default constructor, or build one through the static Create factory, which marshals
 * eight values into a JNI argument array. Java code calling the eight abstract methods on a
 * managed subclass reaches the static n_* callbacks. Each callback is registered through a
 * Get*Handler method named in a Register attribute; it looks up the managed peer for the Java
 * "this" and returns the result as a new local reference. The delegates are cached in static cb_*
 * fields, and all JNI lookups share the static _members table.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;
using Java.Interop;

using IO.Intercom.Android.Sdk.Models;

namespace IO.Intercom.Android.Sdk.State
{
    // Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']"
    [global::Android.Runtime.Register("io/intercom/android/sdk/state/State", DoNotGenerateAcw = true)]
    public abstract class State : global::Java.Lang.Object {

        /// <summary>
        /// Gives the JNI class reference of the Java State class, read from the shared member
        /// table.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returns the shared table, so every member lookup made by this type resolves against the
        /// Java State class.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType report the Java class and the managed type that this
        /// wrapper level stands for, for use by the Java.Interop runtime when it dispatches calls.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when wrapping an existing Java object; transfer tells the base whether it takes
        /// ownership of javaReference.
        /// </summary>
        protected State(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {}

        // Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/constructor[@name='State' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe State () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java object is already attached to this peer, so creating
            // another one would orphan it; the constructor returns without doing anything.
            if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                return;

            const string __id = "()V";
            // GetType() is passed rather than typeof(State), so a managed subclass gets a Java
            // instance of its own registered class, not of the abstract State.
            var __r = _members.InstanceMethods.StartCreateInstance(__id, this.GetType (), null);

            // The handle is set before FinishCreateInstance runs the Java constructor, so calls
            // back into managed code during that constructor find this object already bound.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            // Completes construction by running the no-argument "()V" constructor on the instance
            // allocated above.
            _members.InstanceMethods.FinishCreateInstance(__id, this, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/method[@name='hasConversations' and count(parameter)=0]"
        public abstract bool HasConversations {
            // The Register attribute sits on the getter because the Java method hasConversations
            // maps to the getter of this property.
            [Register ("hasConversations", "()Z", "GetHasConversationsHandler")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/method[@name='activeConversationState' and count(parameter)=0]"
        [Register ("activeConversationState", "()Lio/intercom/android/sdk/state/ActiveConversationState;", "GetActiveConversationStateHandler")]
        public abstract global::IO.Intercom.Android.Sdk.State.ActiveConversationState ActiveConversationState ();

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/method[@name='hostAppState' and count(parameter)=0]"
        [Register ("hostAppState", "()Lio/intercom/android/sdk/state/HostAppState;", "GetHostAppStateHandler")]
        public abstract global::IO.Intercom.Android.Sdk.State.HostAppState HostAppState ();

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/method[@name='inboxState' and count(parameter)=0]"
        [Register ("inboxState", "()Lio/intercom/android/sdk/state/InboxState;", "GetInboxStateHandler")]
        public abstract global::IO.Intercom.Android.Sdk.State.InboxState InboxState ();

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/method[@name='overlayState' and count(parameter)=0]"
        [Register ("overlayState", "()Lio/intercom/android/sdk/state/OverlayState;", "GetOverlayStateHandler")]
        public abstract global::IO.Intercom.Android.Sdk.State.OverlayState OverlayState ();

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/method[@name='teamPresence' and count(parameter)=0]"
        [Register ("teamPresence", "()Lio/intercom/android/sdk/models/TeamPresence;", "GetTeamPresenceHandler")]
        public abstract global::IO.Intercom.Android.Sdk.Models.TeamPresence TeamPresence ();

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/method[@name='uiState' and count(parameter)=0]"
        [Register ("uiState", "()Lio/intercom/android/sdk/state/UiState;", "GetUiStateHandler")]
        public abstract global::IO.Intercom.Android.Sdk.State.UiState UiState ();

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/method[@name='unreadConversationIds' and count(parameter)=0]"
        [Register ("unreadConversationIds", "()Ljava/util/Set;", "GetUnreadConversationIdsHandler")]
        public abstract global::System.Collections.Generic.ICollection<string> UnreadConversationIds ();

        /// <summary>
        /// Lazily builds the JNI-callable delegate once and caches it in cb_hasConversations, so
        /// repeated registrations reuse one delegate. JNINativeWrapper wraps n_HasConversations for
        /// calls that arrive from Java.
        /// </summary>
        private static Delegate GetHasConversationsHandler()
        {
            if (cb_hasConversations == null)
                cb_hasConversations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasConversations);
            return cb_hasConversations;
        }

        /// <summary>
        /// Called from Java with the JNI environment and the Java "this"; returns the managed
        /// override's value as a JNI boolean.
        /// </summary>
        private static bool n_HasConversations (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because native__this belongs to the calling Java frame; the
            // wrapper must not delete it.
            IO.Intercom.Android.Sdk.State.State __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.State.State> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.HasConversations;
        }

        private static Delegate GetActiveConversationStateHandler()
        {
            if (cb_activeConversationState == null)
                cb_activeConversationState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ActiveConversationState);
            return cb_activeConversationState;
        }

        private static IntPtr n_ActiveConversationState (IntPtr jnienv, IntPtr native__this)
        {
            IO.Intercom.Android.Sdk.State.State __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.State.State> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The result is returned to Java as a new local reference, which the Java caller then
            // owns.
            return JNIEnv.ToLocalJniHandle (__this.ActiveConversationState ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='State']/method[@name='create' and count(parameter)=8 and parameter[1][@type='boolean'] and parameter[2][@type='io.intercom.android.sdk.state.UiState'] and parameter[3][@type='io.intercom.android.sdk.models.TeamPresence'] and parameter[4][@type='java.util.Set&lt;java.lang.String&gt;'] and parameter[5][@type='io.intercom.android.sdk.state.InboxState'] and parameter[6][@type='io.intercom.android.sdk.state.HostAppState'] and parameter[7][@type='io.intercom.android.sdk.state.OverlayState'] and parameter[8][@type='io.intercom.android.sdk.state.ActiveConversationState']]"
        [Register ("create", "(ZLio/intercom/android/sdk/state/UiState;Lio/intercom/android/sdk/models/TeamPresence;Ljava/util/Set;Lio/intercom/android/sdk/state/InboxState;Lio/intercom/android/sdk/state/HostAppState;Lio/intercom/android/sdk/state/OverlayState;Lio/intercom/android/sdk/state/ActiveConversationState;)Lio/intercom/android/sdk/state/State;", "")]
        public static unsafe global::IO.Intercom.Android.Sdk.State.State? Create (bool hasConversations, global::IO.Intercom.Android.Sdk.State.UiState? uiState, global::IO.Intercom.Android.Sdk.Models.TeamPresence? teamPresence, global::System.Collections.Generic.ICollection<string>? unreadConversationIds, global::IO.Intercom.Android.Sdk.State.InboxState? inboxState, global::IO.Intercom.Android.Sdk.State.HostAppState? hostAppState, global::IO.Intercom.Android.Sdk.State.OverlayState? overlayState, global::IO.Intercom.Android.Sdk.State.ActiveConversationState? activeConversationState)
        {
            // Descriptor order: Z (boolean), then UiState, TeamPresence, Set, InboxState,
            // HostAppState, OverlayState and ActiveConversationState, with State as the return
            // type; the argument slots below must follow the same order.
            const string __id = "create.(ZLio/intercom/android/sdk/state/UiState;Lio/intercom/android/sdk/models/TeamPresence;Ljava/util/Set;Lio/intercom/android/sdk/state/InboxState;Lio/intercom/android/sdk/state/HostAppState;Lio/intercom/android/sdk/state/OverlayState;Lio/intercom/android/sdk/state/ActiveConversationState;)Lio/intercom/android/sdk/state/State;";
            // The managed collection is turned into a Java Set local reference first, because JNI
            // can only pass object handles.
            IntPtr native_unreadConversationIds = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (unreadConversationIds);
            try {
                // Eight argument slots are allocated on the stack, one for each parameter in the
                // descriptor.
                JniArgumentValue* __args = stackalloc JniArgumentValue [8];
                // A bool goes into slot 0 as the JNI boolean for "Z".
                __args [0] = new JniArgumentValue (hasConversations);
                // A null argument is passed as IntPtr.Zero, which Java receives as null; the other
                // wrapper arguments are handled the same way.
                __args [1] = new JniArgumentValue (uiState == null ? IntPtr.Zero : ((global::Java.Lang.Object) uiState).Handle);
                __args [2] = new JniArgumentValue (teamPresence == null ? IntPtr.Zero : ((global::Java.Lang.Object) teamPresence).Handle);
                // Slot 3 carries the Set handle created above rather than a wrapper handle.
                __args [3] = new JniArgumentValue (native_unreadConversationIds);
                __args [4] = new JniArgumentValue (inboxState == null ? IntPtr.Zero : ((global::Java.Lang.Object) inboxState).Handle);
                __args [5] = new JniArgumentValue (hostAppState == null ? IntPtr.Zero : ((global::Java.Lang.Object) hostAppState).Handle);
                __args [6] = new JniArgumentValue (overlayState == null ? IntPtr.Zero : ((global::Java.Lang.Object) overlayState).Handle);
                __args [7] = new JniArgumentValue (activeConversationState == null ? IntPtr.Zero : ((global::Java.Lang.Object) activeConversationState).Handle);
                // Create is static in Java, so the call goes through StaticMethods with no
                // instance.
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                // Ownership of the returned local reference passes to the resulting peer; the
                // return type State? allows a null result.
                return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.State> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // The finally block frees the temporary Set reference even when the Java call
                // throws, so no local reference is leaked.
                JNIEnv.DeleteLocalRef (native_unreadConversationIds);
            }
        }

        /// <summary>
        /// Same caching pattern as GetHasConversationsHandler, here for hostAppState.
        /// </summary>
        private static Delegate GetHostAppStateHandler()
        {
            if (cb_hostAppState == null)
                cb_hostAppState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_HostAppState);
            return cb_hostAppState;
        }

        private static IntPtr n_HostAppState (IntPtr jnienv, IntPtr native__this)
        {
            IO.Intercom.Android.Sdk.State.State __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.State.State> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Returns the HostAppState as a fresh local reference owned by the Java caller.
            return JNIEnv.ToLocalJniHandle (__this.HostAppState ());
        }

        /// <summary>
        /// Cached delegate for the inboxState callback.
        /// </summary>
        private static Delegate GetInboxStateHandler()
        {
            if (cb_inboxState == null)
                cb_inboxState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_InboxState);
            return cb_inboxState;
        }

        private static IntPtr n_InboxState (IntPtr jnienv, IntPtr native__this)
        {
            IO.Intercom.Android.Sdk.State.State __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.State.State> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Returns the managed InboxState result to Java as a new local reference.
            return JNIEnv.ToLocalJniHandle (__this.InboxState ());
        }

        /// <summary>
        /// Cached delegate for the overlayState callback.
        /// </summary>
        private static Delegate GetOverlayStateHandler()
        {
            if (cb_overlayState == null)
                cb_overlayState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_OverlayState);
            return cb_overlayState;
        }

        /// <summary>
        /// Dispatches a Java overlayState() call to the managed override on the peer bound to
        /// native__this.
        /// </summary>
        private static IntPtr n_OverlayState (IntPtr jnienv, IntPtr native__this)
        {
            IO.Intercom.Android.Sdk.State.State __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.State.State> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.OverlayState ());
        }

        /// <summary>
        /// Cached delegate for the teamPresence callback.
        /// </summary>
        private static Delegate GetTeamPresenceHandler()
        {
            if (cb_teamPresence == null)
                cb_teamPresence = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_TeamPresence);
            return cb_teamPresence;
        }

        private static IntPtr n_TeamPresence (IntPtr jnienv, IntPtr native__this)
        {
            IO.Intercom.Android.Sdk.State.State __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.State.State> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Returns the TeamPresence result to Java as a new local reference.
            return JNIEnv.ToLocalJniHandle (__this.TeamPresence ());
        }

        /// <summary>
        /// Cached delegate for the uiState callback.
        /// </summary>
        private static Delegate GetUiStateHandler()
        {
            if (cb_uiState == null)
                cb_uiState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_UiState);
            return cb_uiState;
        }

        private static IntPtr n_UiState (IntPtr jnienv, IntPtr native__this)
        {
            IO.Intercom.Android.Sdk.State.State __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.State.State> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Returns the UiState result to Java as a new local reference.
            return JNIEnv.ToLocalJniHandle (__this.UiState ());
        }

        /// <summary>
        /// Cached delegate for the unreadConversationIds callback.
        /// </summary>
        private static Delegate GetUnreadConversationIdsHandler()
        {
            if (cb_unreadConversationIds == null)
                cb_unreadConversationIds = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_UnreadConversationIds);
            return cb_unreadConversationIds;
        }

        private static IntPtr n_UnreadConversationIds (IntPtr jnienv, IntPtr native__this)
        {
            IO.Intercom.Android.Sdk.State.State __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.State.State> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The managed ICollection<string> is turned into a Java Set local reference, because
            // the descriptor promises java/util/Set.
            return global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (__this.UnreadConversationIds ());
        }

#pragma warning disable 0169
        /// <summary>
        /// One cache slot per Java callback, each filled on the first call to its Get*Handler and
        /// kept for the life of the process.
        /// </summary>
        static Delegate? cb_hasConversations;
        static Delegate? cb_activeConversationState;
        static Delegate? cb_hostAppState;
        static Delegate? cb_inboxState;
        static Delegate? cb_overlayState;
        static Delegate? cb_teamPresence;
        static Delegate? cb_uiState;
        static Delegate? cb_unreadConversationIds;
#pragma warning restore 0169

        /// <summary>
        /// XAPeerMembers ties the Java class name "io/intercom/android/sdk/state/State" to the
        /// managed State type for every lookup above.
        /// </summary>
        internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/intercom/android/sdk/state/State", typeof (State));
    }
}
