/*
 * Binding converter that inverts a bool value; any input that is not a bool, including null,
 * yields false.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace DataLink.UI.Converters
{
    public class NotConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool returnValue = false;

            if (value is bool)
                returnValue = !(bool)value;

            return returnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Writing back through this converter is not supported and throws.
            throw new NotSupportedException();
        }
    }
}
