using System;
using System.Globalization;
using Xamarin.Forms;

namespace DataLink.UI.Converters
{
    /// <summary>
    /// Greys a field's background while a request runs (true), white otherwise. One-way only.
    /// </summary>
    public class RequestInProgressConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool inProgress && inProgress ? Color.FromHex("#EEEEEE") : Color.White;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
