using System;
using Android.Runtime;

namespace Com.Intercom.Composer
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.intercom.composer']/interface[@name='ComposerAnimationStateListener']"
    public partial interface IComposerAnimationStateListener : IJavaObject, IDisposable
    {
    }
}
