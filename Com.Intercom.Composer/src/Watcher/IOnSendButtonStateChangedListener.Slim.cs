using System;
using Android.Runtime;

namespace Com.Intercom.Composer.Watcher
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.intercom.composer.watcher']/interface[@name='OnSendButtonStateChangedListener']"
    [Register("com/intercom/composer/watcher/OnSendButtonStateChangedListener", "", "Com.Intercom.Composer.Watcher.IOnSendButtonStateChangedListenerInvoker")]
    public interface IOnSendButtonStateChangedListener : IJavaObject, IDisposable
    {
        /// <summary>
        /// The JNI signature "(Z)V" means one Java boolean and no return value. The third Register
        /// argument names the invoker type and assembly that supply the native callback, so
        /// renaming either breaks the binding.
        /// </summary>
        [Register("animateSendButtonVisibility", "(Z)V", "GetAnimateSendButtonVisibility_ZHandler:Com.Intercom.Composer.Watcher.IOnSendButtonStateChangedListenerInvoker, GarvoBex")]
        void AnimateSendButtonVisibility(bool p0);
    }
}
