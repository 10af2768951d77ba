using System;
using System.Globalization;
using Xamarin.Forms;

namespace DataLink.UI.Converters
{
    /// <summary>
    /// Passes text to the view as it is and hands what the user typed back without leading or
    /// trailing spaces.
    /// </summary>
    public class TrimStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as string)?.Trim();
        }
    }
}
