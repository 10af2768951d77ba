using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace DataLink.UI.Converters
{
    /// <summary>
    /// Pads the heading above the scale models: more space on top once a list of found scales
    /// (a non-empty collection) is shown above it. One-way only.
    /// </summary>
    public class HasDevicesConnectedToExtraPaddingConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var hasDevices = value is IEnumerable devices && devices.Cast<object>().Any();
            return hasDevices ? new Thickness(10, 30, 20, 10) : new Thickness(10, 10, 20, 10);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
