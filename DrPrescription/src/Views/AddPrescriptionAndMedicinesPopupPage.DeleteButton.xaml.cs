using System;
using DrPrescription.Domain.Models;
using DrPrescription.Presenters;
using Rg.Plugins.Popup.Services;
using SignaturePad.Forms;
using Syncfusion.XForms.ComboBox;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace DrPrescription.Views
{
    public partial class AddPrescriptionAndMedicinesPopupPage : Rg.Plugins.Popup.Pages.PopupPage, IHealthManagerView
    {
        /// <summary>
        /// The delete button of a drug row does what the row's "Delete" choice does.
        /// </summary>
        void BtnDelete_Clicked(object sender, EventArgs e)
        {
            // Anything other than a Button bound to a Medicine is ignored.
            var dataItem = (sender as Button)?.BindingContext as Medicine;
            if (dataItem == null)
            {
                return;
            }
            // Deleted through the presenter first, then taken off the shown list. The label
            // recounts after removal, so 3 drugs becomes "YOU ADDED 2 DRUGS".
            Presenter.DeleteMedicine(dataItem);
            Medicines.Remove(dataItem);
            lblAddedDrugs.Text = "YOU ADDED " + Medicines.Count.ToString() + " DRUGS";
        }
    }
}
