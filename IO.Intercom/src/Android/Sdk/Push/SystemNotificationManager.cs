/*
 * Lets managed code create the Java notification-manager object and call its clear,
 * channel-deletion and channel-setup methods through JNI. All Java lookups and calls go through
 * the static _members table, which resolves the class and each method by its JNI name and
 * signature. Each Java method also has a static n_ callback plus a cached delegate getter named in
 * its Register attribute, so a call arriving from Java is routed into the matching virtual C#
 * method. The public constructor creates the Java object before any method can act on it.
 */
using System;
using Android.Runtime;

namespace IO.Intercom.Android.Sdk.Push
{

	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='SystemNotificationManager']"
	[global::Android.Runtime.Register ("io/intercom/android/sdk/push/SystemNotificationManager", DoNotGenerateAcw=true)]
	public partial class SystemNotificationManager : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI class handle, read from the shared peer-members table.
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
		/// Both thresholds report this class's own Java class and managed type, for the base object
		/// to compare against the instance's real type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object; transfer says whether this wrapper
		/// takes over the given reference.
		/// </summary>
		protected SystemNotificationManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='SystemNotificationManager']/constructor[@name='SystemNotificationManager' and count(parameter)=1 and parameter[1][@type='android.app.NotificationManager']]"
		[Register (".ctor", "(Landroid/app/NotificationManager;)V", "")]
		public unsafe SystemNotificationManager (global::Android.App.NotificationManager? androidNotificationManager) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means the Java object exists, so no second instance is created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroid/app/NotificationManager;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null manager reaches Java as a null reference, IntPtr.Zero.
				__args [0] = new global::Java.Interop.JniArgumentValue ((androidNotificationManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) androidNotificationManager).Handle);
				// GetType() is passed so a managed subclass gets its own Java peer class;
				// SetHandle then takes ownership of the returned local reference before
				// FinishCreateInstance runs the constructor.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the argument from being collected until the JNI calls above have used its
				// handle.
				global::System.GC.KeepAlive (androidNotificationManager);
			}
		}

		static Delegate? cb_clear;
		/// <summary>
		/// Builds the callback delegate on first request and reuses it afterwards.
		/// </summary>
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Clear);
			return cb_clear!;
		}

		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed wrapper for the Java object without taking ownership of its
			// reference, then calls the virtual method so a C# override runs.
			var __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Push.SystemNotificationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Clear ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='SystemNotificationManager']/method[@name='clear' and count(parameter)=0]"
		[Register ("clear", "()V", "GetClearHandler")]
		public virtual unsafe void Clear ()
		{
			// Calls Java clear with virtual dispatch, keyed by name and signature; null means no
			// arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("clear.()V", this, null);
		}

		static Delegate? cb_deleteNotificationChannels;
		static Delegate GetDeleteNotificationChannelsHandler ()
		{
			if (cb_deleteNotificationChannels == null)
				cb_deleteNotificationChannels = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DeleteNotificationChannels);
			return cb_deleteNotificationChannels!;
		}

		static void n_DeleteNotificationChannels (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Push.SystemNotificationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same routing as n_Clear, into DeleteNotificationChannels.
			__this.DeleteNotificationChannels ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='SystemNotificationManager']/method[@name='deleteNotificationChannels' and count(parameter)=0]"
		[Register ("deleteNotificationChannels", "()V", "GetDeleteNotificationChannelsHandler")]
		public virtual unsafe void DeleteNotificationChannels ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("deleteNotificationChannels.()V", this, null);
		}

		static Delegate? cb_setUpNotificationChannelsIfSupported;
		static Delegate GetSetUpNotificationChannelsIfSupportedHandler ()
		{
			if (cb_setUpNotificationChannelsIfSupported == null)
				cb_setUpNotificationChannelsIfSupported = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetUpNotificationChannelsIfSupported);
			return cb_setUpNotificationChannelsIfSupported!;
		}

		static void n_SetUpNotificationChannelsIfSupported (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Push.SystemNotificationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same routing as n_Clear, into SetUpNotificationChannelsIfSupported.
			__this.SetUpNotificationChannelsIfSupported ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.push']/class[@name='SystemNotificationManager']/method[@name='setUpNotificationChannelsIfSupported' and count(parameter)=0]"
		[Register ("setUpNotificationChannelsIfSupported", "()V", "GetSetUpNotificationChannelsIfSupportedHandler")]
		public virtual unsafe void SetUpNotificationChannelsIfSupported ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setUpNotificationChannelsIfSupported.()V", this, null);
		}

		/// <summary>
		/// Binds the Java class name to this managed type; every handle and method call above reads
		/// from this one table.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("io/intercom/android/sdk/push/SystemNotificationManager", typeof (SystemNotificationManager));
	}
}
