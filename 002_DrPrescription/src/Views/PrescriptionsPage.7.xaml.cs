using DrPrescription.Models;
using DrPrescription.Presenters;
using Newtonsoft.Json;
using SpeedyMVP.Infrastructure.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    public partial class PrescriptionsPage : TabbedPage, IHealthManagerView
    {
    }
}
