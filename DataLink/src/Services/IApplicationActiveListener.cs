/*
 * Reports window focus, raises a bool event on visibility change, and re-attaches.
 */
using System;

namespace DataLink.Services
{
    public interface IApplicationActiveListener
    {
        bool HasWindowFocus { get; }

        event EventHandler<BoolEventArgs> ApplicationVisibilityChanged;

        void ReAttach();
    }
}
