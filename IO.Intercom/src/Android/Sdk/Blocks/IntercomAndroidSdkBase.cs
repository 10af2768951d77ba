/*
 * Exposes four Java classes to managed code through JNI: a button-click listener, an image cache
 * keyed by upload, and two Java enums. Each wrapper keeps one static JniPeerMembers table that
 * resolves its Java class and is used by every member to find and call Java methods by
 * name-and-signature strings. Calls from managed code go out through that table. For the virtual
 * methods, a lazily cached delegate is handed to the runtime so that calls from Java arrive in a
 * static n_ method. That method looks up the managed wrapper for the Java object and dispatches to
 * the virtual method, so managed subclasses can override the Java behavior. Enum constants are
 * read again from Java static fields on every access rather than being held in managed fields.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

	namespace IO.Intercom.Android.Sdk.Blocks {
		/// <summary>
		/// The Register attribute binds this type to the existing Java class named in the string.
		/// DoNotGenerateAcw=true means no Android callable wrapper is produced for the binding type
		/// itself.
		/// </summary>
		[global::Android.Runtime.Register ("io/intercom/android/sdk/blocks/LinkOpeningButtonClickListener", DoNotGenerateAcw=true)]
		public class LinkOpeningButtonClickListener : global::Java.Lang.Object, global::IO.Intercom.Android.Sdk.Blocks.IButtonClickListener {
			/// <summary>
			/// These are delegate caches, one per overridable Java method. Each is null until its
			/// handler getter is first asked for it, and the getter then creates it and stores it
			/// here.
			/// </summary>
			static Delegate cb_onButtonClicked_Landroid_view_View_Ljava_lang_String_;static Delegate cb_shouldHandleClicks;
			/// <summary>
			/// Returns the JNI class handle that _members resolved for the Java class. Other
			/// bindings can use it to refer to this class without looking it up again.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Hands the base object this class's shared member table, so the inherited plumbing
			/// resolves methods against the right Java class and not against java.lang.Object.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports this wrapper's Java class handle and managed type to the base object. Both
			/// are taken from the same _members table, so they cannot disagree.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used when the runtime wraps a Java object that already exists. The transfer value
			/// says whether this wrapper takes over the JNI reference or only borrows it.
			/// </summary>
			protected LinkOpeningButtonClickListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::Android.Runtime.Register (".ctor", "(Lio/intercom/android/sdk/api/Api;)V", "")]
			public unsafe LinkOpeningButtonClickListener (global::IO.Intercom.Android.Sdk.Api.Api api)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero handle means a Java peer is already attached to this object, so the
				// method returns early to avoid creating a second Java instance.
				if (Handle != IntPtr.Zero)
					return;

				// The single constructor argument goes in a stack buffer. A null api is passed to
				// Java as a null reference instead of failing here.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((api == null) ? IntPtr.Zero : ((global::Java.Lang.Object) api).Handle);
				// The managed runtime type is passed rather than this class, so a managed subclass
				// gets a Java instance of its own type. The handle must be set before
				// FinishCreateInstance runs the Java constructor, so that any callbacks made
				// during construction resolve to this object.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lio/intercom/android/sdk/api/Api;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lio/intercom/android/sdk/api/Api;)V", this, __args);
			}

			/// <summary>
			/// The runtime calls this getter, whose name appears in the Register attribute on
			/// OnButtonClicked, when it binds the Java method to managed code. The delegate is
			/// cached so that every registration reuses the same instance.
			/// </summary>
			static Delegate GetOnButtonClicked_Landroid_view_View_Ljava_lang_String_Handler ()
			{
				if (cb_onButtonClicked_Landroid_view_View_Ljava_lang_String_ == null)
					cb_onButtonClicked_Landroid_view_View_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnButtonClicked_Landroid_view_View_Ljava_lang_String_);
				return cb_onButtonClicked_Landroid_view_View_Ljava_lang_String_;
			}

			/// <summary>
			/// This is the entry point for calls from Java. It wraps the receiver and the view with
			/// DoNotTransfer because those local references still belong to the Java caller. It
			/// copies the Java string into a managed string and then calls the virtual method, so
			/// any managed override runs.
			/// </summary>
			static void n_OnButtonClicked_Landroid_view_View_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view, IntPtr native_url)
			{
				global::IO.Intercom.Android.Sdk.Blocks.LinkOpeningButtonClickListener __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.LinkOpeningButtonClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
				string url = global::Android.Runtime.JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer);
				__this.OnButtonClicked (view, url);
			}

			[global::Android.Runtime.Register ("onButtonClicked", "(Landroid/view/View;Ljava/lang/String;)V", "GetOnButtonClicked_Landroid_view_View_Ljava_lang_String_Handler")]
			public virtual unsafe void OnButtonClicked (global::Android.Views.View view, string url)
			{
				// A new Java local reference is created for url. The finally block releases it
				// even when the Java call throws, which keeps local references from piling up on
				// repeated clicks.
				IntPtr native_url = global::Android.Runtime.JNIEnv.NewString (url);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// A null view is passed to Java as a null reference. Otherwise the existing
					// handle is borrowed and no new reference is created.
					__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
					__args [1] = new JniArgumentValue (native_url);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("onButtonClicked.(Landroid/view/View;Ljava/lang/String;)V", this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_url);
				}
			}

			/// <summary>
			/// Returns the cached delegate for shouldHandleClicks and creates it on first use, in
			/// the same way as the button handler getter above.
			/// </summary>
			static Delegate GetShouldHandleClicksHandler ()
			{
				if (cb_shouldHandleClicks == null)
					cb_shouldHandleClicks = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ShouldHandleClicks);
				return cb_shouldHandleClicks;
			}

			/// <summary>
			/// This is the entry point for calls from Java to shouldHandleClicks. It wraps the
			/// receiver without taking ownership and returns the result of the virtual method as
			/// the Java boolean.
			/// </summary>
			static bool n_ShouldHandleClicks (IntPtr jnienv, IntPtr native__this)
			{
				global::IO.Intercom.Android.Sdk.Blocks.LinkOpeningButtonClickListener __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.LinkOpeningButtonClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.ShouldHandleClicks ();
			}

			[global::Android.Runtime.Register ("shouldHandleClicks", "()Z", "GetShouldHandleClicksHandler")]
			public virtual unsafe bool ShouldHandleClicks ()
			{
				const string __id = "shouldHandleClicks.()Z";
				// The method takes no arguments, so a null argument pointer is passed. The Java
				// boolean comes back directly and needs no conversion or release.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}

			/// <summary>
			/// This table is created once when the type is initialized and is shared by every
			/// instance. Each member here depends on it, so the class name string must match the
			/// Java class exactly.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/blocks/LinkOpeningButtonClickListener", typeof (LinkOpeningButtonClickListener));
		}
		/// <summary>
		/// Wraps a Java enum. The class is sealed and has only an internal constructor, so
		/// instances come only from Java, through the properties, ValueOf or Values.
		/// </summary>
		[global::Android.Runtime.Register ("io/intercom/android/sdk/blocks/StyleType", DoNotGenerateAcw=true)]
		public sealed class StyleType : global::Java.Lang.Enum {

			[global::Android.Runtime.Register ("ADMIN")]
			public static global::IO.Intercom.Android.Sdk.Blocks.StyleType Admin {
				get {
					// Each access reads the Java static field again and wraps the returned local
					// reference with TransferLocalRef. The wrapper then owns that reference, and
					// the caller has nothing to release.
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.StyleType> (_members.StaticFields.GetObjectValue ("ADMIN.Lio/intercom/android/sdk/blocks/StyleType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("ARTICLE")]
			public static global::IO.Intercom.Android.Sdk.Blocks.StyleType Article {
				get {
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.StyleType> (_members.StaticFields.GetObjectValue ("ARTICLE.Lio/intercom/android/sdk/blocks/StyleType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("CHAT_FULL")]
			public static global::IO.Intercom.Android.Sdk.Blocks.StyleType ChatFull {
				get {
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.StyleType> (_members.StaticFields.GetObjectValue ("CHAT_FULL.Lio/intercom/android/sdk/blocks/StyleType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("CONTAINER_CARD")]
			public static global::IO.Intercom.Android.Sdk.Blocks.StyleType ContainerCard {
				get {
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.StyleType> (_members.StaticFields.GetObjectValue ("CONTAINER_CARD.Lio/intercom/android/sdk/blocks/StyleType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("NOTE")]
			public static global::IO.Intercom.Android.Sdk.Blocks.StyleType Note {
				get {
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.StyleType> (_members.StaticFields.GetObjectValue ("NOTE.Lio/intercom/android/sdk/blocks/StyleType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("POST")]
			public static global::IO.Intercom.Android.Sdk.Blocks.StyleType Post {
				get {
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.StyleType> (_members.StaticFields.GetObjectValue ("POST.Lio/intercom/android/sdk/blocks/StyleType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PREVIEW")]
			public static global::IO.Intercom.Android.Sdk.Blocks.StyleType Preview {
				get {
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.StyleType> (_members.StaticFields.GetObjectValue ("PREVIEW.Lio/intercom/android/sdk/blocks/StyleType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("USER")]
			public static global::IO.Intercom.Android.Sdk.Blocks.StyleType User {
				get {
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.StyleType> (_members.StaticFields.GetObjectValue ("USER.Lio/intercom/android/sdk/blocks/StyleType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			internal static new IntPtr class_ref {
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
			/// Only the runtime calls this, to wrap enum constants that already exist in Java.
			/// Managed code cannot create new constants.
			/// </summary>
			internal StyleType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/StyleType;", "")]
			public static unsafe global::IO.Intercom.Android.Sdk.Blocks.StyleType ValueOf (string name)
			{
				// The name becomes a Java local reference, and the finally block releases it even
				// when valueOf throws. Java's Enum.valueOf throws IllegalArgumentException when no
				// constant has that exact name, and NullPointerException when the name is null.
				IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/StyleType;", __args);
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.StyleType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Calls Java's values(), which returns a new array in declaration order on each call.
			/// JNIEnv.GetArray turns it into a managed array of wrappers and takes over the
			/// returned local reference.
			/// </summary>
			[global::Android.Runtime.Register ("values", "()[Lio/intercom/android/sdk/blocks/StyleType;", "")]
			public static unsafe global::IO.Intercom.Android.Sdk.Blocks.StyleType[] Values ()
			{
				const string __id = "values.()[Lio/intercom/android/sdk/blocks/StyleType;";
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::IO.Intercom.Android.Sdk.Blocks.StyleType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::IO.Intercom.Android.Sdk.Blocks.StyleType));
			}

			/// <summary>
			/// This is the shared member table for StyleType. The constant properties, ValueOf and
			/// Values all resolve their fields and methods through it.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/blocks/StyleType", typeof (StyleType));
		}

		/// <summary>
		/// Wraps a Java cache whose two methods are virtual. A managed subclass can override them,
		/// and Java calls then reach the override through the n_ entry points below.
		/// </summary>
		[global::Android.Runtime.Register ("io/intercom/android/sdk/blocks/UploadingImageCache", DoNotGenerateAcw=true)]
		public class UploadingImageCache : global::Java.Lang.Object {
			/// <summary>
			/// These are delegate caches for the two overridable methods. Each stays null until the
			/// runtime first asks for its handler.
			/// </summary>
			static Delegate cb_getLocalImagePathForRemoteUrl_Ljava_lang_String_;static Delegate cb_put_Lio_intercom_android_sdk_models_Upload_Lcom_intercom_input_gallery_GalleryImage_;
			internal static new IntPtr class_ref {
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

			protected UploadingImageCache (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe UploadingImageCache ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a Java peer already exists, the method returns before creating a Java
				// instance, as in the listener constructor.
				if (Handle != IntPtr.Zero)
					return;

				// The no-argument constructor signature takes a null argument pointer. The handle
				// is set before FinishCreateInstance for the same reason as in the listener
				// constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			static Delegate GetGetLocalImagePathForRemoteUrl_Ljava_lang_String_Handler ()
			{
				if (cb_getLocalImagePathForRemoteUrl_Ljava_lang_String_ == null)
					cb_getLocalImagePathForRemoteUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetLocalImagePathForRemoteUrl_Ljava_lang_String_);
				return cb_getLocalImagePathForRemoteUrl_Ljava_lang_String_;
			}

			/// <summary>
			/// This is the entry point for calls from Java. It borrows the receiver and the URL,
			/// runs the managed lookup, and returns a new Java string local reference built from
			/// the managed result.
			/// </summary>
			static IntPtr n_GetLocalImagePathForRemoteUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_remoteUrl)
			{
				global::IO.Intercom.Android.Sdk.Blocks.UploadingImageCache __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.UploadingImageCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string remoteUrl = global::Android.Runtime.JNIEnv.GetString (native_remoteUrl, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = global::Android.Runtime.JNIEnv.NewString (__this.GetLocalImagePathForRemoteUrl (remoteUrl));
				return __ret;
			}

			[global::Android.Runtime.Register ("getLocalImagePathForRemoteUrl", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetLocalImagePathForRemoteUrl_Ljava_lang_String_Handler")]
			public virtual unsafe string GetLocalImagePathForRemoteUrl (string remoteUrl)
			{
				// The URL is converted to a Java local reference and released in the finally
				// block. The returned Java string is read with TransferLocalRef, so its reference
				// is freed once it has been copied to a managed string.
				IntPtr native_remoteUrl = global::Android.Runtime.JNIEnv.NewString (remoteUrl);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_remoteUrl);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getLocalImagePathForRemoteUrl.(Ljava/lang/String;)Ljava/lang/String;", this, __args);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_remoteUrl);
				}
			}

			/// <summary>
			/// Returns the cached delegate that routes Java calls to put and creates it on first
			/// use.
			/// </summary>
			static Delegate GetPut_Lio_intercom_android_sdk_models_Upload_Lcom_intercom_input_gallery_GalleryImage_Handler ()
			{
				if (cb_put_Lio_intercom_android_sdk_models_Upload_Lcom_intercom_input_gallery_GalleryImage_ == null)
					cb_put_Lio_intercom_android_sdk_models_Upload_Lcom_intercom_input_gallery_GalleryImage_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Put_Lio_intercom_android_sdk_models_Upload_Lcom_intercom_input_gallery_GalleryImage_);
				return cb_put_Lio_intercom_android_sdk_models_Upload_Lcom_intercom_input_gallery_GalleryImage_;
			}

			/// <summary>
			/// This is the entry point for calls from Java to put. It wraps the receiver, the
			/// upload and the image without taking ownership of their references, then calls the
			/// virtual Put so that a managed override runs.
			/// </summary>
			static void n_Put_Lio_intercom_android_sdk_models_Upload_Lcom_intercom_input_gallery_GalleryImage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_upload, IntPtr native_data)
			{
				global::IO.Intercom.Android.Sdk.Blocks.UploadingImageCache __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.UploadingImageCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::IO.Intercom.Android.Sdk.Models.Upload upload = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.Upload> (native_upload, JniHandleOwnership.DoNotTransfer);
				global::Com.Intercom.Input.Gallery.GalleryImage data = global::Java.Lang.Object.GetObject<global::Com.Intercom.Input.Gallery.GalleryImage> (native_data, JniHandleOwnership.DoNotTransfer);
				__this.Put (upload, data);
			}

			[global::Android.Runtime.Register ("put", "(Lio/intercom/android/sdk/models/Upload;Lcom/intercom/input/gallery/GalleryImage;)V", "GetPut_Lio_intercom_android_sdk_models_Upload_Lcom_intercom_input_gallery_GalleryImage_Handler")]
			public virtual unsafe void Put (global::IO.Intercom.Android.Sdk.Models.Upload upload, global::Com.Intercom.Input.Gallery.GalleryImage data)
			{
				// Both arguments are existing Java objects whose handles are borrowed, and either
				// one may be null. No new local references are made here, so no finally cleanup is
				// needed.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((upload == null) ? IntPtr.Zero : ((global::Java.Lang.Object) upload).Handle);
				__args [1] = new JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("put.(Lio/intercom/android/sdk/models/Upload;Lcom/intercom/input/gallery/GalleryImage;)V", this, __args);
			}

			/// <summary>
			/// This is the shared member table for UploadingImageCache. Its constructor,
			/// GetLocalImagePathForRemoteUrl and Put all go through it.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/blocks/UploadingImageCache", typeof (UploadingImageCache));
		}
		/// <summary>
		/// Wraps a second Java enum in the same way as StyleType. Besides the constant properties,
		/// ValueOf and Values, it adds VideoValueOf, which is a separate static method.
		/// </summary>
		[global::Android.Runtime.Register ("io/intercom/android/sdk/blocks/VideoProvider", DoNotGenerateAcw=true)]
		public sealed class VideoProvider : global::Java.Lang.Enum {

			[global::Android.Runtime.Register ("STREAMIO")]
			public static global::IO.Intercom.Android.Sdk.Blocks.VideoProvider Streamio {
				get {
					// As with StyleType, each read fetches the Java static field again, and the
					// wrapper takes over the local reference that comes back.
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.VideoProvider> (_members.StaticFields.GetObjectValue ("STREAMIO.Lio/intercom/android/sdk/blocks/VideoProvider;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("UNKNOWN")]
			public static global::IO.Intercom.Android.Sdk.Blocks.VideoProvider Unknown {
				get {
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.VideoProvider> (_members.StaticFields.GetObjectValue ("UNKNOWN.Lio/intercom/android/sdk/blocks/VideoProvider;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("VIMEO")]
			public static global::IO.Intercom.Android.Sdk.Blocks.VideoProvider Vimeo {
				get {
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.VideoProvider> (_members.StaticFields.GetObjectValue ("VIMEO.Lio/intercom/android/sdk/blocks/VideoProvider;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("WISTIA")]
			public static global::IO.Intercom.Android.Sdk.Blocks.VideoProvider Wistia {
				get {
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.VideoProvider> (_members.StaticFields.GetObjectValue ("WISTIA.Lio/intercom/android/sdk/blocks/VideoProvider;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("YOUTUBE")]
			public static global::IO.Intercom.Android.Sdk.Blocks.VideoProvider Youtube {
				get {
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.VideoProvider> (_members.StaticFields.GetObjectValue ("YOUTUBE.Lio/intercom/android/sdk/blocks/VideoProvider;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			internal static new IntPtr class_ref {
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
			/// Only the runtime calls this, to wrap the existing Java constants.
			/// </summary>
			internal VideoProvider (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/VideoProvider;", "")]
			public static unsafe global::IO.Intercom.Android.Sdk.Blocks.VideoProvider ValueOf (string name)
			{
				// This is the standard Java Enum.valueOf lookup. It needs the exact constant name,
				// throws for unknown or null names, and always releases the name reference in the
				// finally block.
				IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/VideoProvider;", __args);
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.VideoProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Returns a new managed array of every constant in Java declaration order. Each call
			/// makes its own Java array and managed copy.
			/// </summary>
			[global::Android.Runtime.Register ("values", "()[Lio/intercom/android/sdk/blocks/VideoProvider;", "")]
			public static unsafe global::IO.Intercom.Android.Sdk.Blocks.VideoProvider[] Values ()
			{
				const string __id = "values.()[Lio/intercom/android/sdk/blocks/VideoProvider;";
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::IO.Intercom.Android.Sdk.Blocks.VideoProvider[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::IO.Intercom.Android.Sdk.Blocks.VideoProvider));
			}

			/// <summary>
			/// Unlike ValueOf, this calls a separate Java static method. How it maps strings to
			/// constants, and what it does with a string that matches no constant, is decided by
			/// that Java method and not by Enum.valueOf.
			/// </summary>
			[global::Android.Runtime.Register ("videoValueOf", "(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/VideoProvider;", "")]
			public static unsafe global::IO.Intercom.Android.Sdk.Blocks.VideoProvider VideoValueOf (string provider)
			{
				// The provider string is passed as a Java local reference and released in the
				// finally block. The result is wrapped with TransferLocalRef, so the caller has no
				// reference to free.
				IntPtr native_provider = global::Android.Runtime.JNIEnv.NewString (provider);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_provider);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("videoValueOf.(Ljava/lang/String;)Lio/intercom/android/sdk/blocks/VideoProvider;", __args);
					return global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Blocks.VideoProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_provider);
				}
			}

			/// <summary>
			/// This is the shared member table for VideoProvider. The constants, ValueOf, Values
			/// and VideoValueOf all depend on its class name matching the Java class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/blocks/VideoProvider", typeof (VideoProvider));
		}
	}

#pragma warning restore 1591
