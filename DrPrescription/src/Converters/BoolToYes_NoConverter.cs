using System;
using System.Globalization;
using DrPrescription.Resources;
using Xamarin.Forms;

namespace DrPrescription.Converters
{
    /// <summary>
    /// Shows a flag such as IsGenericAllowed as the word yes or no of the current language; it is
    /// one-way only.
    /// </summary>
    public class BoolToYes_NoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool && (bool)value)
            {
                return AppResource.MsgYes;
            }

            return AppResource.MsgNo;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
