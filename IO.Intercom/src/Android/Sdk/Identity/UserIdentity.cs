/*
 * Exposes the Java UserIdentity class to C# as a managed peer object, forwarding every call across
 * JNI to the Java instance behind Handle. Each Java method appears as three cooperating members: a
 * public virtual wrapper that marshals arguments and invokes the Java method through _members by a
 * "name.signature" key; a static n_ callback that Java reaches when a managed subclass overrides
 * that method; and a Get...Handler that builds and caches the delegate for that callback, named in
 * the wrapper's RegisterAttribute. Strings crossing into Java are copied into new local references
 * that the wrapper releases afterwards, while object arguments pass their existing handles and
 * null becomes a Java null. The public constructor creates a Java object from a Context, and the
 * protected one wraps a Java object that already exists. The static fields hold only class lookup
 * data and callback delegates, so identity state itself lives in the Java object.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Identity {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']"
	[global::Android.Runtime.RegisterAttribute("io/intercom/android/sdk/identity/UserIdentity", DoNotGenerateAcw=true)]
	public class UserIdentity : global::Java.Lang.Object {
		/// <summary>
		/// Binds the JNI class name to this managed type; every wrapper below resolves and invokes
		/// its Java method through this table, and the class handle properties read from it too.
		/// Being static, it is shared by all UserIdentity instances.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/identity/UserIdentity", typeof (UserIdentity));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the peer type that _members resolved, for
		/// code that needs the jclass rather than an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared member table to the Java.Lang.Object base so its invocation helpers
		/// resolve methods against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports to the base class which Java class this binding corresponds to; it reads the
		/// same peer type as class_ref, so both values always agree.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass; for an instance of a managed subclass,
		/// GetType() differs from this value.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, such as one returned from
		/// a Java call; transfer tells the base whether the wrapper takes over the given reference
		/// and later releases it, or leaves it with the caller.
		/// </summary>
		protected UserIdentity (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached delegate for the callback Java uses when a managed subclass overrides
		/// CanRegisterIdentifiedUser; it stays null until the handler below first runs.
		/// </summary>
		static Delegate cb_canRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the RegisterAttribute on CanRegisterIdentifiedUser, so
		/// the runtime finds it by that name rather than C# calling it. The Func&lt;IntPtr, IntPtr,
		/// IntPtr, bool&gt; shape matches env, this, the Registration handle and the Java boolean
		/// result.
		/// </summary>
		static Delegate GetCanRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_Handler ()
		{
			// The first request wraps n_CanRegisterIdentifiedUser with JNINativeWrapper so it can
			// be registered as a JNI native method; later requests return the same delegate.
			if (cb_canRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_ == null)
				cb_canRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_CanRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_);
			return cb_canRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_;
		}

		/// <summary>
		/// Entry point Java calls with the raw JNI environment, the receiving object and the
		/// argument, then dispatches to the virtual managed method so a subclass override receives
		/// the call.
		/// </summary>
		static bool n_CanRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_registration)
		{
			// DoNotTransfer because the reference belongs to the Java caller; the wrapper must not
			// delete it when it is released.
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// This lookup uses the overload without jnienv; a null Java reference yields a null
			// Registration, which is passed on unchanged.
			global::IO.Intercom.Android.Sdk.Identity.Registration registration = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.Registration> (native_registration, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.CanRegisterIdentifiedUser (registration);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='canRegisterIdentifiedUser' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.identity.Registration']]"
		[global::Android.Runtime.RegisterAttribute ("canRegisterIdentifiedUser", "(Lio/intercom/android/sdk/identity/Registration;)Z", "GetCanRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_Handler")]
		public virtual unsafe bool CanRegisterIdentifiedUser (global::IO.Intercom.Android.Sdk.Identity.Registration registration)
		{
			// Key for the method lookup: Java name, a dot, then the JNI descriptor, here one
			// Registration argument and Z for a boolean result. It must match the Java declaration
			// exactly or the lookup fails when the method is first called.
			const string __id = "canRegisterIdentifiedUser.(Lio/intercom/android/sdk/identity/Registration;)Z";
			try {
				// One argument slot on the stack, so nothing is allocated on the heap and nothing
				// needs freeing afterwards.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the argument's existing Java handle, or IntPtr.Zero so the Java method
				// receives null; no new reference is created, which is why the finally block has
				// nothing to release.
				__args [0] = new JniArgumentValue ((registration == null) ? IntPtr.Zero : ((global::Java.Lang.Object) registration).Handle);
				// Resolves the method from __id on the shared member table and calls it on this
				// instance, returning the Java boolean as a bool.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Same lazy delegate cache as above, for the no-argument CanRegisterUnidentifiedUser
		/// callback.
		/// </summary>
		static Delegate cb_canRegisterUnidentifiedUser;
#pragma warning disable 0169
		/// <summary>
		/// The Func here has only env and this as inputs, matching a Java method with no
		/// parameters.
		/// </summary>
		static Delegate GetCanRegisterUnidentifiedUserHandler ()
		{
			if (cb_canRegisterUnidentifiedUser == null)
				cb_canRegisterUnidentifiedUser = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CanRegisterUnidentifiedUser);
			return cb_canRegisterUnidentifiedUser;
		}

		/// <summary>
		/// Unwraps the receiver and returns the managed result directly as the Java boolean.
		/// </summary>
		static bool n_CanRegisterUnidentifiedUser (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CanRegisterUnidentifiedUser ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='canRegisterUnidentifiedUser' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("canRegisterUnidentifiedUser", "()Z", "GetCanRegisterUnidentifiedUserHandler")]
		public virtual unsafe bool CanRegisterUnidentifiedUser ()
		{
			// Descriptor ()Z: no parameters, boolean result.
			const string __id = "canRegisterUnidentifiedUser.()Z";
			try {
				// Null is passed for the argument array because the Java method takes no
				// arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for HardReset; an Action rather than a Func because the Java
		/// method returns void.
		/// </summary>
		static Delegate cb_hardReset;
#pragma warning disable 0169
		/// <summary>
		/// Builds the HardReset callback delegate on first use and returns the cached one
		/// afterwards.
		/// </summary>
		static Delegate GetHardResetHandler ()
		{
			if (cb_hardReset == null)
				cb_hardReset = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HardReset);
			return cb_hardReset;
		}

		/// <summary>
		/// Void callback: after the managed HardReset runs, nothing is returned to Java.
		/// </summary>
		static void n_HardReset (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HardReset ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='hardReset' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("hardReset", "()V", "GetHardResetHandler")]
		public virtual unsafe void HardReset ()
		{
			// V in the descriptor marks a void Java method, which is why InvokeVirtualVoidMethod
			// is used below.
			const string __id = "hardReset.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the IdentityExists callback, null until first requested and reused
		/// after that.
		/// </summary>
		static Delegate cb_identityExists;
#pragma warning disable 0169
		/// <summary>
		/// Returns the IdentityExists callback delegate, creating it on the first request.
		/// </summary>
		static Delegate GetIdentityExistsHandler ()
		{
			if (cb_identityExists == null)
				cb_identityExists = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IdentityExists);
			return cb_identityExists;
		}

		/// <summary>
		/// Called by Java on an overriding subclass; the bool from the managed property becomes the
		/// Java result.
		/// </summary>
		static bool n_IdentityExists (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IdentityExists ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='identityExists' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("identityExists", "()Z", "GetIdentityExistsHandler")]
		public virtual unsafe bool IdentityExists ()
		{
			// Descriptor ()Z: no parameters, boolean result, invoked below with a null argument
			// array.
			const string __id = "identityExists.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the IsSameUser callback, which takes one Registration and returns a
		/// boolean.
		/// </summary>
		static Delegate cb_isSameUser_Lio_intercom_android_sdk_identity_Registration_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the IsSameUser callback delegate, wrapping n_IsSameUser on the first request
		/// only.
		/// </summary>
		static Delegate GetIsSameUser_Lio_intercom_android_sdk_identity_Registration_Handler ()
		{
			if (cb_isSameUser_Lio_intercom_android_sdk_identity_Registration_ == null)
				cb_isSameUser_Lio_intercom_android_sdk_identity_Registration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsSameUser_Lio_intercom_android_sdk_identity_Registration_);
			return cb_isSameUser_Lio_intercom_android_sdk_identity_Registration_;
		}

		/// <summary>
		/// Marshalling matches the other Registration callbacks; only the parameter name differs.
		/// </summary>
		static bool n_IsSameUser_Lio_intercom_android_sdk_identity_Registration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userRegistration)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves the argument reference owned by the Java caller; a null handle
			// gives a null userRegistration.
			global::IO.Intercom.Android.Sdk.Identity.Registration userRegistration = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.Registration> (native_userRegistration, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsSameUser (userRegistration);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='isSameUser' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.identity.Registration']]"
		[global::Android.Runtime.RegisterAttribute ("isSameUser", "(Lio/intercom/android/sdk/identity/Registration;)Z", "GetIsSameUser_Lio_intercom_android_sdk_identity_Registration_Handler")]
		public virtual unsafe bool IsSameUser (global::IO.Intercom.Android.Sdk.Identity.Registration userRegistration)
		{
			// Descriptor: one Registration parameter, boolean result.
			const string __id = "isSameUser.(Lio/intercom/android/sdk/identity/Registration;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null userRegistration reaches Java as null; how it is treated there is decided
				// by the Java method.
				__args [0] = new JniArgumentValue ((userRegistration == null) ? IntPtr.Zero : ((global::Java.Lang.Object) userRegistration).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the RegisterIdentifiedUser callback; an Action with three IntPtr
		/// inputs because the Java method is void.
		/// </summary>
		static Delegate cb_registerIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the RegisterIdentifiedUser callback delegate, creating it once.
		/// </summary>
		static Delegate GetRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_Handler ()
		{
			if (cb_registerIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_ == null)
				cb_registerIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_);
			return cb_registerIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_;
		}

		/// <summary>
		/// Resolves the receiver and the Registration, then runs the managed
		/// RegisterIdentifiedUser; nothing is returned to Java.
		/// </summary>
		static void n_RegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_registration)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::IO.Intercom.Android.Sdk.Identity.Registration registration = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.Registration> (native_registration, JniHandleOwnership.DoNotTransfer);
			__this.RegisterIdentifiedUser (registration);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='registerIdentifiedUser' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.identity.Registration']]"
		[global::Android.Runtime.RegisterAttribute ("registerIdentifiedUser", "(Lio/intercom/android/sdk/identity/Registration;)V", "GetRegisterIdentifiedUser_Lio_intercom_android_sdk_identity_Registration_Handler")]
		public virtual unsafe void RegisterIdentifiedUser (global::IO.Intercom.Android.Sdk.Identity.Registration registration)
		{
			// Descriptor: one Registration parameter, void result.
			const string __id = "registerIdentifiedUser.(Lio/intercom/android/sdk/identity/Registration;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The argument's own handle is passed without creating a new reference, or
				// IntPtr.Zero for null.
				__args [0] = new JniArgumentValue ((registration == null) ? IntPtr.Zero : ((global::Java.Lang.Object) registration).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the RegisterUnidentifiedUser callback, which takes no arguments and
		/// returns nothing.
		/// </summary>
		static Delegate cb_registerUnidentifiedUser;
#pragma warning disable 0169
		/// <summary>
		/// Returns the RegisterUnidentifiedUser callback delegate, building it on first use.
		/// </summary>
		static Delegate GetRegisterUnidentifiedUserHandler ()
		{
			if (cb_registerUnidentifiedUser == null)
				cb_registerUnidentifiedUser = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RegisterUnidentifiedUser);
			return cb_registerUnidentifiedUser;
		}

		/// <summary>
		/// Resolves the receiver and runs the managed RegisterUnidentifiedUser.
		/// </summary>
		static void n_RegisterUnidentifiedUser (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RegisterUnidentifiedUser ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='registerUnidentifiedUser' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("registerUnidentifiedUser", "()V", "GetRegisterUnidentifiedUserHandler")]
		public virtual unsafe void RegisterUnidentifiedUser ()
		{
			// Descriptor ()V: no parameters, void result.
			const string __id = "registerUnidentifiedUser.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the RegistrationHasAttributes callback, which takes a Registration
		/// and returns a boolean.
		/// </summary>
		static Delegate cb_registrationHasAttributes_Lio_intercom_android_sdk_identity_Registration_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the RegistrationHasAttributes callback delegate, creating it on the first
		/// request.
		/// </summary>
		static Delegate GetRegistrationHasAttributes_Lio_intercom_android_sdk_identity_Registration_Handler ()
		{
			if (cb_registrationHasAttributes_Lio_intercom_android_sdk_identity_Registration_ == null)
				cb_registrationHasAttributes_Lio_intercom_android_sdk_identity_Registration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RegistrationHasAttributes_Lio_intercom_android_sdk_identity_Registration_);
			return cb_registrationHasAttributes_Lio_intercom_android_sdk_identity_Registration_;
		}

		/// <summary>
		/// Unwraps both handles without taking ownership, then returns the managed result as the
		/// Java boolean.
		/// </summary>
		static bool n_RegistrationHasAttributes_Lio_intercom_android_sdk_identity_Registration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userRegistration)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::IO.Intercom.Android.Sdk.Identity.Registration userRegistration = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.Registration> (native_userRegistration, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.RegistrationHasAttributes (userRegistration);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='registrationHasAttributes' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.identity.Registration']]"
		[global::Android.Runtime.RegisterAttribute ("registrationHasAttributes", "(Lio/intercom/android/sdk/identity/Registration;)Z", "GetRegistrationHasAttributes_Lio_intercom_android_sdk_identity_Registration_Handler")]
		public virtual unsafe bool RegistrationHasAttributes (global::IO.Intercom.Android.Sdk.Identity.Registration userRegistration)
		{
			// Descriptor: one Registration parameter, boolean result.
			const string __id = "registrationHasAttributes.(Lio/intercom/android/sdk/identity/Registration;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// IntPtr.Zero stands for a null userRegistration on the Java side.
				__args [0] = new JniArgumentValue ((userRegistration == null) ? IntPtr.Zero : ((global::Java.Lang.Object) userRegistration).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the SetSecureMode callback; its Action has four IntPtr inputs: env,
		/// this and two java.lang.String handles.
		/// </summary>
		static Delegate cb_setSecureMode_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the SetSecureMode callback delegate, wrapping it once and reusing it.
		/// </summary>
		static Delegate GetSetSecureMode_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setSecureMode_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setSecureMode_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetSecureMode_Ljava_lang_String_Ljava_lang_String_);
			return cb_setSecureMode_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts both Java strings into managed strings before calling the managed
		/// SetSecureMode.
		/// </summary>
		static void n_SetSecureMode_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_hmac, IntPtr native_data)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the Java characters into a new managed string; DoNotTransfer leaves
			// the caller's reference alone, and a null Java string gives null.
			string hmac = JNIEnv.GetString (native_hmac, JniHandleOwnership.DoNotTransfer);
			string data = JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer);
			__this.SetSecureMode (hmac, data);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='setSecureMode' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("setSecureMode", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetSecureMode_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SetSecureMode (string hmac, string data)
		{
			// Descriptor: two String parameters, in the order hmac then data, and a void result.
			const string __id = "setSecureMode.(Ljava/lang/String;Ljava/lang/String;)V";
			// Each managed string becomes a new JNI local reference owned by this method, or
			// IntPtr.Zero for null, which must be released after the call.
			IntPtr native_hmac = JNIEnv.NewString (hmac);
			IntPtr native_data = JNIEnv.NewString (data);
			try {
				// Two argument slots, filled in the same order as the descriptor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_hmac);
				__args [1] = new JniArgumentValue (native_data);
				// Calls the void Java method with both string references.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Released in finally so the local references are freed whether or not the Java
				// call throws; local references pile up on the calling thread otherwise, so
				// repeated calls could exhaust the reference table.
				JNIEnv.DeleteLocalRef (native_hmac);
				JNIEnv.DeleteLocalRef (native_data);
			}
		}

		/// <summary>
		/// Cached delegate for the SetUserHash callback, which takes one String and returns
		/// nothing.
		/// </summary>
		static Delegate cb_setUserHash_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the SetUserHash callback delegate, creating it on the first request.
		/// </summary>
		static Delegate GetSetUserHash_Ljava_lang_String_Handler ()
		{
			if (cb_setUserHash_Ljava_lang_String_ == null)
				cb_setUserHash_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetUserHash_Ljava_lang_String_);
			return cb_setUserHash_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java hmac string into a managed string, then runs the managed SetUserHash.
		/// </summary>
		static void n_SetUserHash_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_hmac)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string hmac = JNIEnv.GetString (native_hmac, JniHandleOwnership.DoNotTransfer);
			__this.SetUserHash (hmac);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='setUserHash' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("setUserHash", "(Ljava/lang/String;)V", "GetSetUserHash_Ljava_lang_String_Handler")]
		public virtual unsafe void SetUserHash (string hmac)
		{
			// Descriptor: one String parameter, void result.
			const string __id = "setUserHash.(Ljava/lang/String;)V";
			// New local reference for hmac, or IntPtr.Zero when hmac is null; this method owns it.
			IntPtr native_hmac = JNIEnv.NewString (hmac);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_hmac);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the hmac reference even if the Java call throws.
				JNIEnv.DeleteLocalRef (native_hmac);
			}
		}

		/// <summary>
		/// Cached delegate for the SoftReset callback.
		/// </summary>
		static Delegate cb_softReset;
#pragma warning disable 0169
		/// <summary>
		/// Returns the SoftReset callback delegate, building it on first use.
		/// </summary>
		static Delegate GetSoftResetHandler ()
		{
			if (cb_softReset == null)
				cb_softReset = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SoftReset);
			return cb_softReset;
		}

		/// <summary>
		/// Resolves the receiver and runs the managed SoftReset.
		/// </summary>
		static void n_SoftReset (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SoftReset ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='softReset' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("softReset", "()V", "GetSoftResetHandler")]
		public virtual unsafe void SoftReset ()
		{
			// Descriptor ()V: no parameters, void result.
			const string __id = "softReset.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the SoftRestart callback.
		/// </summary>
		static Delegate cb_softRestart;
#pragma warning disable 0169
		/// <summary>
		/// Returns the SoftRestart callback delegate, building it on first use.
		/// </summary>
		static Delegate GetSoftRestartHandler ()
		{
			if (cb_softRestart == null)
				cb_softRestart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SoftRestart);
			return cb_softRestart;
		}

		/// <summary>
		/// Resolves the receiver and runs the managed SoftRestart.
		/// </summary>
		static void n_SoftRestart (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SoftRestart ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='softRestart' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("softRestart", "()V", "GetSoftRestartHandler")]
		public virtual unsafe void SoftRestart ()
		{
			// Descriptor ()V, invoked below with no arguments.
			const string __id = "softRestart.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the SoftUserIdentityHmacDiffers callback, which takes one String and
		/// returns a boolean.
		/// </summary>
		static Delegate cb_softUserIdentityHmacDiffers_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the SoftUserIdentityHmacDiffers callback delegate, creating it once.
		/// </summary>
		static Delegate GetSoftUserIdentityHmacDiffers_Ljava_lang_String_Handler ()
		{
			if (cb_softUserIdentityHmacDiffers_Ljava_lang_String_ == null)
				cb_softUserIdentityHmacDiffers_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_SoftUserIdentityHmacDiffers_Ljava_lang_String_);
			return cb_softUserIdentityHmacDiffers_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string, calls the managed method and returns its bool to Java.
		/// </summary>
		static bool n_SoftUserIdentityHmacDiffers_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_hmac)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string hmac = JNIEnv.GetString (native_hmac, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.SoftUserIdentityHmacDiffers (hmac);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='softUserIdentityHmacDiffers' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("softUserIdentityHmacDiffers", "(Ljava/lang/String;)Z", "GetSoftUserIdentityHmacDiffers_Ljava_lang_String_Handler")]
		public virtual unsafe bool SoftUserIdentityHmacDiffers (string hmac)
		{
			// Descriptor: one String parameter, boolean result.
			const string __id = "softUserIdentityHmacDiffers.(Ljava/lang/String;)Z";
			// The string's local reference is created before the try so the finally below always
			// has a value to release.
			IntPtr native_hmac = JNIEnv.NewString (hmac);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_hmac);
				// The boolean is read before the finally runs, so the string reference is still
				// valid for the whole Java call.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Frees the hmac reference on both the normal and the exception path.
				JNIEnv.DeleteLocalRef (native_hmac);
			}
		}

		/// <summary>
		/// Cached delegate for the ToMap callback, which returns a java.util.Map handle.
		/// </summary>
		static Delegate cb_toMap;
#pragma warning disable 0169
		/// <summary>
		/// Returns the ToMap callback delegate; Func&lt;IntPtr, IntPtr, IntPtr&gt; because the
		/// result is an object reference.
		/// </summary>
		static Delegate GetToMapHandler ()
		{
			if (cb_toMap == null)
				cb_toMap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToMap);
			return cb_toMap;
		}

		/// <summary>
		/// Called by Java on an overriding subclass; it must return a handle to a Java map.
		/// </summary>
		static IntPtr n_ToMap (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed dictionary returned by the override into a Java map and returns
			// it as a local reference for the Java caller; a null dictionary becomes a Java null.
			return JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (__this.ToMap ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='toMap' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("toMap", "()Ljava/util/Map;", "GetToMapHandler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> ToMap ()
		{
			// Descriptor ()Ljava/util/Map;: no parameters, Map result.
			const string __id = "toMap.()Ljava/util/Map;";
			try {
				// The map comes back as a local reference held in __rm.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands that local reference to the JavaDictionary wrapper, which
				// takes over releasing it; the result is a managed view over the Java map, and a
				// null Java map gives null.
				return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Update callback, which takes one User and returns nothing.
		/// </summary>
		static Delegate cb_update_Lio_intercom_android_sdk_models_User_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the Update callback delegate, wrapping it on the first request.
		/// </summary>
		static Delegate GetUpdate_Lio_intercom_android_sdk_models_User_Handler ()
		{
			if (cb_update_Lio_intercom_android_sdk_models_User_ == null)
				cb_update_Lio_intercom_android_sdk_models_User_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Update_Lio_intercom_android_sdk_models_User_);
			return cb_update_Lio_intercom_android_sdk_models_User_;
		}

		/// <summary>
		/// Resolves the receiver and the User argument without taking ownership, then runs the
		/// managed Update.
		/// </summary>
		static void n_Update_Lio_intercom_android_sdk_models_User_ (IntPtr jnienv, IntPtr native__this, IntPtr native_user)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// User comes from the models namespace rather than identity, but is resolved the same
			// way as the Registration arguments.
			global::IO.Intercom.Android.Sdk.Models.User user = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.User> (native_user, JniHandleOwnership.DoNotTransfer);
			__this.Update (user);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='update' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.models.User']]"
		[global::Android.Runtime.RegisterAttribute ("update", "(Lio/intercom/android/sdk/models/User;)V", "GetUpdate_Lio_intercom_android_sdk_models_User_Handler")]
		public virtual unsafe void Update (global::IO.Intercom.Android.Sdk.Models.User user)
		{
			// Descriptor: one User parameter, void result.
			const string __id = "update.(Lio/intercom/android/sdk/models/User;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the User's handle as it is, or IntPtr.Zero so Java receives null.
				__args [0] = new JniArgumentValue ((user == null) ? IntPtr.Zero : ((global::Java.Lang.Object) user).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the AnonymousId getter callback.
		/// </summary>
		static Delegate cb_getAnonymousId;
#pragma warning disable 0169
		/// <summary>
		/// Returns the AnonymousId getter callback delegate, creating it once.
		/// </summary>
		static Delegate GetGetAnonymousIdHandler ()
		{
			if (cb_getAnonymousId == null)
				cb_getAnonymousId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAnonymousId);
			return cb_getAnonymousId;
		}

		/// <summary>
		/// Called by Java when a subclass overrides AnonymousId; it must return a Java string
		/// handle.
		/// </summary>
		static IntPtr n_GetAnonymousId (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString makes a local reference that is handed back to Java as the return value,
			// so it is not deleted here; a null property value becomes a Java null.
			return JNIEnv.NewString (__this.AnonymousId);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='getAnonymousId' and count(parameter)=0]"
		public virtual unsafe string AnonymousId {
			// The Java getter is registered on the get accessor, so a subclass overriding
			// AnonymousId exposes its value to Java through GetGetAnonymousIdHandler.
			[global::Android.Runtime.RegisterAttribute ("getAnonymousId", "()Ljava/lang/String;", "GetGetAnonymousIdHandler")]
			get {
				// Descriptor: no parameters, String result.
				const string __id = "getAnonymousId.()Ljava/lang/String;";
				try {
					// The returned string arrives as a local reference in __rm.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets GetString delete the local reference after copying the
					// characters, so no cleanup is needed in finally; a null Java result gives
					// null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the Data getter callback.
		/// </summary>
		static Delegate cb_getData;
#pragma warning disable 0169
		/// <summary>
		/// Returns the Data getter callback delegate, creating it on first use.
		/// </summary>
		static Delegate GetGetDataHandler ()
		{
			if (cb_getData == null)
				cb_getData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetData);
			return cb_getData;
		}

		/// <summary>
		/// Returns the managed Data value to Java as a new local string reference.
		/// </summary>
		static IntPtr n_GetData (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Data);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='getData' and count(parameter)=0]"
		public virtual unsafe string Data {
			// Registers the Java getter name on the accessor so an override of Data is reachable
			// from Java.
			[global::Android.Runtime.RegisterAttribute ("getData", "()Ljava/lang/String;", "GetGetDataHandler")]
			get {
				// Descriptor: no parameters, String result.
				const string __id = "getData.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the Java string into managed memory and releases its local reference
					// in the same step.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the Email getter callback.
		/// </summary>
		static Delegate cb_getEmail;
#pragma warning disable 0169
		/// <summary>
		/// Returns the Email getter callback delegate, creating it on first use.
		/// </summary>
		static Delegate GetGetEmailHandler ()
		{
			if (cb_getEmail == null)
				cb_getEmail = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEmail);
			return cb_getEmail;
		}

		/// <summary>
		/// Returns the managed Email value to Java as a new local string reference.
		/// </summary>
		static IntPtr n_GetEmail (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Email);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='getEmail' and count(parameter)=0]"
		public virtual unsafe string Email {
			// Registers the Java getter name on the accessor so an override of Email is reachable
			// from Java.
			[global::Android.Runtime.RegisterAttribute ("getEmail", "()Ljava/lang/String;", "GetGetEmailHandler")]
			get {
				// Descriptor: no parameters, String result.
				const string __id = "getEmail.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the string and releases the local reference; a null Java string gives
					// null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the Fingerprint getter callback.
		/// </summary>
		static Delegate cb_getFingerprint;
#pragma warning disable 0169
		/// <summary>
		/// Returns the Fingerprint getter callback delegate, creating it on first use.
		/// </summary>
		static Delegate GetGetFingerprintHandler ()
		{
			if (cb_getFingerprint == null)
				cb_getFingerprint = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFingerprint);
			return cb_getFingerprint;
		}

		/// <summary>
		/// Returns the managed Fingerprint value to Java as a new local string reference.
		/// </summary>
		static IntPtr n_GetFingerprint (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Fingerprint);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='getFingerprint' and count(parameter)=0]"
		public virtual unsafe string Fingerprint {
			// Registers the Java getter name on the accessor so an override of Fingerprint is
			// reachable from Java.
			[global::Android.Runtime.RegisterAttribute ("getFingerprint", "()Ljava/lang/String;", "GetGetFingerprintHandler")]
			get {
				// Descriptor: no parameters, String result.
				const string __id = "getFingerprint.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the string and releases the local reference in one call.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the HasIntercomId getter callback.
		/// </summary>
		static Delegate cb_hasIntercomId;
#pragma warning disable 0169
		/// <summary>
		/// Returns the HasIntercomId getter callback delegate, creating it on first use.
		/// </summary>
		static Delegate GetHasIntercomIdHandler ()
		{
			if (cb_hasIntercomId == null)
				cb_hasIntercomId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasIntercomId);
			return cb_hasIntercomId;
		}

		/// <summary>
		/// Boolean property: the managed value is returned to Java directly, with no conversion or
		/// reference to manage.
		/// </summary>
		static bool n_HasIntercomId (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasIntercomId;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='hasIntercomId' and count(parameter)=0]"
		public virtual unsafe bool HasIntercomId {
			// Registers the Java getter name on the accessor so an override of HasIntercomId is
			// reachable from Java.
			[global::Android.Runtime.RegisterAttribute ("hasIntercomId", "()Z", "GetHasIntercomIdHandler")]
			get {
				// Descriptor ()Z: no parameters, boolean result.
				const string __id = "hasIntercomId.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the Hmac getter callback.
		/// </summary>
		static Delegate cb_getHmac;
#pragma warning disable 0169
		/// <summary>
		/// Returns the Hmac getter callback delegate, creating it on first use.
		/// </summary>
		static Delegate GetGetHmacHandler ()
		{
			if (cb_getHmac == null)
				cb_getHmac = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHmac);
			return cb_getHmac;
		}

		/// <summary>
		/// Returns the managed Hmac value to Java as a new local string reference.
		/// </summary>
		static IntPtr n_GetHmac (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Hmac);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='getHmac' and count(parameter)=0]"
		public virtual unsafe string Hmac {
			// Registers the Java getter name on the accessor so an override of Hmac is reachable
			// from Java.
			[global::Android.Runtime.RegisterAttribute ("getHmac", "()Ljava/lang/String;", "GetGetHmacHandler")]
			get {
				// Descriptor: no parameters, String result.
				const string __id = "getHmac.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the string and releases the local reference in one call.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the IntercomId getter callback.
		/// </summary>
		static Delegate cb_getIntercomId;
#pragma warning disable 0169
		/// <summary>
		/// Returns the IntercomId getter callback delegate, creating it on first use.
		/// </summary>
		static Delegate GetGetIntercomIdHandler ()
		{
			if (cb_getIntercomId == null)
				cb_getIntercomId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIntercomId);
			return cb_getIntercomId;
		}

		/// <summary>
		/// Returns the managed IntercomId value to Java as a new local string reference.
		/// </summary>
		static IntPtr n_GetIntercomId (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.IntercomId);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='getIntercomId' and count(parameter)=0]"
		public virtual unsafe string IntercomId {
			// Registers the Java getter name on the accessor so an override of IntercomId is
			// reachable from Java.
			[global::Android.Runtime.RegisterAttribute ("getIntercomId", "()Ljava/lang/String;", "GetGetIntercomIdHandler")]
			get {
				// Descriptor: no parameters, String result.
				const string __id = "getIntercomId.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the string and releases the local reference; a null Java string gives
					// null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the IsIdentified getter callback.
		/// </summary>
		static Delegate cb_isIdentified;
#pragma warning disable 0169
		/// <summary>
		/// Returns the IsIdentified getter callback delegate, creating it on first use.
		/// </summary>
		static Delegate GetIsIdentifiedHandler ()
		{
			if (cb_isIdentified == null)
				cb_isIdentified = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsIdentified);
			return cb_isIdentified;
		}

		/// <summary>
		/// Returns the managed boolean straight back to Java.
		/// </summary>
		static bool n_IsIdentified (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsIdentified;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='isIdentified' and count(parameter)=0]"
		public virtual unsafe bool IsIdentified {
			// Registers the Java getter name on the accessor so an override of IsIdentified is
			// reachable from Java.
			[global::Android.Runtime.RegisterAttribute ("isIdentified", "()Z", "GetIsIdentifiedHandler")]
			get {
				// Descriptor ()Z: no parameters, boolean result.
				const string __id = "isIdentified.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the IsSoftReset getter callback.
		/// </summary>
		static Delegate cb_isSoftReset;
#pragma warning disable 0169
		/// <summary>
		/// Returns the IsSoftReset getter callback delegate, creating it on first use.
		/// </summary>
		static Delegate GetIsSoftResetHandler ()
		{
			if (cb_isSoftReset == null)
				cb_isSoftReset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSoftReset);
			return cb_isSoftReset;
		}

		/// <summary>
		/// Returns the managed boolean straight back to Java.
		/// </summary>
		static bool n_IsSoftReset (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsSoftReset;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='isSoftReset' and count(parameter)=0]"
		public virtual unsafe bool IsSoftReset {
			// Registers the Java getter name on the accessor so an override of IsSoftReset is
			// reachable from Java.
			[global::Android.Runtime.RegisterAttribute ("isSoftReset", "()Z", "GetIsSoftResetHandler")]
			get {
				// Descriptor ()Z: no parameters, boolean result.
				const string __id = "isSoftReset.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the IsUnidentified getter callback.
		/// </summary>
		static Delegate cb_isUnidentified;
#pragma warning disable 0169
		/// <summary>
		/// Returns the IsUnidentified getter callback delegate, creating it on first use.
		/// </summary>
		static Delegate GetIsUnidentifiedHandler ()
		{
			if (cb_isUnidentified == null)
				cb_isUnidentified = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsUnidentified);
			return cb_isUnidentified;
		}

		/// <summary>
		/// Returns the managed boolean straight back to Java.
		/// </summary>
		static bool n_IsUnidentified (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsUnidentified;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='isUnidentified' and count(parameter)=0]"
		public virtual unsafe bool IsUnidentified {
			// Registers the Java getter name on the accessor so an override of IsUnidentified is
			// reachable from Java.
			[global::Android.Runtime.RegisterAttribute ("isUnidentified", "()Z", "GetIsUnidentifiedHandler")]
			get {
				// Descriptor ()Z: no parameters, boolean result.
				const string __id = "isUnidentified.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the SoftUserIdentityHmac getter callback.
		/// </summary>
		static Delegate cb_getSoftUserIdentityHmac;
#pragma warning disable 0169
		/// <summary>
		/// Returns the SoftUserIdentityHmac getter callback delegate, creating it on first use.
		/// </summary>
		static Delegate GetGetSoftUserIdentityHmacHandler ()
		{
			if (cb_getSoftUserIdentityHmac == null)
				cb_getSoftUserIdentityHmac = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSoftUserIdentityHmac);
			return cb_getSoftUserIdentityHmac;
		}

		/// <summary>
		/// Returns the managed value to Java as a new local string reference.
		/// </summary>
		static IntPtr n_GetSoftUserIdentityHmac (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.SoftUserIdentityHmac);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='getSoftUserIdentityHmac' and count(parameter)=0]"
		public virtual unsafe string SoftUserIdentityHmac {
			// Registers the Java getter name on the accessor so an override of
			// SoftUserIdentityHmac is reachable from Java.
			[global::Android.Runtime.RegisterAttribute ("getSoftUserIdentityHmac", "()Ljava/lang/String;", "GetGetSoftUserIdentityHmacHandler")]
			get {
				// Descriptor: no parameters, String result.
				const string __id = "getSoftUserIdentityHmac.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the string and releases the local reference in one call.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the UserId getter callback.
		/// </summary>
		static Delegate cb_getUserId;
#pragma warning disable 0169
		/// <summary>
		/// Returns the UserId getter callback delegate, creating it on first use.
		/// </summary>
		static Delegate GetGetUserIdHandler ()
		{
			if (cb_getUserId == null)
				cb_getUserId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUserId);
			return cb_getUserId;
		}

		/// <summary>
		/// Returns the managed UserId value to Java as a new local string reference.
		/// </summary>
		static IntPtr n_GetUserId (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Identity.UserIdentity __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Identity.UserIdentity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.UserId);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/method[@name='getUserId' and count(parameter)=0]"
		public virtual unsafe string UserId {
			// Registers the Java getter name on the accessor so an override of UserId is reachable
			// from Java.
			[global::Android.Runtime.RegisterAttribute ("getUserId", "()Ljava/lang/String;", "GetGetUserIdHandler")]
			get {
				// Descriptor: no parameters, String result.
				const string __id = "getUserId.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the string and releases the local reference; a null Java string gives
					// null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_ctor_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.identity']/class[@name='UserIdentity']/constructor[@name='UserIdentity' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "(Landroid/content/Context;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "This is called from native code.")]
		public unsafe UserIdentity (global::Android.Content.Context context)  : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means this object already has a Java peer, as when the Java side
			// constructed it and the runtime then ran this constructor; returning early keeps a
			// second Java object from being created.
			if (Handle != IntPtr.Zero)
				return;

			// One slot for the Context argument.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Passes the Context's existing handle, or IntPtr.Zero so the Java constructor
			// receives null.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// Uses GetType() rather than typeof(UserIdentity), so a managed subclass gets an
			// instance of its own Java class; the descriptor selects the Java constructor taking
			// one Context.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
			// TransferLocalRef makes this wrapper take over the new local reference, tying the
			// managed object to its Java object before construction is completed.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same descriptor and arguments; coming after
			// SetHandle lets callbacks made while the Java object is being built map back to this
			// managed instance.
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
		}
	}
}
