/*
 * Lets C# code use a Java message-part model that is parcelable through Android's IParcelable.
 * Each property or method packs its arguments as JNI values, calls the Java method of the same
 * name through the shared _members table using a "name.signature" key, and wraps the returned
 * handle as a managed object or string. Calls also run the other way: each virtual member has a
 * static n_ callback and a cached delegate factory, so Java can reach an override in a managed
 * subclass. The Java static fields NULL and CREATOR are read through field IDs that are looked up
 * on first use and then kept. The nested Builder assembles a Part through chained calls, and the
 * two nested enum wrappers expose Java enum constants by name.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Models {

	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Part']"
	[global::Android.Runtime.Register ("io/intercom/android/sdk/models/Part", DoNotGenerateAcw=true)]
	public class Part : global::Java.Lang.Object, global::Android.OS.IParcelable {

		/// <summary>
		/// These style names are C# constants, so their values are copied into any C# code that
		/// uses them when it is compiled. Editing a value here does not change the Java static
		/// field named in the Register attribute, and code built against the old value keeps the
		/// old string.
		/// </summary>
		[global::Android.Runtime.Register ("ADMIN_IS_TYPING_STYLE")]
		public const string AdminIsTypingStyle = "admin_is_typing_style";

		/// <summary>
		/// Same rule as the other constants: the inline string and the registered Java field name
		/// are separate things, and only the inline string is seen by C# callers.
		/// </summary>
		[global::Android.Runtime.Register ("CHAT_MESSAGE_STYLE")]
		public const string ChatMessageStyle = "chat";

		[global::Android.Runtime.Register ("DAY_DIVIDER_STYLE")]
		public const string DayDividerStyle = "day_divider_style";

		[global::Android.Runtime.Register ("LEGACY_ANNOUNCEMENT_STYLE")]
		public const string LegacyAnnouncementStyle = "announcement";

		/// <summary>
		/// The value contains a hyphen while most of the other style strings use underscores, so
		/// compare strings exactly when matching this one against a MessageStyle value.
		/// </summary>
		[global::Android.Runtime.Register ("LEGACY_SMALL_ANNOUNCEMENT_STYLE")]
		public const string LegacySmallAnnouncementStyle = "small-announcement";

		[global::Android.Runtime.Register ("LOADING_LAYOUT")]
		public const string LoadingLayout = "loading_layout_style";

		[global::Android.Runtime.Register ("NOTE_MESSAGE_STYLE")]
		public const string NoteMessageStyle = "note";

		[global::Android.Runtime.Register ("POST_MESSAGE_STYLE")]
		public const string PostMessageStyle = "post";

		/// <summary>
		/// Cached JNI field IDs for the Java static fields NULL and CREATOR. IntPtr.Zero means the
		/// ID has not been looked up yet, and each getter fills in only its own ID on first access.
		/// </summary>
		static IntPtr NULL_id;
		static IntPtr CREATOR_id;

		public static global::Android.OS.IParcelableCreator Creator {
			[global::Android.Runtime.Register ("CREATOR", "Landroid/os/Parcelable$Creator;", "GetCREATORDescriptor")]
			get  {
				// The field ID is looked up once and reused, because IDs stay valid for as long as
				// the class is loaded. The descriptor string must match the Java field type
				// exactly, or the lookup fails when this runs.
				if (CREATOR_id == IntPtr.Zero)
					CREATOR_id = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				// Only the ID is cached. The field value is read again on every access, which
				// gives a fresh local reference. TransferLocalRef hands that reference to the
				// wrapper, which then releases it, so the caller never deletes it.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (JNIEnv.GetStaticObjectField (class_ref, CREATOR_id), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns the Java side's static NULL instance, which is a real Part object and not a C#
		/// null. Code that checks for "no part" may have to compare against this object as well as
		/// against null.
		/// </summary>
		public static global::IO.Intercom.Android.Sdk.Models.Part Null {
			[global::Android.Runtime.Register ("NULL", "Lio/intercom/android/sdk/models/Part;", "GetNULLDescriptor")]
			get  {
				// Lazy lookup as for CREATOR_id. The class handle comes from class_ref, so
				// _members must already be initialized, and the static field initializer
				// guarantees that before this runs.
				if (NULL_id == IntPtr.Zero)
					NULL_id = JNIEnv.GetStaticFieldID (class_ref, "NULL", "Lio/intercom/android/sdk/models/Part;");
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (JNIEnv.GetStaticObjectField (class_ref, NULL_id), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The JNI class handle that _members resolved for the Java Part class. The static field
		/// getters use it as the class argument when they look up and read Java static fields.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object this type's member table, so instance calls made through
		/// the base resolve against the Java Part class and not against a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The Java class and the managed type reported at this level let the base class tell
		/// whether a given instance is exactly this binding type or a managed subclass of it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java Part handle. The transfer value decides
		/// whether the new wrapper takes ownership of javaReference or only borrows it.
		/// </summary>
		protected Part (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Part () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A handle is already set when the Java object exists before its managed peer, for
			// example when Java constructed a managed subclass and the runtime is now building the
			// peer. Returning here keeps a second Java instance from being created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// StartCreateInstance allocates the Java object for the runtime type of this, which
			// may be a managed subclass.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The handle is bound before FinishCreateInstance runs the Java ()V constructor, so
			// any call into an override made during that constructor finds this peer. Reversing
			// the order would leave those callbacks without a managed object.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);

			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Holds the delegate that Java calls in place of getAttachments when a managed subclass
		/// overrides Attachments. Keeping it in a static field creates it only once and keeps it
		/// alive for as long as Java may call it.
		/// </summary>
		static Delegate cb_getAttachments;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on Attachments names this method. The runtime calls it when it
		/// registers a managed subclass's override as the native body of Java getAttachments, and
		/// it builds the delegate only on the first call.
		/// </summary>
		static Delegate GetGetAttachmentsHandler ()
		{
			if (cb_getAttachments == null)
				cb_getAttachments = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAttachments);
			return cb_getAttachments;
		}

		/// <summary>
		/// Runs when Java calls getAttachments on an instance whose class is overridden in managed
		/// code. Both incoming handles belong to the caller, hence DoNotTransfer. The managed
		/// Attachments value, which may come from an override, is turned into a new local list
		/// handle that is returned to Java.
		/// </summary>
		static IntPtr n_GetAttachments (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Models.Attachments>.ToLocalJniHandle (__this.Attachments);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getAttachments with virtual dispatch. For a managed subclass instance the
		/// Java implementation is called non-virtually, so a base call made from an override does
		/// not loop back into that override. The key "getAttachments.()Ljava/util/List;" must match
		/// the Java name and JNI signature exactly.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Models.Attachments> Attachments {
			[global::Android.Runtime.Register ("getAttachments", "()Ljava/util/List;", "GetGetAttachmentsHandler")]
			get {
				const string __id = "getAttachments.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// JavaList wraps the returned java.util.List handle as a typed IList of
				// Attachments. TransferLocalRef gives the wrapper ownership of the local
				// reference, so nothing here deletes it.
				return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Models.Attachments>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getBlocks. It follows the same lifetime rule as cb_getAttachments:
		/// created once, then kept reachable for Java.
		/// </summary>
		static Delegate cb_getBlocks;
#pragma warning disable 0169
		static Delegate GetGetBlocksHandler ()
		{
			if (cb_getBlocks == null)
				cb_getBlocks = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBlocks);
			return cb_getBlocks;
		}

		/// <summary>
		/// Java calls this to reach a Blocks override. The managed list it returns goes back to
		/// Java as a new java.util.List local handle of Block items.
		/// </summary>
		static IntPtr n_GetBlocks (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>.ToLocalJniHandle (__this.Blocks);
		}
#pragma warning restore 0169

		/// <summary>
		/// Works like Attachments except that items are typed as Block. The Java signature
		/// ()Ljava/util/List; carries no element type, so JavaList&lt;Block&gt; is what assigns the
		/// item type on the managed side.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Blocks.Models.Block> Blocks {
			[global::Android.Runtime.Register ("getBlocks", "()Ljava/util/List;", "GetGetBlocksHandler")]
			get {
				const string __id = "getBlocks.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Blocks.Models.Block>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getCreatedAt;
#pragma warning disable 0169
		static Delegate GetGetCreatedAtHandler ()
		{
			if (cb_getCreatedAt == null)
				cb_getCreatedAt = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetCreatedAt);
			return cb_getCreatedAt;
		}

		/// <summary>
		/// A Java long crosses JNI as a primitive jlong, so no handle has to be wrapped or released
		/// on the way back.
		/// </summary>
		static long n_GetCreatedAt (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CreatedAt;
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the raw long from Java getCreatedAt (signature ()J) unchanged. This code applies
		/// no unit or epoch conversion, so the units are whatever the Java side stores.
		/// </summary>
		public virtual unsafe long CreatedAt {
			[global::Android.Runtime.Register ("getCreatedAt", "()J", "GetGetCreatedAtHandler")]
			get {
				const string __id = "getCreatedAt.()J";
				
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		static Delegate cb_isDisplayDelivered;
#pragma warning disable 0169
		static Delegate GetIsDisplayDeliveredHandler ()
		{
			if (cb_isDisplayDelivered == null)
				cb_isDisplayDelivered = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDisplayDelivered);
			return cb_isDisplayDelivered;
		}

		/// <summary>
		/// Returns the managed DisplayDelivered value to Java as a primitive jboolean.
		/// </summary>
		static bool n_IsDisplayDelivered (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DisplayDelivered;
		}
#pragma warning restore 0169

		/// <summary>
		/// Separate cache for the setter callback. The getter and setter of one property register
		/// with Java independently, each through its own handler name.
		/// </summary>
		static Delegate cb_setDisplayDelivered_Z;
#pragma warning disable 0169
		static Delegate GetSetDisplayDelivered_ZHandler ()
		{
			if (cb_setDisplayDelivered_Z == null)
				cb_setDisplayDelivered_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDisplayDelivered_Z);
			return cb_setDisplayDelivered_Z;
		}

		/// <summary>
		/// The incoming displayDelivered is a primitive. It is assigned through the managed
		/// property, so an overriding setter in a subclass is the code that runs.
		/// </summary>
		static void n_SetDisplayDelivered_Z (IntPtr jnienv, IntPtr native__this, bool displayDelivered)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisplayDelivered = displayDelivered;
		}
#pragma warning restore 0169

		/// <summary>
		/// Pairs Java isDisplayDelivered with setDisplayDelivered. This is the only boolean
		/// property on Part that managed code can also write.
		/// </summary>
		public virtual unsafe bool DisplayDelivered {
			[global::Android.Runtime.Register ("isDisplayDelivered", "()Z", "GetIsDisplayDeliveredHandler")]
			get {
				const string __id = "isDisplayDelivered.()Z";
				
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			}

			[global::Android.Runtime.Register ("setDisplayDelivered", "(Z)V", "GetSetDisplayDelivered_ZHandler")]
			set {
				const string __id = "setDisplayDelivered.(Z)V";
				// A one-slot argument buffer on the stack. It stays valid until the setter
				// returns, which covers the synchronous JNI call that reads it.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
			}
		}

		static Delegate cb_getEventData;
#pragma warning disable 0169
		static Delegate GetGetEventDataHandler ()
		{
			if (cb_getEventData == null)
				cb_getEventData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEventData);
			return cb_getEventData;
		}

		static IntPtr n_GetEventData (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the managed EventData peer in a new local reference for Java to take back. The
			// reference belongs to the JNI caller once it is returned.
			return JNIEnv.ToLocalJniHandle (__this.EventData);
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the EventData object reached through this part, wrapped as its managed peer. No
		/// copy or conversion of its contents happens here.
		/// </summary>
		public virtual unsafe global::IO.Intercom.Android.Sdk.Models.EventData EventData {
			[global::Android.Runtime.Register ("getEventData", "()Lio/intercom/android/sdk/models/EventData;", "GetGetEventDataHandler")]
			get {
				const string __id = "getEventData.()Lio/intercom/android/sdk/models/EventData;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.EventData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_hasAttachments;
#pragma warning disable 0169
		static Delegate GetHasAttachmentsHandler ()
		{
			if (cb_hasAttachments == null)
				cb_hasAttachments = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasAttachments);
			return cb_hasAttachments;
		}

		static bool n_HasAttachments (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasAttachments;
		}
#pragma warning restore 0169

		/// <summary>
		/// Its answer comes from Java hasAttachments. The code here does not work it out from the
		/// Attachments list, so the two can only be compared at the call site.
		/// </summary>
		public virtual unsafe bool HasAttachments {
			[global::Android.Runtime.Register ("hasAttachments", "()Z", "GetHasAttachmentsHandler")]
			get {
				const string __id = "hasAttachments.()Z";
				
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		static Delegate cb_hasEntranceAnimation;
#pragma warning disable 0169
		static Delegate GetHasEntranceAnimationHandler ()
		{
			if (cb_hasEntranceAnimation == null)
				cb_hasEntranceAnimation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasEntranceAnimation);
			return cb_hasEntranceAnimation;
		}

		static bool n_HasEntranceAnimation (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasEntranceAnimation;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read side only. The matching write is the separate method SetEntranceAnimation further
		/// down, not a setter on this property.
		/// </summary>
		public virtual unsafe bool HasEntranceAnimation {
			[global::Android.Runtime.Register ("hasEntranceAnimation", "()Z", "GetHasEntranceAnimationHandler")]
			get {
				const string __id = "hasEntranceAnimation.()Z";
				
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		static Delegate cb_getId;
#pragma warning disable 0169
		static Delegate GetGetIdHandler ()
		{
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetId);
			return cb_getId;
		}

		static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString builds a Java string from the managed Id, and the resulting local
			// reference is handed to Java as the return value.
			return JNIEnv.NewString (__this.Id);
		}
#pragma warning restore 0169

		public virtual unsafe string Id {
			[global::Android.Runtime.Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
			get {
				const string __id = "getId.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString copies the Java string into a managed string. TransferLocalRef then
				// deletes the local reference, so the returned C# string does not depend on the
				// Java object.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_isAdmin;
#pragma warning disable 0169
		static Delegate GetIsAdminHandler ()
		{
			if (cb_isAdmin == null)
				cb_isAdmin = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAdmin);
			return cb_isAdmin;
		}

		static bool n_IsAdmin (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAdmin;
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java isAdmin. This code draws no link between IsAdmin and IsUser; each is its own
		/// Java call, and either one can be overridden separately.
		/// </summary>
		public virtual unsafe bool IsAdmin {
			[global::Android.Runtime.Register ("isAdmin", "()Z", "GetIsAdminHandler")]
			get {
				const string __id = "isAdmin.()Z";
				
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		static Delegate cb_isGifOnlyPart;
#pragma warning disable 0169
		static Delegate GetIsGifOnlyPartHandler ()
		{
			if (cb_isGifOnlyPart == null)
				cb_isGifOnlyPart = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsGifOnlyPart);
			return cb_isGifOnlyPart;
		}

		static bool n_IsGifOnlyPart (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsGifOnlyPart;
		}
#pragma warning restore 0169

		/// <summary>
		/// Another pure forwarding predicate. Whatever decides it lives in the Java isGifOnlyPart
		/// method.
		/// </summary>
		public virtual unsafe bool IsGifOnlyPart {
			[global::Android.Runtime.Register ("isGifOnlyPart", "()Z", "GetIsGifOnlyPartHandler")]
			get {
				const string __id = "isGifOnlyPart.()Z";
				
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		static Delegate cb_isInitialMessage;
#pragma warning disable 0169
		static Delegate GetIsInitialMessageHandler ()
		{
			if (cb_isInitialMessage == null)
				cb_isInitialMessage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsInitialMessage);
			return cb_isInitialMessage;
		}

		static bool n_IsInitialMessage (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsInitialMessage;
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java isInitialMessage with virtual dispatch, the same as the other boolean
		/// getters.
		/// </summary>
		public virtual unsafe bool IsInitialMessage {
			[global::Android.Runtime.Register ("isInitialMessage", "()Z", "GetIsInitialMessageHandler")]
			get {
				const string __id = "isInitialMessage.()Z";
				
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		static Delegate cb_isLinkCard;
#pragma warning disable 0169
		static Delegate GetIsLinkCardHandler ()
		{
			if (cb_isLinkCard == null)
				cb_isLinkCard = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLinkCard);
			return cb_isLinkCard;
		}

		static bool n_IsLinkCard (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsLinkCard;
		}
#pragma warning restore 0169

		/// <summary>
		/// IsLinkCard and IsLinkList are separate Java predicates. LinkBlock further down returns a
		/// Block, but nothing in this code ties its value to either check.
		/// </summary>
		public virtual unsafe bool IsLinkCard {
			[global::Android.Runtime.Register ("isLinkCard", "()Z", "GetIsLinkCardHandler")]
			get {
				const string __id = "isLinkCard.()Z";
				
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		static Delegate cb_isLinkList;
#pragma warning disable 0169
		static Delegate GetIsLinkListHandler ()
		{
			if (cb_isLinkList == null)
				cb_isLinkList = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLinkList);
			return cb_isLinkList;
		}

		static bool n_IsLinkList (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsLinkList;
		}
#pragma warning restore 0169

		public virtual unsafe bool IsLinkList {
			[global::Android.Runtime.Register ("isLinkList", "()Z", "GetIsLinkListHandler")]
			get {
				const string __id = "isLinkList.()Z";
				
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		static Delegate cb_isMessagePart;
#pragma warning disable 0169
		static Delegate GetIsMessagePartHandler ()
		{
			if (cb_isMessagePart == null)
				cb_isMessagePart = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsMessagePart);
			return cb_isMessagePart;
		}

		static bool n_IsMessagePart (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsMessagePart;
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java isMessagePart. The style constants at the top of the class are not
		/// consulted here.
		/// </summary>
		public virtual unsafe bool IsMessagePart {
			[global::Android.Runtime.Register ("isMessagePart", "()Z", "GetIsMessagePartHandler")]
			get {
				const string __id = "isMessagePart.()Z";
				
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		static Delegate cb_isReply;
#pragma warning disable 0169
		static Delegate GetIsReplyHandler ()
		{
			if (cb_isReply == null)
				cb_isReply = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsReply);
			return cb_isReply;
		}

		static bool n_IsReply (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsReply;
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java isReply. Like the other predicates, it can be overridden in managed
		/// code through its cached handler.
		/// </summary>
		public virtual unsafe bool IsReply {
			[global::Android.Runtime.Register ("isReply", "()Z", "GetIsReplyHandler")]
			get {
				const string __id = "isReply.()Z";
				
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		static Delegate cb_isUser;
#pragma warning disable 0169
		static Delegate GetIsUserHandler ()
		{
			if (cb_isUser == null)
				cb_isUser = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsUser);
			return cb_isUser;
		}

		static bool n_IsUser (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsUser;
		}
#pragma warning restore 0169

		public virtual unsafe bool IsUser {
			[global::Android.Runtime.Register ("isUser", "()Z", "GetIsUserHandler")]
			get {
				const string __id = "isUser.()Z";
				
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		static Delegate cb_getLinkBlock;
#pragma warning disable 0169
		static Delegate GetGetLinkBlockHandler ()
		{
			if (cb_getLinkBlock == null)
				cb_getLinkBlock = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLinkBlock);
			return cb_getLinkBlock;
		}

		static IntPtr n_GetLinkBlock (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LinkBlock);
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns a single Block wrapped from the Java handle, apart from the Blocks list. Any
		/// relation between the two is decided in Java.
		/// </summary>
		public virtual unsafe global::IO.Intercom.Android.Sdk.Blocks.Models.Block LinkBlock {
			[global::Android.Runtime.Register ("getLinkBlock", "()Lio/intercom/android/sdk/blocks/models/Block;", "GetGetLinkBlockHandler")]
			get {
				const string __id = "getLinkBlock.()Lio/intercom/android/sdk/blocks/models/Block;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.Models.Block> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getMessageStyle;
#pragma warning disable 0169
		static Delegate GetGetMessageStyleHandler ()
		{
			if (cb_getMessageStyle == null)
				cb_getMessageStyle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMessageStyle);
			return cb_getMessageStyle;
		}

		static IntPtr n_GetMessageStyle (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.MessageStyle);
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the Java style string as a new managed string. C# code can compare it with the
		/// style constants above using ordinal string equality.
		/// </summary>
		public virtual unsafe string MessageStyle {
			[global::Android.Runtime.Register ("getMessageStyle", "()Ljava/lang/String;", "GetGetMessageStyleHandler")]
			get {
				const string __id = "getMessageStyle.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getParticipant;
#pragma warning disable 0169
		static Delegate GetGetParticipantHandler ()
		{
			if (cb_getParticipant == null)
				cb_getParticipant = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetParticipant);
			return cb_getParticipant;
		}

		static IntPtr n_GetParticipant (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Participant);
		}
#pragma warning restore 0169

		static Delegate cb_setParticipant_Lio_intercom_android_sdk_models_Participant_;
#pragma warning disable 0169
		static Delegate GetSetParticipant_Lio_intercom_android_sdk_models_Participant_Handler ()
		{
			if (cb_setParticipant_Lio_intercom_android_sdk_models_Participant_ == null)
				cb_setParticipant_Lio_intercom_android_sdk_models_Participant_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetParticipant_Lio_intercom_android_sdk_models_Participant_);
			return cb_setParticipant_Lio_intercom_android_sdk_models_Participant_;
		}

		/// <summary>
		/// The Participant argument is still owned by the Java caller, so it is wrapped with
		/// DoNotTransfer before it is assigned through the managed property, which may be an
		/// override.
		/// </summary>
		static void n_SetParticipant_Lio_intercom_android_sdk_models_Participant_ (IntPtr jnienv, IntPtr native__this, IntPtr native_participant)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::IO.Intercom.Android.Sdk.Models.Participant participant = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Participant> (native_participant, JniHandleOwnership.DoNotTransfer);
			__this.Participant = participant;
		}
#pragma warning restore 0169

		/// <summary>
		/// A read-write property: getParticipant and setParticipant each get their own handler and
		/// their own cached callback.
		/// </summary>
		public virtual unsafe global::IO.Intercom.Android.Sdk.Models.Participant Participant {
			[global::Android.Runtime.Register ("getParticipant", "()Lio/intercom/android/sdk/models/Participant;", "GetGetParticipantHandler")]
			get {
				const string __id = "getParticipant.()Lio/intercom/android/sdk/models/Participant;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Participant> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("setParticipant", "(Lio/intercom/android/sdk/models/Participant;)V", "GetSetParticipant_Lio_intercom_android_sdk_models_Participant_Handler")]
			set {
				const string __id = "setParticipant.(Lio/intercom/android/sdk/models/Participant;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null value becomes IntPtr.Zero, which Java receives as null. Otherwise the
				// wrapper's existing handle is lent for the call, and ownership stays with value.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
			}
		}

		static Delegate cb_getParticipantId;
#pragma warning disable 0169
		static Delegate GetGetParticipantIdHandler ()
		{
			if (cb_getParticipantId == null)
				cb_getParticipantId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetParticipantId);
			return cb_getParticipantId;
		}

		static IntPtr n_GetParticipantId (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ParticipantId);
		}
#pragma warning restore 0169

		/// <summary>
		/// ParticipantId is its own Java getter. Nothing in this code derives it from the
		/// Participant property, so the two are fetched separately.
		/// </summary>
		public virtual unsafe string ParticipantId {
			[global::Android.Runtime.Register ("getParticipantId", "()Ljava/lang/String;", "GetGetParticipantIdHandler")]
			get {
				const string __id = "getParticipantId.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getReactionReply;
#pragma warning disable 0169
		static Delegate GetGetReactionReplyHandler ()
		{
			if (cb_getReactionReply == null)
				cb_getReactionReply = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetReactionReply);
			return cb_getReactionReply;
		}

		static IntPtr n_GetReactionReply (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ReactionReply);
		}
#pragma warning restore 0169

		/// <summary>
		/// Wraps whatever ReactionReply object Java returns. It is read-only here, and no setter is
		/// bound.
		/// </summary>
		public virtual unsafe global::IO.Intercom.Android.Sdk.Models.ReactionReply ReactionReply {
			[global::Android.Runtime.Register ("getReactionReply", "()Lio/intercom/android/sdk/models/ReactionReply;", "GetGetReactionReplyHandler")]
			get {
				const string __id = "getReactionReply.()Lio/intercom/android/sdk/models/ReactionReply;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.ReactionReply> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSeenByAdmin;
#pragma warning disable 0169
		static Delegate GetGetSeenByAdminHandler ()
		{
			if (cb_getSeenByAdmin == null)
				cb_getSeenByAdmin = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSeenByAdmin);
			return cb_getSeenByAdmin;
		}

		static IntPtr n_GetSeenByAdmin (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.SeenByAdmin);
		}
#pragma warning restore 0169

		static Delegate cb_setSeenByAdmin_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetSeenByAdmin_Ljava_lang_String_Handler ()
		{
			if (cb_setSeenByAdmin_Ljava_lang_String_ == null)
				cb_setSeenByAdmin_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSeenByAdmin_Ljava_lang_String_);
			return cb_setSeenByAdmin_Ljava_lang_String_;
		}

		/// <summary>
		/// The Java string argument is copied into a managed string with DoNotTransfer, because the
		/// caller still owns that reference. The copy is then assigned through the managed
		/// SeenByAdmin property.
		/// </summary>
		static void n_SetSeenByAdmin_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_seenByAdmin)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string seenByAdmin = JNIEnv.GetString (native_seenByAdmin, JniHandleOwnership.DoNotTransfer);
			__this.SeenByAdmin = seenByAdmin;
		}
#pragma warning restore 0169

		/// <summary>
		/// The StringDef attribute says that SeenByAdmin holds one of the values of the Seen,
		/// Unseen and Hide fields in ISeenState. This wrapper does not check the value before
		/// passing it to Java.
		/// </summary>
		[global::Android.Runtime.StringDef (Type="IO.Intercom.Android.Sdk.Annotations.ISeenState", Fields=new string[] { "Seen", "Unseen", "Hide" })]
		public virtual unsafe string SeenByAdmin {
			[global::Android.Runtime.Register ("getSeenByAdmin", "()Ljava/lang/String;", "GetGetSeenByAdminHandler")]
			get {
				const string __id = "getSeenByAdmin.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("setSeenByAdmin", "(Ljava/lang/String;)V", "GetSetSeenByAdmin_Ljava_lang_String_Handler")]
			set {
				const string __id = "setSeenByAdmin.(Ljava/lang/String;)V";
				// Unlike the object setters, which lend an existing handle, a string has to be
				// turned into a new Java string. That local reference belongs to this method and
				// is deleted in the finally block even if Java throws.
				IntPtr native_value = JNIEnv.NewString (value);
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		static Delegate cb_getSummary;
#pragma warning disable 0169
		static Delegate GetGetSummaryHandler ()
		{
			if (cb_getSummary == null)
				cb_getSummary = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSummary);
			return cb_getSummary;
		}

		static IntPtr n_GetSummary (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Summary);
		}
#pragma warning restore 0169

		/// <summary>
		/// Summary is a plain string getter. Do not mix it up with DeliveryOption.Summary further
		/// down, which is an enum constant of the nested type.
		/// </summary>
		public virtual unsafe string Summary {
			[global::Android.Runtime.Register ("getSummary", "()Ljava/lang/String;", "GetGetSummaryHandler")]
			get {
				const string __id = "getSummary.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getUpload;
#pragma warning disable 0169
		static Delegate GetGetUploadHandler ()
		{
			if (cb_getUpload == null)
				cb_getUpload = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUpload);
			return cb_getUpload;
		}

		static IntPtr n_GetUpload (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Upload);
		}
#pragma warning restore 0169

		static Delegate cb_setUpload_Lcom_intercom_input_gallery_GalleryImage_;
#pragma warning disable 0169
		static Delegate GetSetUpload_Lcom_intercom_input_gallery_GalleryImage_Handler ()
		{
			if (cb_setUpload_Lcom_intercom_input_gallery_GalleryImage_ == null)
				cb_setUpload_Lcom_intercom_input_gallery_GalleryImage_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetUpload_Lcom_intercom_input_gallery_GalleryImage_);
			return cb_setUpload_Lcom_intercom_input_gallery_GalleryImage_;
		}

		/// <summary>
		/// Java passes the new value as uploadImage. It is wrapped as a GalleryImage with
		/// DoNotTransfer and assigned through the managed Upload property.
		/// </summary>
		static void n_SetUpload_Lcom_intercom_input_gallery_GalleryImage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_uploadImage)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Intercom.Input.Gallery.GalleryImage uploadImage = global::Java.Lang.Object.GetObject<global::Com.Intercom.Input.Gallery.GalleryImage> (native_uploadImage, JniHandleOwnership.DoNotTransfer);
			__this.Upload = uploadImage;
		}
#pragma warning restore 0169

		/// <summary>
		/// Upload is typed as GalleryImage from a different Java package, so its wrapper type must
		/// be available wherever this class is used.
		/// </summary>
		public virtual unsafe global::Com.Intercom.Input.Gallery.GalleryImage Upload {
			[global::Android.Runtime.Register ("getUpload", "()Lcom/intercom/input/gallery/GalleryImage;", "GetGetUploadHandler")]
			get {
				const string __id = "getUpload.()Lcom/intercom/input/gallery/GalleryImage;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Intercom.Input.Gallery.GalleryImage> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("setUpload", "(Lcom/intercom/input/gallery/GalleryImage;)V", "GetSetUpload_Lcom_intercom_input_gallery_GalleryImage_Handler")]
			set {
				const string __id = "setUpload.(Lcom/intercom/input/gallery/GalleryImage;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// As with Participant, null becomes a Java null and a non-null value lends its
				// handle only for the duration of the call.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
			}
		}

		static Delegate cb_describeContents;
#pragma warning disable 0169
		static Delegate GetDescribeContentsHandler ()
		{
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
			return cb_describeContents;
		}

		static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DescribeContents ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Part of IParcelable. It returns the Java int from describeContents unchanged, and a
		/// managed subclass can override it through its handler.
		/// </summary>
		[global::Android.Runtime.Register ("describeContents", "()I", "GetDescribeContentsHandler")]
		public virtual unsafe int DescribeContents ()
		{
			const string __id = "describeContents.()I";
			
		try {
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		} finally {
		}
		}

		static Delegate cb_getDeliveryOption;
#pragma warning disable 0169
		static Delegate GetGetDeliveryOptionHandler ()
		{
			if (cb_getDeliveryOption == null)
				cb_getDeliveryOption = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeliveryOption);
			return cb_getDeliveryOption;
		}

		static IntPtr n_GetDeliveryOption (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed delivery option to Java as a new local reference to the enum
			// constant's object.
			return JNIEnv.ToLocalJniHandle (__this.GetDeliveryOption ());
		}
#pragma warning restore 0169

		/// <summary>
		/// A method rather than a property, following the Java getter. It returns one of the
		/// DeliveryOption constants as its managed wrapper.
		/// </summary>
		[global::Android.Runtime.Register ("getDeliveryOption", "()Lio/intercom/android/sdk/models/Part$DeliveryOption;", "GetGetDeliveryOptionHandler")]
		public virtual unsafe global::IO.Intercom.Android.Sdk.Models.Part.DeliveryOption GetDeliveryOption ()
		{
			const string __id = "getDeliveryOption.()Lio/intercom/android/sdk/models/Part$DeliveryOption;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part.DeliveryOption> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_getMessageState;
#pragma warning disable 0169
		static Delegate GetGetMessageStateHandler ()
		{
			if (cb_getMessageState == null)
				cb_getMessageState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMessageState);
			return cb_getMessageState;
		}

		static IntPtr n_GetMessageState (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetMessageState ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Paired with SetMessageState further down. The value is a MessageState enum object and is
		/// not converted to a C# enum.
		/// </summary>
		[global::Android.Runtime.Register ("getMessageState", "()Lio/intercom/android/sdk/models/Part$MessageState;", "GetGetMessageStateHandler")]
		public virtual unsafe global::IO.Intercom.Android.Sdk.Models.Part.MessageState GetMessageState ()
		{
			const string __id = "getMessageState.()Lio/intercom/android/sdk/models/Part$MessageState;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part.MessageState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_isEvent;
#pragma warning disable 0169
		static Delegate GetIsEventHandler ()
		{
			if (cb_isEvent == null)
				cb_isEvent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_IsEvent);
			return cb_isEvent;
		}

		static IntPtr n_IsEvent (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.IsEvent ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns a boxed Java Boolean rather than a primitive, so besides true and false the
		/// result can be null. Callers need to check for null before they unbox it.
		/// </summary>
		[global::Android.Runtime.Register ("isEvent", "()Ljava/lang/Boolean;", "GetIsEventHandler")]
		public virtual unsafe global::Java.Lang.Boolean IsEvent ()
		{
			const string __id = "isEvent.()Ljava/lang/Boolean;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_isSingleBlockPartOfType_Lio_intercom_android_sdk_blocks_BlockType_;
#pragma warning disable 0169
		static Delegate GetIsSingleBlockPartOfType_Lio_intercom_android_sdk_blocks_BlockType_Handler ()
		{
			if (cb_isSingleBlockPartOfType_Lio_intercom_android_sdk_blocks_BlockType_ == null)
				cb_isSingleBlockPartOfType_Lio_intercom_android_sdk_blocks_BlockType_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsSingleBlockPartOfType_Lio_intercom_android_sdk_blocks_BlockType_);
			return cb_isSingleBlockPartOfType_Lio_intercom_android_sdk_blocks_BlockType_;
		}

		/// <summary>
		/// The BlockType argument is borrowed from the Java caller, so it is wrapped with
		/// DoNotTransfer and then passed to the managed method, which may be an override.
		/// </summary>
		static bool n_IsSingleBlockPartOfType_Lio_intercom_android_sdk_blocks_BlockType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_type)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::IO.Intercom.Android.Sdk.Blocks.BlockType type = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.BlockType> (native_type, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsSingleBlockPartOfType (type);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes the BlockType's handle to Java, with null sent as a Java null. The check itself
		/// runs entirely in Java isSingleBlockPartOfType.
		/// </summary>
		[global::Android.Runtime.Register ("isSingleBlockPartOfType", "(Lio/intercom/android/sdk/blocks/BlockType;)Z", "GetIsSingleBlockPartOfType_Lio_intercom_android_sdk_blocks_BlockType_Handler")]
		public virtual unsafe bool IsSingleBlockPartOfType (global::IO.Intercom.Android.Sdk.Blocks.BlockType type)
		{
			const string __id = "isSingleBlockPartOfType.(Lio/intercom/android/sdk/blocks/BlockType;)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		static Delegate cb_setEntranceAnimation_Z;
#pragma warning disable 0169
		static Delegate GetSetEntranceAnimation_ZHandler ()
		{
			if (cb_setEntranceAnimation_Z == null)
				cb_setEntranceAnimation_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEntranceAnimation_Z);
			return cb_setEntranceAnimation_Z;
		}

		static void n_SetEntranceAnimation_Z (IntPtr jnienv, IntPtr native__this, bool entranceAnimation)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetEntranceAnimation (entranceAnimation);
		}
#pragma warning restore 0169

		/// <summary>
		/// Setter partner of HasEntranceAnimation, bound as a method because the Java names do not
		/// form a get/set property pair.
		/// </summary>
		[global::Android.Runtime.Register ("setEntranceAnimation", "(Z)V", "GetSetEntranceAnimation_ZHandler")]
		public virtual unsafe void SetEntranceAnimation (bool entranceAnimation)
		{
			const string __id = "setEntranceAnimation.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (entranceAnimation);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setMessageState_Lio_intercom_android_sdk_models_Part_MessageState_;
#pragma warning disable 0169
		static Delegate GetSetMessageState_Lio_intercom_android_sdk_models_Part_MessageState_Handler ()
		{
			if (cb_setMessageState_Lio_intercom_android_sdk_models_Part_MessageState_ == null)
				cb_setMessageState_Lio_intercom_android_sdk_models_Part_MessageState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMessageState_Lio_intercom_android_sdk_models_Part_MessageState_);
			return cb_setMessageState_Lio_intercom_android_sdk_models_Part_MessageState_;
		}

		static void n_SetMessageState_Lio_intercom_android_sdk_models_Part_MessageState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageState)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::IO.Intercom.Android.Sdk.Models.Part.MessageState messageState = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part.MessageState> (native_messageState, JniHandleOwnership.DoNotTransfer);
			__this.SetMessageState (messageState);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends the enum wrapper's handle to Java, with null mapped to a Java null. The value
		/// should be one of the constants exposed by the nested MessageState type.
		/// </summary>
		[global::Android.Runtime.Register ("setMessageState", "(Lio/intercom/android/sdk/models/Part$MessageState;)V", "GetSetMessageState_Lio_intercom_android_sdk_models_Part_MessageState_Handler")]
		public virtual unsafe void SetMessageState (global::IO.Intercom.Android.Sdk.Models.Part.MessageState messageState)
		{
			const string __id = "setMessageState.(Lio/intercom/android/sdk/models/Part$MessageState;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((messageState == null) ? IntPtr.Zero : ((global::Java.Lang.Object) messageState).Handle);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Part']/method[@name='shouldConcatenate' and count(parameter)=2 and parameter[1][@type='io.intercom.android.sdk.models.Part'] and parameter[2][@type='io.intercom.android.sdk.models.Part']]"
		[global::Android.Runtime.Register ("shouldConcatenate", "(Lio/intercom/android/sdk/models/Part;Lio/intercom/android/sdk/models/Part;)Z", "")]
		public static unsafe bool ShouldConcatenate (global::IO.Intercom.Android.Sdk.Models.Part part, global::IO.Intercom.Android.Sdk.Models.Part nextPart)
		{
			// A static Java call on two parts, given in the order part then nextPart. Its Register
			// attribute names no handler, so it cannot be overridden from managed code, and either
			// argument may be null.
			const string __id = "shouldConcatenate.(Lio/intercom/android/sdk/models/Part;Lio/intercom/android/sdk/models/Part;)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((part == null) ? IntPtr.Zero : ((global::Java.Lang.Object) part).Handle);
			__args [1] = new JniArgumentValue ((nextPart == null) ? IntPtr.Zero : ((global::Java.Lang.Object) nextPart).Handle);
			// StaticMethods takes no instance. The two arguments must stay in the order of the JNI
			// signature, or Java would read them swapped.
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			return __rm;
		}

		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dest, int native_flags)
		{
			global::IO.Intercom.Android.Sdk.Models.Part __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Parcel dest = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_dest, JniHandleOwnership.DoNotTransfer);
			// The raw int flags are cast to ParcelableWriteFlags. C# enum casts do not validate,
			// so bits with no named member pass through unchanged.
			global::Android.OS.ParcelableWriteFlags flags = (global::Android.OS.ParcelableWriteFlags) native_flags;
			__this.WriteToParcel (dest, flags);
		}
#pragma warning restore 0169

		/// <summary>
		/// Writes this part into dest through Java writeToParcel. dest is lent as an existing
		/// handle, and flags goes to Java as a plain int.
		/// </summary>
		[global::Android.Runtime.Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe void WriteToParcel (global::Android.OS.Parcel dest, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags flags)
		{
			const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((dest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dest).Handle);
			__args [1] = new JniArgumentValue ((int) flags);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Binds the JNI class name to this managed type. Every method key, field lookup and
		/// class_ref in Part resolves through this table, so the JNI name must match the Java class
		/// exactly.
		/// </summary>
		internal static readonly JniPeerMembers _members =  new XAPeerMembers ("io/intercom/android/sdk/models/Part", typeof (Part));

		/// <summary>
		/// Builds a Part in Java through chained calls. It is sealed and its methods register no
		/// handlers, so managed code cannot override any builder step.
		/// </summary>
		[global::Android.Runtime.Register ("io/intercom/android/sdk/models/Part$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object {


			/// <summary>
			/// The nested type's own class handle. Marked new so that it hides the inherited member
			/// and resolves Part$Builder rather than the outer class.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Lets the runtime wrap a builder handle that Java returns, such as the result of each
			/// With call.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Part.Builder']/constructor[@name='Part.Builder' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Builder () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				const string __id = "()V";

				// Same early return as the Part constructor: the managed wrapper is being attached
				// to a Java builder that already exists.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);

				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			[global::Android.Runtime.Register ("build", "()Lio/intercom/android/sdk/models/Part;", "")]
			public unsafe global::IO.Intercom.Android.Sdk.Models.Part Build ()
			{
				const string __id = "build.()Lio/intercom/android/sdk/models/Part;";
				// Asks Java to build the part and wraps the returned handle as a managed Part,
				// taking ownership of the local reference.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("withBlocks", "(Ljava/util/List;)Lio/intercom/android/sdk/models/Part$Builder;", "")]
			public unsafe global::IO.Intercom.Android.Sdk.Models.Part.Builder WithBlocks (global::System.Collections.Generic.IList<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder> blocks)
			{
				const string __id = "withBlocks.(Ljava/util/List;)Lio/intercom/android/sdk/models/Part$Builder;";
				// The list holds Block.Builder objects, not built Block values. It is converted to
				// a new local java.util.List handle, and deleting that handle in finally drops
				// only this call's hold on the list.
				var native_blocks = global::Android.Runtime.JavaList<global::IO.Intercom.Android.Sdk.Blocks.Models.Block.Builder>.ToLocalJniHandle (blocks);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_blocks);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// Wraps the builder that Java returns, which lets the calls be chained.
					// Whether that object is this same builder is decided by the Java method.
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_blocks);
				}
			}

			[global::Android.Runtime.Register ("withCreatedAt", "(J)Lio/intercom/android/sdk/models/Part$Builder;", "")]
			public unsafe global::IO.Intercom.Android.Sdk.Models.Part.Builder WithCreatedAt (long createdAt)
			{
				const string __id = "withCreatedAt.(J)Lio/intercom/android/sdk/models/Part$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The long is passed to Java as a primitive jlong, with no unit conversion on the
				// managed side.
				__args [0] = new JniArgumentValue (createdAt);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("withParticipantIsAdmin", "(Z)Lio/intercom/android/sdk/models/Part$Builder;", "")]
			public unsafe global::IO.Intercom.Android.Sdk.Models.Part.Builder WithParticipantIsAdmin (bool participantIsAdmin)
			{
				const string __id = "withParticipantIsAdmin.(Z)Lio/intercom/android/sdk/models/Part$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passed to Java as a primitive jboolean. Part's own IsAdmin getter is a separate
				// Java call, and this code does not connect the two.
				__args [0] = new JniArgumentValue (participantIsAdmin);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("withStyle", "(Ljava/lang/String;)Lio/intercom/android/sdk/models/Part$Builder;", "")]
			public unsafe global::IO.Intercom.Android.Sdk.Models.Part.Builder WithStyle (string style)
			{
				const string __id = "withStyle.(Ljava/lang/String;)Lio/intercom/android/sdk/models/Part$Builder;";
				// The style string gets a new local reference that is deleted in finally after the
				// Java call. The style constants on Part are the named strings available to C#.
				IntPtr native_style = JNIEnv.NewString (style);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_style);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_style);
				}
			}

			internal static readonly JniPeerMembers _members =  new XAPeerMembers ("io/intercom/android/sdk/models/Part$Builder", typeof (Part.Builder));
		}

		/// <summary>
		/// Wraps a Java enum with three constants, Badge, Full and Summary. Part.GetDeliveryOption
		/// returns one of these objects.
		/// </summary>
		[global::Android.Runtime.Register ("io/intercom/android/sdk/models/Part$DeliveryOption", DoNotGenerateAcw=true)]
		public sealed class DeliveryOption : global::Java.Lang.Enum {

			/// <summary>
			/// One cached field ID per constant, with zero meaning not yet looked up. Each getter
			/// fills in only its own ID on first access.
			/// </summary>
			static IntPtr BADGE_id;
			static IntPtr FULL_id;
			static IntPtr SUMMARY_id;

			public static global::IO.Intercom.Android.Sdk.Models.Part.DeliveryOption Badge {
				// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Part.DeliveryOption']/field[@name='BADGE']"
				[global::Android.Runtime.Register ("BADGE", "Lio/intercom/android/sdk/models/Part$DeliveryOption;", "GetBADGEDescriptor")]
				get {
					if (BADGE_id == IntPtr.Zero)
						BADGE_id = JNIEnv.GetStaticFieldID (class_ref, "BADGE", "Lio/intercom/android/sdk/models/Part$DeliveryOption;");
					// The static field is read again on every access, and the new local reference
					// is handed to the wrapper. Only the field ID is reused.
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part.DeliveryOption> (JNIEnv.GetStaticObjectField (class_ref, BADGE_id), JniHandleOwnership.TransferLocalRef);
				}
			}

			public static global::IO.Intercom.Android.Sdk.Models.Part.DeliveryOption Full {
				// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Part.DeliveryOption']/field[@name='FULL']"
				[global::Android.Runtime.Register ("FULL", "Lio/intercom/android/sdk/models/Part$DeliveryOption;", "GetFULLDescriptor")]
				get {
					if (FULL_id == IntPtr.Zero)
						FULL_id = JNIEnv.GetStaticFieldID (class_ref, "FULL", "Lio/intercom/android/sdk/models/Part$DeliveryOption;");
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part.DeliveryOption> (JNIEnv.GetStaticObjectField (class_ref, FULL_id), JniHandleOwnership.TransferLocalRef);
				}
			}

			public static global::IO.Intercom.Android.Sdk.Models.Part.DeliveryOption Summary {
				// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Part.DeliveryOption']/field[@name='SUMMARY']"
				[global::Android.Runtime.Register ("SUMMARY", "Lio/intercom/android/sdk/models/Part$DeliveryOption;", "GetSUMMARYDescriptor")]
				get {
					if (SUMMARY_id == IntPtr.Zero)
						SUMMARY_id = JNIEnv.GetStaticFieldID (class_ref, "SUMMARY", "Lio/intercom/android/sdk/models/Part$DeliveryOption;");
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part.DeliveryOption> (JNIEnv.GetStaticObjectField (class_ref, SUMMARY_id), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Hides the inherited class_ref so that the field lookups for these constants resolve
			/// against Part$DeliveryOption.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal DeliveryOption (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Part.DeliveryOption']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lio/intercom/android/sdk/models/Part$DeliveryOption;", "")]
			public static unsafe global::IO.Intercom.Android.Sdk.Models.Part.DeliveryOption ValueOf (string name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lio/intercom/android/sdk/models/Part$DeliveryOption;";
				// The name must exactly match a Java constant name such as the one used for BADGE.
				// Java valueOf throws IllegalArgumentException for any other name, and that
				// exception surfaces in managed code.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part.DeliveryOption> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The Java string made for name is deleted whether or not valueOf throws.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Part.DeliveryOption']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lio/intercom/android/sdk/models/Part$DeliveryOption;", "")]
			public static unsafe global::IO.Intercom.Android.Sdk.Models.Part.DeliveryOption[] Values ()
			{
				const string __id = "values.()[Lio/intercom/android/sdk/models/Part$DeliveryOption;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// JNIEnv.GetArray turns the Java array into a managed array of wrappers typed as
				// DeliveryOption and releases the local array reference.
				return (global::IO.Intercom.Android.Sdk.Models.Part.DeliveryOption[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::IO.Intercom.Android.Sdk.Models.Part.DeliveryOption));
			} finally {
			}
			}

			internal static readonly JniPeerMembers _members =  new XAPeerMembers ("io/intercom/android/sdk/models/Part$DeliveryOption", typeof (Part.DeliveryOption));
		}

		/// <summary>
		/// Wraps a Java enum with four constants: Failed, Normal, Sending and UploadFailed. These
		/// objects are what GetMessageState returns and what SetMessageState takes.
		/// </summary>
		[global::Android.Runtime.Register ("io/intercom/android/sdk/models/Part$MessageState", DoNotGenerateAcw=true)]
		public sealed class MessageState : global::Java.Lang.Enum {

			/// <summary>
			/// One cached field ID per constant, filled in lazily by its getter, as in
			/// DeliveryOption.
			/// </summary>
			static IntPtr FAILED_id;
			static IntPtr NORMAL_id;
			static IntPtr SENDING_id;
			static IntPtr UPLOAD_FAILED_id;

			public static global::IO.Intercom.Android.Sdk.Models.Part.MessageState Failed {
				// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Part.MessageState']/field[@name='FAILED']"
				[global::Android.Runtime.Register ("FAILED", "Lio/intercom/android/sdk/models/Part$MessageState;", "GetFAILEDDescriptor")]
				get {
					if (FAILED_id == IntPtr.Zero)
						FAILED_id = JNIEnv.GetStaticFieldID (class_ref, "FAILED", "Lio/intercom/android/sdk/models/Part$MessageState;");
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part.MessageState> (JNIEnv.GetStaticObjectField (class_ref, FAILED_id), JniHandleOwnership.TransferLocalRef);
				}
			}

			public static global::IO.Intercom.Android.Sdk.Models.Part.MessageState Normal {
				// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Part.MessageState']/field[@name='NORMAL']"
				[global::Android.Runtime.Register ("NORMAL", "Lio/intercom/android/sdk/models/Part$MessageState;", "GetNORMALDescriptor")]
				get {
					if (NORMAL_id == IntPtr.Zero)
						NORMAL_id = JNIEnv.GetStaticFieldID (class_ref, "NORMAL", "Lio/intercom/android/sdk/models/Part$MessageState;");
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part.MessageState> (JNIEnv.GetStaticObjectField (class_ref, NORMAL_id), JniHandleOwnership.TransferLocalRef);
				}
			}

			public static global::IO.Intercom.Android.Sdk.Models.Part.MessageState Sending {
				// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Part.MessageState']/field[@name='SENDING']"
				[global::Android.Runtime.Register ("SENDING", "Lio/intercom/android/sdk/models/Part$MessageState;", "GetSENDINGDescriptor")]
				get {
					if (SENDING_id == IntPtr.Zero)
						SENDING_id = JNIEnv.GetStaticFieldID (class_ref, "SENDING", "Lio/intercom/android/sdk/models/Part$MessageState;");
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part.MessageState> (JNIEnv.GetStaticObjectField (class_ref, SENDING_id), JniHandleOwnership.TransferLocalRef);
				}
			}

			public static global::IO.Intercom.Android.Sdk.Models.Part.MessageState UploadFailed {
				// Metadata.xml XPath field reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Part.MessageState']/field[@name='UPLOAD_FAILED']"
				[global::Android.Runtime.Register ("UPLOAD_FAILED", "Lio/intercom/android/sdk/models/Part$MessageState;", "GetUPLOAD_FAILEDDescriptor")]
				get {
					if (UPLOAD_FAILED_id == IntPtr.Zero)
						UPLOAD_FAILED_id = JNIEnv.GetStaticFieldID (class_ref, "UPLOAD_FAILED", "Lio/intercom/android/sdk/models/Part$MessageState;");
					// The Java constant name has an underscore, UPLOAD_FAILED. Pass that form to
					// ValueOf, not the managed property name UploadFailed.
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part.MessageState> (JNIEnv.GetStaticObjectField (class_ref, UPLOAD_FAILED_id), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Hides the inherited class_ref so that these constants resolve against
			/// Part$MessageState.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal MessageState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Part.MessageState']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lio/intercom/android/sdk/models/Part$MessageState;", "")]
			public static unsafe global::IO.Intercom.Android.Sdk.Models.Part.MessageState ValueOf (string name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lio/intercom/android/sdk/models/Part$MessageState;";
				// Converts name to a Java string for valueOf. An unknown name makes Java throw,
				// and the finally block still releases the string.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Part.MessageState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.models']/class[@name='Part.MessageState']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lio/intercom/android/sdk/models/Part$MessageState;", "")]
			public static unsafe global::IO.Intercom.Android.Sdk.Models.Part.MessageState[] Values ()
			{
				const string __id = "values.()[Lio/intercom/android/sdk/models/Part$MessageState;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Returns every MessageState constant as a managed array, converted from the Java
				// array that values returns.
				return (global::IO.Intercom.Android.Sdk.Models.Part.MessageState[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::IO.Intercom.Android.Sdk.Models.Part.MessageState));
			} finally {
			}
			}

			/// <summary>
			/// The member table for Part$MessageState. Its field IDs, valueOf and values all
			/// resolve through it.
			/// </summary>
			internal static readonly JniPeerMembers _members =  new XAPeerMembers ("io/intercom/android/sdk/models/Part$MessageState", typeof (Part.MessageState));
		}

	}
}
