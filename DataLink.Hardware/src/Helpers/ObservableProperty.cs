/*
 * Holds a single value and raises PropertyChanged named "Value" when it is assigned, delivering
 * the event on the main UI thread. Setting null over null raises nothing; RaisePropertyChanged
 * asks MainThread and either calls handlers inline or posts them through
 * Device.BeginInvokeOnMainThread.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace DataLink.Hardware.Helpers
{
    public class ObservableProperty<T> : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private T _value;

        /// <summary>
        /// Assigns through the Value setter; no handler can be attached yet, so nothing is raised.
        /// </summary>
        public ObservableProperty(T value)
        {
            Value = value;
        }

        public ObservableProperty()
        {
        }

        public T Value
        {
            get => _value;
            set 
            {
                // If the current value is null and the new value is null, do nothing
                if (value == null && _value == null)
                    return;

                if (typeof(T) is IEquatable<T>)
                {
                    // If the new value is the same as the current value, do nothing
                    if (_value?.Equals(value) != true)
                    {
                        _value = value;
                        RaisePropertyChanged("Value");
                    }
                }
                else
                {
                    _value = value;
                    RaisePropertyChanged("Value");
                }
            }
        }

        private void RaisePropertyChanged(string v)
        {
            // Copies the delegate so a concurrent unsubscribe cannot null it between the check and
            // the call; the posted lambda also uses this copy.
            var pc = PropertyChanged;
            if (pc != null)
            {
                if (MainThread.IsOnMainUserInterfaceThread)
                {
                    pc(this, new PropertyChangedEventArgs("Value"));
                }
                else
                {
                    Device.BeginInvokeOnMainThread(() => 
                        pc(this, new PropertyChangedEventArgs("Value"))
                    );
                }
            }
        }
    }
}
