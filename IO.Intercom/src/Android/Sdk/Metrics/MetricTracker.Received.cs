/*
 * Lets C# code call a set of Java event-recording methods on a Java MetricTracker object, and lets
 * Java calls to those methods reach C# overrides. Each Java method has three parts here. A public
 * virtual method turns its C# arguments into JNI values, calls the Java method and frees the Java
 * strings it made. A static connector builds a delegate once and caches it, and a static callback
 * behind that delegate maps raw JNI handles back to C# values and calls the virtual method. The
 * Register attribute ties each public method to its Java name, its JNI signature and its connector
 * name, so those three strings must change together.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Metrics {

	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']"
	public partial class MetricTracker : global::Java.Lang.Object {
		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='profileClickedOpen' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='io.intercom.android.sdk.profile.ProfilePresenter.ProfileType']]"
		[Register ("profileClickedOpen", "(Ljava/lang/String;Lio/intercom/android/sdk/profile/ProfilePresenter$ProfileType;)V", "GetProfileClickedOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_Handler")]
		public virtual unsafe void ProfileClickedOpen (string? conversationId, global::IO.Intercom.Android.Sdk.Profile.ProfilePresenter.ProfileType? profileType)
		{
			// Creates a Java string with a JNI local reference from the C# value. This method owns
			// that handle and must release it in the finally block, because JNI local-reference
			// slots are limited and a long-running thread that leaks them can run out.
			global::System.IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			try {
				// The argument block lives on the stack only for the duration of this call, so it
				// needs no heap allocation. Its length, 2, must equal the parameter count in the
				// JNI signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_conversationId);
				// A null profile type becomes a null Java reference (IntPtr.Zero). Otherwise the
				// handle of the existing Java object is passed, so no new reference is created and
				// nothing for this slot is deleted in the finally block.
				__args [1] = new JniArgumentValue (profileType == null ? IntPtr.Zero : ((global::Java.Lang.Object) profileType).Handle);
				// The key is the Java method name, a dot, then its JNI signature.
				// (Ljava/lang/String;Lio/…/ProfilePresenter$ProfileType;)V reads as a String and
				// the nested ProfileType class taking arguments, returning void. The virtual call
				// lets a Java-side override run.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("profileClickedOpen.(Ljava/lang/String;Lio/intercom/android/sdk/profile/ProfilePresenter$ProfileType;)V", this, __args);
			} finally {
				// Runs even when the Java call throws, so the string's local reference is always
				// released. The profile type's handle is not deleted here because this method did
				// not create it.
				JNIEnv.DeleteLocalRef (native_conversationId);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The runtime calls this connector by the name given in the Register attribute to get the
		/// delegate it binds to the Java method, so nothing in C# calls it directly. The delegate
		/// is built on the first call and kept in the static field, and later calls return the same
		/// instance.
		/// </summary>
		static Delegate GetProfileClickedOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_Handler ()
		{
			// Action<IntPtr, IntPtr, IntPtr, IntPtr> stands for the JNIEnv pointer, the Java this
			// reference and one handle for each of the two object parameters.
			// JNINativeWrapper.CreateDelegate wraps the callback so that a C# exception thrown
			// inside it is dealt with at the native boundary.
			if (cb_profileClickedOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_ == null)
				cb_profileClickedOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ProfileClickedOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_);
			return cb_profileClickedOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_;
		}

		/// <summary>
		/// Runs when Java invokes profileClickedOpen on an object backed by a C# type. It turns
		/// each raw handle back into a C# value and forwards the call to the virtual method, so a
		/// C# override receives the call.
		/// </summary>
		static void n_ProfileClickedOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_profileType)
		{
			// DoNotTransfer leaves ownership of the handle with the JNI caller, so the C# side
			// must not delete it. The trailing ! only silences the nullable warning and adds no
			// runtime check.
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker? __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string's contents into a new C# string; a null Java reference yields
			// a null C# string.
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Looks up or creates the C# wrapper for the Java ProfileType object without taking
			// ownership of the reference.
			global::IO.Intercom.Android.Sdk.Profile.ProfilePresenter.ProfileType? profileType = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Profile.ProfilePresenter.ProfileType> (native_profileType, JniHandleOwnership.DoNotTransfer);
			// The ! marks only suppress compiler warnings, so a null coming from Java reaches the
			// override as null.
			__this.ProfileClickedOpen (conversationId!, profileType!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='profileScrolledOpen' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='io.intercom.android.sdk.profile.ProfilePresenter.ProfileType']]"
		[Register ("profileScrolledOpen", "(Ljava/lang/String;Lio/intercom/android/sdk/profile/ProfilePresenter$ProfileType;)V", "GetProfileScrolledOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_Handler")]
		public virtual unsafe void ProfileScrolledOpen (string? conversationId, global::IO.Intercom.Android.Sdk.Profile.ProfilePresenter.ProfileType? profileType)
		{
			// The ownership rule matches ProfileClickedOpen: this local reference is created here
			// and freed only in the finally block.
			global::System.IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_conversationId);
				// Uses the same null-to-IntPtr.Zero mapping as ProfileClickedOpen. Slot 0 must
				// hold the string and slot 1 the profile type, in signature order.
				__args [1] = new JniArgumentValue (profileType == null ? IntPtr.Zero : ((global::Java.Lang.Object) profileType).Handle);
				// Apart from the Java method name, the key is identical to ProfileClickedOpen's,
				// with the same signature and argument layout.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("profileScrolledOpen.(Ljava/lang/String;Lio/intercom/android/sdk/profile/ProfilePresenter$ProfileType;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_conversationId);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this connector only through the name string in the Register attribute.
		/// Renaming the method therefore also requires editing that string.
		/// </summary>
		static Delegate GetProfileScrolledOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_Handler ()
		{
			if (cb_profileScrolledOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_ == null)
				cb_profileScrolledOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ProfileScrolledOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_);
			return cb_profileScrolledOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_;
		}

		/// <summary>
		/// Callback for Java calls to profileScrolledOpen. Its four parameters line up one-to-one
		/// with the Action type in the connector above.
		/// </summary>
		static void n_ProfileScrolledOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_profileType)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker? __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::IO.Intercom.Android.Sdk.Profile.ProfilePresenter.ProfileType? profileType = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Profile.ProfilePresenter.ProfileType> (native_profileType, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so an override in a C# subclass runs.
			__this.ProfileScrolledOpen (conversationId!, profileType!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='receivedMessageFromFullWhenClosed' and count(parameter)=5 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String']]"
		[Register ("receivedMessageFromFullWhenClosed", "(ZZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetReceivedMessageFromFullWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void ReceivedMessageFromFullWhenClosed (bool isAttachment, bool hasArticle, string? conversationId, string? messageId, string? messageStyle)
		{
			// Creates one Java string per string parameter, and all three are released in the
			// finally block. The two booleans need no reference and go into the argument block by
			// value.
			global::System.IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			global::System.IntPtr native_messageId = JNIEnv.NewString (messageId);
			global::System.IntPtr native_messageStyle = JNIEnv.NewString (messageStyle);
			try {
				// Five slots match (ZZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V:
				// two booleans, then three strings.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				// Slots must follow the Java parameter order: isAttachment, hasArticle,
				// conversationId, messageId, messageStyle. Swapping two string slots would still
				// call the method, but with the values under the wrong parameters.
				__args [0] = new JniArgumentValue (isAttachment);
				__args [1] = new JniArgumentValue (hasArticle);
				__args [2] = new JniArgumentValue (native_conversationId);
				__args [3] = new JniArgumentValue (native_messageId);
				__args [4] = new JniArgumentValue (native_messageStyle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("receivedMessageFromFullWhenClosed.(ZZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Each reference created above is deleted exactly once.
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_messageId);
				JNIEnv.DeleteLocalRef (native_messageStyle);
			}
		}

#pragma warning disable 0169
		static Delegate GetReceivedMessageFromFullWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// The delegate type uses bool for each Java boolean, so the two flags arrive as plain
			// C# values that need no handle conversion.
			if (cb_receivedMessageFromFullWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_receivedMessageFromFullWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, bool, IntPtr, IntPtr, IntPtr>) n_ReceivedMessageFromFullWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_receivedMessageFromFullWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// JNI passes the booleans by value and each string as a handle, so only the three handles
		/// are converted before the call is forwarded.
		/// </summary>
		static void n_ReceivedMessageFromFullWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, bool isAttachment, bool hasArticle, IntPtr native_conversationId, IntPtr native_messageId, IntPtr native_messageStyle)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker? __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Reads each string handle without taking ownership; a null handle becomes a null
			// string.
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string? messageId = global::Android.Runtime.JNIEnv.GetString (native_messageId, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string? messageStyle = global::Android.Runtime.JNIEnv.GetString (native_messageStyle, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the arguments in the order they were received, which is also the Java
			// parameter order.
			__this.ReceivedMessageFromFullWhenClosed (isAttachment, hasArticle, conversationId!, messageId!, messageStyle!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='receivedMessageFromSnippetWhenClosed' and count(parameter)=5 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String']]"
		[Register ("receivedMessageFromSnippetWhenClosed", "(ZZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetReceivedMessageFromSnippetWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void ReceivedMessageFromSnippetWhenClosed (bool isAttachment, bool hasArticle, string? conversationId, string? messageId, string? messageStyle)
		{
			// The argument layout and cleanup match ReceivedMessageFromFullWhenClosed; only the
			// Java method name in the call key and in Register differs.
			global::System.IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			global::System.IntPtr native_messageId = JNIEnv.NewString (messageId);
			global::System.IntPtr native_messageStyle = JNIEnv.NewString (messageStyle);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (isAttachment);
				__args [1] = new JniArgumentValue (hasArticle);
				__args [2] = new JniArgumentValue (native_conversationId);
				__args [3] = new JniArgumentValue (native_messageId);
				__args [4] = new JniArgumentValue (native_messageStyle);
				// The key must name receivedMessageFromSnippetWhenClosed. Because the full-message
				// method has the identical signature, a wrong name here would still run and reach
				// the other method.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("receivedMessageFromSnippetWhenClosed.(ZZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_messageId);
				JNIEnv.DeleteLocalRef (native_messageStyle);
			}
		}

#pragma warning disable 0169
		static Delegate GetReceivedMessageFromSnippetWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Cached in its own field even though the delegate type equals the full-message one,
			// because each delegate points at a different callback.
			if (cb_receivedMessageFromSnippetWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_receivedMessageFromSnippetWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, bool, IntPtr, IntPtr, IntPtr>) n_ReceivedMessageFromSnippetWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_receivedMessageFromSnippetWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for Java calls to receivedMessageFromSnippetWhenClosed. It mirrors the
		/// full-message callback parameter for parameter.
		/// </summary>
		static void n_ReceivedMessageFromSnippetWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, bool isAttachment, bool hasArticle, IntPtr native_conversationId, IntPtr native_messageId, IntPtr native_messageStyle)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker? __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string? messageId = global::Android.Runtime.JNIEnv.GetString (native_messageId, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string? messageStyle = global::Android.Runtime.JNIEnv.GetString (native_messageStyle, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual method, so a C# override of the snippet variant receives the
			// call.
			__this.ReceivedMessageFromSnippetWhenClosed (isAttachment, hasArticle, conversationId!, messageId!, messageStyle!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='receivedNotificationFromBadgeWhenMessengerClosed' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("receivedNotificationFromBadgeWhenMessengerClosed", "(Ljava/lang/String;)V", "GetReceivedNotificationFromBadgeWhenMessengerClosed_Ljava_lang_String_Handler")]
		public virtual unsafe void ReceivedNotificationFromBadgeWhenMessengerClosed (string? badgeValue)
		{
			// The badge value goes to Java as a string, not a number, so the text the caller
			// supplies is passed on unchanged.
			global::System.IntPtr native_badgeValue = JNIEnv.NewString (badgeValue);
			try {
				// A single slot for the one String parameter in (Ljava/lang/String;)V.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_badgeValue);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("receivedNotificationFromBadgeWhenMessengerClosed.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Releases the badge string even if the Java call throws.
				JNIEnv.DeleteLocalRef (native_badgeValue);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// A three-IntPtr delegate: JNIEnv, the Java this reference and the badge string handle.
		/// </summary>
		static Delegate GetReceivedNotificationFromBadgeWhenMessengerClosed_Ljava_lang_String_Handler ()
		{
			if (cb_receivedNotificationFromBadgeWhenMessengerClosed_Ljava_lang_String_ == null)
				cb_receivedNotificationFromBadgeWhenMessengerClosed_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReceivedNotificationFromBadgeWhenMessengerClosed_Ljava_lang_String_);
			return cb_receivedNotificationFromBadgeWhenMessengerClosed_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for Java calls to receivedNotificationFromBadgeWhenMessengerClosed. It resolves
		/// the object and string, then forwards.
		/// </summary>
		static void n_ReceivedNotificationFromBadgeWhenMessengerClosed_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_badgeValue)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker? __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? badgeValue = global::Android.Runtime.JNIEnv.GetString (native_badgeValue, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// A null badge string from Java reaches the override as null.
			__this.ReceivedNotificationFromBadgeWhenMessengerClosed (badgeValue!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='receivedOperatorReply' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("receivedOperatorReply", "(Ljava/lang/String;)V", "GetReceivedOperatorReply_Ljava_lang_String_Handler")]
		public virtual unsafe void ReceivedOperatorReply (string? conversationId)
		{
			// Follows the single-string pattern: create a local reference, make the call, then
			// delete the reference in finally.
			global::System.IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_conversationId);
				// Signature (Ljava/lang/String;)V is shared with the push and badge methods, so
				// only the name in the key selects which Java method runs.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("receivedOperatorReply.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_conversationId);
			}
		}

#pragma warning disable 0169
		static Delegate GetReceivedOperatorReply_Ljava_lang_String_Handler ()
		{
			// Lazily builds the delegate for the operator-reply callback and stores it for reuse.
			if (cb_receivedOperatorReply_Ljava_lang_String_ == null)
				cb_receivedOperatorReply_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReceivedOperatorReply_Ljava_lang_String_);
			return cb_receivedOperatorReply_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for Java calls to receivedOperatorReply, taking JNIEnv, this and the
		/// conversation id handle.
		/// </summary>
		static void n_ReceivedOperatorReply_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker? __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// A virtual forward, so a C# subclass override runs.
			__this.ReceivedOperatorReply (conversationId!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='receivedPushNotification' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("receivedPushNotification", "(Ljava/lang/String;)V", "GetReceivedPushNotification_Ljava_lang_String_Handler")]
		public virtual unsafe void ReceivedPushNotification (string? conversationId)
		{
			// The conversation id becomes a local reference that is freed in the finally block.
			global::System.IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_conversationId);
				// Has the same signature as receivedPushOnlyNotification; the name is the only
				// thing that tells the two calls apart.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("receivedPushNotification.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_conversationId);
			}
		}

#pragma warning disable 0169
		static Delegate GetReceivedPushNotification_Ljava_lang_String_Handler ()
		{
			// Builds the delegate once and caches it; later lookups return the stored instance.
			if (cb_receivedPushNotification_Ljava_lang_String_ == null)
				cb_receivedPushNotification_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReceivedPushNotification_Ljava_lang_String_);
			return cb_receivedPushNotification_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for Java calls to receivedPushNotification.
		/// </summary>
		static void n_ReceivedPushNotification_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker? __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the id, which may be null if Java passed null.
			__this.ReceivedPushNotification (conversationId!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='receivedPushOnlyNotification' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("receivedPushOnlyNotification", "(Ljava/lang/String;)V", "GetReceivedPushOnlyNotification_Ljava_lang_String_Handler")]
		public virtual unsafe void ReceivedPushOnlyNotification (string? conversationId)
		{
			// Same single-string lifetime as ReceivedPushNotification: created here, freed in
			// finally.
			global::System.IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_conversationId);
				// The key names receivedPushOnlyNotification. Mixing it up with
				// receivedPushNotification would still run, because the signatures are identical.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("receivedPushOnlyNotification.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_conversationId);
			}
		}

#pragma warning disable 0169
		static Delegate GetReceivedPushOnlyNotification_Ljava_lang_String_Handler ()
		{
			// Caches the delegate for the push-only callback in its own static field.
			if (cb_receivedPushOnlyNotification_Ljava_lang_String_ == null)
				cb_receivedPushOnlyNotification_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReceivedPushOnlyNotification_Ljava_lang_String_);
			return cb_receivedPushOnlyNotification_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for Java calls to receivedPushOnlyNotification.
		/// </summary>
		static void n_ReceivedPushOnlyNotification_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker? __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual method so that overrides take effect.
			__this.ReceivedPushOnlyNotification (conversationId!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='receivedReply' and count(parameter)=4 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register ("receivedReply", "(ZZLjava/lang/String;Ljava/lang/String;)V", "GetReceivedReply_ZZLjava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void ReceivedReply (bool isAttachment, bool hasArticle, string? partId, string? conversationId)
		{
			// Here partId comes before conversationId. ReceivedReplyFromSnippetWhenClosed instead
			// takes conversationId then commentId, so each method's order must be kept when
			// editing.
			global::System.IntPtr native_partId = JNIEnv.NewString (partId);
			global::System.IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			try {
				// Four slots for (ZZLjava/lang/String;Ljava/lang/String;)V: two booleans, then two
				// strings.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (isAttachment);
				__args [1] = new JniArgumentValue (hasArticle);
				__args [2] = new JniArgumentValue (native_partId);
				__args [3] = new JniArgumentValue (native_conversationId);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("receivedReply.(ZZLjava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Both string references are freed whether or not the call throws.
				JNIEnv.DeleteLocalRef (native_partId);
				JNIEnv.DeleteLocalRef (native_conversationId);
			}
		}

#pragma warning disable 0169
		static Delegate GetReceivedReply_ZZLjava_lang_String_Ljava_lang_String_Handler ()
		{
			// The delegate type, after JNIEnv and this, is bool, bool, IntPtr, IntPtr.
			if (cb_receivedReply_ZZLjava_lang_String_Ljava_lang_String_ == null)
				cb_receivedReply_ZZLjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, bool, IntPtr, IntPtr>) n_ReceivedReply_ZZLjava_lang_String_Ljava_lang_String_);
			return cb_receivedReply_ZZLjava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// The handle order partId, conversationId matches the Java parameter order.
		/// </summary>
		static void n_ReceivedReply_ZZLjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, bool isAttachment, bool hasArticle, IntPtr native_partId, IntPtr native_conversationId)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker? __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? partId = global::Android.Runtime.JNIEnv.GetString (native_partId, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the flags and both ids in their original order.
			__this.ReceivedReply (isAttachment, hasArticle, partId!, conversationId!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='receivedReplyFromSnippetWhenClosed' and count(parameter)=4 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register ("receivedReplyFromSnippetWhenClosed", "(ZZLjava/lang/String;Ljava/lang/String;)V", "GetReceivedReplyFromSnippetWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void ReceivedReplyFromSnippetWhenClosed (bool isAttachment, bool hasArticle, string? conversationId, string? commentId)
		{
			// The order is conversationId then commentId. Since receivedReply has the same-shaped
			// signature, a swapped pair would not be caught at call time.
			global::System.IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			global::System.IntPtr native_commentId = JNIEnv.NewString (commentId);
			try {
				// Four slots: the booleans in 0 and 1, and the two string handles in 2 and 3.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (isAttachment);
				__args [1] = new JniArgumentValue (hasArticle);
				__args [2] = new JniArgumentValue (native_conversationId);
				__args [3] = new JniArgumentValue (native_commentId);
				// Calls receivedReplyFromSnippetWhenClosed by its name-and-signature key.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("receivedReplyFromSnippetWhenClosed.(ZZLjava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Releases both local references that were created above.
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_commentId);
			}
		}

#pragma warning disable 0169
		static Delegate GetReceivedReplyFromSnippetWhenClosed_ZZLjava_lang_String_Ljava_lang_String_Handler ()
		{
			// Caches the delegate; its Action type matches ReceivedReply's, but it is bound to a
			// different callback.
			if (cb_receivedReplyFromSnippetWhenClosed_ZZLjava_lang_String_Ljava_lang_String_ == null)
				cb_receivedReplyFromSnippetWhenClosed_ZZLjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, bool, IntPtr, IntPtr>) n_ReceivedReplyFromSnippetWhenClosed_ZZLjava_lang_String_Ljava_lang_String_);
			return cb_receivedReplyFromSnippetWhenClosed_ZZLjava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for Java calls to receivedReplyFromSnippetWhenClosed.
		/// </summary>
		static void n_ReceivedReplyFromSnippetWhenClosed_ZZLjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, bool isAttachment, bool hasArticle, IntPtr native_conversationId, IntPtr native_commentId)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker? __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string? commentId = global::Android.Runtime.JNIEnv.GetString (native_commentId, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Passes conversationId and commentId through in Java order.
			__this.ReceivedReplyFromSnippetWhenClosed (isAttachment, hasArticle, conversationId!, commentId!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='searchedGifInput' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("searchedGifInput", "(Ljava/lang/String;)V", "GetSearchedGifInput_Ljava_lang_String_Handler")]
		public virtual unsafe void SearchedGifInput (string? query)
		{
			// The query text goes to Java as a new string reference that is freed in finally.
			global::System.IntPtr native_query = JNIEnv.NewString (query);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_query);
				// One String argument, void result.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("searchedGifInput.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_query);
			}
		}

#pragma warning disable 0169
		static Delegate GetSearchedGifInput_Ljava_lang_String_Handler ()
		{
			// Builds the delegate for the GIF-search callback on first use.
			if (cb_searchedGifInput_Ljava_lang_String_ == null)
				cb_searchedGifInput_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SearchedGifInput_Ljava_lang_String_);
			return cb_searchedGifInput_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for Java calls to searchedGifInput.
		/// </summary>
		static void n_SearchedGifInput_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_query)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker? __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? query = global::Android.Runtime.JNIEnv.GetString (native_query, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// query is forwarded without a ! because the parameter already accepts null. At
			// runtime this behaves exactly like the other forwards.
			__this.SearchedGifInput (query);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='sentInConversation' and count(parameter)=7 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='boolean'] and parameter[6][@type='boolean'] and parameter[7][@type='java.lang.String']]"
		[Register ("sentInConversation", "(ZZLjava/lang/String;Ljava/lang/String;ZZLjava/lang/String;)V", "GetSentInConversation_ZZLjava_lang_String_Ljava_lang_String_ZZLjava_lang_String_Handler")]
		public virtual unsafe void SentInConversation (bool isAttachment, bool isGif, string? partId, string? conversationId, bool withinOfficeHours, bool isTeamMateActive, string? timeSinceLastActive)
		{
			// Creates three string references and frees all three; the four booleans are passed by
			// value.
			global::System.IntPtr native_partId = JNIEnv.NewString (partId);
			global::System.IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			global::System.IntPtr native_timeSinceLastActive = JNIEnv.NewString (timeSinceLastActive);
			try {
				// Seven slots for (ZZLjava/lang/String;Ljava/lang/String;ZZLjava/lang/String;)V.
				// Slots 0, 1, 4 and 5 hold the booleans, and slots 2, 3 and 6 hold the string
				// handles.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (isAttachment);
				__args [1] = new JniArgumentValue (isGif);
				__args [2] = new JniArgumentValue (native_partId);
				__args [3] = new JniArgumentValue (native_conversationId);
				// withinOfficeHours and isTeamMateActive sit between the ids and
				// timeSinceLastActive. Inserting or moving a parameter shifts every later slot and
				// the signature with it.
				__args [4] = new JniArgumentValue (withinOfficeHours);
				__args [5] = new JniArgumentValue (isTeamMateActive);
				// timeSinceLastActive is a String in the Java signature, so it is passed as text
				// rather than as a number.
				__args [6] = new JniArgumentValue (native_timeSinceLastActive);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("sentInConversation.(ZZLjava/lang/String;Ljava/lang/String;ZZLjava/lang/String;)V", this, __args);
			} finally {
				// Frees all three references even when the Java call throws.
				JNIEnv.DeleteLocalRef (native_partId);
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_timeSinceLastActive);
			}
		}

#pragma warning disable 0169
		static Delegate GetSentInConversation_ZZLjava_lang_String_Ljava_lang_String_ZZLjava_lang_String_Handler ()
		{
			// After JNIEnv and this, the delegate takes bool, bool, IntPtr, IntPtr, bool, bool,
			// IntPtr, matching the signature's Z Z L L Z Z L.
			if (cb_sentInConversation_ZZLjava_lang_String_Ljava_lang_String_ZZLjava_lang_String_ == null)
				cb_sentInConversation_ZZLjava_lang_String_Ljava_lang_String_ZZLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, bool, IntPtr, IntPtr, bool, bool, IntPtr>) n_SentInConversation_ZZLjava_lang_String_Ljava_lang_String_ZZLjava_lang_String_);
			return cb_sentInConversation_ZZLjava_lang_String_Ljava_lang_String_ZZLjava_lang_String_;
		}

		/// <summary>
		/// Callback for Java calls to sentInConversation. The flags arrive as bool, and the three
		/// strings arrive as handles.
		/// </summary>
		static void n_SentInConversation_ZZLjava_lang_String_Ljava_lang_String_ZZLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, bool isAttachment, bool isGif, IntPtr native_partId, IntPtr native_conversationId, bool withinOfficeHours, bool isTeamMateActive, IntPtr native_timeSinceLastActive)
		{
			global::IO.Intercom.Android.Sdk.Metrics.MetricTracker? __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? partId = global::Android.Runtime.JNIEnv.GetString (native_partId, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The last string handle is converted like the others, without taking ownership.
			string? timeSinceLastActive = global::Android.Runtime.JNIEnv.GetString (native_timeSinceLastActive, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards all seven values in Java parameter order.
			__this.SentInConversation (isAttachment, isGif, partId!, conversationId!, withinOfficeHours, isTeamMateActive, timeSinceLastActive!);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for sentInNewConversation, with signature
		/// (ZZLjava/lang/String;Ljava/lang/String;Z)V: two booleans, two strings, then a final
		/// boolean. It builds the delegate once and returns the cached instance afterwards.
		/// </summary>
		static Delegate GetSentInNewConversation_ZZLjava_lang_String_Ljava_lang_String_ZHandler ()
		{
			// The Action type lists bool, bool, IntPtr, IntPtr, bool after JNIEnv and this. If it
			// did not match the callback's parameter list, the explicit cast would fail to
			// compile.
			if (cb_sentInNewConversation_ZZLjava_lang_String_Ljava_lang_String_Z == null)
				cb_sentInNewConversation_ZZLjava_lang_String_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, bool, IntPtr, IntPtr, bool>) n_SentInNewConversation_ZZLjava_lang_String_Ljava_lang_String_Z);
			return cb_sentInNewConversation_ZZLjava_lang_String_Ljava_lang_String_Z;
		}
#pragma warning restore 0169
	}
}
