/*
 * Exposes calls into the Java MetricTracker class and lets managed subclasses override them. Each
 * public virtual method turns its arguments into JNI values, creating local references for strings
 * and maps and releasing them in a finally block, then invokes the Java method by name and
 * signature. In the other direction, the runtime gets a static callback from each method's
 * Get…Handler connector and caches it in a static delegate field. That callback rebuilds managed
 * arguments from the Java handles and calls the virtual method on the wrapper for the Java object.
 * LauncherType and ProfileType arguments pass their existing handles both ways.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Metrics {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']"
	public partial class MetricTracker : global::Java.Lang.Object {
		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='expandedInput' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("expandedInput", "(Ljava/lang/String;Ljava/lang/String;)V", "GetExpandedInput_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void ExpandedInput (string? conversationId, string? expandedInput)
		{
			// NewString returns a JNI local reference, or a null handle for a null string. The
			// finally block must release every local reference created here, because the JNI local
			// reference table is limited and would otherwise fill up.
			var native_conversationId = global::Android.Runtime.JNIEnv.NewString (conversationId);
			var native_expandedInput = global::Android.Runtime.JNIEnv.NewString (expandedInput);
			// Keep all NewString calls above this try. If the second conversion throws, the first
			// reference is never released, so anything added inside the try needs its own cleanup.
			try {
				// The array length must equal the parameter count in the JNI signature
				// "(Ljava/lang/String;Ljava/lang/String;)V". The slots must also follow the
				// signature's order.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_expandedInput);
				// This member string must match the Register attribute's name and signature
				// exactly. A mismatch fails only at run time, when the method lookup happens.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("expandedInput.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Delete the references only after the call returns. The Java side reads the
				// strings during the call, and the callee's own references stay valid after these
				// are released.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_conversationId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_expandedInput);
			}
		}
		/// <summary>
		/// Holds the delegate that the Java side invokes through JNI. Keeping it in a static field
		/// stops the garbage collector from collecting it while native code still points at it.
		/// </summary>
		static Delegate? cb_expandedInput_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute names this method as the connector for expandedInput. The runtime
		/// calls it when it registers the native implementation for a managed subclass, and after
		/// the first call it returns the same cached delegate every time.
		/// </summary>
		static Delegate GetExpandedInput_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// The delegate type lists what the Java call delivers: the JNIEnv pointer, the Java
			// object, then one handle per string, so two strings give four IntPtr parameters.
			// JNINativeWrapper.CreateDelegate wraps the static callback so that native code can
			// use it.
			if (cb_expandedInput_Ljava_lang_String_Ljava_lang_String_ is null)
				cb_expandedInput_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ExpandedInput_Ljava_lang_String_Ljava_lang_String_);
			return cb_expandedInput_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// This is the entry point when Java code calls expandedInput on this object. It converts
		/// the arguments and dispatches to the virtual method, so a managed override runs.
		/// </summary>
		static void n_ExpandedInput_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_expandedInput)
		{
			// DoNotTransfer means the Java caller keeps ownership of the handles. This method must
			// not delete them, and the managed wrappers do not take them over.
			var __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null Java string comes back as a null C# string, so overrides must accept null for
			// each string parameter.
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			string? expandedInput = global::Android.Runtime.JNIEnv.GetString (native_expandedInput, JniHandleOwnership.DoNotTransfer);
			__this.ExpandedInput (conversationId, expandedInput);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='messengerCardWebViewEvent' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[global::Android.Runtime.Register ("messengerCardWebViewEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)V", "GetMessengerCardWebViewEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe void MessengerCardWebViewEvent (string? action, string? @object, string? place, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? eventMetaData)
		{
			// The @ prefix lets the parameter use the keyword object as its name. On the Java side
			// only its position matters, as the second String in the signature.
			var native_action = global::Android.Runtime.JNIEnv.NewString (action);
			var native__object = global::Android.Runtime.JNIEnv.NewString (@object);
			var native_place = global::Android.Runtime.JNIEnv.NewString (place);
			// ToLocalJniHandle produces a Java Map local reference from the dictionary, or a null
			// handle when eventMetaData is null. Like the strings, it is released in the finally
			// block.
			var native_eventMetaData = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (eventMetaData);
			try {
				// Four slots: action, object, place and the Map, in the order the signature
				// declares them.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_action);
				__args [1] = new JniArgumentValue (native__object);
				__args [2] = new JniArgumentValue (native_place);
				__args [3] = new JniArgumentValue (native_eventMetaData);
				// The member key is the Java method name, a dot, then the full signature: three
				// String parameters and a Map, returning void (V).
				_members.InstanceMethods.InvokeVirtualVoidMethod ("messengerCardWebViewEvent.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_action);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native__object);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_place);
				// The Map reference is released here along with the strings. Any further argument
				// that creates a local reference needs its own DeleteLocalRef.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_eventMetaData);
			}
		}
		/// <summary>
		/// Stays null until the connector below first runs, and from then on it holds the one
		/// delegate handed out for messengerCardWebViewEvent.
		/// </summary>
		static Delegate? cb_messengerCardWebViewEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetMessengerCardWebViewEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			// Six IntPtr parameters: JNIEnv, the Java object, three string handles and the Map
			// handle. That is the four Java parameters plus the two fixed leading ones.
			if (cb_messengerCardWebViewEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ is null)
				cb_messengerCardWebViewEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_MessengerCardWebViewEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_messengerCardWebViewEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		static void n_MessengerCardWebViewEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_action, IntPtr native__object, IntPtr native_place, IntPtr native_eventMetaData)
		{
			// native__this is the Java object the method was invoked on, and GetObject finds the
			// managed MetricTracker for it, so the override that runs belongs to that instance.
			var __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? action = global::Android.Runtime.JNIEnv.GetString (native_action, JniHandleOwnership.DoNotTransfer);
			string? @object = global::Android.Runtime.JNIEnv.GetString (native__object, JniHandleOwnership.DoNotTransfer);
			string? place = global::Android.Runtime.JNIEnv.GetString (native_place, JniHandleOwnership.DoNotTransfer);
			// The Java Map is wrapped or converted without taking ownership of the caller's
			// handle, and it is null when Java passes null.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? eventMetaData = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_eventMetaData, JniHandleOwnership.DoNotTransfer);
			// Any of the four arguments may arrive null, because each Java reference may be null
			// and every conversion above maps a null handle to null.
			__this.MessengerCardWebViewEvent (action, @object, place, eventMetaData);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='newConversationFromComposeButton' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("newConversationFromComposeButton", "(Z)V", "GetNewConversationFromComposeButton_ZHandler")]
		public virtual unsafe void NewConversationFromComposeButton (bool withinOfficeHours)
		{
			// A boolean is passed by value and creates no JNI reference, so this method needs no
			// try/finally.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// Z is the JNI code for boolean, so the single slot holds withinOfficeHours itself and
			// no handle.
			__args [0] = new global::Java.Interop.JniArgumentValue (withinOfficeHours);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("newConversationFromComposeButton.(Z)V", this, __args);
		}
		static Delegate? cb_newConversationFromComposeButton_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for newConversationFromComposeButton; it builds its delegate once and then
		/// keeps returning it.
		/// </summary>
		static Delegate GetNewConversationFromComposeButton_ZHandler ()
		{
			// Action<IntPtr, IntPtr, bool> takes the JNIEnv pointer and the Java object, then the
			// boolean, which arrives directly as a bool and not as a handle.
			if (cb_newConversationFromComposeButton_Z is null)
				cb_newConversationFromComposeButton_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_NewConversationFromComposeButton_Z);
			return cb_newConversationFromComposeButton_Z;
		}

		static void n_NewConversationFromComposeButton_Z (IntPtr jnienv, IntPtr native__this, bool withinOfficeHours)
		{
			var __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The boolean needs no conversion, so the only lookup is the managed object that Java
			// called on.
			__this.NewConversationFromComposeButton (withinOfficeHours);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='openConversationFromConversationList' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("openConversationFromConversationList", "(Ljava/lang/String;ZZLjava/lang/String;)V", "GetOpenConversationFromConversationList_Ljava_lang_String_ZZLjava_lang_String_Handler")]
		public virtual unsafe void OpenConversationFromConversationList (string? conversationId, bool withinOfficeHours, bool isTeamMateActive, string? timeSinceLastActive)
		{
			// Only the two strings need handles; the booleans are copied into slots 1 and 2 inside
			// the try.
			var native_conversationId = global::Android.Runtime.JNIEnv.NewString (conversationId);
			var native_timeSinceLastActive = global::Android.Runtime.JNIEnv.NewString (timeSinceLastActive);
			try {
				// The slots are mixed: the two strings are references and the two booleans are
				// values. Their order must follow "(Ljava/lang/String;ZZLjava/lang/String;)V".
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new global::Java.Interop.JniArgumentValue (withinOfficeHours);
				__args [2] = new global::Java.Interop.JniArgumentValue (isTeamMateActive);
				__args [3] = new JniArgumentValue (native_timeSinceLastActive);
				// The signature reads as String, boolean, boolean, String, returning void.
				// Swapping the two boolean slots would still compile and run, but would pass each
				// value to the other Java parameter.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("openConversationFromConversationList.(Ljava/lang/String;ZZLjava/lang/String;)V", this, __args);
			} finally {
				// Only the two string references are released, since the booleans did not create
				// any.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_conversationId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_timeSinceLastActive);
			}
		}
		static Delegate? cb_openConversationFromConversationList_Ljava_lang_String_ZZLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOpenConversationFromConversationList_Ljava_lang_String_ZZLjava_lang_String_Handler ()
		{
			// The delegate's parameters follow the mixed signature: IntPtr for JNIEnv and for the
			// object, IntPtr for conversationId, bool twice, then IntPtr for timeSinceLastActive,
			// six in all.
			if (cb_openConversationFromConversationList_Ljava_lang_String_ZZLjava_lang_String_ is null)
				cb_openConversationFromConversationList_Ljava_lang_String_ZZLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, bool, IntPtr>) n_OpenConversationFromConversationList_Ljava_lang_String_ZZLjava_lang_String_);
			return cb_openConversationFromConversationList_Ljava_lang_String_ZZLjava_lang_String_;
		}

		static void n_OpenConversationFromConversationList_Ljava_lang_String_ZZLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, bool withinOfficeHours, bool isTeamMateActive, IntPtr native_timeSinceLastActive)
		{
			var __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Only the string handles are converted; the two booleans arrive as plain values and
			// are passed on unchanged, in the same order.
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			string? timeSinceLastActive = global::Android.Runtime.JNIEnv.GetString (native_timeSinceLastActive, JniHandleOwnership.DoNotTransfer);
			__this.OpenConversationFromConversationList (conversationId, withinOfficeHours, isTeamMateActive, timeSinceLastActive);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='openConversationsListFromConversation' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("openConversationsListFromConversation", "(Ljava/lang/String;)V", "GetOpenConversationsListFromConversation_Ljava_lang_String_Handler")]
		public virtual unsafe void OpenConversationsListFromConversation (string? conversationId)
		{
			// One string means one local reference, created before the try and released in the
			// finally, with a single-slot array in between.
			var native_conversationId = global::Android.Runtime.JNIEnv.NewString (conversationId);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_conversationId);
				// The member key here is the name "openConversationsListFromConversation", a dot,
				// and the signature "(Ljava/lang/String;)V": one String argument and a void
				// return.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("openConversationsListFromConversation.(Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_conversationId);
			}
		}
		static Delegate? cb_openConversationsListFromConversation_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for openConversationsListFromConversation; the runtime asks it for the
		/// callback, and it creates the delegate only on the first request.
		/// </summary>
		static Delegate GetOpenConversationsListFromConversation_Ljava_lang_String_Handler ()
		{
			// Three IntPtr parameters: JNIEnv, the Java object and the conversationId handle.
			if (cb_openConversationsListFromConversation_Ljava_lang_String_ is null)
				cb_openConversationsListFromConversation_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OpenConversationsListFromConversation_Ljava_lang_String_);
			return cb_openConversationsListFromConversation_Ljava_lang_String_;
		}

		static void n_OpenConversationsListFromConversation_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId)
		{
			var __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			__this.OpenConversationsListFromConversation (conversationId);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='openConversationsListFromNewConversation' and count(parameter)=0]"
		[global::Android.Runtime.Register ("openConversationsListFromNewConversation", "()V", "GetOpenConversationsListFromNewConversationHandler")]
		public virtual unsafe void OpenConversationsListFromNewConversation ()
		{
			// A null argument pointer is allowed because the signature "()V" takes no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("openConversationsListFromNewConversation.()V", this, null);
		}
		static Delegate? cb_openConversationsListFromNewConversation;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the parameterless openConversationsListFromNewConversation.
		/// </summary>
		static Delegate GetOpenConversationsListFromNewConversationHandler ()
		{
			// Only the two fixed parameters remain, JNIEnv and the Java object, so the delegate is
			// Action<IntPtr, IntPtr>.
			if (cb_openConversationsListFromNewConversation is null)
				cb_openConversationsListFromNewConversation = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OpenConversationsListFromNewConversation);
			return cb_openConversationsListFromNewConversation;
		}

		static void n_OpenConversationsListFromNewConversation (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// With no arguments to convert, the callback is only the object lookup followed by the
			// virtual call.
			__this.OpenConversationsListFromNewConversation ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='openedConversationFromFull' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("openedConversationFromFull", "(Ljava/lang/String;Ljava/lang/String;)V", "GetOpenedConversationFromFull_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void OpenedConversationFromFull (string? conversationId, string? commentId)
		{
			// Same two-string pattern as ExpandedInput: conversationId goes in slot 0 and
			// commentId in slot 1, and both references are released after the call returns or
			// throws.
			var native_conversationId = global::Android.Runtime.JNIEnv.NewString (conversationId);
			var native_commentId = global::Android.Runtime.JNIEnv.NewString (commentId);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_commentId);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("openedConversationFromFull.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_conversationId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_commentId);
			}
		}
		static Delegate? cb_openedConversationFromFull_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for openedConversationFromFull. Its delegate has the same four-IntPtr shape as
		/// expandedInput's but lives in its own field, so each Java method keeps a separate
		/// registration.
		/// </summary>
		static Delegate GetOpenedConversationFromFull_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_openedConversationFromFull_Ljava_lang_String_Ljava_lang_String_ is null)
				cb_openedConversationFromFull_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OpenedConversationFromFull_Ljava_lang_String_Ljava_lang_String_);
			return cb_openedConversationFromFull_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_OpenedConversationFromFull_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_commentId)
		{
			var __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			string? commentId = global::Android.Runtime.JNIEnv.GetString (native_commentId, JniHandleOwnership.DoNotTransfer);
			__this.OpenedConversationFromFull (conversationId, commentId);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='openedConversationFromSnippet' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("openedConversationFromSnippet", "(Ljava/lang/String;Ljava/lang/String;)V", "GetOpenedConversationFromSnippet_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void OpenedConversationFromSnippet (string? conversationId, string? commentId)
		{
			// Differs from OpenedConversationFromFull only in the Java method it names; the
			// argument handling and the cleanup are the same.
			var native_conversationId = global::Android.Runtime.JNIEnv.NewString (conversationId);
			var native_commentId = global::Android.Runtime.JNIEnv.NewString (commentId);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_commentId);
				// This member key and the one in OpenedConversationFromFull have identical
				// signatures, so the method name is the only thing that tells the two Java methods
				// apart.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("openedConversationFromSnippet.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_conversationId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_commentId);
			}
		}
		static Delegate? cb_openedConversationFromSnippet_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for openedConversationFromSnippet; its own cached field keeps its delegate
		/// apart from the Full variant's.
		/// </summary>
		static Delegate GetOpenedConversationFromSnippet_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_openedConversationFromSnippet_Ljava_lang_String_Ljava_lang_String_ is null)
				cb_openedConversationFromSnippet_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OpenedConversationFromSnippet_Ljava_lang_String_Ljava_lang_String_);
			return cb_openedConversationFromSnippet_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_OpenedConversationFromSnippet_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_commentId)
		{
			var __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			string? commentId = global::Android.Runtime.JNIEnv.GetString (native_commentId, JniHandleOwnership.DoNotTransfer);
			__this.OpenedConversationFromSnippet (conversationId, commentId);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='openedMessengerConversation' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='io.intercom.android.sdk.overlay.LauncherOpenBehaviour.LauncherType']]"
		[global::Android.Runtime.Register ("openedMessengerConversation", "(Ljava/lang/String;Lio/intercom/android/sdk/overlay/LauncherOpenBehaviour$LauncherType;)V", "GetOpenedMessengerConversation_Ljava_lang_String_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_Handler")]
		public virtual unsafe void OpenedMessengerConversation (string? conversationId, global::IO.Intercom.Android.Sdk.Overlay.LauncherOpenBehaviour.LauncherType? launcherType)
		{
			var native_conversationId = global::Android.Runtime.JNIEnv.NewString (conversationId);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_conversationId);
				// launcherType passes its existing Handle and creates no new local reference, so
				// it is not released in the finally block. A null launcherType becomes a null Java
				// reference.
				__args [1] = new JniArgumentValue (launcherType == null ? IntPtr.Zero : ((global::Java.Lang.Object) launcherType).Handle);
				// The descriptor for the second parameter puts $ between LauncherOpenBehaviour and
				// LauncherType, which is how JNI writes a nested Java class; a dot there would not
				// match.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("openedMessengerConversation.(Ljava/lang/String;Lio/intercom/android/sdk/overlay/LauncherOpenBehaviour$LauncherType;)V", this, __args);
			} finally {
				// Only the string created above is released. The launcherType handle still belongs
				// to its managed wrapper.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_conversationId);
			}
		}
		static Delegate? cb_openedMessengerConversation_Ljava_lang_String_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for openedMessengerConversation. The LauncherType argument travels as a
		/// handle, so the delegate takes four IntPtr values like the two-string methods.
		/// </summary>
		static Delegate GetOpenedMessengerConversation_Ljava_lang_String_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_Handler ()
		{
			if (cb_openedMessengerConversation_Ljava_lang_String_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_ is null)
				cb_openedMessengerConversation_Ljava_lang_String_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OpenedMessengerConversation_Ljava_lang_String_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_);
			return cb_openedMessengerConversation_Ljava_lang_String_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_;
		}

		static void n_OpenedMessengerConversation_Ljava_lang_String_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_launcherType)
		{
			var __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			// GetObject returns the managed wrapper for the Java LauncherType, or null for a null
			// handle, without taking ownership.
			global::IO.Intercom.Android.Sdk.Overlay.LauncherOpenBehaviour.LauncherType? launcherType = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Overlay.LauncherOpenBehaviour.LauncherType> (native_launcherType, JniHandleOwnership.DoNotTransfer);
			__this.OpenedMessengerConversation (conversationId, launcherType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='openedMessengerConversationList' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.overlay.LauncherOpenBehaviour.LauncherType']]"
		[global::Android.Runtime.Register ("openedMessengerConversationList", "(Lio/intercom/android/sdk/overlay/LauncherOpenBehaviour$LauncherType;)V", "GetOpenedMessengerConversationList_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_Handler")]
		public virtual unsafe void OpenedMessengerConversationList (global::IO.Intercom.Android.Sdk.Overlay.LauncherOpenBehaviour.LauncherType? launcherType)
		{
			// No local reference is created here, so no cleanup block is needed. The enum
			// wrapper's own handle is passed straight through.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// The cast to Java.Lang.Object gives access to Handle, and the check sends IntPtr.Zero
			// for a null launcherType, so Java receives a null reference.
			__args [0] = new JniArgumentValue (launcherType == null ? IntPtr.Zero : ((global::Java.Lang.Object) launcherType).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("openedMessengerConversationList.(Lio/intercom/android/sdk/overlay/LauncherOpenBehaviour$LauncherType;)V", this, __args);
		}
		static Delegate? cb_openedMessengerConversationList_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for openedMessengerConversationList: three IntPtr parameters, which are
		/// JNIEnv, the Java object and the LauncherType handle.
		/// </summary>
		static Delegate GetOpenedMessengerConversationList_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_Handler ()
		{
			if (cb_openedMessengerConversationList_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_ is null)
				cb_openedMessengerConversationList_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OpenedMessengerConversationList_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_);
			return cb_openedMessengerConversationList_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_;
		}

		static void n_OpenedMessengerConversationList_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_launcherType)
		{
			var __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::IO.Intercom.Android.Sdk.Overlay.LauncherOpenBehaviour.LauncherType? launcherType = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Overlay.LauncherOpenBehaviour.LauncherType> (native_launcherType, JniHandleOwnership.DoNotTransfer);
			__this.OpenedMessengerConversationList (launcherType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='openedMessengerNewConversation' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.overlay.LauncherOpenBehaviour.LauncherType']]"
		[global::Android.Runtime.Register ("openedMessengerNewConversation", "(Lio/intercom/android/sdk/overlay/LauncherOpenBehaviour$LauncherType;)V", "GetOpenedMessengerNewConversation_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_Handler")]
		public virtual unsafe void OpenedMessengerNewConversation (global::IO.Intercom.Android.Sdk.Overlay.LauncherOpenBehaviour.LauncherType? launcherType)
		{
			// Same shape as OpenedMessengerConversationList under a different Java method name:
			// one slot holding the LauncherType handle or a null reference, and no cleanup, since
			// nothing new was created.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new JniArgumentValue (launcherType == null ? IntPtr.Zero : ((global::Java.Lang.Object) launcherType).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("openedMessengerNewConversation.(Lio/intercom/android/sdk/overlay/LauncherOpenBehaviour$LauncherType;)V", this, __args);
		}
		static Delegate? cb_openedMessengerNewConversation_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for openedMessengerNewConversation, built and cached on first use like the
		/// others.
		/// </summary>
		static Delegate GetOpenedMessengerNewConversation_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_Handler ()
		{
			if (cb_openedMessengerNewConversation_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_ is null)
				cb_openedMessengerNewConversation_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OpenedMessengerNewConversation_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_);
			return cb_openedMessengerNewConversation_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_;
		}

		static void n_OpenedMessengerNewConversation_Lio_intercom_android_sdk_overlay_LauncherOpenBehaviour_LauncherType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_launcherType)
		{
			var __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::IO.Intercom.Android.Sdk.Overlay.LauncherOpenBehaviour.LauncherType? launcherType = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Overlay.LauncherOpenBehaviour.LauncherType> (native_launcherType, JniHandleOwnership.DoNotTransfer);
			__this.OpenedMessengerNewConversation (launcherType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='openedPushOnlyNotification' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("openedPushOnlyNotification", "(Ljava/lang/String;)V", "GetOpenedPushOnlyNotification_Ljava_lang_String_Handler")]
		public virtual unsafe void OpenedPushOnlyNotification (string? conversationId)
		{
			// The single conversationId string is the only argument, so one local reference is
			// created and one is released.
			var native_conversationId = global::Android.Runtime.JNIEnv.NewString (conversationId);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_conversationId);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("openedPushOnlyNotification.(Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_conversationId);
			}
		}
		static Delegate? cb_openedPushOnlyNotification_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for openedPushOnlyNotification; its delegate takes JNIEnv, the Java object and
		/// the conversationId handle.
		/// </summary>
		static Delegate GetOpenedPushOnlyNotification_Ljava_lang_String_Handler ()
		{
			if (cb_openedPushOnlyNotification_Ljava_lang_String_ is null)
				cb_openedPushOnlyNotification_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OpenedPushOnlyNotification_Ljava_lang_String_);
			return cb_openedPushOnlyNotification_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for Java calls to openedPushOnlyNotification: it resolves the managed
		/// object, converts the one string and calls the override.
		/// </summary>
		static void n_OpenedPushOnlyNotification_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId)
		{
			var __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			__this.OpenedPushOnlyNotification (conversationId);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.metrics']/class[@name='MetricTracker']/method[@name='profileAutoOpen' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='io.intercom.android.sdk.profile.ProfilePresenter.ProfileType']]"
		[global::Android.Runtime.Register ("profileAutoOpen", "(Ljava/lang/String;Lio/intercom/android/sdk/profile/ProfilePresenter$ProfileType;)V", "GetProfileAutoOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_Handler")]
		public virtual unsafe void ProfileAutoOpen (string? conversationId, global::IO.Intercom.Android.Sdk.Profile.ProfilePresenter.ProfileType? profileType)
		{
			// The array and the call sit inside the try, so the conversationId reference is
			// released even when the Java method throws and the call rethrows on the managed side.
			var native_conversationId = global::Android.Runtime.JNIEnv.NewString (conversationId);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_conversationId);
				// profileType is handled like launcherType: its existing handle is passed, or a
				// null reference when it is null, and it is never deleted here.
				__args [1] = new JniArgumentValue (profileType == null ? IntPtr.Zero : ((global::Java.Lang.Object) profileType).Handle);
				// The descriptor names ProfilePresenter$ProfileType, the nested Java class that
				// the C# ProfilePresenter.ProfileType wraps.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("profileAutoOpen.(Ljava/lang/String;Lio/intercom/android/sdk/profile/ProfilePresenter$ProfileType;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_conversationId);
			}
		}
		static Delegate? cb_profileAutoOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for profileAutoOpen; the delegate takes four IntPtr values, which are JNIEnv,
		/// the Java object, the conversationId handle and the ProfileType handle.
		/// </summary>
		static Delegate GetProfileAutoOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_Handler ()
		{
			if (cb_profileAutoOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_ is null)
				cb_profileAutoOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ProfileAutoOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_);
			return cb_profileAutoOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_;
		}

		/// <summary>
		/// Entry point for profileAutoOpen calls from Java, built like the LauncherType callbacks
		/// but with a ProfileType handle.
		/// </summary>
		static void n_ProfileAutoOpen_Ljava_lang_String_Lio_intercom_android_sdk_profile_ProfilePresenter_ProfileType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversationId, IntPtr native_profileType)
		{
			var __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Metrics.MetricTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? conversationId = global::Android.Runtime.JNIEnv.GetString (native_conversationId, JniHandleOwnership.DoNotTransfer);
			// This resolves the ProfileType wrapper for the incoming handle. The caller still owns
			// the handle.
			global::IO.Intercom.Android.Sdk.Profile.ProfilePresenter.ProfileType? profileType = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Profile.ProfilePresenter.ProfileType> (native_profileType, JniHandleOwnership.DoNotTransfer);
			// Both arguments may reach the override null: the string from a null Java String, and
			// the ProfileType from a null handle.
			__this.ProfileAutoOpen (conversationId, profileType);
		}
#pragma warning restore 0169

	}
}
