/*
 * Binds a Java formatter built from an Android Context and a time provider. Five of its methods
 * take a long and return text, and one takes an admin model and a provider. Each Java method has
 * three parts: a virtual C# method that forwards to Java through _members, a static n_ entry point
 * that Java calls to reach a managed override, and a lazily cached delegate returned by the
 * handler named in the Register attribute. Methods whose Java result is a CharSequence come in
 * pairs: a virtual ...Formatted method returning ICharSequence, and a non-virtual string wrapper
 * that converts its result.
 */
using Android.Content;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;

namespace IO.Intercom.Android.Sdk.Utilities
{
	[global::Android.Runtime.Register("io/intercom/android/sdk/utilities/TimeFormatter", DoNotGenerateAcw=true)]
	public class TimeFormatter : global::Java.Lang.Object
	{
		/// <summary>
		/// Cached JNI class and method IDs, keyed by the name.signature strings in each call below;
		/// a wrong string fails when that call runs, not at compile time.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/intercom/android/sdk/utilities/TimeFormatter", typeof (TimeFormatter));

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// With ThresholdType, this lets the invoke helpers detect a managed subclass and call the
		/// Java method non-virtually, so an override calling base does not loop back into itself.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes ownership of the
		/// reference.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected TimeFormatter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lio/intercom/android/sdk/commons/utilities/TimeProvider;)V", "")]
		public unsafe TimeFormatter (global::Android.Content.Context? context, global::IO.Intercom.Android.Sdk.Commons.Utilities.ITimeProvider? timeProvider) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Already attached when Java created the object first; no second Java instance is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Either argument may be null and is then sent as a zero handle; whether Java accepts
			// that depends on the Java constructor.
			__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) context)?.Handle ?? IntPtr.Zero);
			__args [1] = new JniArgumentValue (((global::Java.Lang.Object?) timeProvider)?.Handle ?? IntPtr.Zero);
			// The signature string must match the Java constructor exactly; the start and finish
			// steps get the same signature and argument array.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lio/intercom/android/sdk/commons/utilities/TimeProvider;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lio/intercom/android/sdk/commons/utilities/TimeProvider;)V", this, __args);
		}

		/// <summary>
		/// Created on first use by its handler and reused for every later registration.
		/// </summary>
		static Delegate cb_getAbsoluteDate_J;
		#pragma warning disable 0169
		static Delegate GetGetAbsoluteDate_JHandler ()
		{
			if (cb_getAbsoluteDate_J == null)
				cb_getAbsoluteDate_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_GetAbsoluteDate_J);
			return cb_getAbsoluteDate_J;
		}

		/// <summary>
		/// Runs when Java calls a managed override: its .NET string becomes a new Java string local
		/// reference returned to the caller.
		/// </summary>
		static IntPtr n_GetAbsoluteDate_J (IntPtr jnienv, IntPtr native__this, long timeInSeconds)
		{
			IO.Intercom.Android.Sdk.Utilities.TimeFormatter __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Utilities.TimeFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.GetAbsoluteDate (timeInSeconds));
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("getAbsoluteDate", "(J)Ljava/lang/String;", "GetGetAbsoluteDate_JHandler")]
		public virtual unsafe string GetAbsoluteDate (long timeInSeconds)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (timeInSeconds);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getAbsoluteDate.(J)Ljava/lang/String;", this, __args);
			// TransferLocalRef copies the Java string into a .NET string and releases the local
			// reference.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate cb_getAbsoluteTime_J;
		#pragma warning disable 0169
		static Delegate GetGetAbsoluteTime_JHandler ()
		{
			if (cb_getAbsoluteTime_J == null)
				cb_getAbsoluteTime_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_GetAbsoluteTime_J);
			return cb_getAbsoluteTime_J;
		}

		/// <summary>
		/// Same round trip as GetAbsoluteDate, with timeInSeconds passed as a Java long.
		/// </summary>
		static IntPtr n_GetAbsoluteTime_J (IntPtr jnienv, IntPtr native__this, long timeInSeconds)
		{
			IO.Intercom.Android.Sdk.Utilities.TimeFormatter __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Utilities.TimeFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.GetAbsoluteTime (timeInSeconds));
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("getAbsoluteTime", "(J)Ljava/lang/String;", "GetGetAbsoluteTime_JHandler")]
		public virtual unsafe string GetAbsoluteTime (long timeInSeconds)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (timeInSeconds);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getAbsoluteTime.(J)Ljava/lang/String;", this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate cb_getAdminActiveStatus_Lio_intercom_android_sdk_models_LastParticipatingAdmin_Lio_intercom_android_sdk_Provider_;
		#pragma warning disable 0169
		static Delegate GetGetAdminActiveStatus_Lio_intercom_android_sdk_models_LastParticipatingAdmin_Lio_intercom_android_sdk_Provider_Handler ()
		{
			if (cb_getAdminActiveStatus_Lio_intercom_android_sdk_models_LastParticipatingAdmin_Lio_intercom_android_sdk_Provider_ == null)
				cb_getAdminActiveStatus_Lio_intercom_android_sdk_models_LastParticipatingAdmin_Lio_intercom_android_sdk_Provider_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetAdminActiveStatus_Lio_intercom_android_sdk_models_LastParticipatingAdmin_Lio_intercom_android_sdk_Provider_);
			return cb_getAdminActiveStatus_Lio_intercom_android_sdk_models_LastParticipatingAdmin_Lio_intercom_android_sdk_Provider_;
		}

		/// <summary>
		/// Both arguments are borrowed from Java. The override's ICharSequence result becomes a new
		/// local reference, zero for null, handed back to Java.
		/// </summary>
		static IntPtr n_GetAdminActiveStatus_Lio_intercom_android_sdk_models_LastParticipatingAdmin_Lio_intercom_android_sdk_Provider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_admin, IntPtr native_appConfigProvider)
		{
			IO.Intercom.Android.Sdk.Utilities.TimeFormatter __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Utilities.TimeFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::IO.Intercom.Android.Sdk.Models.LastParticipatingAdmin? admin = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.Models.LastParticipatingAdmin> (native_admin, JniHandleOwnership.DoNotTransfer);
			global::IO.Intercom.Android.Sdk.IProvider? appConfigProvider = global::Java.Lang.Object.GetObject<global::IO.Intercom.Android.Sdk.IProvider> (native_appConfigProvider, JniHandleOwnership.DoNotTransfer);
			// Calls the Formatted method, so overriding that method is what changes the value Java
			// sees.
			IntPtr __ret = CharSequence.ToLocalJniHandle (__this.GetAdminActiveStatusFormatted (admin, appConfigProvider));
			return __ret;
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("getAdminActiveStatus", "(Lio/intercom/android/sdk/models/LastParticipatingAdmin;Lio/intercom/android/sdk/Provider;)Ljava/lang/CharSequence;", "GetGetAdminActiveStatus_Lio_intercom_android_sdk_models_LastParticipatingAdmin_Lio_intercom_android_sdk_Provider_Handler")]
		public virtual unsafe global::Java.Lang.ICharSequence? GetAdminActiveStatusFormatted (global::IO.Intercom.Android.Sdk.Models.LastParticipatingAdmin? admin, global::IO.Intercom.Android.Sdk.IProvider? appConfigProvider)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) admin)?.Handle ?? IntPtr.Zero);
			__args [1] = new JniArgumentValue (((global::Java.Lang.Object?) appConfigProvider)?.Handle ?? IntPtr.Zero);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getAdminActiveStatus.(Lio/intercom/android/sdk/models/LastParticipatingAdmin;Lio/intercom/android/sdk/Provider;)Ljava/lang/CharSequence;", this, __args);
			// TransferLocalRef lets the returned wrapper own the reference; a zero handle yields
			// null.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Converts through ToString; a null from Java stays null rather than becoming an empty
		/// string. Not virtual, so subclasses override GetAdminActiveStatusFormatted instead.
		/// </summary>
		public string? GetAdminActiveStatus (global::IO.Intercom.Android.Sdk.Models.LastParticipatingAdmin? admin, global::IO.Intercom.Android.Sdk.IProvider? appConfigProvider)
		{
			var __r = GetAdminActiveStatusFormatted (admin, appConfigProvider);
			return __r == null ? null : __r.ToString ();
		}

		static Delegate cb_getFormattedTime_J;
		#pragma warning disable 0169
		static Delegate GetGetFormattedTime_JHandler ()
		{
			if (cb_getFormattedTime_J == null)
				cb_getFormattedTime_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_GetFormattedTime_J);
			return cb_getFormattedTime_J;
		}

		/// <summary>
		/// The parameter here is named time, not timeInSeconds; either way the value reaches Java
		/// with no unit conversion in C#.
		/// </summary>
		static IntPtr n_GetFormattedTime_J (IntPtr jnienv, IntPtr native__this, long time)
		{
			IO.Intercom.Android.Sdk.Utilities.TimeFormatter __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Utilities.TimeFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return CharSequence.ToLocalJniHandle (__this.GetFormattedTimeFormatted (time));
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("getFormattedTime", "(J)Ljava/lang/CharSequence;", "GetGetFormattedTime_JHandler")]
		public virtual unsafe global::Java.Lang.ICharSequence? GetFormattedTimeFormatted (long time)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (time);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getFormattedTime.(J)Ljava/lang/CharSequence;", this, __args);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// String form of GetFormattedTimeFormatted; null stays null.
		/// </summary>
		public string? GetFormattedTime (long time)
		{
			var __r = GetFormattedTimeFormatted (time);
			return __r == null ? null : __r.ToString ();
		}

		static Delegate cb_getLastActiveMinutes_J;
		#pragma warning disable 0169
		static Delegate GetGetLastActiveMinutes_JHandler ()
		{
			if (cb_getLastActiveMinutes_J == null)
				cb_getLastActiveMinutes_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_GetLastActiveMinutes_J);
			return cb_getLastActiveMinutes_J;
		}

		/// <summary>
		/// getLastActiveMinutes returns a Java String, not a CharSequence, so it has no Formatted
		/// pair and crosses back as a new Java string.
		/// </summary>
		static IntPtr n_GetLastActiveMinutes_J (IntPtr jnienv, IntPtr native__this, long time)
		{
			IO.Intercom.Android.Sdk.Utilities.TimeFormatter __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Utilities.TimeFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.GetLastActiveMinutes (time));
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("getLastActiveMinutes", "(J)Ljava/lang/String;", "GetGetLastActiveMinutes_JHandler")]
		public virtual unsafe string GetLastActiveMinutes (long time)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (time);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getLastActiveMinutes.(J)Ljava/lang/String;", this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate cb_getUpdated_J;
		#pragma warning disable 0169
		static Delegate GetGetUpdated_JHandler ()
		{
			if (cb_getUpdated_J == null)
				cb_getUpdated_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_GetUpdated_J);
			return cb_getUpdated_J;
		}

		static IntPtr n_GetUpdated_J (IntPtr jnienv, IntPtr native__this, long time)
		{
			IO.Intercom.Android.Sdk.Utilities.TimeFormatter __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Utilities.TimeFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same CharSequence round trip as getFormattedTime.
			return CharSequence.ToLocalJniHandle (__this.GetUpdatedFormatted (time));
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("getUpdated", "(J)Ljava/lang/CharSequence;", "GetGetUpdated_JHandler")]
		public virtual unsafe global::Java.Lang.ICharSequence? GetUpdatedFormatted (long time)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (time);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getUpdated.(J)Ljava/lang/CharSequence;", this, __args);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// String form of GetUpdatedFormatted; null passes through unchanged.
		/// </summary>
		public string? GetUpdated (long time)
		{
			var __r = GetUpdatedFormatted (time);
			return __r == null ? null : __r.ToString ();
		}
	}
}
