/*
 * Wraps the Java text watcher so managed code can create or subclass it and receive its three
 * text-change callbacks. Calls run in two directions. A C# call to a virtual callback is forwarded
 * to the Java implementation through the cached JNI members in _members. A Java call enters a
 * static n_ method, which finds the managed peer and calls the virtual C# method. That lets a
 * managed override receive it, through the handler named in each Register attribute.
 */
using Android.Runtime;
using Android.Text;
using Java.Interop;
using Java.Lang;
using System;

namespace IO.Intercom.Android.Sdk.Utilities
{
	/// <summary>
	/// DoNotGenerateAcw stops the build from emitting a Java wrapper for this type, because the
	/// named Java class already exists.
	/// </summary>
	[global::Android.Runtime.Register("io/intercom/android/sdk/utilities/SimpleTextWatcher", DoNotGenerateAcw=true)]
	public class SimpleTextWatcher : global::Java.Lang.Object, global::Android.Text.ITextWatcher
	{
		/// <summary>
		/// Caches the JNI class and method IDs, looked up by the name and signature strings used in
		/// each call below.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/intercom/android/sdk/utilities/SimpleTextWatcher", typeof (SimpleTextWatcher));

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
		/// With ThresholdType, this lets the invoke helpers tell an exact instance from a managed
		/// subclass. For a subclass the Java method is called non-virtually, so an override that
		/// calls base does not re-enter itself.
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
		/// Used by the runtime to wrap a Java object that already exists; transfer decides whether
		/// this wrapper takes over the reference.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected SimpleTextWatcher (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe SimpleTextWatcher () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when Java created the object first and is now attaching this
			// managed peer, so no second Java instance is made.
			if (Handle != IntPtr.Zero)
				return;

			// Creates the Java object for GetType(), hands its local reference to this wrapper,
			// then completes construction; the three steps must run in this order.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Cached Java-to-managed delegate, built once on first request and shared by all
		/// instances.
		/// </summary>
		static Delegate cb_afterTextChanged_Landroid_text_Editable_;
		#pragma warning disable 0169
		/// <summary>
		/// Reached only by the name string in AfterTextChanged's Register attribute, so renaming it
		/// breaks dispatch to managed overrides.
		/// </summary>
		static Delegate GetAfterTextChanged_Landroid_text_Editable_Handler ()
		{
			if (cb_afterTextChanged_Landroid_text_Editable_ == null)
				cb_afterTextChanged_Landroid_text_Editable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AfterTextChanged_Landroid_text_Editable_);
			return cb_afterTextChanged_Landroid_text_Editable_;
		}

