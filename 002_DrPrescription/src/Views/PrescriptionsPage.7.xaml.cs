using DrPrescription.Models;
using DrPrescription.Presenters;
using Infrastructure.Files;
using Newtonsoft.Json;
using SpeedyMVP.Infrastructure.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrescriptionsPage : TabbedPage, IHealthManagerView
    {
    }
}
