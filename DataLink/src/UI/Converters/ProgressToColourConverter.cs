using System;
using System.Globalization;
using Xamarin.Forms;

namespace DataLink.UI.Converters
{
    /// <summary>
    /// Colours a session's progress text: the app's dark blue while all is well (true), red when the
    /// session needs attention (false or no value). One-way only.
    /// </summary>
    public class ProgressToColourConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool blue && blue ? Color.FromHex("#001C55") : Color.Red;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