		/// <summary>
		/// Both references are borrowed (DoNotTransfer) because Java keeps ownership; the virtual
		/// call lets a managed override run.
		/// </summary>
		static void n_AfterTextChanged_Landroid_text_Editable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_s)
		{
			SimpleTextWatcher __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Utilities.SimpleTextWatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Text.IEditable? s = global::Java.Lang.Object.GetObject<global::Android.Text.IEditable> (native_s, JniHandleOwnership.DoNotTransfer);
			__this.AfterTextChanged (s);
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("afterTextChanged", "(Landroid/text/Editable;)V", "GetAfterTextChanged_Landroid_text_Editable_Handler")]
		public virtual unsafe void AfterTextChanged (global::Android.Text.IEditable? s)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null Editable reaches Java as a zero handle, that is, Java null.
			__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) s)?.Handle ?? IntPtr.Zero);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("afterTextChanged.(Landroid/text/Editable;)V", this, __args);
		}

		static Delegate cb_beforeTextChanged_Ljava_lang_CharSequence_III;
		#pragma warning disable 0169
		static Delegate GetBeforeTextChanged_Ljava_lang_CharSequence_IIIHandler ()
		{
			if (cb_beforeTextChanged_Ljava_lang_CharSequence_III == null)
				cb_beforeTextChanged_Ljava_lang_CharSequence_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int>) n_BeforeTextChanged_Ljava_lang_CharSequence_III);
			return cb_beforeTextChanged_Ljava_lang_CharSequence_III;
		}

		static void n_BeforeTextChanged_Ljava_lang_CharSequence_III (IntPtr jnienv, IntPtr native__this, IntPtr native_s, int start, int count, int after)
		{
			SimpleTextWatcher __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Utilities.SimpleTextWatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.ICharSequence? s = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_s, JniHandleOwnership.DoNotTransfer);
			__this.BeforeTextChanged (s, start, count, after);
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("beforeTextChanged", "(Ljava/lang/CharSequence;III)V", "GetBeforeTextChanged_Ljava_lang_CharSequence_IIIHandler")]
		public virtual unsafe void BeforeTextChanged (global::Java.Lang.ICharSequence? s, int start, int count, int after)
		{
			// Makes a new local reference for s, zero when s is null. The finally deletes it even
			// if the Java call throws, so frequent callbacks do not pile up references.
			IntPtr native_s = CharSequence.ToLocalJniHandle (s);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_s);
				__args [1] = new JniArgumentValue (start);
				__args [2] = new JniArgumentValue (count);
				__args [3] = new JniArgumentValue (after);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("beforeTextChanged.(Ljava/lang/CharSequence;III)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_s);
			}
		}
		/// <summary>
		/// Wraps s in a temporary Java.Lang.String, forwards to the ICharSequence overload, then
		/// disposes the wrapper; null stays null.
		/// </summary>
		public void BeforeTextChanged (string? s, int start, int count, int after)
		{
			global::Java.Lang.String? jls_s = s == null ? null : new Java.Lang.String (s);
			BeforeTextChanged (jls_s, start, count, after);
			if (jls_s != null) jls_s.Dispose ();
		}
		static Delegate cb_onTextChanged_Ljava_lang_CharSequence_III;
		#pragma warning disable 0169
		static Delegate GetOnTextChanged_Ljava_lang_CharSequence_IIIHandler ()
		{
			if (cb_onTextChanged_Ljava_lang_CharSequence_III == null)
				cb_onTextChanged_Ljava_lang_CharSequence_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int>) n_OnTextChanged_Ljava_lang_CharSequence_III);
			return cb_onTextChanged_Ljava_lang_CharSequence_III;
		}

		/// <summary>
		/// Argument order here is start, before, count, unlike start, count, after in
		/// BeforeTextChanged; each is forwarded in the order received.
		/// </summary>
		static void n_OnTextChanged_Ljava_lang_CharSequence_III (IntPtr jnienv, IntPtr native__this, IntPtr native_s, int start, int before, int count)
		{
			SimpleTextWatcher __this = global::Java.Lang.Object.GetObject<IO.Intercom.Android.Sdk.Utilities.SimpleTextWatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.ICharSequence? s = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_s, JniHandleOwnership.DoNotTransfer);
			__this.OnTextChanged (s, start, before, count);
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("onTextChanged", "(Ljava/lang/CharSequence;III)V", "GetOnTextChanged_Ljava_lang_CharSequence_IIIHandler")]
		public virtual unsafe void OnTextChanged (global::Java.Lang.ICharSequence? s, int start, int before, int count)
		{
			// Same local-reference lifetime as BeforeTextChanged: created here, always deleted in
			// the finally.
			IntPtr native_s = CharSequence.ToLocalJniHandle (s);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_s);
				__args [1] = new JniArgumentValue (start);
				__args [2] = new JniArgumentValue (before);
				__args [3] = new JniArgumentValue (count);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onTextChanged.(Ljava/lang/CharSequence;III)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_s);
			}
		}
		/// <summary>
		/// String convenience overload, mirroring the one for BeforeTextChanged.
		/// </summary>
		public void OnTextChanged (string? s, int start, int before, int count)
		{
			global::Java.Lang.String? jls_s = s == null ? null : new Java.Lang.String (s);
			OnTextChanged (jls_s, start, before, count);
			if (jls_s != null) jls_s.Dispose ();
		}
	}
}
