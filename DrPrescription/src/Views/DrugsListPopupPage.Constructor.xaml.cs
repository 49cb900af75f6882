/*
 * Builds the drug list popup page by loading its compiled XAML layout, then gives the medicines
 * list and the message grid each a new view model.
 */
using DrPrescription.Domain.Models;
using DrPrescription.Presenters;
using DrPrescription.ViewModelClasses;
using Rg.Plugins.Popup.Extensions;
using SpeedyMVP.Infrastructure.Views;
using Syncfusion.ListView.XForms;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DrugsListPopupPage : Rg.Plugins.Popup.Pages.PopupPage, IHealthManagerView, IView<HealthManagerPresenter>, IView
	{
		public DrugsListPopupPage()
		{
			// Must run first, since it creates lvMedicines and gridMsg, which the next lines use.
			InitializeComponent();
            this.lvMedicines.BindingContext = new DrugListPopupViewModel();
            // This is a separate instance from the one bound to the list.
            this.gridMsg.BindingContext = new DrugListPopupViewModel();
        }
	}
}
