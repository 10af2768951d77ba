/*
 * Adapts the Java send-button callback to a .NET event: the Java peer's OnSendButtonClicked raises
 * Handler with the sender given at construction and the text wrapped in
 * SendButtonClickedEventArgs.
 */
using System;
using Android.Runtime;

namespace Com.Intercom.Composer.Input.Text.Listener
{
	public class SendButtonClickedEventArgs : global::System.EventArgs {
		public SendButtonClickedEventArgs (global::Java.Lang.ICharSequence? p0)
		{
			this.p0 = p0;
		}
		global::Java.Lang.ICharSequence? p0;
		public global::Java.Lang.ICharSequence? P0 {
			get { return p0; }
		}
	}

	[global::Android.Runtime.Register ("mono/com/intercom/composer/input/text/listener/OnSendButtonClickedListenerImplementor")]
	internal sealed class IOnSendButtonClickedListenerImplementor : global::Java.Lang.Object, IOnSendButtonClickedListener {

		public IOnSendButtonClickedListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/intercom/composer/input/text/listener/OnSendButtonClickedListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			// StartCreateInstance in the base call only allocates the Java object, so this call
			// runs its no-argument constructor.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		object sender;

		public EventHandler<global::Com.Intercom.Composer.Input.Text.Listener.SendButtonClickedEventArgs>? Handler;

		public void OnSendButtonClicked (global::Java.Lang.ICharSequence? p0)
		{
			// Reading Handler into a local once means a handler removed between the null check and
			// the call cannot leave a null delegate to invoke.
			var __h = Handler;
			if (__h != null)
				__h (sender, new global::Com.Intercom.Composer.Input.Text.Listener.SendButtonClickedEventArgs (p0));
		}

		internal static bool __IsEmpty (IOnSendButtonClickedListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
