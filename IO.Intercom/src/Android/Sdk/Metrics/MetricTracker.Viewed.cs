/*
 * Connects managed code with the Java MetricTracker class for its event-reporting methods, and
 * exposes its nested Action type with constants and an invoker. Each Java method has a public
 * virtual wrapper and a static n_ callback. The wrapper converts managed arguments to JNI values
 * and calls Java through the shared _members table. The callback is handed to the runtime by a
 * Get...Handler method and turns JNI handles back into managed values so a managed override runs.
 * Strings sent out are local references freed in finally blocks. Incoming handles are only
 * borrowed. IActionInvoker holds a global reference to its object's class and caches method IDs
 * lazily.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Metrics {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']"
	public partial class MetricTracker : global::Java.Lang.Object {

#pragma warning disable 0169
		/// <summary>
		/// Entry point for a Java call to sentInNewConversation. The five JNI values arrive in
		/// descriptor order: boolean, boolean, String, String, boolean. Booleans are already
		/// marshalled to bool. The two string handles are read as managed strings. The call then
		/// goes to the managed virtual, so an override in a managed subclass is what actually runs.
		/// </summary>
		static void n_SentInNewConversation_ZZLjava_lang_String_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, bool isAttachment, bool isGif, IntPtr native_partId, IntPtr native_conversationId, bool withinOfficeHours)
		{
			// DoNotTransfer is used for this handle and both string handles below because the Java
			// caller still owns those references, so the managed side must not release them.
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string partId = JNIEnv.GetString (native_partId, JniHandleOwnership.DoNotTransfer);
			string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			__this.SentInNewConversation (isAttachment, isGif, partId, conversationId, withinOfficeHours);
		}
#pragma warning restore 0169

		/// <summary>
		/// The JNI descriptor reads as two booleans (ZZ), two java.lang.String objects, one boolean
		/// (Z) and a void return (V). The third value names the static method that supplies the
		/// callback delegate.
		/// </summary>
		[Register ("sentInNewConversation", "(ZZLjava/lang/String;Ljava/lang/String;Z)V", "GetSentInNewConversation_ZZLjava_lang_String_Ljava_lang_String_ZHandler")]
		public virtual unsafe void SentInNewConversation (bool isAttachment, bool isGif, string partId, string conversationId, bool withinOfficeHours)
		{
			// Both local references are made before the try block. The finally block deletes them
			// even if the Java method throws, so two strings always mean two deletions.
			IntPtr native_partId = JNIEnv.NewString (partId);
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			try {
				// The five slots match the five parameters of the descriptor. Their order must
				// follow it exactly, or Java would read a string handle where it expects a
				// boolean.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (isAttachment);
				__args [1] = new JniArgumentValue (isGif);
				__args [2] = new JniArgumentValue (native_partId);
				__args [3] = new JniArgumentValue (native_conversationId);
				__args [4] = new JniArgumentValue (withinOfficeHours);
				// The lookup key is the Java method name, a dot, then the descriptor. It must
				// match the Register attribute character for character to resolve the same method.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("sentInNewConversation.(ZZLjava/lang/String;Ljava/lang/String;Z)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_partId);
				JNIEnv.DeleteLocalRef (native_conversationId);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate only on the first call and stores it in the static field. Later
		/// calls return that same instance, and the static field keeps the delegate reachable while
		/// native code may call it.
		/// </summary>
		static Delegate GetSentReaction_Ljava_lang_String_Ljava_lang_String_ILio_intercom_android_sdk_metrics_MetricTracker_ReactionLocation_Handler ()
		{
			if (cb_sentReaction_Ljava_lang_String_Ljava_lang_String_ILio_intercom_android_sdk_metrics_MetricTracker_ReactionLocation_ == null)
				cb_sentReaction_Ljava_lang_String_Ljava_lang_String_ILio_intercom_android_sdk_metrics_MetricTracker_ReactionLocation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, IntPtr>) n_SentReaction_Ljava_lang_String_Ljava_lang_String_ILio_intercom_android_sdk_metrics_MetricTracker_ReactionLocation_);
			return cb_sentReaction_Ljava_lang_String_Ljava_lang_String_ILio_intercom_android_sdk_metrics_MetricTracker_ReactionLocation_;
		}

		/// <summary>
		/// Entry point for a Java call to sentReaction. The int index passes through unchanged. The
		/// two strings and the ReactionLocation object are converted from borrowed handles before
		/// the managed virtual is called.
		/// </summary>
		static void n_SentReaction_Ljava_lang_String_Ljava_lang_String_ILio_intercom_android_sdk_metrics_MetricTracker_ReactionLocation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_messageId, int reactionIndex, IntPtr native_reactionLocation)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			string messageId = JNIEnv.GetString (native_messageId, JniHandleOwnership.DoNotTransfer);
			// The enum-like ReactionLocation argument is mapped to its managed peer. A null Java
			// reference arrives as a zero handle and yields null.
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker.ReactionLocation reactionLocation = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker.ReactionLocation> (native_reactionLocation, JniHandleOwnership.DoNotTransfer);
			__this.SentReaction (conversationId, messageId, reactionIndex, reactionLocation);
		}
#pragma warning restore 0169

		[Register ("sentReaction", "(Ljava/lang/String;Ljava/lang/String;ILio/intercom/android/sdk/metrics/MetricTracker$ReactionLocation;)V", "GetSentReaction_Ljava_lang_String_Ljava_lang_String_ILio_intercom_android_sdk_metrics_MetricTracker_ReactionLocation_Handler")]
		public virtual unsafe void SentReaction (string conversationId, string messageId, int reactionIndex, global::IO.Intercom.Android.Sdk.Metrics.MetricTracker.ReactionLocation reactionLocation)
		{
			// Only the two strings need new local references. The ReactionLocation argument reuses
			// its existing handle, so it is not deleted in finally.
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			IntPtr native_messageId = JNIEnv.NewString (messageId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_messageId);
				__args [2] = new JniArgumentValue (reactionIndex);
				// A null reactionLocation is sent as a zero handle, which Java receives as null.
				// Otherwise the peer's own Handle is passed without creating a new reference.
				__args [3] = new JniArgumentValue (reactionLocation == null ? IntPtr.Zero : reactionLocation.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("sentReaction.(Ljava/lang/String;Ljava/lang/String;ILio/intercom/android/sdk/metrics/MetricTracker$ReactionLocation;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_messageId);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Same lazy, cached delegate creation as the other handlers, here for the one-string
		/// startConversation method.
		/// </summary>
		static Delegate GetStartConversation_Ljava_lang_String_Handler ()
		{
			if (cb_startConversation_Ljava_lang_String_ == null)
				cb_startConversation_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StartConversation_Ljava_lang_String_);
			return cb_startConversation_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the single borrowed conversation handle to a managed string and forwards it to
		/// the managed virtual, so a subclass override sees the call.
		/// </summary>
		static void n_StartConversation_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			__this.StartConversation (conversationId);
		}
#pragma warning restore 0169

		[Register ("startConversation", "(Ljava/lang/String;)V", "GetStartConversation_Ljava_lang_String_Handler")]
		public virtual unsafe void StartConversation (string conversationId)
		{
			// For a single argument, exactly one local reference is created and one is deleted.
			// The finally block guarantees the deletion even when the Java call throws.
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_conversationId);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("startConversation.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_conversationId);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Supplies the callback delegate for viewedArticle, created once and cached in the static
		/// field.
		/// </summary>
		static Delegate GetViewedArticle_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_viewedArticle_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_viewedArticle_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ViewedArticle_Ljava_lang_String_Ljava_lang_String_);
			return cb_viewedArticle_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Both parameters are Java Strings, passed in descriptor order as conversation id then
		/// message id, and borrowed rather than owned.
		/// </summary>
		static void n_ViewedArticle_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_messageId)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			string messageId = JNIEnv.GetString (native_messageId, JniHandleOwnership.DoNotTransfer);
			__this.ViewedArticle (conversationId, messageId);
		}
#pragma warning restore 0169

		[Register ("viewedArticle", "(Ljava/lang/String;Ljava/lang/String;)V", "GetViewedArticle_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void ViewedArticle (string conversationId, string messageId)
		{
			// Two local references are created here, and each is freed in the finally block in the
			// same order.
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			IntPtr native_messageId = JNIEnv.NewString (messageId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_messageId);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("viewedArticle.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_messageId);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Supplies the callback delegate for viewedHelpCenter, created once and then reused.
		/// </summary>
		static Delegate GetViewedHelpCenter_Ljava_lang_String_Handler ()
		{
			if (cb_viewedHelpCenter_Ljava_lang_String_ == null)
				cb_viewedHelpCenter_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ViewedHelpCenter_Ljava_lang_String_);
			return cb_viewedHelpCenter_Ljava_lang_String_;
		}

		static void n_ViewedHelpCenter_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			__this.ViewedHelpCenter (conversationId);
		}
#pragma warning restore 0169

		[Register ("viewedHelpCenter", "(Ljava/lang/String;)V", "GetViewedHelpCenter_Ljava_lang_String_Handler")]
		public virtual unsafe void ViewedHelpCenter (string conversationId)
		{
			// The one-argument pattern: make a local reference, call Java, then delete the
			// reference in finally.
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_conversationId);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("viewedHelpCenter.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_conversationId);
			}
		}

#pragma warning disable 0169
		static Delegate GetViewedInApp_Ljava_lang_String_Ljava_lang_String_IHandler ()
		{
			if (cb_viewedInApp_Ljava_lang_String_Ljava_lang_String_I == null)
				cb_viewedInApp_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_ViewedInApp_Ljava_lang_String_Ljava_lang_String_I);
			return cb_viewedInApp_Ljava_lang_String_Ljava_lang_String_I;
		}

		/// <summary>
		/// The context int is forwarded exactly as Java sent it. No mapping to named values happens
		/// here.
		/// </summary>
		static void n_ViewedInApp_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_messageId, int context)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			string messageId = JNIEnv.GetString (native_messageId, JniHandleOwnership.DoNotTransfer);
			__this.ViewedInApp (conversationId, messageId, context);
		}
#pragma warning restore 0169

		/// <summary>
		/// IntDefAttribute only records the field names BANNER and INBOX of the named type. Nothing
		/// at the C# level restricts the int, so any value is passed to Java unchanged.
		/// </summary>
		[Register ("viewedInApp", "(Ljava/lang/String;Ljava/lang/String;I)V", "GetViewedInApp_Ljava_lang_String_Ljava_lang_String_IHandler")]
		public virtual unsafe void ViewedInApp (string conversationId, string messageId, [global::Android.Runtime.IntDefAttribute (Type="BehindComposerIntDef", Fields=new string[]{ "BANNER", "INBOX" })] int context)
		{
			// The two strings get local references, and the int context goes into its slot
			// directly with no reference to free.
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			IntPtr native_messageId = JNIEnv.NewString (messageId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_messageId);
				__args [2] = new JniArgumentValue (context);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("viewedInApp.(Ljava/lang/String;Ljava/lang/String;I)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_messageId);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate takes three handle parameters after the environment and instance pointers,
		/// one for each String in the descriptor.
		/// </summary>
		static Delegate GetViewedInAppFromMessenger_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_viewedInAppFromMessenger_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_viewedInAppFromMessenger_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ViewedInAppFromMessenger_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_viewedInAppFromMessenger_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Each of the three string handles is read with DoNotTransfer, so the Java caller keeps
		/// ownership of all of them.
		/// </summary>
		static void n_ViewedInAppFromMessenger_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_messageId, IntPtr native_messageStyle)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			string messageId = JNIEnv.GetString (native_messageId, JniHandleOwnership.DoNotTransfer);
			string messageStyle = JNIEnv.GetString (native_messageStyle, JniHandleOwnership.DoNotTransfer);
			__this.ViewedInAppFromMessenger (conversationId, messageId, messageStyle);
		}
#pragma warning restore 0169

		[Register ("viewedInAppFromMessenger", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetViewedInAppFromMessenger_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void ViewedInAppFromMessenger (string conversationId, string messageId, string messageStyle)
		{
			// Three local references are created and all three are deleted in finally. A new
			// string argument would need its own matching deletion.
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			IntPtr native_messageId = JNIEnv.NewString (messageId);
			IntPtr native_messageStyle = JNIEnv.NewString (messageStyle);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_messageId);
				__args [2] = new JniArgumentValue (native_messageStyle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("viewedInAppFromMessenger.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_messageId);
				JNIEnv.DeleteLocalRef (native_messageStyle);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Supplies the callback delegate for viewedMessengerSheet, created on first request and
		/// then cached.
		/// </summary>
		static Delegate GetViewedMessengerSheet_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_viewedMessengerSheet_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_viewedMessengerSheet_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ViewedMessengerSheet_Ljava_lang_String_Ljava_lang_String_);
			return cb_viewedMessengerSheet_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_ViewedMessengerSheet_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_url)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			// The url arrives as a plain Java String and is forwarded as a managed string with no
			// parsing.
			string url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer);
			__this.ViewedMessengerSheet (conversationId, url);
		}
#pragma warning restore 0169

		[Register ("viewedMessengerSheet", "(Ljava/lang/String;Ljava/lang/String;)V", "GetViewedMessengerSheet_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void ViewedMessengerSheet (string conversationId, string url)
		{
			// The second argument is the url string. It is handled exactly like the id strings,
			// with a local reference freed after the call.
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_url);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("viewedMessengerSheet.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_url);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Supplies the callback delegate for viewedPushNotification, created once and cached.
		/// </summary>
		static Delegate GetViewedPushNotification_Ljava_lang_String_Handler ()
		{
			if (cb_viewedPushNotification_Ljava_lang_String_ == null)
				cb_viewedPushNotification_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ViewedPushNotification_Ljava_lang_String_);
			return cb_viewedPushNotification_Ljava_lang_String_;
		}

		static void n_ViewedPushNotification_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			__this.ViewedPushNotification (conversationId);
		}
#pragma warning restore 0169

		[Register ("viewedPushNotification", "(Ljava/lang/String;)V", "GetViewedPushNotification_Ljava_lang_String_Handler")]
		public virtual unsafe void ViewedPushNotification (string conversationId)
		{
			// Follows the same single-string pattern as startConversation and viewedHelpCenter.
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_conversationId);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("viewedPushNotification.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_conversationId);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// In the delegate signature the two bools come before the two handles. This mirrors ZZ
		/// followed by two Strings in the descriptor.
		/// </summary>
		static Delegate GetViewedReply_ZZLjava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_viewedReply_ZZLjava_lang_String_Ljava_lang_String_ == null)
				cb_viewedReply_ZZLjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, bool, IntPtr, IntPtr>) n_ViewedReply_ZZLjava_lang_String_Ljava_lang_String_);
			return cb_viewedReply_ZZLjava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// The bools arrive already marshalled, and only the part and conversation ids need
		/// conversion from borrowed handles.
		/// </summary>
		static void n_ViewedReply_ZZLjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, bool isAttachment, bool hasArticle, IntPtr native_partId, IntPtr native_conversationId)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string partId = JNIEnv.GetString (native_partId, JniHandleOwnership.DoNotTransfer);
			string conversationId = JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			__this.ViewedReply (isAttachment, hasArticle, partId, conversationId);
		}
#pragma warning restore 0169

		[Register ("viewedReply", "(ZZLjava/lang/String;Ljava/lang/String;)V", "GetViewedReply_ZZLjava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void ViewedReply (bool isAttachment, bool hasArticle, string partId, string conversationId)
		{
			IntPtr native_partId = JNIEnv.NewString (partId);
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			try {
				// Four slots are allocated: the two booleans first, then the part id and the
				// conversation id. This is the same order as the descriptor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (isAttachment);
				__args [1] = new JniArgumentValue (hasArticle);
				__args [2] = new JniArgumentValue (native_partId);
				__args [3] = new JniArgumentValue (native_conversationId);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("viewedReply.(ZZLjava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_partId);
				JNIEnv.DeleteLocalRef (native_conversationId);
			}
		}

		/// <summary>
		/// One table shared by every wrapper in this class. It binds the Java class name to the
		/// managed type and resolves each "name.descriptor" key used by the InvokeVirtualVoidMethod
		/// calls.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/metrics/MetricTracker", typeof (MetricTracker));

		/// <summary>
		/// Holds the Action constants only. DoNotGenerateAcw tells the build not to produce a Java
		/// wrapper class for this type, since it maps onto the existing Java Action type.
		/// </summary>
		[Register ("io/intercom/android/sdk/metrics/MetricTracker$Action", DoNotGenerateAcw=true)]
		public abstract class Action : global::Java.Lang.Object {
			// The following are fields from: io.intercom.android.sdk.metrics.MetricTracker.Action

			[Register ("CLICKED")]
			public const string Clicked = (string) "clicked";

			/// <summary>
			/// Each constant is a compile-time string. Register ties it to the Java field of the
			/// given name, and every value is the lower-case form of that name.
			/// </summary>
			[Register ("CLOSED")]
			public const string Closed = (string) "closed";

			[Register ("DISMISSED")]
			public const string Dismissed = (string) "dismissed";

			[Register ("OPENED")]
			public const string Opened = (string) "opened";

			[Register ("RECEIVED")]
			public const string Received = (string) "received";

			[Register ("SEARCHED")]
			public const string Searched = (string) "searched";

			[Register ("SENT")]
			public const string Sent = (string) "sent";

			[Register ("TYPED")]
			public const string Typed = (string) "typed";

			[Register ("VIEWED")]
			public const string Viewed = (string) "viewed";

			/// <summary>
			/// With an internal constructor, code outside this assembly can neither derive from nor
			/// create an Action. This leaves it a holder for constants.
			/// </summary>
			internal Action ()
			{
			}
		}

		/// <summary>
		/// Registered under the same Java name as Action and inherits all its constants. A private
		/// constructor means it can never be instantiated or subclassed.
		/// </summary>
		[Register ("io/intercom/android/sdk/metrics/MetricTracker$Action", DoNotGenerateAcw=true)]
		[global::System.Obsolete ("Use the 'Action' type. This type will be removed in a future release.")]
		public abstract class ActionConsts : global::IO.Intercom.Android.Sdk.Metrics.MetricTracker.Action {

			private ActionConsts ()
			{
			}
		}

		[global::Android.Runtime.Register ("io/intercom/android/sdk/metrics/MetricTracker$Action", DoNotGenerateAcw=true)]
		internal partial class IActionInvoker : global::Java.Lang.Object, global::IO.Intercom.Android.Sdk.Metrics.MetricTracker.IAction, global::Java.Lang.Annotation.IAnnotation {
			/// <summary>
			/// Global reference to the runtime class of the wrapped Java object. It is set in the
			/// constructor, used for method ID lookups and ThresholdClass, and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// A separate table from the outer _members, keyed to the Action Java type and this
			/// invoker's managed type.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/metrics/MetricTracker$Action", typeof (IActionInvoker));

			/// <summary>
			/// Looked up through the invoker's own _members table, so the class used by Validate is
			/// the Action type.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the wrapped object's actual class from class_ref, not the Action class held
			/// in _members.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Returns the managed wrapper for the handle as IAction. The transfer value decides
			/// whether the wrapper takes over the reference.
			/// </summary>
			public static global::IO.Intercom.Android.Sdk.Metrics.MetricTracker.IAction GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker.IAction> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base constructor call, before any invoker state exists. A handle of
			/// another Java type throws InvalidCastException naming the object's real Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "io.intercom.android.sdk.metrics.MetricTracker.Action"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference only if one is held, then zeroes it so a second
			/// Dispose skips the deletion. Base disposal follows.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// A handle of the wrong type is rejected by Validate before base construction
			/// completes, so class_ref is only set for objects that pass the check.
			/// </summary>
			public IActionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that would become invalid once the
				// current JNI frame ends. It is promoted to a global reference, and the local one
				// is deleted at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate for Java calls to annotationType, filled on first request by the
			/// handler below.
			/// </summary>
			static Delegate cb_annotationType;
#pragma warning disable 0169
			static Delegate GetAnnotationTypeHandler ()
			{
				if (cb_annotationType == null)
					cb_annotationType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AnnotationType);
				return cb_annotationType;
			}

			/// <summary>
			/// ToLocalJniHandle produces a new local reference to the Class. That reference is what
			/// Java receives as the return value.
			/// </summary>
			static IntPtr n_AnnotationType (IntPtr jnienv, IntPtr native__this)
			{
				global::IO.Intercom.Android.Sdk.Metrics.MetricTracker.IAction __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker.IAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.AnnotationType ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance cache of the method ID. Zero means it has not yet been looked up.
			/// </summary>
			IntPtr id_annotationType;
			public unsafe global::Java.Lang.Class AnnotationType ()
			{
				// The ID is resolved against class_ref, the object's runtime class, so it is
				// looked up once per invoker and then reused.
				if (id_annotationType == IntPtr.Zero)
					id_annotationType = JNIEnv.GetMethodID (class_ref, "annotationType", "()Ljava/lang/Class;");
				// The returned Class handle is a fresh local reference. TransferLocalRef gives it
				// to the managed wrapper, so it is not leaked here.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_annotationType), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_equals_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetEquals_Ljava_lang_Object_Handler ()
			{
				if (cb_equals_Ljava_lang_Object_ == null)
					cb_equals_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Equals_Ljava_lang_Object_);
				return cb_equals_Ljava_lang_Object_;
			}

			/// <summary>
			/// Entry point for Java equals calls. Both this and the argument are borrowed handles,
			/// and the bool result goes back to Java directly.
			/// </summary>
			static bool n_Equals_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_obj)
			{
				global::IO.Intercom.Android.Sdk.Metrics.MetricTracker.IAction __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker.IAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object obj = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_obj, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.Equals (obj);
				return __ret;
			}
#pragma warning restore 0169

			IntPtr id_equals_Ljava_lang_Object_;
			/// <summary>
			/// Unlike the outer wrappers, this method calls Java through JNIEnv with a cached
			/// method ID and JValue arguments rather than the _members table.
			/// </summary>
			public unsafe bool Equals (global::Java.Lang.Object obj)
			{
				if (id_equals_Ljava_lang_Object_ == IntPtr.Zero)
					id_equals_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/lang/Object;)Z");
				JValue* __args = stackalloc JValue [1];
				// The JValue carries the argument's JNI handle for the single Object parameter of
				// the (Ljava/lang/Object;)Z descriptor.
				__args [0] = new JValue (obj);
				bool __result = JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_equals_Ljava_lang_Object_, __args);
				return __result;
			}

			static Delegate cb_hashCode;
#pragma warning disable 0169
			static Delegate GetGetHashCodeHandler ()
			{
				if (cb_hashCode == null)
					cb_hashCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetHashCode);
				return cb_hashCode;
			}

			/// <summary>
			/// Entry point for Java hashCode calls. It returns the managed result as the Java int.
			/// </summary>
			static int n_GetHashCode (IntPtr jnienv, IntPtr native__this)
			{
				global::IO.Intercom.Android.Sdk.Metrics.MetricTracker.IAction __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker.IAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.GetHashCode ();
			}
#pragma warning restore 0169

			IntPtr id_hashCode;
			public unsafe int GetHashCode ()
			{
				// The method ID is looked up only once per invoker, then reused for every call to
				// the Java hashCode.
				if (id_hashCode == IntPtr.Zero)
					id_hashCode = JNIEnv.GetMethodID (class_ref, "hashCode", "()I");
				return JNIEnv.CallIntMethod  (((global::Java.Lang.Object) this).Handle, id_hashCode);
			}

			static Delegate cb_toString;
#pragma warning disable 0169
			static Delegate GetToStringHandler ()
			{
				if (cb_toString == null)
					cb_toString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToString);
				return cb_toString;
			}

			static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
			{
				global::IO.Intercom.Android.Sdk.Metrics.MetricTracker.IAction __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker.IAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// NewString creates a local reference that is returned to Java as the result, so
				// it is not deleted here.
				return JNIEnv.NewString (__this.ToString ());
			}
#pragma warning restore 0169

			IntPtr id_toString;
			public override unsafe string ToString ()
			{
				if (id_toString == IntPtr.Zero)
					id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
				// The Java string comes back as a local reference. With TransferLocalRef,
				// GetString releases it after copying the text into the managed string.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_toString), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
