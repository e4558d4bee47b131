using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;

namespace EvriNia.Converters
{
    /// <summary>
    /// Turns image bytes into an ImageSource read from a stream over them; anything else gives null.
    /// </summary>
    public class ByteArrayToBitMapConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var bytes = value as byte[];
            if (bytes == null)
            {
                return null;
            }
            return ImageSource.FromStream(() => new MemoryStream(bytes));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
