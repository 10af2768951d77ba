using System;
using System.Globalization;
using Xamarin.Forms;

namespace DataLink.UI.Views
{
    /// <summary>
    /// Turns ActivityButton's IsEnabled into its opacity: full when enabled, faded when not.
    /// </summary>
    public class ActivityButtonIsEnabledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isEnabled && !isEnabled ? 0.5 : 1.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
