/*
 * Shows the photos of one prescription's album under its title, and a tap opens ViewImagePopup on
 * the chosen photo. The prescription comes from BindingContext at each OnAppearing, so the opener
 * sets it before pushing.
 */
using System;
using DrPrescription.Domain.Models;
using DrPrescription.Presenters;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    /// <summary>
    /// Lists the scanned documents (photos) of the prescription set as BindingContext; a tap
    /// shows one full size. With no prescription the list stays empty.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScannedDocumentsPopupPage : PopupPage, IHealthManagerView
    {
        public HealthManagerPresenter Presenter => new HealthManagerPresenter(this);

        public ScannedDocumentsPopupPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Any other BindingContext, null included, returns early and leaves the title and list
            // as they were.
            var prescription = BindingContext as Prescription;
            if (prescription == null)
                return;

            lblTitle.Text = prescription.Title;
            var album = Presenter.GetAlbumAssociatedToPrescriptionId(prescription.PrescriptionId);
            // If the presenter finds no album, the null-conditional sets ItemsSource to null.
            prescriptionImageslist.ItemsSource = album?.Photos;
        }

        private async void PrescriptionImageslist_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            var viewImage = new ViewImagePopup
            {
                Animation = new ScaleAnimation
                {
                    PositionIn = MoveAnimationOptions.Right,
                    PositionOut = MoveAnimationOptions.Left
                }
            };
            // A tapped item that is not a Photo gives the viewer a null BindingContext.
            viewImage.BindingContext = e.ItemData as Photo;
            await PopupNavigation.Instance.PushAsync(viewImage);
        }

        private async void BtnX_Clicked(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }
    }
}
