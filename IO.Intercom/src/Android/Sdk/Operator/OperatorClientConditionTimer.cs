/*
 * Wraps a Java timer object, built from a conversation id, a condition string, an Android Handler
 * and a listener, so that managed code can read its two strings and start or stop it. Every
 * managed member forwards over JNI through the shared _members table, which resolves each Java
 * method id from a name-plus-signature key and caches it. The static n_ methods carry calls the
 * other way: Java reaches them only when a managed subclass overrides a member, and they hand the
 * call to that override. The public constructor creates a new Java object, while the protected one
 * only wraps a Java object that already exists.
 */
#nullable restore
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Operator
{
	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.operator']/class[@name='OperatorClientConditionTimer']"
	[global::Android.Runtime.Register ("io/intercom/android/sdk/operator/OperatorClientConditionTimer", DoNotGenerateAcw=true)]
	public class OperatorClientConditionTimer : Java.Lang.Object {
		/// <summary>
		/// Binds this type to the Java class by its JNI name; every lookup below goes through this
		/// table, so each name and signature string must match the Java declaration exactly or the
		/// lookup fails when it runs.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/operator/OperatorClientConditionTimer", typeof (OperatorClientConditionTimer));

		/// <summary>
		/// Raw JNI handle of the Java class, the same for every instance.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and managed type this wrapper
		/// binds, so the runtime can tell an instance of this class from one of a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the given
		/// JNI reference or leaves it with the caller.
		/// </summary>
		protected OperatorClientConditionTimer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.operator']/class[@name='OperatorClientConditionTimer']/constructor[@name='OperatorClientConditionTimer' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.os.Handler'] and parameter[4][@type='io.intercom.android.sdk.views.ClientConditionListener']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Landroid/os/Handler;Lio/intercom/android/sdk/views/ClientConditionListener;)V", "")]
		public unsafe OperatorClientConditionTimer (string conversationId, string condition, global::Android.OS.Handler? handler, global::IO.Intercom.Android.Sdk.Views.IClientConditionListener? listener) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when Java constructed this object first, as happens for a
			// managed subclass created from Java, so the Java constructor must not run a second
			// time.
			if (Handle != IntPtr.Zero)
				return;

			// Both strings become JNI local references, and the finally block deletes them even if
			// construction throws, so they do not build up in the local reference table.
			IntPtr native_conversationId = JNIEnv.NewString (conversationId);
			IntPtr native_condition = JNIEnv.NewString (condition);
			try {
				// Four slots in signature order; a null handler or listener is passed to Java as a
				// null reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_conversationId);
				__args [1] = new JniArgumentValue (native_condition);
				__args [2] = new JniArgumentValue ((handler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
				__args [3] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// GetType() is passed instead of this class so that a managed subclass gets an
				// instance of its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Landroid/os/Handler;Lio/intercom/android/sdk/views/ClientConditionListener;)V", GetType (), __args);
				// The handle is set before FinishCreateInstance runs the Java constructor, so any
				// callback that constructor makes into managed code already finds this peer;
				// TransferLocalRef lets the wrapper take over the local reference returned by the
				// allocation.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Landroid/os/Handler;Lio/intercom/android/sdk/views/ClientConditionListener;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_conversationId);
				JNIEnv.DeleteLocalRef (native_condition);
			}
		}

		/// <summary>
		/// Holds the Java-to-managed delegate, which the handler named in the Register attribute on
		/// Condition builds on first request and then reuses.
		/// </summary>
		static Delegate cb_getCondition;
#pragma warning disable 0169
		static Delegate GetGetConditionHandler ()
		{
			if (cb_getCondition == null)
				cb_getCondition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCondition);
			return cb_getCondition;
		}

		/// <summary>
		/// Finds the managed peer without taking over its reference, then returns the override's
		/// string to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetCondition (IntPtr jnienv, IntPtr native__this)
		{
			IO.Intercom.Android.Sdk.Operator.OperatorClientConditionTimer __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Operator.OperatorClientConditionTimer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString ( __this.Condition);
		}
#pragma warning restore 0169

		public virtual unsafe string Condition {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.operator']/class[@name='OperatorClientConditionTimer']/method[@name='getCondition' and count(parameter)=0]"
			[Register ("getCondition", "()Ljava/lang/String;", "GetGetConditionHandler")]
			get {
				// Name plus JNI signature; _members uses this key to cache the method id.
				const string __id = "getCondition.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef turns the returned Java string into a .NET string and frees
					// the local reference; a Java null comes back as null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same lazily built delegate pattern as cb_getCondition, used here for ConversationId.
		/// </summary>
		static Delegate cb_getConversationId;
#pragma warning disable 0169
		static Delegate GetGetConversationIdHandler ()
		{
			if (cb_getConversationId == null)
				cb_getConversationId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConversationId);
			return cb_getConversationId;
		}

		static IntPtr n_GetConversationId (IntPtr jnienv, IntPtr native__this)
		{
			IO.Intercom.Android.Sdk.Operator.OperatorClientConditionTimer __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Operator.OperatorClientConditionTimer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString ( __this.ConversationId);
		}
#pragma warning restore 0169

		public virtual unsafe string ConversationId {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.operator']/class[@name='OperatorClientConditionTimer']/method[@name='getConversationId' and count(parameter)=0]"
			[Register ("getConversationId", "()Ljava/lang/String;", "GetGetConversationIdHandler")]
			get {
				const string __id = "getConversationId.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_beginCountdown;
#pragma warning disable 0169
		static Delegate GetBeginCountdownHandler ()
		{
			if (cb_beginCountdown == null)
				cb_beginCountdown = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_BeginCountdown);
			return cb_beginCountdown;
		}

		/// <summary>
		/// Java-to-managed entry for beginCountdown: with no arguments and no result, it only
		/// resolves the peer and calls the virtual method.
		/// </summary>
		static void n_BeginCountdown (IntPtr jnienv, IntPtr native__this)
		{
			IO.Intercom.Android.Sdk.Operator.OperatorClientConditionTimer __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Operator.OperatorClientConditionTimer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.BeginCountdown ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.operator']/class[@name='OperatorClientConditionTimer']/method[@name='beginCountdown' and count(parameter)=0]"
		[Register ("beginCountdown", "()V", "GetBeginCountdownHandler")]
		public virtual unsafe void BeginCountdown ()
		{
			const string __id = "beginCountdown.()V";
			try {
				// The Java method takes no arguments, so null is passed instead of an argument
				// buffer.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_interrupt;
#pragma warning disable 0169
		static Delegate GetInterruptHandler ()
		{
			if (cb_interrupt == null)
				cb_interrupt = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Interrupt);
			return cb_interrupt;
		}

		/// <summary>
		/// Entry for interrupt, shaped like the BeginCountdown entry, so a managed override
		/// receives calls made from Java.
		/// </summary>
		static void n_Interrupt (IntPtr jnienv, IntPtr native__this)
		{
			IO.Intercom.Android.Sdk.Operator.OperatorClientConditionTimer __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Operator.OperatorClientConditionTimer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Interrupt ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.operator']/class[@name='OperatorClientConditionTimer']/method[@name='interrupt' and count(parameter)=0]"
		[Register ("interrupt", "()V", "GetInterruptHandler")]
		public virtual unsafe void Interrupt ()
		{
			const string __id = "interrupt.()V";
			try {
				// Runs the Java interrupt method on this object, with no argument buffer.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

	}
}
