/*
 * Lets .NET code read and build the Java overlay state (conversation list, dismissed part IDs,
 * notification and launcher visibility, resumed and paused host activities, bottom padding)
 * through JNI. Managed calls reach Java through the static Create and InvokeBuilder methods and
 * through BuilderInvoker, which forwards each abstract Builder method to the Java object. Calls
 * from Java reach managed subclasses through the n_* callbacks, which the runtime finds via the
 * handler names in each Register attribute. Every JNI lookup goes through the per-type static
 * _members cache. Each callback delegate is built once on first request and kept in a static
 * field.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.State {
	[Register ("io/intercom/android/sdk/state/OverlayState", DoNotGenerateAcw=true)]
	public abstract partial class OverlayState : Java.Lang.Object {

		/// <summary>
		/// Returns the JNI class handle held by _members; "new" hides the base member so code in
		/// this type resolves to this Java class rather than to java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points base Java.Lang.Object machinery at this type's member cache, so method and
		/// constructor lookups search this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares this class against the object's real type to choose between a
		/// virtual and a non-virtual Java call. Returning this type's class keeps Java-side
		/// overrides reachable from managed subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed counterpart of ThresholdClass; when GetType() differs from it, the object is
		/// a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when wrapping an existing Java object; transfer states whether the new wrapper
		/// takes over the given reference or leaves it with the caller.
		/// </summary>
		protected OverlayState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe OverlayState () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer already exists for this instance, so creating a
			// second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Passing this.GetType() lets a managed subclass get an instance of its own Java class
			// instead of the base class.
			JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			// The wrapper takes over the local reference from StartCreateInstance, so nothing else
			// may delete it.
			SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor only after the handle is set. Callbacks made
			// during construction can then find this managed object.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Holds the callback delegate for Java calls to bottomPadding(); it stays null until the
		/// handler is first requested.
		/// </summary>
		static Delegate cb_bottomPadding;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on BottomPadding(). The runtime calls it when binding
		/// the Java method of a managed subclass to n_BottomPadding.
		/// </summary>
		static Delegate GetBottomPaddingHandler ()
		{
			// Lazy creation without a lock: two threads may each build an equal delegate, and the
			// later assignment wins with no other effect. JNINativeWrapper wraps the method so
			// managed exceptions are handled before control returns to Java.
			if (cb_bottomPadding == null)
				cb_bottomPadding = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_BottomPadding);
			return cb_bottomPadding;
		}

		/// <summary>
		/// Entry point when Java calls bottomPadding() on an object backed by a managed subclass.
		/// The int passes through JNI unchanged.
		/// </summary>
		static int n_BottomPadding (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the current JNI call frame and must
			// not be released by the wrapper.
			global::IO.Intercom.Android.Sdk.State.OverlayState __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the managed override of the abstract BottomPadding().
			return __this.BottomPadding ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds to the Java static builder() method, so it needs no instance.
		/// </summary>
		[Register ("builder", "()Lio/intercom/android/sdk/state/OverlayState$Builder;", "")]
		public static unsafe global::IO.Intercom.Android.Sdk.State.OverlayState.Builder InvokeBuilder ()
		{
			// A null arguments pointer matches the empty "()" signature. TransferLocalRef lets the
			// wrapper take over the returned local reference, and a concrete wrapper type is
			// chosen for the abstract Builder.
			return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState.Builder> (_members.StaticMethods.InvokeObjectMethod ("builder.()Lio/intercom/android/sdk/state/OverlayState$Builder;", null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for Java calls to conversations(); built on first use like the other cb_
		/// fields.
		/// </summary>
		static Delegate cb_conversations;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Conversations(); the runtime uses it to register
		/// n_Conversations.
		/// </summary>
		static Delegate GetConversationsHandler ()
		{
			if (cb_conversations == null)
				cb_conversations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Conversations);
			return cb_conversations;
		}

		/// <summary>
		/// Returns a JNI reference rather than a managed list, because Java expects a
		/// java.util.List.
		/// </summary>
		static IntPtr n_Conversations (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.State.OverlayState __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed IList into a local Java List reference. Local
			// references made inside a native method are released by JNI when the method returns
			// to Java.
			return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Models.Conversation>.ToLocalJniHandle (__this.Conversations ());
		}
#pragma warning restore 0169

		/// <summary>
		/// The Register signature lists the seven Java parameters in order: List, Set, two
		/// Visibility values, two Activity objects and an int.
		/// </summary>
		[Register ("create", "(Ljava/util/List;Ljava/util/Set;Lio/intercom/android/sdk/Intercom$Visibility;Lio/intercom/android/sdk/Intercom$Visibility;Landroid/app/Activity;Landroid/app/Activity;I)Lio/intercom/android/sdk/state/OverlayState;", "")]
		public static unsafe global::IO.Intercom.Android.Sdk.State.OverlayState Create (global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Models.Conversation> conversations, global::System.Collections.Generic.ICollection<string> dismissedPartIds, global::IO.Intercom.Android.Sdk.Intercom.Visibility notificationVisibility, global::IO.Intercom.Android.Sdk.Intercom.Visibility launcherVisibility, global::Android.App.Activity resumedHostActivity, global::Android.App.Activity pausedHostActivity, int bottomPadding)
		{
			// The two collections need conversion to Java objects first. This creates local
			// references that this method must free.
			IntPtr native_conversations = global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Models.Conversation>.ToLocalJniHandle (conversations);
			// A managed ICollection of strings becomes a java.util.Set reference. Duplicate
			// strings in the input therefore collapse to a single entry on the Java side.
			IntPtr native_dismissedPartIds = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (dismissedPartIds);
			// The finally block frees the two local references even when the Java call throws.
			try {
				// Seven slots on the stack, one per Java parameter. The index order must match the
				// signature, or Java receives arguments in the wrong positions.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_conversations);
				__args [1] = new JniArgumentValue (native_dismissedPartIds);
				// A null Visibility becomes a Java null. Otherwise the existing handle is
				// borrowed, so no new reference is created and none needs deleting.
				__args [2] = new JniArgumentValue (notificationVisibility == null ? IntPtr.Zero : ((global::Java.Lang.Object) notificationVisibility).Handle);
				__args [3] = new JniArgumentValue (launcherVisibility == null ? IntPtr.Zero : ((global::Java.Lang.Object) launcherVisibility).Handle);
				// The activities are passed the same way as the visibilities: null becomes Java
				// null, and otherwise the wrapper's own handle is borrowed.
				__args [4] = new JniArgumentValue (resumedHostActivity == null ? IntPtr.Zero : ((global::Java.Lang.Object) resumedHostActivity).Handle);
				__args [5] = new JniArgumentValue (pausedHostActivity == null ? IntPtr.Zero : ((global::Java.Lang.Object) pausedHostActivity).Handle);
				// The int goes by value and needs no cleanup.
				__args [6] = new JniArgumentValue (bottomPadding);
				// The key is the Java method name plus its JNI signature, so overloads with other
				// parameters cannot be picked by mistake.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("create.(Ljava/util/List;Ljava/util/Set;Lio/intercom/android/sdk/Intercom$Visibility;Lio/intercom/android/sdk/Intercom$Visibility;Landroid/app/Activity;Landroid/app/Activity;I)Lio/intercom/android/sdk/state/OverlayState;", __args);
				// Wraps the returned Java object and takes over its local reference; a concrete
				// wrapper type is chosen for the abstract OverlayState.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleting only this method's local references does not free the Java objects. Any
				// reference the Java side keeps still holds them.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_conversations);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dismissedPartIds);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to dismissedPartIds().
		/// </summary>
		static Delegate cb_dismissedPartIds;
#pragma warning disable 0169
		static Delegate GetDismissedPartIdsHandler ()
		{
			if (cb_dismissedPartIds == null)
				cb_dismissedPartIds = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DismissedPartIds);
			return cb_dismissedPartIds;
		}

		/// <summary>
		/// Entry point for Java calls to dismissedPartIds() on a managed subclass. It returns the
		/// managed set as a local java.util.Set reference.
		/// </summary>
		static IntPtr n_DismissedPartIds (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.State.OverlayState __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the override's ICollection to a Java Set before returning it across JNI.
			return global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (__this.DismissedPartIds ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to launcherVisibility().
		/// </summary>
		static Delegate cb_launcherVisibility;
#pragma warning disable 0169
		static Delegate GetLauncherVisibilityHandler ()
		{
			if (cb_launcherVisibility == null)
				cb_launcherVisibility = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_LauncherVisibility);
			return cb_launcherVisibility;
		}

		/// <summary>
		/// Entry point for launcherVisibility(). A Java-backed Visibility wrapper is returned as a
		/// local reference to its Java object.
		/// </summary>
		static IntPtr n_LauncherVisibility (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.State.OverlayState __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.ToLocalJniHandle returns IntPtr.Zero for a null result, so Java sees null.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.LauncherVisibility ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to notificationVisibility().
		/// </summary>
		static Delegate cb_notificationVisibility;
#pragma warning disable 0169
		static Delegate GetNotificationVisibilityHandler ()
		{
			if (cb_notificationVisibility == null)
				cb_notificationVisibility = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_NotificationVisibility);
			return cb_notificationVisibility;
		}

		/// <summary>
		/// Works like n_LauncherVisibility but calls the notification visibility override.
		/// </summary>
		static IntPtr n_NotificationVisibility (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.State.OverlayState __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.NotificationVisibility ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to pausedHostActivity().
		/// </summary>
		static Delegate cb_pausedHostActivity;
#pragma warning disable 0169
		static Delegate GetPausedHostActivityHandler ()
		{
			if (cb_pausedHostActivity == null)
				cb_pausedHostActivity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_PausedHostActivity);
			return cb_pausedHostActivity;
		}

		/// <summary>
		/// Entry point for pausedHostActivity(). It hands the managed Activity wrapper's Java
		/// object back to the caller.
		/// </summary>
		static IntPtr n_PausedHostActivity (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.State.OverlayState __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null activity from the override reaches Java as null, as with the other
			// object-returning callbacks.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.PausedHostActivity ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to resumedHostActivity().
		/// </summary>
		static Delegate cb_resumedHostActivity;
#pragma warning disable 0169
		static Delegate GetResumedHostActivityHandler ()
		{
			if (cb_resumedHostActivity == null)
				cb_resumedHostActivity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ResumedHostActivity);
			return cb_resumedHostActivity;
		}

		/// <summary>
		/// Works like n_PausedHostActivity but reads the resumed host activity.
		/// </summary>
		static IntPtr n_ResumedHostActivity (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.State.OverlayState __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.ResumedHostActivity ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to toBuilder().
		/// </summary>
		static Delegate cb_toBuilder;
#pragma warning disable 0169
		static Delegate GetToBuilderHandler ()
		{
			if (cb_toBuilder == null)
				cb_toBuilder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToBuilder);
			return cb_toBuilder;
		}

		/// <summary>
		/// Entry point for toBuilder(). The managed override returns a Builder, which goes back to
		/// Java as a local reference.
		/// </summary>
		static IntPtr n_ToBuilder (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.State.OverlayState __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Whatever the override's Builder wraps is what Java receives. A managed Builder
			// subclass reaches Java through its own Java peer.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.ToBuilder ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState']/method[@name='bottomPadding' and count(parameter)=0]"
		[Register ("bottomPadding", "()I", "GetBottomPaddingHandler")]
		public abstract int BottomPadding ();

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState']/method[@name='conversations' and count(parameter)=0]"
		[Register ("conversations", "()Ljava/util/List;", "GetConversationsHandler")]
		public abstract global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Models.Conversation> Conversations ();

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState']/method[@name='dismissedPartIds' and count(parameter)=0]"
		[Register ("dismissedPartIds", "()Ljava/util/Set;", "GetDismissedPartIdsHandler")]
		public abstract global::System.Collections.Generic.ICollection<string> DismissedPartIds ();

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState']/method[@name='launcherVisibility' and count(parameter)=0]"
		[Register ("launcherVisibility", "()Lio/intercom/android/sdk/Intercom$Visibility;", "GetLauncherVisibilityHandler")]
		public abstract global::IO.Intercom.Android.Sdk.Intercom.Visibility LauncherVisibility ();

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState']/method[@name='notificationVisibility' and count(parameter)=0]"
		[Register ("notificationVisibility", "()Lio/intercom/android/sdk/Intercom$Visibility;", "GetNotificationVisibilityHandler")]
		public abstract global::IO.Intercom.Android.Sdk.Intercom.Visibility NotificationVisibility ();

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState']/method[@name='pausedHostActivity' and count(parameter)=0]"
		[Register ("pausedHostActivity", "()Landroid/app/Activity;", "GetPausedHostActivityHandler")]
		public abstract global::Android.App.Activity PausedHostActivity ();

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState']/method[@name='resumedHostActivity' and count(parameter)=0]"
		[Register ("resumedHostActivity", "()Landroid/app/Activity;", "GetResumedHostActivityHandler")]
		public abstract global::Android.App.Activity ResumedHostActivity ();

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState']/method[@name='toBuilder' and count(parameter)=0]"
		[Register ("toBuilder", "()Lio/intercom/android/sdk/state/OverlayState$Builder;", "GetToBuilderHandler")]
		public abstract global::IO.Intercom.Android.Sdk.State.OverlayState.Builder ToBuilder ();

		[Register ("io/intercom/android/sdk/state/OverlayState$Builder", DoNotGenerateAcw=true)]
		public abstract partial class Builder : Java.Lang.Object {

			/// <summary>
			/// Same as the outer class_ref, but resolves the nested Java Builder class through the
			/// Builder's own _members.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Makes base lookups from Builder search the nested Java Builder class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Lets the runtime tell a plain Java Builder from a managed subclass when choosing
			/// virtual or non-virtual calls.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Activation constructor for wrapping an existing Java Builder. BuilderInvoker chains
			/// to it.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creating a new Java Builder when a peer has already been attached.
				if (Handle != IntPtr.Zero)
					return;

				// Creates the Java object for this managed type, which may be a subclass of
				// Builder.
				JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// Ownership of the local reference moves to this wrapper before the Java
				// constructor runs.
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor once the handle exists, so callbacks
				// during construction resolve to this instance.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			/// <summary>
			/// Cached delegate for Java calls to bottomPadding(int) on a managed Builder subclass.
			/// It is separate from the outer cb_bottomPadding because the signature differs.
			/// </summary>
			static Delegate cb_bottomPadding_I;
#pragma warning disable 0169
			/// <summary>
			/// Named in the Register attribute on Builder.BottomPadding(int).
			/// </summary>
			static Delegate GetBottomPadding_IHandler ()
			{
				if (cb_bottomPadding_I == null)
					cb_bottomPadding_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_BottomPadding_I);
				return cb_bottomPadding_I;
			}

			/// <summary>
			/// The int argument comes in as p0. The method returns a Builder reference, so Java
			/// callers can chain further setter calls.
			/// </summary>
			static IntPtr n_BottomPadding_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::IO.Intercom.Android.Sdk.State.OverlayState.Builder __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The returned Builder, often the same object, goes back as a fresh local
				// reference for Java to use.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.BottomPadding (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for Java calls to build() on a managed Builder subclass.
			/// </summary>
			static Delegate cb_build;
#pragma warning disable 0169
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Entry point for build(). It returns the OverlayState made by the managed override as
			/// a local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::IO.Intercom.Android.Sdk.State.OverlayState.Builder __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for Java calls to conversations(List) on a managed Builder subclass.
			/// </summary>
			static Delegate cb_conversations_Ljava_util_List_;
#pragma warning disable 0169
			static Delegate GetConversations_Ljava_util_List_Handler ()
			{
				if (cb_conversations_Ljava_util_List_ == null)
					cb_conversations_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Conversations_Ljava_util_List_);
				return cb_conversations_Ljava_util_List_;
			}

			/// <summary>
			/// native_p0 is the Java List passed in by the caller. It is valid only for this call.
			/// </summary>
			static IntPtr n_Conversations_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::IO.Intercom.Android.Sdk.State.OverlayState.Builder __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wraps the incoming Java List without taking over its reference, because JNI
				// frees the argument reference when the call ends.
				global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Models.Conversation> p0 = global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Models.Conversation>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				// Calls the managed setter, then converts the returned Builder back to a JNI
				// reference.
				IntPtr __ret = global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Conversations (p0));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for Java calls to dismissedPartIds(Set) on a managed Builder
			/// subclass.
			/// </summary>
			static Delegate cb_dismissedPartIds_Ljava_util_Set_;
#pragma warning disable 0169
			static Delegate GetDismissedPartIds_Ljava_util_Set_Handler ()
			{
				if (cb_dismissedPartIds_Ljava_util_Set_ == null)
					cb_dismissedPartIds_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_DismissedPartIds_Ljava_util_Set_);
				return cb_dismissedPartIds_Ljava_util_Set_;
			}

			/// <summary>
			/// Entry point for dismissedPartIds(Set). The set argument is wrapped, not owned.
			/// </summary>
			static IntPtr n_DismissedPartIds_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::IO.Intercom.Android.Sdk.State.OverlayState.Builder __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// JavaSet.FromJniHandle with DoNotTransfer gives a managed view over the caller's
				// Java Set.
				global::System.Collections.Generic.ICollection<string> p0 = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.DismissedPartIds (p0));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for Java calls to launcherVisibility(Visibility) on a managed
			/// Builder subclass.
			/// </summary>
			static Delegate cb_launcherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_;
#pragma warning disable 0169
			static Delegate GetLauncherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_Handler ()
			{
				if (cb_launcherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_ == null)
					cb_launcherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_LauncherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_);
				return cb_launcherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_;
			}

			/// <summary>
			/// Entry point for launcherVisibility(Visibility) on a managed Builder subclass.
			/// </summary>
			static IntPtr n_LauncherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::IO.Intercom.Android.Sdk.State.OverlayState.Builder __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetObject yields null for a null handle, so a Java null Visibility reaches the
				// override as null.
				global::IO.Intercom.Android.Sdk.Intercom.Visibility p0 = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Intercom.Visibility> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.LauncherVisibility (p0));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for Java calls to notificationVisibility(Visibility) on a managed
			/// Builder subclass.
			/// </summary>
			static Delegate cb_notificationVisibility_Lio_intercom_android_sdk_Intercom_Visibility_;
#pragma warning disable 0169
			static Delegate GetNotificationVisibility_Lio_intercom_android_sdk_Intercom_Visibility_Handler ()
			{
				if (cb_notificationVisibility_Lio_intercom_android_sdk_Intercom_Visibility_ == null)
					cb_notificationVisibility_Lio_intercom_android_sdk_Intercom_Visibility_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_NotificationVisibility_Lio_intercom_android_sdk_Intercom_Visibility_);
				return cb_notificationVisibility_Lio_intercom_android_sdk_Intercom_Visibility_;
			}

			/// <summary>
			/// Works like n_LauncherVisibility_..., but passes the value to the notification
			/// visibility setter.
			/// </summary>
			static IntPtr n_NotificationVisibility_Lio_intercom_android_sdk_Intercom_Visibility_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::IO.Intercom.Android.Sdk.State.OverlayState.Builder __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::IO.Intercom.Android.Sdk.Intercom.Visibility p0 = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Intercom.Visibility> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.NotificationVisibility (p0));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for Java calls to pausedHostActivity(Activity) on a managed Builder
			/// subclass.
			/// </summary>
			static Delegate cb_pausedHostActivity_Landroid_app_Activity_;
#pragma warning disable 0169
			static Delegate GetPausedHostActivity_Landroid_app_Activity_Handler ()
			{
				if (cb_pausedHostActivity_Landroid_app_Activity_ == null)
					cb_pausedHostActivity_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_PausedHostActivity_Landroid_app_Activity_);
				return cb_pausedHostActivity_Landroid_app_Activity_;
			}

			/// <summary>
			/// Entry point for pausedHostActivity(Activity). The Activity argument is wrapped with
			/// DoNotTransfer.
			/// </summary>
			static IntPtr n_PausedHostActivity_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::IO.Intercom.Android.Sdk.State.OverlayState.Builder __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Finds or makes a managed Activity wrapper for the caller's reference without
				// taking it over.
				global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.PausedHostActivity (p0));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for Java calls to resumedHostActivity(Activity) on a managed Builder
			/// subclass.
			/// </summary>
			static Delegate cb_resumedHostActivity_Landroid_app_Activity_;
#pragma warning disable 0169
			static Delegate GetResumedHostActivity_Landroid_app_Activity_Handler ()
			{
				if (cb_resumedHostActivity_Landroid_app_Activity_ == null)
					cb_resumedHostActivity_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ResumedHostActivity_Landroid_app_Activity_);
				return cb_resumedHostActivity_Landroid_app_Activity_;
			}

			/// <summary>
			/// Works like the paused-activity callback, but feeds the resumed-activity setter.
			/// </summary>
			static IntPtr n_ResumedHostActivity_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::IO.Intercom.Android.Sdk.State.OverlayState.Builder __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.ResumedHostActivity (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState.Builder']/method[@name='bottomPadding' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("bottomPadding", "(I)Lio/intercom/android/sdk/state/OverlayState$Builder;", "GetBottomPadding_IHandler")]
			public abstract global::IO.Intercom.Android.Sdk.State.OverlayState.Builder BottomPadding (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lio/intercom/android/sdk/state/OverlayState;", "GetBuildHandler")]
			public abstract global::IO.Intercom.Android.Sdk.State.OverlayState Build ();

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState.Builder']/method[@name='conversations' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;io.intercom.android.sdk.models.Conversation&gt;']]"
			[Register ("conversations", "(Ljava/util/List;)Lio/intercom/android/sdk/state/OverlayState$Builder;", "GetConversations_Ljava_util_List_Handler")]
			public abstract global::IO.Intercom.Android.Sdk.State.OverlayState.Builder Conversations (global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Models.Conversation> p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState.Builder']/method[@name='dismissedPartIds' and count(parameter)=1 and parameter[1][@type='java.util.Set&lt;java.lang.String&gt;']]"
			[Register ("dismissedPartIds", "(Ljava/util/Set;)Lio/intercom/android/sdk/state/OverlayState$Builder;", "GetDismissedPartIds_Ljava_util_Set_Handler")]
			public abstract global::IO.Intercom.Android.Sdk.State.OverlayState.Builder DismissedPartIds (global::System.Collections.Generic.ICollection<string> p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState.Builder']/method[@name='launcherVisibility' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.Intercom.Visibility']]"
			[Register ("launcherVisibility", "(Lio/intercom/android/sdk/Intercom$Visibility;)Lio/intercom/android/sdk/state/OverlayState$Builder;", "GetLauncherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_Handler")]
			public abstract global::IO.Intercom.Android.Sdk.State.OverlayState.Builder LauncherVisibility (global::IO.Intercom.Android.Sdk.Intercom.Visibility p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState.Builder']/method[@name='notificationVisibility' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.Intercom.Visibility']]"
			[Register ("notificationVisibility", "(Lio/intercom/android/sdk/Intercom$Visibility;)Lio/intercom/android/sdk/state/OverlayState$Builder;", "GetNotificationVisibility_Lio_intercom_android_sdk_Intercom_Visibility_Handler")]
			public abstract global::IO.Intercom.Android.Sdk.State.OverlayState.Builder NotificationVisibility (global::IO.Intercom.Android.Sdk.Intercom.Visibility p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState.Builder']/method[@name='pausedHostActivity' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
			[Register ("pausedHostActivity", "(Landroid/app/Activity;)Lio/intercom/android/sdk/state/OverlayState$Builder;", "GetPausedHostActivity_Landroid_app_Activity_Handler")]
			public abstract global::IO.Intercom.Android.Sdk.State.OverlayState.Builder PausedHostActivity (global::Android.App.Activity p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState.Builder']/method[@name='resumedHostActivity' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
			[Register ("resumedHostActivity", "(Landroid/app/Activity;)Lio/intercom/android/sdk/state/OverlayState$Builder;", "GetResumedHostActivity_Landroid_app_Activity_Handler")]
			public abstract global::IO.Intercom.Android.Sdk.State.OverlayState.Builder ResumedHostActivity (global::Android.App.Activity p0);

			/// <summary>
			/// Per-type cache for the nested Java Builder class. It is tied to typeof(Builder), so
			/// a managed Builder subclass is detected by comparing against this type.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/state/OverlayState$Builder", typeof (OverlayState.Builder));
		}

		/// <summary>
		/// Registers the same Java Builder class, so Java Builder objects with no managed subclass
		/// can be wrapped by this concrete type.
		/// </summary>
		[global::Android.Runtime.Register ("io/intercom/android/sdk/state/OverlayState$Builder", DoNotGenerateAcw=true)]
		internal class BuilderInvoker : OverlayState.Builder {

			/// <summary>
			/// Only the activation path exists here: an invoker always wraps an existing Java
			/// object and never creates one.
			/// </summary>
			public BuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// Returns the invoker's own _members, which hides Builder._members, so forwarded calls
			/// resolve through the cache for BuilderInvoker.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports BuilderInvoker as the threshold type, so calls from this wrapper go to the
			/// Java object's methods.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState.Builder']/method[@name='bottomPadding' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("bottomPadding", "(I)Lio/intercom/android/sdk/state/OverlayState$Builder;", "GetBottomPadding_IHandler")]
			public override unsafe global::IO.Intercom.Android.Sdk.State.OverlayState.Builder BottomPadding (int p0)
			{
				// A single stack slot is enough for the int argument; it needs no cleanup.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// InvokeAbstractObjectMethod makes a virtual Java call, reaching the real
				// implementation of the abstract Java method. The returned Builder's local
				// reference passes to its wrapper.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("bottomPadding.(I)Lio/intercom/android/sdk/state/OverlayState$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lio/intercom/android/sdk/state/OverlayState;", "GetBuildHandler")]
			public override unsafe global::IO.Intercom.Android.Sdk.State.OverlayState Build ()
			{
				// No arguments are needed, so null is passed. The result is wrapped as an
				// OverlayState, and its local reference is taken over.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState> (_members.InstanceMethods.InvokeAbstractObjectMethod ("build.()Lio/intercom/android/sdk/state/OverlayState;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState.Builder']/method[@name='conversations' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;io.intercom.android.sdk.models.Conversation&gt;']]"
			[Register ("conversations", "(Ljava/util/List;)Lio/intercom/android/sdk/state/OverlayState$Builder;", "GetConversations_Ljava_util_List_Handler")]
			public override unsafe global::IO.Intercom.Android.Sdk.State.OverlayState.Builder Conversations (global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Models.Conversation> p0)
			{
				// Converts the managed list to a Java List local reference that this method owns
				// and must free.
				IntPtr native_p0 = global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Models.Conversation>.ToLocalJniHandle (p0);
				// The try/finally frees the list reference even if the Java call throws.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Calls the Java setter and wraps the Builder it returns for chaining.
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("conversations.(Ljava/util/List;)Lio/intercom/android/sdk/state/OverlayState$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees only this method's temporary reference; the Java Builder may still
					// hold the list.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState.Builder']/method[@name='dismissedPartIds' and count(parameter)=1 and parameter[1][@type='java.util.Set&lt;java.lang.String&gt;']]"
			[Register ("dismissedPartIds", "(Ljava/util/Set;)Lio/intercom/android/sdk/state/OverlayState$Builder;", "GetDismissedPartIds_Ljava_util_Set_Handler")]
			public override unsafe global::IO.Intercom.Android.Sdk.State.OverlayState.Builder DismissedPartIds (global::System.Collections.Generic.ICollection<string> p0)
			{
				// Converts the managed string collection to a Java Set local reference owned by
				// this method.
				IntPtr native_p0 = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Forwards the Set to the Java setter and wraps the returned Builder.
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("dismissedPartIds.(Ljava/util/Set;)Lio/intercom/android/sdk/state/OverlayState$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the temporary Set reference once the call has finished or failed.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState.Builder']/method[@name='launcherVisibility' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.Intercom.Visibility']]"
			[Register ("launcherVisibility", "(Lio/intercom/android/sdk/Intercom$Visibility;)Lio/intercom/android/sdk/state/OverlayState$Builder;", "GetLauncherVisibility_Lio_intercom_android_sdk_Intercom_Visibility_Handler")]
			public override unsafe global::IO.Intercom.Android.Sdk.State.OverlayState.Builder LauncherVisibility (global::IO.Intercom.Android.Sdk.Intercom.Visibility p0)
			{
				// One slot on the stack; object arguments need no conversion beyond reading the
				// handle.
				var __args = stackalloc JniArgumentValue [1];
				// A null Visibility becomes a Java null. Otherwise the wrapper's handle is
				// borrowed, so nothing needs freeing.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Calls the Java launcherVisibility setter virtually and takes over the local
				// reference of the Builder it returns.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("launcherVisibility.(Lio/intercom/android/sdk/Intercom$Visibility;)Lio/intercom/android/sdk/state/OverlayState$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState.Builder']/method[@name='notificationVisibility' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.Intercom.Visibility']]"
			[Register ("notificationVisibility", "(Lio/intercom/android/sdk/Intercom$Visibility;)Lio/intercom/android/sdk/state/OverlayState$Builder;", "GetNotificationVisibility_Lio_intercom_android_sdk_Intercom_Visibility_Handler")]
			public override unsafe global::IO.Intercom.Android.Sdk.State.OverlayState.Builder NotificationVisibility (global::IO.Intercom.Android.Sdk.Intercom.Visibility p0)
			{
				// Same layout as LauncherVisibility: one borrowed handle or null.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Forwards to the Java notificationVisibility setter and wraps the chained
				// Builder.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("notificationVisibility.(Lio/intercom/android/sdk/Intercom$Visibility;)Lio/intercom/android/sdk/state/OverlayState$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState.Builder']/method[@name='pausedHostActivity' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
			[Register ("pausedHostActivity", "(Landroid/app/Activity;)Lio/intercom/android/sdk/state/OverlayState$Builder;", "GetPausedHostActivity_Landroid_app_Activity_Handler")]
			public override unsafe global::IO.Intercom.Android.Sdk.State.OverlayState.Builder PausedHostActivity (global::Android.App.Activity p0)
			{
				// One argument slot for the Activity reference.
				var __args = stackalloc JniArgumentValue [1];
				// A null Activity reaches Java as null; a non-null one lends its existing handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Calls the Java pausedHostActivity setter and takes over the returned Builder
				// reference.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("pausedHostActivity.(Landroid/app/Activity;)Lio/intercom/android/sdk/state/OverlayState$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.state']/class[@name='OverlayState.Builder']/method[@name='resumedHostActivity' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
			[Register ("resumedHostActivity", "(Landroid/app/Activity;)Lio/intercom/android/sdk/state/OverlayState$Builder;", "GetResumedHostActivity_Landroid_app_Activity_Handler")]
			public override unsafe global::IO.Intercom.Android.Sdk.State.OverlayState.Builder ResumedHostActivity (global::Android.App.Activity p0)
			{
				// One argument slot for the Activity reference.
				var __args = stackalloc JniArgumentValue [1];
				// Null maps to Java null; otherwise the Activity wrapper's handle is borrowed for
				// the call.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Calls the Java resumedHostActivity setter and wraps the chained Builder.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.State.OverlayState.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("resumedHostActivity.(Landroid/app/Activity;)Lio/intercom/android/sdk/state/OverlayState$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Maps the same Java Builder class as Builder._members but is tied to
			/// typeof(BuilderInvoker), matching the ThresholdType above.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new JniPeerMembers ("io/intercom/android/sdk/state/OverlayState$Builder", typeof (OverlayState.BuilderInvoker));
		}

		/// <summary>
		/// Per-type cache for the outer Java class, read by class_ref, the threshold properties,
		/// Create and InvokeBuilder. It is initialized before any static member of OverlayState is
		/// first used.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/state/OverlayState", typeof (OverlayState));
	}
}
