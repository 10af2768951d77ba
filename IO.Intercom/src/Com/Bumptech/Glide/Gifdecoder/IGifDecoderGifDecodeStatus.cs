/*
 * Binds a Java annotation type to .NET as an interface, with an invoker that wraps Java objects
 * implementing it. Each managed method lazily looks up its JNI method ID against the object's
 * runtime class and then calls into Java. The static n_ callbacks run the other way: they resolve
 * the managed peer for a Java call and forward it to the matching managed method. The invoker owns
 * one global class reference, which it creates in the constructor and releases in Dispose.
 */
namespace IO.Intercom.Com.Bumptech.Glide.Gifdecoder {

	/// <summary>
	/// The third Register argument names the invoker, so the runtime can wrap a bare Java handle as
	/// this interface.
	/// </summary>
	[global::Android.Runtime.Register ("io/intercom/com/bumptech/glide/gifdecoder/GifDecoder$GifDecodeStatus", "", "IO.Intercom.Com.Bumptech.Glide.Gifdecoder.IGifDecoderGifDecodeStatusInvoker")]
	public interface IGifDecoderGifDecodeStatus : global::Java.Lang.Annotation.IAnnotation {
	}

	[global::Android.Runtime.Register ("io/intercom/com/bumptech/glide/gifdecoder/GifDecoder$GifDecodeStatus", DoNotGenerateAcw=true)]
	internal class IGifDecoderGifDecodeStatusInvoker : global::Java.Lang.Object, IGifDecoderGifDecodeStatus {

		/// <summary>
		/// This holds the JNI metadata for the declared annotation type and is shared by every
		/// invoker instance.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("io/intercom/com/bumptech/glide/gifdecoder/GifDecoder$GifDecodeStatus", typeof (IGifDecoderGifDecodeStatusInvoker));

		/// <summary>
		/// This is the declared type's class, which Validate uses; it is distinct from class_ref,
		/// the wrapped object's own class.
		/// </summary>
		static global::System.IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This is a global reference to the wrapped object's runtime class, and every method ID
		/// below is looked up against it.
		/// </summary>
		global::System.IntPtr class_ref;

		public static IGifDecoderGifDecodeStatus GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IGifDecoderGifDecodeStatus> (handle, transfer);
		}

		/// <summary>
		/// This runs before the base constructor, so a handle whose object is not an instance of
		/// the annotation type throws InvalidCastException before any wrapper state exists.
		/// </summary>
		static global::System.IntPtr Validate (global::System.IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "io.intercom.com.bumptech.glide.gifdecoder.GifDecoder.GifDecodeStatus"));
			return handle;
		}

		/// <summary>
		/// The reference is deleted only if it is nonzero and is then zeroed, so a second Dispose
		/// call does not delete it again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != global::System.IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = global::System.IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns a local reference that lasts only for the current JNI frame, so
		/// it is promoted to a global reference and the local one is freed.
		/// </summary>
		public IGifDecoderGifDecodeStatusInvoker (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			global::System.IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		static global::System.Delegate cb_annotationType;
		/// <summary>
		/// The delegate is created on the first request and reused after that.
		/// </summary>
		static global::System.Delegate GetAnnotationTypeHandler ()
		{
			if (cb_annotationType == null)
				cb_annotationType = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_AnnotationType);
			return cb_annotationType;
		}

		/// <summary>
		/// Java calls this to reach the managed AnnotationType; the peer is looked up without
		/// taking ownership, and the result goes back as a new local reference.
		/// </summary>
		static global::System.IntPtr n_AnnotationType (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			IGifDecoderGifDecodeStatus __this = global::Java.Lang.Object.GetObject<IGifDecoderGifDecodeStatus> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.AnnotationType ());
		}

		/// <summary>
		/// A value of zero means the method ID has not been looked up yet.
		/// </summary>
		global::System.IntPtr id_annotationType;
		public global::Java.Lang.Class AnnotationType ()
		{
			if (id_annotationType == global::System.IntPtr.Zero)
				id_annotationType = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "annotationType", "()Ljava/lang/Class;");
			// TransferLocalRef hands the returned local reference to the new Class wrapper.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (global::Android.Runtime.JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_annotationType), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		static global::System.Delegate cb_equals_Ljava_lang_Object_;
		static global::System.Delegate GetEquals_Ljava_lang_Object_Handler ()
		{
			if (cb_equals_Ljava_lang_Object_ == null)
				cb_equals_Ljava_lang_Object_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, bool>) n_Equals_Ljava_lang_Object_);
			return cb_equals_Ljava_lang_Object_;
		}

		static bool n_Equals_Ljava_lang_Object_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_obj)
		{
			IGifDecoderGifDecodeStatus __this = global::Java.Lang.Object.GetObject<IGifDecoderGifDecodeStatus> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object obj = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_obj, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Equals (obj);
			return __ret;
		}

		global::System.IntPtr id_equals_Ljava_lang_Object_;
		/// <summary>
		/// The single argument is built on the stack, and a null obj is passed as a zero handle,
		/// which JNI reads as Java null.
		/// </summary>
		public unsafe bool Equals (global::Java.Lang.Object obj)
		{
			if (id_equals_Ljava_lang_Object_ == global::System.IntPtr.Zero)
				id_equals_Ljava_lang_Object_ = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/lang/Object;)Z");
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new global::Android.Runtime.JValue ((obj == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
			bool __ret = global::Android.Runtime.JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_equals_Ljava_lang_Object_, __args);
			return __ret;
		}

		static global::System.Delegate cb_hashCode;
		static global::System.Delegate GetGetHashCodeHandler ()
		{
			if (cb_hashCode == null)
				cb_hashCode = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, int>) n_GetHashCode);
			return cb_hashCode;
		}

		/// <summary>
		/// This forwards Java's hashCode on the wrapped object to the managed GetHashCode of its
		/// peer.
		/// </summary>
		static int n_GetHashCode (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			IGifDecoderGifDecodeStatus __this = global::Java.Lang.Object.GetObject<IGifDecoderGifDecodeStatus> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.GetHashCode ();
		}

		global::System.IntPtr id_hashCode;
		public int GetHashCode ()
		{
			if (id_hashCode == global::System.IntPtr.Zero)
				id_hashCode = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "hashCode", "()I");
			return global::Android.Runtime.JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_hashCode);
		}

		static global::System.Delegate cb_toString;
		static global::System.Delegate GetToStringHandler ()
		{
			if (cb_toString == null)
				cb_toString = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_ToString);
			return cb_toString;
		}

		static global::System.IntPtr n_ToString (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			IGifDecoderGifDecodeStatus __this = global::Java.Lang.Object.GetObject<IGifDecoderGifDecodeStatus> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// NewString turns the managed string into a Java string reference for the caller.
			return global::Android.Runtime.JNIEnv.NewString (__this.ToString ());
		}

		global::System.IntPtr id_toString;
		public string ToString ()
		{
			if (id_toString == global::System.IntPtr.Zero)
				id_toString = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
			// GetString converts the returned Java string, and TransferLocalRef lets it release
			// the local reference afterward.
			return global::Android.Runtime.JNIEnv.GetString (global::Android.Runtime.JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_toString), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
	}
}
