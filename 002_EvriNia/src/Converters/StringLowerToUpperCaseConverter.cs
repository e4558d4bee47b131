using System;
using System.Globalization;
using Xamarin.Forms;

namespace EvriNia.Converters
{
    /// <summary>
    /// Shows a text in upper case.
    /// </summary>
    public class StringLowerToUpperCaseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as string)?.ToUpper();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
