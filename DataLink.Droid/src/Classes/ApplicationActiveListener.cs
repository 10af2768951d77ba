/*
 * Relays visibility changes of the current MainActivity to subscribers of
 * ApplicationVisibilityChanged and reports that activity's window focus. ReAttach must run once an
 * activity instance exists. Until then no events arrive and HasWindowFocus reads false.
 */
using System;
using DataLink.Services;

namespace DataLink.Droid.Classes
{
    public class ApplicationActiveListener : IApplicationActiveListener
    {
        public event EventHandler<BoolEventArgs> ApplicationVisibilityChanged;

        /// <summary>
        /// Removing the handler before adding it keeps exactly one subscription on the current
        /// activity, however often this runs. A null instance leaves nothing attached.
        /// </summary>
        public void ReAttach()
        {
            if (MainActivity.Instance != null)
            {
                MainActivity.Instance.ActivityVisibilityChanged -= OnActivityVisibilityChanged;
                MainActivity.Instance.ActivityVisibilityChanged += OnActivityVisibilityChanged;
            }
        }

        public bool HasWindowFocus
        {
            get
            {
                if (MainActivity.Instance == null)
                {
                    return false;
                }
                return MainActivity.Instance.HasWindowFocus;
            }
        }

        public void OnActivityVisibilityChanged(object o, BoolEventArgs visible)
        {
            ApplicationVisibilityChanged?.Invoke(this, visible);
        }

        /// <summary>
        /// When the listener is collected, the handler is removed from whichever activity instance
        /// is current at that moment.
        /// </summary>
        ~ApplicationActiveListener()
        {
            if(MainActivity.Instance != null)
            {
                MainActivity.Instance.ActivityVisibilityChanged -= OnActivityVisibilityChanged;
            }
        }
    }
}
