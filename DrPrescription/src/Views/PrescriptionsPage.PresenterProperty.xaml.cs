/*
 * Gives the tabbed prescriptions page a settable presenter reference, as part of its
 * view-interface implementation.
 */
using DrPrescription.Presenters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrescriptionsPage : TabbedPage, IHealthManagerView
    {
        /// <summary>
        /// Null until something assigns it.
        /// </summary>
        public HealthManagerPresenter Presenter { get; set; }
    }
}
