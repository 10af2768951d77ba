/*
 * Wraps event logging with page context. Every logging call names the page, and the parameters
 * default to null.
 */
using DataLink.Cloud.EventLogging;
using System.Collections.Generic;
using System.ComponentModel;

namespace DataLink.Services
{
    public interface IUserTrackingService: INotifyPropertyChanged
    {
        /// <summary>
        /// Typed events take EventType-keyed parameters, while custom events below take string keys
        /// with object values.
        /// </summary>
        void LogEvent(EventType eventType, string pageName, Dictionary<EventType, string> eventParams = null);

        void LogCustomEvent(string customEvent, string pageName, Dictionary<string, object> eventParams = null);

        void LogNavigationEvent(string pageName);

        void SetCurrentUser(string userId);

        void RegisterLivestockDevice(string model, string serial, string firmware);
    }
}
