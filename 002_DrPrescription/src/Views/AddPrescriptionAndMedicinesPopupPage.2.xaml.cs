using DrPrescription.Common;
using DrPrescription.Domain.Models;
using DrPrescription.Presenters;
using Rg.Plugins.Popup.Services;
using SignaturePad.Forms;
using Syncfusion.ListView.XForms.Control.Helpers;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.Pickers;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddPrescriptionAndMedicinesPopupPage : Rg.Plugins.Popup.Pages.PopupPage, IHealthManagerView
    {
    }
}
