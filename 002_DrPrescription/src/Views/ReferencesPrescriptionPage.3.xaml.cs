using DrPrescription.Presenters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReferencesPrescriptionPage : ContentPage, IHealthManagerView
    {
    }
}
