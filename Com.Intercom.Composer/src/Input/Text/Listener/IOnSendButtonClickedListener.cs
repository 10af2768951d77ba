/*
 * Declares a Java-backed callback that receives a Java CharSequence and returns nothing. Register
 * binds it to onSendButtonClicked with signature (Ljava/lang/CharSequence;)V and names the invoker
 * handler that delivers Java calls to a managed implementation.
 */
using System;
using Android.Runtime;

namespace Com.Intercom.Composer.Input.Text.Listener
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.intercom.composer.input.text.listener']/interface[@name='OnSendButtonClickedListener']"
    [Register("com/intercom/composer/input/text/listener/OnSendButtonClickedListener", "", "Com.Intercom.Composer.Input.Text.Listener.IOnSendButtonClickedListenerInvoker")]
    public interface IOnSendButtonClickedListener : IJavaObject, IDisposable
    {
        [Register("onSendButtonClicked", "(Ljava/lang/CharSequence;)V", "GetOnSendButtonClicked_Ljava_lang_CharSequence_Handler:Com.Intercom.Composer.Input.Text.Listener.IOnSendButtonClickedListenerInvoker, GarvoBex")]
        void OnSendButtonClicked(global::Java.Lang.ICharSequence p0);
    }
}
