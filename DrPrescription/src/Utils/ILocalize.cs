/*
 * Contract for reading the current culture and for setting the locale.
 */
using System.Globalization;

namespace DrPrescription.Utils
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();
        void SetLocale();
    }
}
