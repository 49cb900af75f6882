using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using DrPrescription.Domain.Models;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace DrPrescription.Converters
{
    /// <summary>
    /// Shows a value of a prescription in its group header. The bound value is the group's key
    /// (the PrescriptionId) and the parameter is the list view whose rows (of type TRow) hold that
    /// prescription; one-way only.
    /// </summary>
    public abstract class PrescriptionGroupConverter<TRow> : IValueConverter
    {
        private readonly Func<TRow, Prescription> m_prescriptionOf;
        private readonly Func<TRow, object> m_shown;

        protected PrescriptionGroupConverter(Func<TRow, Prescription> prescriptionOf, Func<TRow, object> shown)
        {
            m_prescriptionOf = prescriptionOf;
            m_shown = shown;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var rows = (parameter as SfListView)?.ItemsSource as IEnumerable;
            if (rows == null)
            {
                return null;
            }

            var row = rows.OfType<TRow>().FirstOrDefault(g => Equals(m_prescriptionOf(g).PrescriptionId, value));
            return row == null ? null : m_shown(row);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
