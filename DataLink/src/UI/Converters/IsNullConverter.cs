/*
 * Binding converter that returns true when the bound value is null and false for any other value.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace DataLink.UI.Converters
{
    public class IsNullConverter : IValueConverter   
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool returnValue = false;

            if (value == null)
                returnValue = true;

            return returnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only source-to-target conversion is supported, so a binding that writes back through
            // this converter throws.
            throw new NotSupportedException();
        }
    }
}
