using System;
using System.Globalization;
using Xamarin.Forms;

namespace DataLink.UI.Converters
{
    /// <summary>
    /// Rounds a number to the places given as parameter (one when none is given). One-way only.
    /// </summary>
    public class RoundDecimalPlacesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var places = parameter == null ? 1 : System.Convert.ToInt32(parameter, CultureInfo.InvariantCulture);
            var rounded = Math.Round(System.Convert.ToDouble(value ?? 0d, CultureInfo.InvariantCulture), places);
            return targetType == typeof(string) ? rounded.ToString("F" + places, culture) : (object)rounded;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
