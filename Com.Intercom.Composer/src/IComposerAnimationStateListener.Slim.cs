using System;
using Android.Runtime;

namespace Com.Intercom.Composer
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.intercom.composer']/interface[@name='ComposerAnimationStateListener']"
    [Register("com/intercom/composer/ComposerAnimationStateListener", "", "Com.Intercom.Composer.IComposerAnimationStateListenerInvoker")]
    public interface IComposerAnimationStateListener : IJavaObject, IDisposable
    {
        /// <summary>
        /// The signature must match the Java method exactly, or the runtime cannot bind the
        /// callback when Java calls in.
        /// </summary>
        [Register("onAnimationStateChanged", "(Lcom/intercom/composer/animation/AnimationStatus;)V", "GetOnAnimationStateChanged_Lcom_intercom_composer_animation_AnimationStatus_Handler:Com.Intercom.Composer.IComposerAnimationStateListenerInvoker, GarvoBex")]
        void OnAnimationStateChanged(global::Com.Intercom.Composer.Animation.AnimationStatus p0);

        /// <summary>
        /// The parameter is a Java int. This interface does not restrict which values are passed.
        /// </summary>
        [Register("setSendButtonVisibility", "(I)V", "GetSetSendButtonVisibility_IHandler:Com.Intercom.Composer.IComposerAnimationStateListenerInvoker, GarvoBex")]
        void SetSendButtonVisibility(int p0);
    }
}
