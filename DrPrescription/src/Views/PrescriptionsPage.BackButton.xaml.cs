/*
 * Handles a back action on the prescriptions tabbed page: runs the base back-button handling, then
 * removes this page from navigation.
 */
using DrPrescription.Presenters;
using System;
using DrPrescription.Domain.Models;
using Xamarin.Forms;

namespace DrPrescription.Views
{
    public partial class PrescriptionsPage : TabbedPage, IHealthManagerView
    {
        async void OnBackButtonPressedAction()
        {
            base.OnBackButtonPressed();
            // The base call's return value is ignored, so the page is always popped.
            await Navigation.PopAsync();
        }
    }
}
