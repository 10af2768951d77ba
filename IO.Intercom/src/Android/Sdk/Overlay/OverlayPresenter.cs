/*
 * Wraps an existing Java object from the SDK's overlay package so that managed code can call its
 * methods: read its root ViewGroup, pass it events, state and conversation objects, hand it an
 * Activity, or ask it to reset. There is no public constructor, so a managed instance only ever
 * wraps a Java object obtained from Java. Each managed member forwards to its Java method through
 * _members, keyed by name plus JNI signature, and passes reference arguments as raw handles, with
 * null sent as a Java null. In the other direction, each static n_ method turns raw JNI handles
 * back into managed wrappers and calls the virtual member, so overrides in a managed subclass
 * receive calls made from Java. Each n_ method's delegate is built once, on demand, and kept in
 * the matching cb_ field.
 */
#nullable restore
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Overlay
{
	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.overlay']/class[@name='OverlayPresenter']"
	[global::Android.Runtime.Register ("io/intercom/android/sdk/overlay/OverlayPresenter", DoNotGenerateAcw=true)]
	public class OverlayPresenter : Java.Lang.Object {
		/// <summary>
		/// Per-class member table keyed by the JNI class name; every method-id lookup in this class
		/// goes through it and is cached after first use.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/overlay/OverlayPresenter", typeof (OverlayPresenter));

		/// <summary>
		/// JNI class handle, shared by all instances of this wrapper.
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
		/// With ThresholdType, tells the runtime which Java class and managed type this wrapper
		/// binds, so it can recognise an instance that is really a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only constructor: managed code cannot create the Java object itself and can only wrap
		/// one that exists; transfer decides whether the wrapper takes over the passed reference.
		/// </summary>
		protected OverlayPresenter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Delegate for the RootView getter; the handler named in its Register attribute creates it
		/// once and then returns the cached copy.
		/// </summary>
		static Delegate cb_getRootView;
#pragma warning disable 0169
		static Delegate GetGetRootViewHandler ()
		{
			if (cb_getRootView == null)
				cb_getRootView = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRootView);
			return cb_getRootView;
		}

		/// <summary>
		/// Reached when Java calls getRootView on an object whose managed type overrides RootView.
		/// </summary>
		static IntPtr n_GetRootView (IntPtr jnienv, IntPtr native__this)
		{
			IO.Intercom.Android.Sdk.Overlay.OverlayPresenter __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Overlay.OverlayPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands Java a new local reference to the view, or a zero handle when
			// the override returns null.
			return JNIEnv.ToLocalJniHandle ( __this.RootView);
		}
#pragma warning restore 0169

		public virtual unsafe global::Android.Views.ViewGroup RootView {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.overlay']/class[@name='OverlayPresenter']/method[@name='getRootView' and count(parameter)=0]"
			[Register ("getRootView", "()Landroid/view/ViewGroup;", "GetGetRootViewHandler")]
			get {
				// Key under which the method id is cached; the ViewGroup return type in the
				// signature has to match the Java method for the lookup to succeed.
				const string __id = "getRootView.()Landroid/view/ViewGroup;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetObject returns the existing managed wrapper if this Java view already has
					// one, or creates a ViewGroup wrapper; TransferLocalRef releases the call's
					// local reference, and a Java null yields null.
					return global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for CancelAnimations, built on first request.
		/// </summary>
		static Delegate cb_cancelAnimations;
#pragma warning disable 0169
		static Delegate GetCancelAnimationsHandler ()
		{
			if (cb_cancelAnimations == null)
				cb_cancelAnimations = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CancelAnimations);
			return cb_cancelAnimations;
		}

		/// <summary>
		/// Java-to-managed entry with no arguments besides the receiver: it resolves the peer and
		/// calls the virtual method.
		/// </summary>
		static void n_CancelAnimations (IntPtr jnienv, IntPtr native__this)
		{
			IO.Intercom.Android.Sdk.Overlay.OverlayPresenter __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Overlay.OverlayPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CancelAnimations ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.overlay']/class[@name='OverlayPresenter']/method[@name='cancelAnimations' and count(parameter)=0]"
		[Register ("cancelAnimations", "()V", "GetCancelAnimationsHandler")]
		public virtual unsafe void CancelAnimations ()
		{
			const string __id = "cancelAnimations.()V";
			try {
				// The Java method takes no arguments, so null is passed in place of an argument
				// buffer.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for ConfigUpdated; the name suffix spells out the Java parameter type
		/// from the signature.
		/// </summary>
		static Delegate cb_configUpdated_Lio_intercom_android_sdk_models_events_ConfigUpdateEvent_;
#pragma warning disable 0169
		static Delegate GetConfigUpdated_Lio_intercom_android_sdk_models_events_ConfigUpdateEvent_Handler ()
		{
			if (cb_configUpdated_Lio_intercom_android_sdk_models_events_ConfigUpdateEvent_ == null)
				cb_configUpdated_Lio_intercom_android_sdk_models_events_ConfigUpdateEvent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ConfigUpdated_Lio_intercom_android_sdk_models_events_ConfigUpdateEvent_);
			return cb_configUpdated_Lio_intercom_android_sdk_models_events_ConfigUpdateEvent_;
		}

		/// <summary>
		/// Receives the event as a raw handle; if Java passes null, native_e is zero and the
		/// managed method gets a null event.
		/// </summary>
		static void n_ConfigUpdated_Lio_intercom_android_sdk_models_events_ConfigUpdateEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			IO.Intercom.Android.Sdk.Overlay.OverlayPresenter __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Overlay.OverlayPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer, because the incoming reference belongs to the JNI call and not to the
			// wrapper built here.
			IO.Intercom.Android.Sdk.Models.Events.ConfigUpdateEvent? e = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Models.Events.ConfigUpdateEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			__this.ConfigUpdated (e);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.overlay']/class[@name='OverlayPresenter']/method[@name='configUpdated' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.models.events.ConfigUpdateEvent']]"
		[Register ("configUpdated", "(Lio/intercom/android/sdk/models/events/ConfigUpdateEvent;)V", "GetConfigUpdated_Lio_intercom_android_sdk_models_events_ConfigUpdateEvent_Handler")]
		public virtual unsafe void ConfigUpdated (IO.Intercom.Android.Sdk.Models.Events.ConfigUpdateEvent? e)
		{
			const string __id = "configUpdated.(Lio/intercom/android/sdk/models/events/ConfigUpdateEvent;)V";
			try {
				// One slot, holding the event's handle or a Java null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for MarkAsDismissed, filled on the first request from the handler named
		/// in its Register attribute.
		/// </summary>
		static Delegate cb_markAsDismissed_Lio_intercom_android_sdk_models_Conversation_;
#pragma warning disable 0169
		static Delegate GetMarkAsDismissed_Lio_intercom_android_sdk_models_Conversation_Handler ()
		{
			if (cb_markAsDismissed_Lio_intercom_android_sdk_models_Conversation_ == null)
				cb_markAsDismissed_Lio_intercom_android_sdk_models_Conversation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_MarkAsDismissed_Lio_intercom_android_sdk_models_Conversation_);
			return cb_markAsDismissed_Lio_intercom_android_sdk_models_Conversation_;
		}

		static void n_MarkAsDismissed_Lio_intercom_android_sdk_models_Conversation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversation)
		{
			IO.Intercom.Android.Sdk.Overlay.OverlayPresenter __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Overlay.OverlayPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The conversation wrapper is looked up or created without taking over the incoming
			// reference; a zero handle gives null, which an override has to accept.
			IO.Intercom.Android.Sdk.Models.Conversation? conversation = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Models.Conversation> (native_conversation, JniHandleOwnership.DoNotTransfer);
			__this.MarkAsDismissed (conversation);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.overlay']/class[@name='OverlayPresenter']/method[@name='markAsDismissed' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.models.Conversation']]"
		[Register ("markAsDismissed", "(Lio/intercom/android/sdk/models/Conversation;)V", "GetMarkAsDismissed_Lio_intercom_android_sdk_models_Conversation_Handler")]
		public virtual unsafe void MarkAsDismissed (IO.Intercom.Android.Sdk.Models.Conversation? conversation)
		{
			const string __id = "markAsDismissed.(Lio/intercom/android/sdk/models/Conversation;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null conversation reaches Java as a null reference rather than causing an
				// error on the managed side.
				__args [0] = new JniArgumentValue ((conversation == null) ? IntPtr.Zero : ((global::Java.Lang.Object) conversation).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for OnStateChange; its Java method takes two reference arguments, which
		/// is why the delegate takes four IntPtr values: environment, receiver, unread count and
		/// state.
		/// </summary>
		static Delegate cb_onStateChange_Ljava_lang_Integer_Lio_intercom_android_sdk_state_OverlayState_;
#pragma warning disable 0169
		static Delegate GetOnStateChange_Ljava_lang_Integer_Lio_intercom_android_sdk_state_OverlayState_Handler ()
		{
			if (cb_onStateChange_Ljava_lang_Integer_Lio_intercom_android_sdk_state_OverlayState_ == null)
				cb_onStateChange_Ljava_lang_Integer_Lio_intercom_android_sdk_state_OverlayState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnStateChange_Ljava_lang_Integer_Lio_intercom_android_sdk_state_OverlayState_);
			return cb_onStateChange_Ljava_lang_Integer_Lio_intercom_android_sdk_state_OverlayState_;
		}

		/// <summary>
		/// Both arguments arrive as raw handles and are wrapped separately, and either one may be
		/// zero and then becomes null.
		/// </summary>
		static void n_OnStateChange_Ljava_lang_Integer_Lio_intercom_android_sdk_state_OverlayState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_unreadCount, IntPtr native_overlayState)
		{
			IO.Intercom.Android.Sdk.Overlay.OverlayPresenter __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Overlay.OverlayPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The count is a boxed java.lang.Integer rather than an int, so a missing count
			// arrives as null, not as zero.
			global::Java.Lang.Integer? unreadCount = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_unreadCount, JniHandleOwnership.DoNotTransfer);
			IO.Intercom.Android.Sdk.State.OverlayState? overlayState = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.State.OverlayState> (native_overlayState, JniHandleOwnership.DoNotTransfer);
			__this.OnStateChange (unreadCount, overlayState);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.overlay']/class[@name='OverlayPresenter']/method[@name='onStateChange' and count(parameter)=2 and parameter[1][@type='java.lang.Integer'] and parameter[2][@type='io.intercom.android.sdk.state.OverlayState']]"
		[Register ("onStateChange", "(Ljava/lang/Integer;Lio/intercom/android/sdk/state/OverlayState;)V", "GetOnStateChange_Ljava_lang_Integer_Lio_intercom_android_sdk_state_OverlayState_Handler")]
		public virtual unsafe void OnStateChange (global::Java.Lang.Integer? unreadCount, IO.Intercom.Android.Sdk.State.OverlayState? overlayState)
		{
			const string __id = "onStateChange.(Ljava/lang/Integer;Lio/intercom/android/sdk/state/OverlayState;)V";
			try {
				// Two slots in signature order, count first and state second; the order must match
				// the JNI signature, or Java receives arguments of the wrong types.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((unreadCount == null) ? IntPtr.Zero : ((global::Java.Lang.Object) unreadCount).Handle);
				__args [1] = new JniArgumentValue ((overlayState == null) ? IntPtr.Zero : ((global::Java.Lang.Object) overlayState).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for OpenNotification.
		/// </summary>
		static Delegate cb_openNotification_Lio_intercom_android_sdk_models_Conversation_;
#pragma warning disable 0169
		static Delegate GetOpenNotification_Lio_intercom_android_sdk_models_Conversation_Handler ()
		{
			if (cb_openNotification_Lio_intercom_android_sdk_models_Conversation_ == null)
				cb_openNotification_Lio_intercom_android_sdk_models_Conversation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OpenNotification_Lio_intercom_android_sdk_models_Conversation_);
			return cb_openNotification_Lio_intercom_android_sdk_models_Conversation_;
		}

		/// <summary>
		/// Same shape as the MarkAsDismissed entry: it wraps the receiver and the conversation,
		/// then calls the virtual method so that a managed override runs.
		/// </summary>
		static void n_OpenNotification_Lio_intercom_android_sdk_models_Conversation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversation)
		{
			IO.Intercom.Android.Sdk.Overlay.OverlayPresenter __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Overlay.OverlayPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IO.Intercom.Android.Sdk.Models.Conversation? conversation = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Models.Conversation> (native_conversation, JniHandleOwnership.DoNotTransfer);
			__this.OpenNotification (conversation);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.overlay']/class[@name='OverlayPresenter']/method[@name='openNotification' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.models.Conversation']]"
		[Register ("openNotification", "(Lio/intercom/android/sdk/models/Conversation;)V", "GetOpenNotification_Lio_intercom_android_sdk_models_Conversation_Handler")]
		public virtual unsafe void OpenNotification (IO.Intercom.Android.Sdk.Models.Conversation? conversation)
		{
			const string __id = "openNotification.(Lio/intercom/android/sdk/models/Conversation;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Sends the conversation's handle, or a Java null, as the single argument.
				__args [0] = new JniArgumentValue ((conversation == null) ? IntPtr.Zero : ((global::Java.Lang.Object) conversation).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the parameterless refresh method, built once on demand.
		/// </summary>
		static Delegate cb_refreshStateBecauseUserIdentityIsNotInStoreYet;
#pragma warning disable 0169
		static Delegate GetRefreshStateBecauseUserIdentityIsNotInStoreYetHandler ()
		{
			if (cb_refreshStateBecauseUserIdentityIsNotInStoreYet == null)
				cb_refreshStateBecauseUserIdentityIsNotInStoreYet = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RefreshStateBecauseUserIdentityIsNotInStoreYet);
			return cb_refreshStateBecauseUserIdentityIsNotInStoreYet;
		}

		/// <summary>
		/// Entry point with only a receiver; it forwards to the managed method, which may be an
		/// override.
		/// </summary>
		static void n_RefreshStateBecauseUserIdentityIsNotInStoreYet (IntPtr jnienv, IntPtr native__this)
		{
			IO.Intercom.Android.Sdk.Overlay.OverlayPresenter __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Overlay.OverlayPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RefreshStateBecauseUserIdentityIsNotInStoreYet ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.overlay']/class[@name='OverlayPresenter']/method[@name='refreshStateBecauseUserIdentityIsNotInStoreYet' and count(parameter)=0]"
		[Register ("refreshStateBecauseUserIdentityIsNotInStoreYet", "()V", "GetRefreshStateBecauseUserIdentityIsNotInStoreYetHandler")]
		public virtual unsafe void RefreshStateBecauseUserIdentityIsNotInStoreYet ()
		{
			const string __id = "refreshStateBecauseUserIdentityIsNotInStoreYet.()V";
			try {
				// Invokes the Java method with no argument buffer.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for RemoveOverlaysIfPresent, whose delegate takes three IntPtr values:
		/// environment, receiver and Activity.
		/// </summary>
		static Delegate cb_removeOverlaysIfPresent_Landroid_app_Activity_;
#pragma warning disable 0169
		static Delegate GetRemoveOverlaysIfPresent_Landroid_app_Activity_Handler ()
		{
			if (cb_removeOverlaysIfPresent_Landroid_app_Activity_ == null)
				cb_removeOverlaysIfPresent_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveOverlaysIfPresent_Landroid_app_Activity_);
			return cb_removeOverlaysIfPresent_Landroid_app_Activity_;
		}

		static void n_RemoveOverlaysIfPresent_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activity)
		{
			IO.Intercom.Android.Sdk.Overlay.OverlayPresenter __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Overlay.OverlayPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// If the incoming Activity already has a managed peer, that peer is returned rather
			// than a new wrapper.
			global::Android.App.Activity? activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_activity, JniHandleOwnership.DoNotTransfer);
			__this.RemoveOverlaysIfPresent (activity);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.overlay']/class[@name='OverlayPresenter']/method[@name='removeOverlaysIfPresent' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[Register ("removeOverlaysIfPresent", "(Landroid/app/Activity;)V", "GetRemoveOverlaysIfPresent_Landroid_app_Activity_Handler")]
		public virtual unsafe void RemoveOverlaysIfPresent (global::Android.App.Activity? activity)
		{
			const string __id = "removeOverlaysIfPresent.(Landroid/app/Activity;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the Activity's handle, or a Java null when activity is null.
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for SoftReset.
		/// </summary>
		static Delegate cb_softReset;
#pragma warning disable 0169
		static Delegate GetSoftResetHandler ()
		{
			if (cb_softReset == null)
				cb_softReset = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SoftReset);
			return cb_softReset;
		}

		/// <summary>
		/// Java-to-managed entry for softReset: it resolves the peer and calls the virtual method.
		/// </summary>
		static void n_SoftReset (IntPtr jnienv, IntPtr native__this)
		{
			IO.Intercom.Android.Sdk.Overlay.OverlayPresenter __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Overlay.OverlayPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SoftReset ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.overlay']/class[@name='OverlayPresenter']/method[@name='softReset' and count(parameter)=0]"
		[Register ("softReset", "()V", "GetSoftResetHandler")]
		public virtual unsafe void SoftReset ()
		{
			const string __id = "softReset.()V";
			try {
				// Calls the Java softReset on this object without arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

	}
}
