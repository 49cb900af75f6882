/*
 * Turns a bound DateTime into a short English phrase for the time gone until now, using the
 * largest unit whose count is at least one.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace DrPrescription.Datas
{
    /// <summary>
    /// Shows a past date as the time gone since then, for example "5 min ago"; it is one-way only.
    /// </summary>
    public class RelativeTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or any value that is not a DateTime shows as an empty string.
            if (!(value is DateTime))
            {
                return "";
            }

            TimeSpan span = DateTime.Now - (DateTime)value;

            // A future date gives a negative span, so it also shows "just now".
            if (span.TotalMinutes < 1)
            {
                return "just now";
            }
            if (span.TotalHours < 1)
            {
                return (int)span.TotalMinutes + " min ago";
            }
            // The int casts truncate: 90 minutes is 1.5 hours, which shows "1 h ago".
            if (span.TotalDays < 1)
            {
                return (int)span.TotalHours + " h ago";
            }

            return (int)span.TotalDays + " d ago";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
