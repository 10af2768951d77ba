/*
 * Exposes five Java classes of an Android networking layer to C# by forwarding each member across
 * JNI: ApiFactory's static helpers, the abstract Retrofit callback BaseCallback, DeDuper,
 * ErrorObject, and the OkHttp interceptor ShutdownInterceptor. Calls from C# pack their arguments
 * into stack-allocated JniArgumentValue arrays. They then invoke the Java method through the
 * class's static _members table and wrap the local reference that comes back. Calls from Java into
 * overridable members arrive through static n_ handlers, built lazily by the connector methods
 * named in each Register attribute. These handlers look up the managed peer and call the virtual
 * C# member, so a managed override is reached from both sides.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Runtime;
using Java.Interop;
using IO.Intercom.Android.Sdk.Identity;
using IO.Intercom.Okhttp3;

namespace IO.Intercom.Android.Sdk.Api {
	/// <summary>
	/// Static helpers that return an HTTP client builder and strings derived from identity values;
	/// each runs as a static Java method, so no ApiFactory instance is needed to call them.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("io/intercom/android/sdk/api/ApiFactory", DoNotGenerateAcw=true)]
	public class ApiFactory : global::Java.Lang.Object {

		/// <summary>
		/// JNI handle of the Java class, taken from the peer-member table; C# runs the static
		/// initializer of _members before this getter can first read it.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands this class's peer-member table to the base object; the same table drives every
		/// constructor and method call below.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Threshold class and type both come from _members, so the runtime compares an instance's
		/// actual type against ApiFactory when deciding whether it is exactly this bound type or a
		/// managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether the wrapper takes over
		/// the given reference (TransferLocalRef) or leaves it with the caller (DoNotTransfer).
		/// </summary>
		protected ApiFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe ApiFactory () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already bound when the body starts means the Java object exists and the
			// managed peer is being attached to it, so creating a second Java instance must be
			// skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// Two-phase creation: StartCreateInstance allocates the Java object for GetType(),
				// so a managed subclass gets its own Java type. SetHandle then binds this peer
				// before FinishCreateInstance runs the Java constructor.
				o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Peer-member table keyed by the Java class's JNI name; every class_ref, threshold and
		/// method lookup in ApiFactory goes through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/api/ApiFactory", typeof (ApiFactory));

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='ApiFactory']/method[@name='createConfigurableHttpClient' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='io.intercom.android.sdk.identity.AppIdentity'] and parameter[3][@type='io.intercom.android.sdk.identity.UserIdentity']]"
		[Register ("createConfigurableHttpClient", "(Landroid/content/Context;Lio/intercom/android/sdk/identity/AppIdentity;Lio/intercom/android/sdk/identity/UserIdentity;)Lio/intercom/okhttp3/OkHttpClient$Builder;", "")]
		public static unsafe global::IO.Intercom.Okhttp3.OkHttpClient.Builder CreateConfigurableHttpClient (global::Android.Content.Context context, global::IO.Intercom.Android.Sdk.Identity.AppIdentity appIdentity, global::IO.Intercom.Android.Sdk.Identity.UserIdentity userIdentity)
		{
			// The id is the Java method name and its JNI signature joined by a dot. The table uses
			// it to look up and cache the method ID, so it must match the Java declaration
			// exactly.
			const string __id = "createConfigurableHttpClient.(Landroid/content/Context;Lio/intercom/android/sdk/identity/AppIdentity;Lio/intercom/android/sdk/identity/UserIdentity;)Lio/intercom/okhttp3/OkHttpClient$Builder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null argument is sent as a zero handle, which Java receives as null; Context
				// is cast to Java.Lang.Object only to reach its Handle.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((appIdentity == null) ? IntPtr.Zero : appIdentity.Handle);
				__args [2] = new JniArgumentValue ((userIdentity == null) ? IntPtr.Zero : userIdentity.Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetObject with TransferLocalRef takes over the returned local reference and
				// wraps it as an OkHttpClient.Builder; a zero handle comes back as null.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Okhttp3.OkHttpClient.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='ApiFactory']/method[@name='getHostname' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.identity.AppIdentity']]"
		[Register ("getHostname", "(Lio/intercom/android/sdk/identity/AppIdentity;)Ljava/lang/String;", "")]
		public static unsafe string GetHostname (global::IO.Intercom.Android.Sdk.Identity.AppIdentity appIdentity)
		{
			const string __id = "getHostname.(Lio/intercom/android/sdk/identity/AppIdentity;)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((appIdentity == null) ? IntPtr.Zero : appIdentity.Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetString copies the Java string into a .NET string and, because of
				// TransferLocalRef, frees the local reference; a null Java result gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='ApiFactory']/method[@name='removeInvalidCharacters' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("removeInvalidCharacters", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string RemoveInvalidCharacters (string appId)
		{
			const string __id = "removeInvalidCharacters.(Ljava/lang/String;)Ljava/lang/String;";
			// The .NET string is copied into a new Java string whose local reference belongs to
			// this method.
			IntPtr native_appId = JNIEnv.NewString (appId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_appId);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleting the reference here runs whether the call returns or throws, so repeated
				// calls do not fill the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_appId);
			}
		}
	}


	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='BaseCallback']"
	[Register ("io/intercom/android/sdk/api/BaseCallback", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public abstract class BaseCallback : global::Java.Lang.Object, global::IO.Intercom.Retrofit2.ICallback, global::Android.Runtime.IJavaObject {

		// BaseCallback is an abstract Retrofit callback whose Java type parameter T is erased, so
		// results reach OnSuccess as plain Java.Lang.Object and a subclass must cast them; this
		// property yields its Java class handle.
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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

		// Wraps a Java BaseCallback that already exists; because the class is abstract, a Java
		// object with no managed subclass is wrapped as BaseCallbackInvoker instead.
		protected BaseCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe BaseCallback () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// GetType() matters here: a subclass that overrides OnSuccess or OnError gets a
				// Java type of its own, whose overrides call back into the n_ handlers below.
				o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		// Cached delegate for Java's calls to onError; filled on first request by the connector
		// below and reused afterwards.
		static Delegate cb_onError_Lio_intercom_android_sdk_api_ErrorObject_;
#pragma warning restore 0169

		// Connector named in OnError's Register attribute; JNINativeWrapper.CreateDelegate wraps
		// n_OnError so that a managed exception is handled at the JNI boundary instead of crossing
		// into Java unchecked.
		static Delegate GetOnError_Lio_intercom_android_sdk_api_ErrorObject_Handler ()
		{
			if (cb_onError_Lio_intercom_android_sdk_api_ErrorObject_ == null)
				cb_onError_Lio_intercom_android_sdk_api_ErrorObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Lio_intercom_android_sdk_api_ErrorObject_);
			return cb_onError_Lio_intercom_android_sdk_api_ErrorObject_;
		}

		// Entry point from Java: finds the managed peer without taking its reference, wraps the
		// error details (null stays null) and calls the virtual OnError, which reaches a subclass
		// override.
		static void n_OnError_Lio_intercom_android_sdk_api_ErrorObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_errorDetails)
		{
			global::IO.Intercom.Android.Sdk.Api.BaseCallback __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Api.BaseCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::IO.Intercom.Android.Sdk.Api.ErrorObject? errorDetails = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Api.ErrorObject> (native_errorDetails, JniHandleOwnership.DoNotTransfer);
			__this.OnError (errorDetails);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='BaseCallback']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.api.ErrorObject']]"
		[Register ("onError", "(Lio/intercom/android/sdk/api/ErrorObject;)V", "GetOnError_Lio_intercom_android_sdk_api_ErrorObject_Handler")]
		protected virtual unsafe void OnError (global::IO.Intercom.Android.Sdk.Api.ErrorObject? errorDetails)
		{
			// Forwards to Java's onError with the details' handle, or a zero handle for null.
			const string __id = "onError.(Lio/intercom/android/sdk/api/ErrorObject;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((errorDetails == null) ? IntPtr.Zero : errorDetails.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='BaseCallback']/method[@name='onFailure' and count(parameter)=2 and parameter[1][@type='io.intercom.retrofit2.Call'] and parameter[2][@type='java.lang.Throwable']]"
		[Register ("onFailure", "(Lio/intercom/retrofit2/Call;Ljava/lang/Throwable;)V", "")]
		public unsafe void OnFailure (global::IO.Intercom.Retrofit2.ICall call, global::Java.Lang.Throwable? throwable)
		{
			const string __id = "onFailure.(Lio/intercom/retrofit2/Call;Ljava/lang/Throwable;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// ICall is an interface, so it is cast to Java.Lang.Object to get its handle; a
				// null call or throwable is passed as a zero handle.
				__args [0] = new JniArgumentValue ((call == null) ? IntPtr.Zero : ((global::Java.Lang.Object) call).Handle);
				__args [1] = new JniArgumentValue ((throwable == null) ? IntPtr.Zero : throwable.Handle);
				// Non-virtual invocation always runs BaseCallback's own Java onFailure, even on a
				// subclass instance. With no connector in the Register attribute, Java-side calls
				// are never redirected to managed code, so this method cannot be overridden from
				// C#.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='BaseCallback']/method[@name='onResponse' and count(parameter)=2 and parameter[1][@type='io.intercom.retrofit2.Call'] and parameter[2][@type='io.intercom.retrofit2.Response']]"
		[Register ("onResponse", "(Lio/intercom/retrofit2/Call;Lio/intercom/retrofit2/Response;)V", "")]
		public unsafe void OnResponse (global::IO.Intercom.Retrofit2.ICall call, global::IO.Intercom.Retrofit2.Response? response)
		{
			const string __id = "onResponse.(Lio/intercom/retrofit2/Call;Lio/intercom/retrofit2/Response;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((call == null) ? IntPtr.Zero : ((global::Java.Lang.Object) call).Handle);
				__args [1] = new JniArgumentValue ((response == null) ? IntPtr.Zero : response.Handle);
				// Same non-virtual path as OnFailure: BaseCallback's Java onResponse runs with the
				// call and response handles, and C# cannot override it.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		// Cached delegate for Java's calls to onSuccess, filled lazily by the connector below in
		// the same way as the onError delegate.
		static Delegate cb_onSuccess_Ljava_lang_Object_;
#pragma warning restore 0169

		static Delegate GetOnSuccess_Ljava_lang_Object_Handler ()
		{
			if (cb_onSuccess_Ljava_lang_Object_ == null)
				cb_onSuccess_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSuccess_Ljava_lang_Object_);
			return cb_onSuccess_Ljava_lang_Object_;
		}

		// Called from Java with the result as an untyped object; the peer is looked up and the
		// wrapped value is handed to the abstract OnSuccess.
		static void n_OnSuccess_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::IO.Intercom.Android.Sdk.Api.BaseCallback __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Api.BaseCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// The null-forgiving operator changes no runtime value, so a null Java result still
			// reaches OnSuccess as null.
			__this.OnSuccess (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='BaseCallback']/method[@name='onSuccess' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("onSuccess", "(Ljava/lang/Object;)V", "GetOnSuccess_Ljava_lang_Object_Handler")]
		protected abstract void OnSuccess (global::Java.Lang.Object p0);

		// Table carrying BaseCallback's JNI name; BaseCallbackInvoker declares a separate one of
		// its own.
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/api/BaseCallback", typeof (BaseCallback));
	}

	/// <summary>
	/// Concrete wrapper for Java BaseCallback objects that have no managed subclass, needed because
	/// the abstract C# class cannot be instantiated; it is registered under the same Java class
	/// name.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("io/intercom/android/sdk/api/BaseCallback", DoNotGenerateAcw=true)]
	internal class BaseCallbackInvoker : global::IO.Intercom.Android.Sdk.Api.BaseCallback {
		/// <summary>
		/// Only wraps an existing Java object; it never creates one.
		/// </summary>
		public BaseCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The new field hides BaseCallback._members, so JniPeerMembers and ThresholdType report
		/// the invoker type while methods still resolve on the Java BaseCallback class.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new JniPeerMembers ("io/intercom/android/sdk/api/BaseCallback", typeof (BaseCallbackInvoker));

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='BaseCallback']/method[@name='onSuccess' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("onSuccess", "(Ljava/lang/Object;)V", "GetOnSuccess_Ljava_lang_Object_Handler")]
		protected override unsafe void OnSuccess (global::Java.Lang.Object p0)
		{
			const string __id = "onSuccess.(Ljava/lang/Object;)V";
			// ToLocalJniHandle gives a fresh local reference for p0 (zero for null) that this
			// method owns.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Abstract invocation dispatches to whatever onSuccess the Java object's runtime
				// class implements.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Freed even if the Java call throws, because the reference was created only for
				// this call.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='DeDuper']"
	[Register ("io/intercom/android/sdk/api/DeDuper", DoNotGenerateAcw=true)]
	public class DeDuper : global::Java.Lang.Object {

		/// <summary>
		/// DeDuper is built from a Provider and shared preferences and exposes two parameterless
		/// operations, a boolean ShouldUpdateUser over an attribute map and a void Update over one;
		/// this property gives its Java class handle.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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
		/// Wraps an existing Java DeDuper without creating a new one.
		/// </summary>
		protected DeDuper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='DeDuper']/constructor[@name='DeDuper' and count(parameter)=2 and parameter[1][@type='io.intercom.android.sdk.Provider'] and parameter[2][@type='android.content.SharedPreferences']]"
		[Register (".ctor", "(Lio/intercom/android/sdk/Provider;Landroid/content/SharedPreferences;)V", "")]
		public unsafe DeDuper (global::IO.Intercom.Android.Sdk.IProvider appConfigProvider, global::Android.Content.ISharedPreferences sharedPreferences) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// As in the other constructors, an already bound handle means the Java object exists,
			// so creation is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Both interface arguments are cast to Java.Lang.Object for their handles; a null
				// becomes a Java null.
				__args [0] = new JniArgumentValue ((appConfigProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appConfigProvider).Handle);
				__args [1] = new JniArgumentValue ((sharedPreferences == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sharedPreferences).Handle);
				JniObjectReference o;
				o = _members.InstanceMethods.StartCreateInstance ("(Lio/intercom/android/sdk/Provider;Landroid/content/SharedPreferences;)V", GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lio/intercom/android/sdk/Provider;Landroid/content/SharedPreferences;)V", this, __args);
			} finally {
				// KeepAlive keeps both wrappers reachable until the Java constructor has returned,
				// so the collector cannot release the handles still held in __args mid-call.
				global::System.GC.KeepAlive (appConfigProvider);
				global::System.GC.KeepAlive (sharedPreferences);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for Java's calls to readPersistedCachedAttributes, created on first use
		/// by the connector below.
		/// </summary>
		static Delegate cb_readPersistedCachedAttributes;
#pragma warning restore 0169

		static Delegate GetReadPersistedCachedAttributesHandler ()
		{
			if (cb_readPersistedCachedAttributes == null)
				cb_readPersistedCachedAttributes = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ReadPersistedCachedAttributes);
			return cb_readPersistedCachedAttributes;
		}

		/// <summary>
		/// Routes a Java call of readPersistedCachedAttributes to the C# virtual method, so a
		/// managed override also takes effect when Java calls it.
		/// </summary>
		static void n_ReadPersistedCachedAttributes (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Api.DeDuper __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Api.DeDuper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ReadPersistedCachedAttributes ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='DeDuper']/method[@name='readPersistedCachedAttributes' and count(parameter)=0]"
		[Register ("readPersistedCachedAttributes", "()V", "GetReadPersistedCachedAttributesHandler")]
		public virtual unsafe void ReadPersistedCachedAttributes ()
		{
			const string __id = "readPersistedCachedAttributes.()V";
			try {
				// With no parameters, null is passed instead of an argument array.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for reset, filled by GetResetHandler on first use.
		/// </summary>
		static Delegate cb_reset;
#pragma warning restore 0169

		static Delegate GetResetHandler ()
		{
			if (cb_reset == null)
				cb_reset = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Reset);
			return cb_reset;
		}

		/// <summary>
		/// Java entry point for reset; resolves the peer without owning its reference and calls the
		/// virtual Reset.
		/// </summary>
		static void n_Reset (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Api.DeDuper __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Api.DeDuper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Reset ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='DeDuper']/method[@name='reset' and count(parameter)=0]"
		[Register ("reset", "()V", "GetResetHandler")]
		public virtual unsafe void Reset ()
		{
			// Forwards to Java's reset with no arguments.
			const string __id = "reset.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate cb_shouldUpdateUser_Ljava_util_Map_;
#pragma warning restore 0169

		static Delegate GetShouldUpdateUser_Ljava_util_Map_Handler ()
		{
			// The delegate returns bool to match the Java boolean result of shouldUpdateUser.
			if (cb_shouldUpdateUser_Ljava_util_Map_ == null)
				cb_shouldUpdateUser_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_ShouldUpdateUser_Ljava_util_Map_);
			return cb_shouldUpdateUser_Ljava_util_Map_;
		}

		static bool n_ShouldUpdateUser_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_newAttributes)
		{
			global::IO.Intercom.Android.Sdk.Api.DeDuper __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Api.DeDuper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming Java Map as a JavaDictionary with string keys and
			// Java.Lang.Object values, without taking its reference, and passes it to the C#
			// method.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> newAttributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_newAttributes, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.ShouldUpdateUser (newAttributes);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='DeDuper']/method[@name='shouldUpdateUser' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[Register ("shouldUpdateUser", "(Ljava/util/Map;)Z", "GetShouldUpdateUser_Ljava_util_Map_Handler")]
		public virtual unsafe bool ShouldUpdateUser (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> newAttributes)
		{
			const string __id = "shouldUpdateUser.(Ljava/util/Map;)Z";
			// Converts the dictionary into a local reference to a Java Map; that reference belongs
			// to this method.
			IntPtr native_newAttributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (newAttributes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_newAttributes);
				// The Java boolean result is returned unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_newAttributes);
			}
		}

#pragma warning disable 0169
		static Delegate cb_update_Ljava_util_Map_;
#pragma warning restore 0169

		static Delegate GetUpdate_Ljava_util_Map_Handler ()
		{
			if (cb_update_Ljava_util_Map_ == null)
				cb_update_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Update_Ljava_util_Map_);
			return cb_update_Ljava_util_Map_;
		}

		static void n_Update_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_newAttributes)
		{
			global::IO.Intercom.Android.Sdk.Api.DeDuper __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Api.DeDuper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Unlike ShouldUpdateUser, Update is typed with object values, so the Java map reaches
			// the override as IDictionary<string, object> rather than with Java.Lang.Object
			// values.
			global::System.Collections.Generic.IDictionary<string, object> newAttributes = global::Android.Runtime.JavaDictionary<string, object>.FromJniHandle (native_newAttributes, JniHandleOwnership.DoNotTransfer);
			__this.Update (newAttributes);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='DeDuper']/method[@name='update' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[Register ("update", "(Ljava/util/Map;)V", "GetUpdate_Ljava_util_Map_Handler")]
		public virtual unsafe void Update (global::System.Collections.Generic.IDictionary<string, object> newAttributes)
		{
			const string __id = "update.(Ljava/util/Map;)V";
			// Same conversion as ShouldUpdateUser, but the object values must be turned into Java
			// objects to build the Java map.
			IntPtr native_newAttributes = global::Android.Runtime.JavaDictionary<string, object>.ToLocalJniHandle (newAttributes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_newAttributes);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleted after the call, including when it throws, like the map in
				// ShouldUpdateUser.
				JNIEnv.DeleteLocalRef (native_newAttributes);
			}
		}

		/// <summary>
		/// Peer-member table used by DeDuper's constructor and all four forwarded methods.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/api/DeDuper", typeof (DeDuper));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='ErrorObject']"
	[Register ("io/intercom/android/sdk/api/ErrorObject", DoNotGenerateAcw=true)]
	public class ErrorObject : global::Java.Lang.Object {
		/// <summary>
		/// ErrorObject has only the handle constructor, so C# obtains instances from Java, as in
		/// BaseCallback.OnError, and reads the wrapped Throwable; this property returns the Java
		/// class handle.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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
		/// Sole constructor: wraps an ErrorObject that Java created.
		/// </summary>
		protected ErrorObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
#pragma warning disable 0169
		static Delegate cb_getThrowable;
#pragma warning restore 0169

		static Delegate GetGetThrowableHandler ()
		{
			if (cb_getThrowable == null)
				cb_getThrowable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetThrowable);
			return cb_getThrowable;
		}

		/// <summary>
		/// Java entry point for getThrowable; it returns a new local reference to the managed
		/// property's value, which Java then owns.
		/// </summary>
		static IntPtr n_GetThrowable (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Intercom.Android.Sdk.Api.ErrorObject __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Api.ErrorObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Throwable);
		}

		/// <summary>
		/// Being virtual, the getter lets a managed subclass supply the throwable, and Java reaches
		/// that override through the connector above.
		/// </summary>
		public virtual unsafe global::Java.Lang.Throwable Throwable {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='ErrorObject']/method[@name='getThrowable' and count(parameter)=0]"
			[Register ("getThrowable", "()Ljava/lang/Throwable;", "GetGetThrowableHandler")]
			get {
				const string __id = "getThrowable.()Ljava/lang/Throwable;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Takes over the returned reference and wraps it; a null Java result is still
					// returned as null despite the null-forgiving operator.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Peer-member table that the Throwable getter uses to locate getThrowable.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/api/ErrorObject", typeof (ErrorObject));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='ShutdownInterceptor']"
	[Register ("io/intercom/android/sdk/api/ShutdownInterceptor", DoNotGenerateAcw=true)]
	public class ShutdownInterceptor : global::Java.Lang.Object, global::IO.Intercom.Okhttp3.IInterceptor {
		/// <summary>
		/// As an IInterceptor built around a ShutdownState, this object can be added to an OkHttp
		/// client, which then calls Intercept with the request chain; this property gives its Java
		/// class handle.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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
		/// Wraps an existing Java ShutdownInterceptor without creating a new one.
		/// </summary>
		protected ShutdownInterceptor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='ShutdownInterceptor']/constructor[@name='ShutdownInterceptor' and count(parameter)=1 and parameter[1][@type='io.intercom.android.sdk.api.ShutdownState']]"
		[Register (".ctor", "(Lio/intercom/android/sdk/api/ShutdownState;)V", "")]
		public unsafe ShutdownInterceptor (global::IO.Intercom.Android.Sdk.Api.ShutdownState shutdownState) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// As in the other constructors, an already bound handle means the Java object exists,
			// so creation is skipped; otherwise a null shutdownState is sent as a zero handle.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((shutdownState == null) ? IntPtr.Zero : shutdownState.Handle);
				JniObjectReference o;
				o = _members.InstanceMethods.StartCreateInstance ("(Lio/intercom/android/sdk/api/ShutdownState;)V", GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lio/intercom/android/sdk/api/ShutdownState;)V", this, __args);
			} finally {
				// KeepAlive holds the ShutdownState wrapper until the Java constructor returns, so
				// its handle stays valid during the call.
				global::System.GC.KeepAlive (shutdownState);
			}
		}

#pragma warning disable 0169
		static Delegate cb_intercept_Lio_intercom_okhttp3_Interceptor_Chain_;
#pragma warning restore 0169

		static Delegate GetIntercept_Lio_intercom_okhttp3_Interceptor_Chain_Handler ()
		{
			if (cb_intercept_Lio_intercom_okhttp3_Interceptor_Chain_ == null)
				cb_intercept_Lio_intercom_okhttp3_Interceptor_Chain_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Intercept_Lio_intercom_okhttp3_Interceptor_Chain_);
			return cb_intercept_Lio_intercom_okhttp3_Interceptor_Chain_;
		}

		/// <summary>
		/// Java-side calls to intercept land here and reach any managed override of Intercept.
		/// </summary>
		static IntPtr n_Intercept_Lio_intercom_okhttp3_Interceptor_Chain_ (IntPtr jnienv, IntPtr native__this, IntPtr native_chain)
		{
			global::IO.Intercom.Android.Sdk.Api.ShutdownInterceptor __this = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Api.ShutdownInterceptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::IO.Intercom.Okhttp3.IInterceptorChain chain = global::Java.Lang.Object.GetObject<global::IO.Intercom.Okhttp3.IInterceptorChain> (native_chain, JniHandleOwnership.DoNotTransfer)!;
			// The managed Response is converted to a new local reference that Java takes over; a
			// null result becomes a zero handle, that is, a Java null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Intercept (chain));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.api']/class[@name='ShutdownInterceptor']/method[@name='intercept' and count(parameter)=1 and parameter[1][@type='io.intercom.okhttp3.Interceptor.Chain']]"
		[Register ("intercept", "(Lio/intercom/okhttp3/Interceptor$Chain;)Lio/intercom/okhttp3/Response;", "GetIntercept_Lio_intercom_okhttp3_Interceptor_Chain_Handler")]
		public virtual unsafe global::IO.Intercom.Okhttp3.Response? Intercept (global::IO.Intercom.Okhttp3.IInterceptorChain? chain)
		{
			const string __id = "intercept.(Lio/intercom/okhttp3/Interceptor$Chain;)Lio/intercom/okhttp3/Response;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The chain interface is cast to Java.Lang.Object for its handle; null becomes a
				// zero handle.
				__args [0] = new JniArgumentValue ((chain == null) ? IntPtr.Zero : ((global::Java.Lang.Object) chain).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Takes over the Java response's local reference and wraps it; a null Java result
				// gives null.
				return global::Java.Lang.Object.GetObject<global::IO.Intercom.Okhttp3.Response> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Peer-member table used by the constructor and by Intercept.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/api/ShutdownInterceptor", typeof (ShutdownInterceptor));
	}
}
