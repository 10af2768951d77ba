/*
 * Wraps a Java OverlayState object for .NET callers when no managed subclass exists for its Java
 * class, so that every abstract member can be reached through JNI. Each accessor builds a JNI
 * "name.descriptor" key and makes a virtual call on the Java object through the shared static
 * _members table. It then turns the returned local reference into a managed value: a Java List
 * becomes a JavaList, a Java Set becomes a JavaSet, and any other object becomes a typed peer
 * through GetObject. None of the methods take arguments, and none keep state beyond the Java
 * handle held by the base wrapper.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Runtime;

using IO.Intercom.Android.Sdk.Models;

namespace IO.Intercom.Android.Sdk.State
{
    // Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState']"
    [global::Android.Runtime.Register("io/intercom/android/sdk/state/OverlayState", DoNotGenerateAcw = true)]
    internal class OverlayStateInvoker : OverlayState {

        /// <summary>
        /// Wraps an existing Java object handle; transfer tells the base wrapper whether it takes
        /// ownership of that reference or only borrows it.
        /// </summary>
        public OverlayStateInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) {}

        /// <summary>
        /// Returns this invoker's own member table, so method lookups are resolved against the Java
        /// OverlayState class with OverlayStateInvoker recorded as the managed type.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Reports the invoker as the managed type this wrapper level stands for, taken from the
        /// same _members table.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState']/method[@name='bottomPadding' and count(parameter)=0]"
        [global::Android.Runtime.Register("bottomPadding", "()I", "GetBottomPaddingHandler")]
        public override unsafe int BottomPadding()
        {
            // The key is the Java method name and its JNI descriptor joined by a dot: "()I" means
            // no parameters and an int result.
            const string __id = "bottomPadding.()I";

            // The method is abstract in Java, so the call goes through a virtual dispatch on the
            // object; a primitive int comes back directly with no reference to release.
            int __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
            return __rm;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState']/method[@name='conversations' and count(parameter)=0]"
        [global::Android.Runtime.Register("conversations", "()Ljava/util/List;", "GetConversationsHandler")]
        public override unsafe System.Collections.Generic.IList<IO.Intercom.Android.Sdk.Models.Conversation> Conversations()
        {
            const string __id = "conversations.()Ljava/util/List;";

            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            // TransferLocalRef hands the returned local reference to the JavaList wrapper, which
            // is why no DeleteLocalRef follows the call.
            return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Models.Conversation>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState']/method[@name='dismissedPartIds' and count(parameter)=0]"
        [global::Android.Runtime.Register("dismissedPartIds", "()Ljava/util/Set;", "GetDismissedPartIdsHandler")]
        public override unsafe System.Collections.Generic.ICollection<string> DismissedPartIds()
        {
            // The descriptor returns java/util/Set; it is exposed as ICollection<string> through a
            // JavaSet wrapper.
            const string __id = "dismissedPartIds.()Ljava/util/Set;";

            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            return global::Android.Runtime.JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState']/method[@name='launcherVisibility' and count(parameter)=0]"
        [global::Android.Runtime.Register("launcherVisibility", "()Lio/intercom/android/sdk/Intercom$Visibility;", "GetLauncherVisibilityHandler")]
        public override unsafe global::IO.Intercom.Android.Sdk.Intercom.Visibility LauncherVisibility()
        {
            // In the descriptor, "$" marks Visibility as a nested class of the Java Intercom
            // class, which maps to the managed Intercom.Visibility type.
            const string __id = "launcherVisibility.()Lio/intercom/android/sdk/Intercom$Visibility;";

            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            // GetObject takes ownership of the local reference and returns a managed peer of the
            // requested type for it.
            return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Intercom.Visibility> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState']/method[@name='notificationVisibility' and count(parameter)=0]"
        [global::Android.Runtime.Register("notificationVisibility", "()Lio/intercom/android/sdk/Intercom$Visibility;", "GetNotificationVisibilityHandler")]
        public override unsafe global::IO.Intercom.Android.Sdk.Intercom.Visibility NotificationVisibility()
        {
            const string __id = "notificationVisibility.()Lio/intercom/android/sdk/Intercom$Visibility;";

            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Intercom.Visibility> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState']/method[@name='pausedHostActivity' and count(parameter)=0]"
        [global::Android.Runtime.Register("pausedHostActivity", "()Landroid/app/Activity;", "GetPausedHostActivityHandler")]
        public override unsafe global::Android.App.Activity PausedHostActivity()
        {
            const string __id = "pausedHostActivity.()Landroid/app/Activity;";

            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            // Same pattern as ResumedHostActivity below: the returned Activity reference is
            // wrapped as an Android.App.Activity peer.
            return global::Java.Lang.Object.GetObject<global::Android.App.Activity> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState']/method[@name='resumedHostActivity' and count(parameter)=0]"
        [global::Android.Runtime.Register("resumedHostActivity", "()Landroid/app/Activity;", "GetResumedHostActivityHandler")]
        public override unsafe global::Android.App.Activity ResumedHostActivity()
        {
            const string __id = "resumedHostActivity.()Landroid/app/Activity;";

            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<global::Android.App.Activity> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState']/method[@name='toBuilder' and count(parameter)=0]"
        [global::Android.Runtime.Register("toBuilder", "()Lio/intercom/android/sdk/state/OverlayState$Builder;", "GetToBuilderHandler")]
        public override unsafe global::IO.Intercom.Android.Sdk.State.OverlayState.Builder ToBuilder()
        {
            const string __id = "toBuilder.()Lio/intercom/android/sdk/state/OverlayState$Builder;";

            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            // The result is an OverlayState.Builder peer wrapping whatever builder object the Java
            // method returns.
            return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// "new" hides the base class table, so this invoker resolves members with its own managed
        /// type while still targeting the Java OverlayState class.
        /// </summary>
        internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("io/intercom/android/sdk/state/OverlayState", typeof (OverlayStateInvoker));
    }
}
