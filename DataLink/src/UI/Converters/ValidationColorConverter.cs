using System;
using System.Globalization;
using Xamarin.Forms;

namespace DataLink.UI.Converters
{
    /// <summary>
    /// Colours a field's text by its validity: black when the bound value is true, red otherwise.
    /// One-way only.
    /// </summary>
    public class ValidationColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool valid && valid ? Color.Black : Color.Red;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
