using DrPrescription.Presenters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    public partial class ReferencesPrescriptionPage : ContentPage, IHealthManagerView
    {
    }
}
