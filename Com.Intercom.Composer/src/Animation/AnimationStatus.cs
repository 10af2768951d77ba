/*
 * Exposes a Java enum with five constants (Hidden, Hiding, Showing, Shown, Unknown) to managed
 * code through JNI. Every accessor follows the same path: on first use it looks up a JNI method or
 * field ID on the Java class and caches it in a static IntPtr. It then calls into that class and
 * wraps the returned local reference as a managed AnimationStatus peer. ValueOf and Values reach
 * the Java enum's static lookup methods, and the five properties read its static fields. All of
 * them resolve the Java class through the shared _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Intercom.Composer.Animation
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.intercom.composer.animation']/class[@name='AnimationStatus']"
	[global::Android.Runtime.Register ("com/intercom/composer/animation/AnimationStatus", DoNotGenerateAcw=true)]
	public sealed class AnimationStatus : global::Java.Lang.Enum {
		/// <summary>
		/// Binds the Java class name to this managed type; class_ref, JniPeerMembers,
		/// ThresholdClass and ThresholdType all read from this one table.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/intercom/composer/animation/AnimationStatus", typeof (AnimationStatus));
		internal static IntPtr class_ref {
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
		/// The runtime uses this constructor to wrap an existing Java reference; transfer decides
		/// whether the new peer takes ownership of that handle.
		/// </summary>
		internal AnimationStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.intercom.composer.animation']/class[@name='AnimationStatus']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/intercom/composer/animation/AnimationStatus;", "")]
		public static unsafe AnimationStatus ValueOf (string name)
		{
			// The ID lookup happens only while the cached value is still zero, so later calls skip
			// the JNI lookup.
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/intercom/composer/animation/AnimationStatus;");
			// The managed name becomes a new Java string local reference, which the finally block
			// deletes even when the call throws. Java's valueOf throws IllegalArgumentException
			// for a name that matches no constant, and that exception surfaces through this call.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// This is a one-slot argument array on the stack that holds the string handle for
				// the static call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
				// With TransferLocalRef the wrapper takes ownership of the returned local
				// reference, so no separate DeleteLocalRef is needed for it.
				AnimationStatus __ret = global::Java.Lang.Object.GetObject<AnimationStatus> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.intercom.composer.animation']/class[@name='AnimationStatus']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/intercom/composer/animation/AnimationStatus;", "")]
		public static unsafe AnimationStatus[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/intercom/composer/animation/AnimationStatus;");
			// Java's values() returns a new array on each call. GetArray converts it into a
			// managed array of AnimationStatus peers and takes the returned local reference with
			// it.
			return (AnimationStatus[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (AnimationStatus));
		}

		/// <summary>
		/// The field ID is cached once per field, but each read of the property still fetches the
		/// static field again and wraps the result.
		/// </summary>
		static IntPtr HIDDEN_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.intercom.composer.animation']/class[@name='AnimationStatus']/field[@name='HIDDEN']"
		[Register ("HIDDEN")]
		public static global::Com.Intercom.Composer.Animation.AnimationStatus Hidden {
			get {
				if (HIDDEN_jfieldId == IntPtr.Zero)
					HIDDEN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HIDDEN", "Lcom/intercom/composer/animation/AnimationStatus;");
				// The constant's local reference passes to the wrapper, as in ValueOf. The same
				// pattern repeats unchanged for Hiding, Showing, Shown and Unknown below.
				return global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.Animation.AnimationStatus> (JNIEnv.GetStaticObjectField (class_ref, HIDDEN_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr HIDING_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.intercom.composer.animation']/class[@name='AnimationStatus']/field[@name='HIDING']"
		[Register ("HIDING")]
		public static global::Com.Intercom.Composer.Animation.AnimationStatus Hiding {
			get {
				if (HIDING_jfieldId == IntPtr.Zero)
					HIDING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HIDING", "Lcom/intercom/composer/animation/AnimationStatus;");
				return global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.Animation.AnimationStatus> (JNIEnv.GetStaticObjectField (class_ref, HIDING_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SHOWING_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.intercom.composer.animation']/class[@name='AnimationStatus']/field[@name='SHOWING']"
		[Register ("SHOWING")]
		public static global::Com.Intercom.Composer.Animation.AnimationStatus Showing {
			get {
				if (SHOWING_jfieldId == IntPtr.Zero)
					SHOWING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SHOWING", "Lcom/intercom/composer/animation/AnimationStatus;");
				return global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.Animation.AnimationStatus> (JNIEnv.GetStaticObjectField (class_ref, SHOWING_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SHOWN_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.intercom.composer.animation']/class[@name='AnimationStatus']/field[@name='SHOWN']"
		[Register ("SHOWN")]
		public static global::Com.Intercom.Composer.Animation.AnimationStatus Shown {
			get {
				if (SHOWN_jfieldId == IntPtr.Zero)
					SHOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SHOWN", "Lcom/intercom/composer/animation/AnimationStatus;");
				return global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.Animation.AnimationStatus> (JNIEnv.GetStaticObjectField (class_ref, SHOWN_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr UNKNOWN_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.intercom.composer.animation']/class[@name='AnimationStatus']/field[@name='UNKNOWN']"
		[Register ("UNKNOWN")]
		public static global::Com.Intercom.Composer.Animation.AnimationStatus Unknown {
			get {
				if (UNKNOWN_jfieldId == IntPtr.Zero)
					UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/intercom/composer/animation/AnimationStatus;");
				return global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.Animation.AnimationStatus> (JNIEnv.GetStaticObjectField (class_ref, UNKNOWN_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
