/*
 * Converts an integer speciality code into an English display label for Xamarin.Forms bindings.
 * The conversion is one-way, and the culture and parameter arguments are ignored.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace DrPrescription.Converters
{
    class IntToHpSpecialityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value returns an empty string here, before the cast below, because unboxing
            // null to int would throw.
            if (value == null)
            {
                return "";
            }

            // This is an unboxing cast, so a boxed value that is not an int, such as a long or a
            // string, throws InvalidCastException.
            switch ((int)value)
            {
                case 1:
                    return "General Practitioner";

                case 2:
                    return "Pediatrician";

                case 3:
                    return "Dermatologist";

                case 4:
                    return "Radiologist";

                case 5:
                    return "Gastroenterologist";

                case 6:
                    return "Cardiologist";

                case 7:
                    return "Orthopedist";
                case 8:
                    return "Anesthesiologist";

                case 9:
                    return "Otolaryngologist";

                case 10:
                    return "Urologist";

                case 11:
                    return "Oncologist";

                case 12:
                    return "Ophthalmologist";

                case 13:
                    return "Emergency Physician";

                case 14:
                    return "Surgeon";

                case 15:
                    return "Pulmonologist";

                case 16:
                    return "OB/GYN";

                case 17:
                    return "Nephrologist";

                case 18:
                    return "Psychiatrist";

                case 19:
                    return "Allergist/Immunologist";

                case 20:
                    return "Rheumatologist";

                case 21:
                    return "Neurologist";
                case 22:
                    return "Endocrinologist";

                case 23:
                    return "Podiatrist";
            }
            // Codes outside 1 to 23, for example 0 or 24, fall through and show as an empty
            // string.
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any binding that pushes a value back from the target through this converter throws
            // here.
            throw new NotImplementedException();
        }
    }
}
