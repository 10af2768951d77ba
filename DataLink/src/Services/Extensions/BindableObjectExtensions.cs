using System;
using Xamarin.Forms;

namespace DataLink.Services.Extensions
{
    public static class BindableObjectExtensions
    {
        /// <summary>
        /// For a BindableProperty's propertyChanged callback: runs action with the view and the
        /// new value when sender is a TView, the new value a TValue, and the value has changed.
        /// </summary>
        public static void OnBindablePropertyChanged<TView, TValue>(this BindableObject sender, object oldValue, object newValue, Action<TView, TValue> action)
        {
            if (Equals(oldValue, newValue))
                return;

            if (sender is TView view && newValue is TValue value)
                action(view, value);
        }
    }
}
