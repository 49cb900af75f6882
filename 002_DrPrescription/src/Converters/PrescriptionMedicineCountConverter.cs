using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using DrPrescription.Datas;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace DrPrescription.Converters
{
    /// <summary>
    /// Shows how many drugs a prescription holds in its group header. The bound value is the
    /// group's key (the PrescriptionId) and the parameter is the list view whose rows hold that
    /// prescription; one-way only.
    /// </summary>
    public class PrescriptionMedicineCountConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var rows = (parameter as SfListView)?.ItemsSource as IEnumerable;
            if (rows == null)
            {
                return null;
            }

            var row = rows.OfType<MedicineGroup>().FirstOrDefault(g => Equals(g.ThePrescription.PrescriptionId, value));
            return row == null ? null : (object)row.MedicineCount;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
