using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;

namespace DrPrescription.Converters
{
    /// <summary>
    /// Shows stored picture bytes (a photo, a signature) in an Image; it is one-way only.
    /// </summary>
    public class ByteArrayToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            byte[] imageAsBytes = value as byte[];
            if (imageAsBytes == null || imageAsBytes.Length == 0)
            {
                return null;
            }

            return ImageSource.FromStream(() => new MemoryStream(imageAsBytes));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
