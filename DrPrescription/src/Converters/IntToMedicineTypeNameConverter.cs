using System;
using System.Globalization;
using DrPrescription.Domain.Models;
using DrPrescription.Presenters;
using Xamarin.Forms;

namespace DrPrescription.Converters
{
    /// <summary>
    /// Shows a MedicineTypeId as the name of that drug form, read from the database; it is
    /// one-way only.
    /// </summary>
    public class IntToMedicineTypeNameConverter : IValueConverter, IHealthManagerView
    {
        public HealthManagerPresenter Presenter
        {
            get { return new HealthManagerPresenter(this); }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is int))
            {
                return "";
            }

            // An id of 0 or one with no row gives an empty label.
            MedicineType medicineType = Presenter.GetMedicineTypeById((int)value);

            return medicineType == null ? "" : medicineType.Type;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
