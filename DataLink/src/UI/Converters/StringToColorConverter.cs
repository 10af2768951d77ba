/*
 * Binding converter that parses a hex color string with Color.FromHex and passes any other value
 * through unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace DataLink.UI.Converters
{
    public class StringToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string)
            {
                return Color.FromHex((string)value);
            }
            else
            {
                // Values that are not strings, including null or an existing Color, are returned
                // as given without conversion.
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
