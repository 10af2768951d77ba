/*
 * Declares a Java-backed callback with no arguments and no result. Register binds it to
 * onInputOptionClicked with signature ()V and names the invoker handler that supplies the native
 * entry point for managed implementations.
 */
using System;
using Android.Runtime;

namespace Com.Intercom.Composer.Input.Text.Options
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.intercom.composer.input.text.options']/interface[@name='InputOptionClickListener']"
    [Register("com/intercom/composer/input/text/options/InputOptionClickListener", "", "Com.Intercom.Composer.Input.Text.Options.IInputOptionClickListenerInvoker")]
    public interface IInputOptionClickListener : IJavaObject, IDisposable
    {
        [Register("onInputOptionClicked", "()V", "GetOnInputOptionClickedHandler:Com.Intercom.Composer.Input.Text.Options.IInputOptionClickListenerInvoker, GarvoBex")]
        void OnInputOptionClicked();
    }
}
