using System;
using Android.Runtime;

namespace Com.Intercom.Composer.Watcher
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.intercom.composer.watcher']/interface[@name='OnSendButtonStateChangedListener']"
    public partial interface IOnSendButtonStateChangedListener : IJavaObject, IDisposable
    {
    }
}
