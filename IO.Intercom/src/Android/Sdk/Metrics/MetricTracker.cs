/*
 * Exposes the Java metrics tracker class to C#, so that managed code can report messenger,
 * article, help-center, in-app and push-notification events to it. Each tracked event is a pair of
 * paths. The public virtual method converts its managed arguments to JNI values and invokes the
 * Java method. The static n_ method handles calls that come back from Java: it rebuilds the
 * managed wrapper and strings and calls the same virtual method, so a C# subclass override runs.
 * All of these paths share one static peer-members object that resolves method IDs against the
 * Java class.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Metrics
{
    [global::Android.Runtime.Register ("io/intercom/android/sdk/metrics/MetricTracker", DoNotGenerateAcw=true)]
    public partial class MetricTracker : global::Java.Lang.Object
    {
        /// <summary>
        /// Static delegate slots named by Java method and JNI signature, in the same form as the
        /// cached callback fields paired with each method below; like those, each holds at most one
        /// delegate per process once assigned.
        /// </summary>
        static Delegate cb_profileClickedOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_;
        static Delegate cb_profileScrolledOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_;
        static Delegate cb_receivedMessageFromFullWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_;
        static Delegate cb_receivedMessageFromSnippetWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_;
        static Delegate cb_receivedNotificationFromBadgeWhenMessengerClosed_Ljava_lang_String_;
        static Delegate cb_receivedOperatorReply_Ljava_lang_String_;
        static Delegate cb_receivedPushNotification_Ljava_lang_String_;
        static Delegate cb_receivedPushOnlyNotification_Ljava_lang_String_;
        static Delegate cb_receivedReply_ZZLjava_lang_String_Ljava_lang_String_;
        static Delegate cb_receivedReplyFromSnippetWhenClosed_ZZLjava_lang_String_Ljava_lang_String_;
        static Delegate cb_searchedGifInput_Ljava_lang_String_;
        static Delegate cb_sentInConversation_ZZLjava_lang_String_Ljava_lang_String_ZZLjava_lang_String_;
        static Delegate cb_sentInNewConversation_ZZLjava_lang_String_Ljava_lang_String_Z;
        static Delegate cb_sentReaction_Ljava_lang_String_Ljava_lang_String_ILio_intercom_android_sdk_metrics_MetricTracker_ReactionLocation_;
        static Delegate cb_startConversation_Ljava_lang_String_;
        static Delegate cb_viewedArticle_Ljava_lang_String_Ljava_lang_String_;
        static Delegate cb_viewedHelpCenter_Ljava_lang_String_;
        static Delegate cb_viewedInApp_Ljava_lang_String_Ljava_lang_String_I;
        static Delegate cb_viewedInAppFromMessenger_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
        static Delegate cb_viewedMessengerSheet_Ljava_lang_String_Ljava_lang_String_;
        static Delegate cb_viewedPushNotification_Ljava_lang_String_;
        static Delegate cb_viewedReply_ZZLjava_lang_String_Ljava_lang_String_;

        /// <summary>
        /// Raw JNI handle of the Java class, read from the shared peer members so every caller sees
        /// the same class reference.
        /// </summary>
        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Hands the base Java.Lang.Object the peer members for this Java class, so method lookups
        /// and instance creation resolve against the MetricTracker Java type rather than
        /// java.lang.Object.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Class handle that Java.Lang.Object compares against when deciding how to dispatch calls.
        /// A managed subclass has a different runtime type and is handled as a separate case.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Managed counterpart of ThresholdClass; the peer members' managed type, used for the same
        /// dispatch check.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object instead of creating one; transfer states whether this
        /// wrapper takes over the passed reference or only borrows it.
        /// </summary>
        protected MetricTracker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

		/// <summary>
		/// Creates a new Java MetricTracker through its three-argument Java constructor and binds
		/// it to this managed instance.
		/// </summary>
		[Register (".ctor", "(Lio/intercom/android/sdk/identity/UserIdentity;Lio/intercom/android/sdk/metrics/MetricsStore;Landroid/content/Context;)V", "")]
        public unsafe MetricTracker (global::IO.Intercom.Android.Sdk.Identity.UserIdentity userIdentity, global::IO.Intercom.Android.Sdk.Metrics.MetricsStore store, global::Android.Content.Context androidContext)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // JNI constructor signature: the three object parameters in order, returning void.
            const string __id = "(Lio/intercom/android/sdk/identity/UserIdentity;Lio/intercom/android/sdk/metrics/MetricsStore;Landroid/content/Context;)V";

            // A non-zero handle means a Java peer is already attached, for example when the
            // runtime builds this wrapper for an object Java created. Returning here avoids
            // creating a second Java object.
            if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                return;

            // Argument buffer lives on the stack for the duration of the constructor call only. A
            // null managed argument becomes IntPtr.Zero, which Java receives as null.
            JniArgumentValue* __args = stackalloc JniArgumentValue [3];
            __args[0] = new JniArgumentValue ((userIdentity == null) ? IntPtr.Zero : userIdentity.Handle);
            __args[1] = new JniArgumentValue ((store == null) ? IntPtr.Zero : store.Handle);
            // The cast reaches the Handle of the Java.Lang.Object behind the Context type.
            __args[2] = new JniArgumentValue ((androidContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) androidContext).Handle);
            // Passing the runtime type rather than typeof(MetricTracker) lets a managed subclass
            // have its own Java class constructed in place of the base one.
            var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
            // TransferLocalRef lets the wrapper take over the local reference from creation and
            // hold its own lasting reference. This has to happen before FinishCreateInstance,
            // which needs a bound handle to run the Java constructor on.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            // Runs the Java constructor with the same arguments on the object whose handle was
            // just set.
            _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
        }

        /// <summary>
        /// Cached delegate for the clickedInput callback; null until Java first needs to call into
        /// managed code for this method.
        /// </summary>
        static Delegate cb_clickedInput_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetClickedInput_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_clickedInput_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_clickedInput_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ClickedInput_Ljava_lang_String_Ljava_lang_String_);
            return cb_clickedInput_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Entry point from Java for clickedInput. It receives the JNI environment, the Java this
        /// and the raw string references.
        /// </summary>
        static void n_ClickedInput_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_input)
        {
            // DoNotTransfer because JNI owns the incoming local references for the length of this
            // call; the wrapper and strings must not release them.
            global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
            string input = JNIEnv.GetString (native_input, JniHandleOwnership.DoNotTransfer);
            // Goes through the virtual method so a managed override receives the call instead of
            // Java being re-invoked directly.
            __this.ClickedInput (conversationId, input);
        }
#pragma warning restore 0169

		/// <summary>
		/// Binds this method to Java's clickedInput with signature (String, String) returning void,
		/// and names the connector used when Java calls back.
		/// </summary>
		[Register ("clickedInput", "(Ljava/lang/String;Ljava/lang/String;)V", "GetClickedInput_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void ClickedInput (string conversationId, string input)
        {
            // Lookup key in the form name.signature, which the peer members use to find and cache
            // the Java method ID.
            const string __id = "clickedInput.(Ljava/lang/String;Ljava/lang/String;)V";
            // Each managed string becomes a new JNI local reference that this method owns and must
            // delete.
            var native_conversationId = JNIEnv.NewString (conversationId);
            var native_input = JNIEnv.NewString (input);
            // The finally block releases both local references even if the Java call throws.
            // Without it, repeated calls would accumulate local references in the current JNI
            // frame.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_conversationId);
                __args[1] = new JniArgumentValue (native_input);
                // InvokeVirtualVoidMethod checks the runtime type of this against the threshold
                // type. For a plain MetricTracker it calls the Java method virtually. For a
                // managed subclass it takes a non-virtual path, which keeps an override that calls
                // base from looping back into itself.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_conversationId);
                JNIEnv.DeleteLocalRef (native_input);
            }
        }

        /// <summary>
        /// Cached delegate for closedArticle, whose Java signature ends in I: an int parameter
        /// after two strings.
        /// </summary>
        static Delegate cb_closedArticle_Ljava_lang_String_Ljava_lang_String_I;
#pragma warning disable 0169
        static Delegate GetClosedArticle_Ljava_lang_String_Ljava_lang_String_IHandler ()
        {
            // The delegate type adds an int after the three IntPtrs, matching the primitive
            // closeContext argument that JNI passes by value.
            if (cb_closedArticle_Ljava_lang_String_Ljava_lang_String_I == null)
                cb_closedArticle_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_ClosedArticle_Ljava_lang_String_Ljava_lang_String_I);
            return cb_closedArticle_Ljava_lang_String_Ljava_lang_String_I;
        }

        /// <summary>
        /// The int arrives as a plain value and goes straight through; only the two strings need
        /// converting.
        /// </summary>
        static void n_ClosedArticle_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_messageId, int closeContext)
        {
            global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
            string messageId = JNIEnv.GetString (native_messageId, JniHandleOwnership.DoNotTransfer);
            __this.ClosedArticle (conversationId, messageId, closeContext);
        }
#pragma warning restore 0169

		/// <summary>
		/// Binds closedArticle. The IntDef attribute marks closeContext as one of the CloseContexts
		/// int constants, but the value is still sent as a bare int with no range check here.
		/// </summary>
		[Register ("closedArticle", "(Ljava/lang/String;Ljava/lang/String;I)V", "GetClosedArticle_Ljava_lang_String_Ljava_lang_String_IHandler")]
        public virtual unsafe void ClosedArticle (string conversationId, string messageId, [global::Android.Runtime.IntDefAttribute (Type="IO.Intercom.Android.Sdk.Metrics.MetricTracker.CloseContexts", Fields=new string[] { "", "" })] int closeContext)
        {
            const string __id = "closedArticle.(Ljava/lang/String;Ljava/lang/String;I)V";
            var native_conversationId = JNIEnv.NewString (conversationId);
            var native_messageId = JNIEnv.NewString (messageId);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args[0] = new JniArgumentValue (native_conversationId);
                __args[1] = new JniArgumentValue (native_messageId);
                // A primitive goes into the argument slot by value, so the finally block only
                // releases the two string references.
                __args[2] = new JniArgumentValue (closeContext);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_conversationId);
                JNIEnv.DeleteLocalRef (native_messageId);
            }
        }

        /// <summary>
        /// Cached delegate for closedHelpCenter: one string and one int.
        /// </summary>
        static Delegate cb_closedHelpCenter_Ljava_lang_String_I;
#pragma warning disable 0169
        static Delegate GetClosedHelpCenter_Ljava_lang_String_IHandler ()
        {
            if (cb_closedHelpCenter_Ljava_lang_String_I == null)
                cb_closedHelpCenter_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_ClosedHelpCenter_Ljava_lang_String_I);
            return cb_closedHelpCenter_Ljava_lang_String_I;
        }

        /// <summary>
        /// Same conversion as the article callback, with a single string to rebuild.
        /// </summary>
        static void n_ClosedHelpCenter_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, int closeContext)
        {
            global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
            __this.ClosedHelpCenter (conversationId, closeContext);
        }
#pragma warning restore 0169

		/// <summary>
		/// Binds closedHelpCenter; closeContext carries the same CloseContexts constraint as
		/// ClosedArticle and is likewise unchecked.
		/// </summary>
		[Register ("closedHelpCenter", "(Ljava/lang/String;I)V", "GetClosedHelpCenter_Ljava_lang_String_IHandler")]
        public virtual unsafe void ClosedHelpCenter (string conversationId, [global::Android.Runtime.IntDefAttribute (Type="IO.Intercom.Android.Sdk.Metrics.MetricTracker.CloseContexts", Fields=new string[] { "", "" })] int closeContext)
        {
            const string __id = "closedHelpCenter.(Ljava/lang/String;I)V";
            // The only local reference created here, so it is the only one deleted in the finally
            // block.
            var native_conversationId = JNIEnv.NewString (conversationId);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_conversationId);
                __args[1] = new JniArgumentValue (closeContext);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_conversationId);
            }
        }

        /// <summary>
        /// Cached delegate for closedInAppFromFull, which takes two strings.
        /// </summary>
        static Delegate cb_closedInAppFromFull_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetClosedInAppFromFull_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_closedInAppFromFull_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_closedInAppFromFull_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ClosedInAppFromFull_Ljava_lang_String_Ljava_lang_String_);
            return cb_closedInAppFromFull_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Rebuilds both strings from borrowed references, then calls the virtual method.
        /// </summary>
        static void n_ClosedInAppFromFull_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_messageId)
        {
            global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
            string messageId = JNIEnv.GetString (native_messageId, JniHandleOwnership.DoNotTransfer);
            __this.ClosedInAppFromFull (conversationId, messageId);
        }
#pragma warning restore 0169

		/// <summary>
		/// Binds closedInAppFromFull, which takes two strings and returns void.
		/// </summary>
		[Register ("closedInAppFromFull", "(Ljava/lang/String;Ljava/lang/String;)V", "GetClosedInAppFromFull_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void ClosedInAppFromFull (string conversationId, string messageId)
        {
            const string __id = "closedInAppFromFull.(Ljava/lang/String;Ljava/lang/String;)V";
            var native_conversationId = JNIEnv.NewString (conversationId);
            var native_messageId = JNIEnv.NewString (messageId);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_conversationId);
                __args[1] = new JniArgumentValue (native_messageId);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_conversationId);
                JNIEnv.DeleteLocalRef (native_messageId);
            }
        }

        /// <summary>
        /// Cached delegate for a parameterless Java method, so the delegate type carries only the
        /// environment and this handles.
        /// </summary>
        static Delegate cb_closedMessengerBackButton;
#pragma warning disable 0169
        static Delegate GetClosedMessengerBackButtonHandler ()
        {
            if (cb_closedMessengerBackButton == null)
                cb_closedMessengerBackButton = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClosedMessengerBackButton);
            return cb_closedMessengerBackButton;
        }

        /// <summary>
        /// With no arguments to convert, the callback only resolves the managed wrapper and
        /// dispatches.
        /// </summary>
        static void n_ClosedMessengerBackButton (IntPtr jnienv, IntPtr native__this)
        {
            global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ClosedMessengerBackButton ();
        }
#pragma warning restore 0169

		/// <summary>
		/// Binds closedMessengerBackButton with signature ()V.
		/// </summary>
		[Register ("closedMessengerBackButton", "()V", "GetClosedMessengerBackButtonHandler")]
        public virtual unsafe void ClosedMessengerBackButton ()
        {
            const string __id = "closedMessengerBackButton.()V";
            // A null argument pointer is enough because the Java method takes no parameters and
            // nothing needs releasing.
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Cached delegate for closedMessengerCloseButton, shaped like the back-button one.
        /// </summary>
        static Delegate cb_closedMessengerCloseButton;
#pragma warning disable 0169
        static Delegate GetClosedMessengerCloseButtonHandler ()
        {
            if (cb_closedMessengerCloseButton == null)
                cb_closedMessengerCloseButton = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClosedMessengerCloseButton);
            return cb_closedMessengerCloseButton;
        }

        static void n_ClosedMessengerCloseButton (IntPtr jnienv, IntPtr native__this)
        {
            global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ClosedMessengerCloseButton ();
        }
#pragma warning restore 0169

		/// <summary>
		/// Binds closedMessengerCloseButton; it crosses to Java the same way as
		/// ClosedMessengerBackButton.
		/// </summary>
		[Register ("closedMessengerCloseButton", "()V", "GetClosedMessengerCloseButtonHandler")]
        public virtual unsafe void ClosedMessengerCloseButton ()
        {
            const string __id = "closedMessengerCloseButton.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Cached delegate for closedMessengerSheet: a conversation ID and a URL string.
        /// </summary>
        static Delegate cb_closedMessengerSheet_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetClosedMessengerSheet_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_closedMessengerSheet_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_closedMessengerSheet_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ClosedMessengerSheet_Ljava_lang_String_Ljava_lang_String_);
            return cb_closedMessengerSheet_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts the conversation ID and URL from borrowed references before dispatching.
        /// </summary>
        static void n_ClosedMessengerSheet_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_url)
        {
            global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
            string url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer);
            __this.ClosedMessengerSheet (conversationId, url);
        }
#pragma warning restore 0169

		/// <summary>
		/// Binds closedMessengerSheet. The URL is passed as a plain Java string, with no parsing or
		/// validation here.
		/// </summary>
		[Register ("closedMessengerSheet", "(Ljava/lang/String;Ljava/lang/String;)V", "GetClosedMessengerSheet_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void ClosedMessengerSheet (string conversationId, string url)
        {
            const string __id = "closedMessengerSheet.(Ljava/lang/String;Ljava/lang/String;)V";
            var native_conversationId = JNIEnv.NewString (conversationId);
            var native_url = JNIEnv.NewString (url);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_conversationId);
                __args[1] = new JniArgumentValue (native_url);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_conversationId);
                JNIEnv.DeleteLocalRef (native_url);
            }
        }

        /// <summary>
        /// Cached delegate for dismissInAppCommentSnippet: a conversation ID and a comment ID.
        /// </summary>
        static Delegate cb_dismissInAppCommentSnippet_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetDismissInAppCommentSnippet_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_dismissInAppCommentSnippet_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_dismissInAppCommentSnippet_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DismissInAppCommentSnippet_Ljava_lang_String_Ljava_lang_String_);
            return cb_dismissInAppCommentSnippet_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Same two-string pattern, with the second string read as commentId.
        /// </summary>
        static void n_DismissInAppCommentSnippet_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_commentId)
        {
            global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
            string commentId = JNIEnv.GetString (native_commentId, JniHandleOwnership.DoNotTransfer);
            __this.DismissInAppCommentSnippet (conversationId, commentId);
        }
#pragma warning restore 0169

		/// <summary>
		/// Binds dismissInAppCommentSnippet; both IDs cross as new local string references released
		/// in finally.
		/// </summary>
		[Register ("dismissInAppCommentSnippet", "(Ljava/lang/String;Ljava/lang/String;)V", "GetDismissInAppCommentSnippet_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void DismissInAppCommentSnippet (string conversationId, string commentId)
        {
            const string __id = "dismissInAppCommentSnippet.(Ljava/lang/String;Ljava/lang/String;)V";
            var native_conversationId = JNIEnv.NewString (conversationId);
            var native_commentId = JNIEnv.NewString (commentId);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_conversationId);
                __args[1] = new JniArgumentValue (native_commentId);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_conversationId);
                JNIEnv.DeleteLocalRef (native_commentId);
            }
        }

        /// <summary>
        /// Cached delegate for dismissInAppMessageSnippet, the message-ID counterpart of the
        /// comment snippet callback.
        /// </summary>
        static Delegate cb_dismissInAppMessageSnippet_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetDismissInAppMessageSnippet_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_dismissInAppMessageSnippet_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_dismissInAppMessageSnippet_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DismissInAppMessageSnippet_Ljava_lang_String_Ljava_lang_String_);
            return cb_dismissInAppMessageSnippet_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Rebuilds the conversation and message IDs and calls the virtual method.
        /// </summary>
        static void n_DismissInAppMessageSnippet_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_messageId)
        {
            global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
            string messageId = JNIEnv.GetString (native_messageId, JniHandleOwnership.DoNotTransfer);
            __this.DismissInAppMessageSnippet (conversationId, messageId);
        }
#pragma warning restore 0169

		/// <summary>
		/// Binds dismissInAppMessageSnippet; its argument handling matches
		/// DismissInAppCommentSnippet.
		/// </summary>
		[Register ("dismissInAppMessageSnippet", "(Ljava/lang/String;Ljava/lang/String;)V", "GetDismissInAppMessageSnippet_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void DismissInAppMessageSnippet (string conversationId, string messageId)
        {
            const string __id = "dismissInAppMessageSnippet.(Ljava/lang/String;Ljava/lang/String;)V";
            var native_conversationId = JNIEnv.NewString (conversationId);
            var native_messageId = JNIEnv.NewString (messageId);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_conversationId);
                __args[1] = new JniArgumentValue (native_messageId);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_conversationId);
                JNIEnv.DeleteLocalRef (native_messageId);
            }
        }

        /// <summary>
        /// Cached delegate for dismissedPushNotification; the Z in its signature is a Java boolean.
        /// </summary>
        static Delegate cb_dismissedPushNotification_Ljava_lang_String_Z;
#pragma warning disable 0169
        static Delegate GetDismissedPushNotification_Ljava_lang_String_ZHandler ()
        {
            if (cb_dismissedPushNotification_Ljava_lang_String_Z == null)
                cb_dismissedPushNotification_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_DismissedPushNotification_Ljava_lang_String_Z);
            return cb_dismissedPushNotification_Ljava_lang_String_Z;
        }

        /// <summary>
        /// isPushOnly arrives as a value, so only the conversation ID needs converting.
        /// </summary>
        static void n_DismissedPushNotification_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, bool isPushOnly)
        {
            global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
            __this.DismissedPushNotification (conversationId, isPushOnly);
        }
#pragma warning restore 0169

		/// <summary>
		/// Binds dismissedPushNotification with (String, boolean) returning void.
		/// </summary>
		[Register ("dismissedPushNotification", "(Ljava/lang/String;Z)V", "GetDismissedPushNotification_Ljava_lang_String_ZHandler")]
        public virtual unsafe void DismissedPushNotification (string conversationId, bool isPushOnly)
        {
            const string __id = "dismissedPushNotification.(Ljava/lang/String;Z)V";
            var native_conversationId = JNIEnv.NewString (conversationId);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_conversationId);
                // The bool is stored by value in the argument slot and has no reference to delete.
                __args[1] = new JniArgumentValue (isPushOnly);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_conversationId);
            }
        }

        /// <summary>
        /// Cached delegate for educateWebviewMetric: three strings and a java.util.Map of metadata.
        /// </summary>
        static Delegate cb_educateWebviewMetric_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
        static Delegate GetEducateWebviewMetric_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
        {
            if (cb_educateWebviewMetric_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
                cb_educateWebviewMetric_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_EducateWebviewMetric_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
            return cb_educateWebviewMetric_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
        }

        static void n_EducateWebviewMetric_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_action, IntPtr native__object, IntPtr native_place, IntPtr native_eventMetaData)
        {
            global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string action = JNIEnv.GetString (native_action, JniHandleOwnership.DoNotTransfer);
            string @object = JNIEnv.GetString (native__object, JniHandleOwnership.DoNotTransfer);
            string place = JNIEnv.GetString (native_place, JniHandleOwnership.DoNotTransfer);
            // Turns the borrowed Map reference into an IDictionary through JavaDictionary.
            // DoNotTransfer leaves that reference owned by the JNI call.
            global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> eventMetaData = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_eventMetaData, JniHandleOwnership.DoNotTransfer);
            __this.EducateWebviewMetric (action, @object, place, eventMetaData);
        }
#pragma warning restore 0169

		/// <summary>
		/// Binds educateWebviewMetric, taking action, object and place strings plus a string-keyed
		/// metadata map.
		/// </summary>
		[Register ("educateWebviewMetric", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)V", "GetEducateWebviewMetric_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
        public virtual unsafe void EducateWebviewMetric (string action, string @object, string place, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> eventMetaData)
        {
            const string __id = "educateWebviewMetric.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)V";
            var native_action = JNIEnv.NewString (action);
            var native__object = JNIEnv.NewString (@object);
            var native_place = JNIEnv.NewString (place);
            // ToLocalJniHandle yields a local reference to a Java map for the dictionary. This
            // method owns that reference like the three strings and releases it in the same
            // finally block.
            var native_eventMetaData = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (eventMetaData);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args[0] = new JniArgumentValue (native_action);
                __args[1] = new JniArgumentValue (native__object);
                __args[2] = new JniArgumentValue (native_place);
                __args[3] = new JniArgumentValue (native_eventMetaData);
                // Arguments go in the Java parameter order action, object, place, metadata;
                // swapping slots would pass the strings to the wrong Java parameters.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_action);
                JNIEnv.DeleteLocalRef (native__object);
                JNIEnv.DeleteLocalRef (native_place);
                // The map reference is released last, together with the strings, whether or not
                // the Java call threw.
                JNIEnv.DeleteLocalRef (native_eventMetaData);
            }
        }
    }
}
