/*
 * Lets C# code read the fields of a push payload from the Java class
 * io/intercom/android/sdk/push/PushPayload, and build one from an Android Bundle, through an
 * abstract managed type. Calls go both ways. From Java into C#, each getter's Register attribute
 * names a static handler method. That method lazily builds and caches a delegate around an n_
 * callback, which finds the managed object for the Java object and returns the overridden property
 * value. From C# into Java, the constructor and Create look up and invoke Java members through the
 * shared _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Push {
	[global::Android.Runtime.Register ("io/intercom/android/sdk/push/PushPayload", DoNotGenerateAcw=true)]
	public abstract class PushPayload : global::Java.Lang.Object {

		/// <summary>
		/// Caches the JNI class and method lookups for this Java type. class_ref, JniPeerMembers,
		/// ThresholdClass and ThresholdType all read from it, and static readonly ensures it exists
		/// before any of them is used.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/push/PushPayload", typeof (PushPayload));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports to the base Java.Lang.Object which Java class and managed type this binding
		/// stands for, taken from the same _members table.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer says whether
		/// this wrapper takes ownership of the JNI reference.
		/// </summary>
		protected PushPayload (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe PushPayload () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A nonzero Handle means a Java object is already bound to this instance, so
			// allocating a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// The order matters: allocate a Java object for the runtime type (GetType(), so a
			// subclass gets its own Java counterpart), bind this wrapper to it while taking over
			// the local reference, then run the no-argument Java constructor "()V".
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Holds the delegate for getAppName. It stays null until Java first asks for the handler
		/// and is reused after that.
		/// </summary>
		static Delegate? cb_getAppName;
		static Delegate GetGetAppNameHandler ()
		{
			if (cb_getAppName == null)
				cb_getAppName = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetAppName));
			return cb_getAppName;
		}

		/// <summary>
		/// Runs when Java calls getAppName on an object backed by a C# subclass. DoNotTransfer
		/// leaves the caller's reference alone, and the managed string is copied into a new Java
		/// string for the return value.
		/// </summary>
		static IntPtr n_GetAppName (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<PushPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.AppName);
		}

		/// <summary>
		/// Subclasses must implement this getter. The attribute ties it to Java's getAppName with
		/// signature "()Ljava/lang/String;" (no arguments, returns String) and to the handler
		/// above.
		/// </summary>
		public abstract string? AppName {
			[global::Android.Runtime.Register ("getAppName", "()Ljava/lang/String;", "GetGetAppNameHandler")] get;
		}

		static Delegate? cb_getAuthorName;
		static Delegate GetGetAuthorNameHandler ()
		{
			if (cb_getAuthorName == null)
				cb_getAuthorName = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetAuthorName));
			return cb_getAuthorName;
		}

		static IntPtr n_GetAuthorName (IntPtr jnienv, IntPtr native__this)
		{
			// The same pattern as n_GetAppName: look up the managed object, read the property and
			// hand Java a new string.
			var __this = global::Java.Lang.Object.GetObject<PushPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.AuthorName);
		}

		public abstract string? AuthorName {
			[global::Android.Runtime.Register ("getAuthorName", "()Ljava/lang/String;", "GetGetAuthorNameHandler")] get;
		}

		static Delegate? cb_getBody;
		static Delegate GetGetBodyHandler ()
		{
			if (cb_getBody == null)
				cb_getBody = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetBody));
			return cb_getBody;
		}

		static IntPtr n_GetBody (IntPtr jnienv, IntPtr native__this)
		{
			// The property value crosses to Java as a freshly created Java string; the managed
			// string itself is not passed.
			var __this = global::Java.Lang.Object.GetObject<PushPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Body);
		}

		public abstract string? Body {
			[global::Android.Runtime.Register ("getBody", "()Ljava/lang/String;", "GetGetBodyHandler")] get;
		}

		static Delegate? cb_getConversationId;
		static Delegate GetGetConversationIdHandler ()
		{
			if (cb_getConversationId == null)
				cb_getConversationId = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetConversationId));
			return cb_getConversationId;
		}

		static IntPtr n_GetConversationId (IntPtr jnienv, IntPtr native__this)
		{
			// Depends on the subclass override of ConversationId; this callback only converts its
			// result.
			var __this = global::Java.Lang.Object.GetObject<PushPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ConversationId);
		}

		public abstract string? ConversationId {
			[global::Android.Runtime.Register ("getConversationId", "()Ljava/lang/String;", "GetGetConversationIdHandler")] get;
		}

		static Delegate? cb_getConversationPartType;
		static Delegate GetGetConversationPartTypeHandler ()
		{
			if (cb_getConversationPartType == null)
				cb_getConversationPartType = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetConversationPartType));
			return cb_getConversationPartType;
		}

		static IntPtr n_GetConversationPartType (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed object from the Java handle, which Java still owns.
			var __this = global::Java.Lang.Object.GetObject<PushPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ConversationPartType);
		}

		public abstract string? ConversationPartType {
			[global::Android.Runtime.Register ("getConversationPartType", "()Ljava/lang/String;", "GetGetConversationPartTypeHandler")] get;
		}

		static Delegate? cb_getImageUrl;
		static Delegate GetGetImageUrlHandler ()
		{
			if (cb_getImageUrl == null)
				cb_getImageUrl = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetImageUrl));
			return cb_getImageUrl;
		}

		static IntPtr n_GetImageUrl (IntPtr jnienv, IntPtr native__this)
		{
			// Passes back whatever ImageUrl returns, turned into a Java string.
			var __this = global::Java.Lang.Object.GetObject<PushPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ImageUrl);
		}

		public abstract string? ImageUrl {
			[global::Android.Runtime.Register ("getImageUrl", "()Ljava/lang/String;", "GetGetImageUrlHandler")] get;
		}

		static Delegate? cb_getIntercomPushType;
		static Delegate GetGetIntercomPushTypeHandler ()
		{
			if (cb_getIntercomPushType == null)
				cb_getIntercomPushType = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetIntercomPushType));
			return cb_getIntercomPushType;
		}

		static IntPtr n_GetIntercomPushType (IntPtr jnienv, IntPtr native__this)
		{
			// Converts the subclass value of IntercomPushType for the Java caller.
			var __this = global::Java.Lang.Object.GetObject<PushPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.IntercomPushType);
		}

		public abstract string? IntercomPushType {
			[global::Android.Runtime.Register ("getIntercomPushType", "()Ljava/lang/String;", "GetGetIntercomPushTypeHandler")] get;
		}

		static Delegate? cb_getMessage;
		static Delegate GetGetMessageHandler ()
		{
			if (cb_getMessage == null)
				cb_getMessage = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetMessage));
			return cb_getMessage;
		}

		static IntPtr n_GetMessage (IntPtr jnienv, IntPtr native__this)
		{
			// Called by Java's getMessage; the result is a new Java string.
			var __this = global::Java.Lang.Object.GetObject<PushPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Message);
		}

		public abstract string? Message {
			[global::Android.Runtime.Register ("getMessage", "()Ljava/lang/String;", "GetGetMessageHandler")] get;
		}

		static Delegate? cb_getPriority;
		static Delegate GetGetPriorityHandler ()
		{
			if (cb_getPriority == null)
				cb_getPriority = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetPriority));
			return cb_getPriority;
		}

		static int n_GetPriority (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<PushPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// An int crosses JNI by value, so it is returned as is.
			return __this.Priority;
		}

		public abstract int Priority {
			[global::Android.Runtime.Register ("getPriority", "()I", "GetGetPriorityHandler")] get;
		}

		static Delegate? cb_getPushOnlyConversationId;
		static Delegate GetGetPushOnlyConversationIdHandler ()
		{
			if (cb_getPushOnlyConversationId == null)
				cb_getPushOnlyConversationId = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetPushOnlyConversationId));
			return cb_getPushOnlyConversationId;
		}

		static IntPtr n_GetPushOnlyConversationId (IntPtr jnienv, IntPtr native__this)
		{
			// Same lookup as the other callbacks, then the string is converted.
			var __this = global::Java.Lang.Object.GetObject<PushPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.PushOnlyConversationId);
		}

		public abstract string? PushOnlyConversationId {
			[global::Android.Runtime.Register ("getPushOnlyConversationId", "()Ljava/lang/String;", "GetGetPushOnlyConversationIdHandler")] get;
		}

		static Delegate? cb_getReceiver;
		static Delegate GetGetReceiverHandler ()
		{
			if (cb_getReceiver == null)
				cb_getReceiver = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetReceiver));
			return cb_getReceiver;
		}

		static IntPtr n_GetReceiver (IntPtr jnienv, IntPtr native__this)
		{
			// Returns Receiver as a new Java string.
			var __this = global::Java.Lang.Object.GetObject<PushPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Receiver);
		}

		public abstract string? Receiver {
			[global::Android.Runtime.Register ("getReceiver", "()Ljava/lang/String;", "GetGetReceiverHandler")] get;
		}

		static Delegate? cb_getTitle;
		static Delegate GetGetTitleHandler ()
		{
			if (cb_getTitle == null)
				cb_getTitle = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetTitle));
			return cb_getTitle;
		}

		static IntPtr n_GetTitle (IntPtr jnienv, IntPtr native__this)
		{
			// Returns Title as a new Java string.
			var __this = global::Java.Lang.Object.GetObject<PushPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Title);
		}

		public abstract string? Title {
			[global::Android.Runtime.Register ("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler")] get;
		}

		static Delegate? cb_getUri;
		static Delegate GetGetUriHandler ()
		{
			if (cb_getUri == null)
				cb_getUri = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetUri));
			return cb_getUri;
		}

		static IntPtr n_GetUri (IntPtr jnienv, IntPtr native__this)
		{
			// Returns Uri as a new Java string.
			var __this = global::Java.Lang.Object.GetObject<PushPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Uri);
		}

		public abstract string? Uri {
			[global::Android.Runtime.Register ("getUri", "()Ljava/lang/String;", "GetGetUriHandler")] get;
		}

		/// <summary>
		/// Calls the Java static method create(Bundle), which builds a payload from notification
		/// extras.
		/// </summary>
		[global::Android.Runtime.Register ("create", "(Landroid/os/Bundle;)Lio/intercom/android/sdk/push/PushPayload;", "")]
		public static unsafe PushPayload? Create (global::Android.OS.Bundle? extras)
		{
			// The method name and JNI signature together identify the Java method, and both must
			// match it exactly for the lookup to find it.
			const string __id = "create.(Landroid/os/Bundle;)Lio/intercom/android/sdk/push/PushPayload;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null extras is passed to Java as IntPtr.Zero, which is Java null.
			__args [0] = new JniArgumentValue ((extras == null) ? IntPtr.Zero : ((global::Java.Lang.Object) extras).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// TransferLocalRef hands the returned local reference to the wrapper. A null Java
			// result gives a null PushPayload.
			return global::Java.Lang.Object.GetObject<PushPayload> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
