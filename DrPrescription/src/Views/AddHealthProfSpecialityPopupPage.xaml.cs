/*
 * Shows a popup form that adds a health professional speciality. The save handler checks the typed
 * name, stores it upper-cased through a HealthManagerPresenter, then stores one translation row
 * for each language id from 1 to 5, all with the same text. A successful save sets a flag that
 * OnDisappearing reads, so CallbackEvent is raised only when the popup closes after a speciality
 * was stored. Close, cancel and a successful save all leave through the Rg popup navigation stack,
 * and validation warnings appear as another pushed popup.
 */
using System;
using System.Threading.Tasks;
using SignaturePad.Forms;
using Rg.Plugins.Popup.Services;
using DrPrescription.Presenters;
using SpeedyMVP.Infrastructure.Views;
using DrPrescription.Domain.Models;
using Plugin.Settings;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Animations;
using System.Collections.Generic;


namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddHealthProfSpecialityPopupPage : Rg.Plugins.Popup.Pages.PopupPage, IHealthManagerView
    {
        
        private HealthProfessionalSpeciality addedHealthProfessional;
        /// <summary>
        /// Set only after the translations are inserted and the success alert is dismissed; it
        /// stays false on cancel, on close or when the insert returns a non-positive id.
        /// </summary>
        private bool HealthProfessionalSaved = false; // attribut pour detection de faite si Nouvelle spécialité Saved
        protected HealthManagerPresenter m_presenter;
        private HealthProfessionalSpeciality selectedSpeciality;


        /// <summary>
        /// Raised from OnDisappearing with EventArgs.Empty as its payload, so subscribers get no
        /// data about the new speciality.
        /// </summary>
        public event EventHandler<object> CallbackEvent;

        protected override void OnDisappearing()
        {
            if (CallbackEvent != null && HealthProfessionalSaved)
            {
                CallbackEvent(this, EventArgs.Empty);
            }
        }

        public HealthManagerPresenter Presenter
        {
            // Every access builds a new presenter bound to this view, so the insert and the
            // translation calls in BtnSave_Clicked go through two separate presenter instances.
            get { return new HealthManagerPresenter(this); }
        }


        public void Initialize()
        {
        }

        public void Startup()
        {
        }

        public event EventHandler ViewPrepared;

 


        public AddHealthProfSpecialityPopupPage()
        {
            InitializeComponent();
        }

        async void BtnX_Clicked(System.Object sender, System.EventArgs e)
        {
            
         
            // Fermeture de la page d'ajout de spécialité
            if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
            {
                
                // PopAsync removes the topmost popup, and the count check skips the pop when no
                // popup is open.
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
            }
        }




        async void BtnSave_Clicked(System.Object sender, System.EventArgs e)
        {
           

            // Rejects null, empty and whitespace-only names. The warning uses the two-argument
            // DisplayAlert below, which returns once its popup is pushed, not when the user
            // dismisses it.
            if (string.IsNullOrEmpty(eName.Text) || string.IsNullOrWhiteSpace(eName.Text))
            {
                await this.DisplayAlert(DrPrescription.Resources.AppResource.MsgWarning, DrPrescription.Resources.AppResource.MsgSpecialityMustHaveValue);
                // Leaves the save button enabled so the user can correct the name and try again.
                btnSave.IsEnabled = true;
                return;
            }


            HealthProfessionalSpeciality pHealthProfessionalSpeciality = new HealthProfessionalSpeciality();
            // Stored upper-cased, so "cardiologie" becomes "CARDIOLOGIE", and the same upper-cased
            // text is reused for every translation row.
            pHealthProfessionalSpeciality.Speciality = this.eName.Text.ToUpper();
            
            
            // The presenter returns the new row id, and only a positive id goes on; otherwise the
            // method ends with no message and the page still open.
            var HealthProfessionalId = Presenter.InsertHealthProfessionalSpeciality(pHealthProfessionalSpeciality);

            if (HealthProfessionalId > 0)
            {
                // Insert Translation
                List<HealthProfessionalSpecialityTranslation> listPlacesTranslations = new List<HealthProfessionalSpecialityTranslation>();
                // One row for each language id from 1 to 5, each pointing at the new id and
                // holding the same upper-cased name.
                HealthProfessionalSpecialityTranslation ptHealthProfessional = new HealthProfessionalSpecialityTranslation { Speciality = this.eName.Text.ToUpper(), HealthProfessionalSpecialityId = HealthProfessionalId, LanguageId = 1 };
                HealthProfessionalSpecialityTranslation ptHealthProfessional2 = new HealthProfessionalSpecialityTranslation { Speciality = this.eName.Text.ToUpper(), HealthProfessionalSpecialityId = HealthProfessionalId, LanguageId = 2 };
                HealthProfessionalSpecialityTranslation ptHealthProfessional3 = new HealthProfessionalSpecialityTranslation { Speciality = this.eName.Text.ToUpper(), HealthProfessionalSpecialityId = HealthProfessionalId, LanguageId = 3 };
                HealthProfessionalSpecialityTranslation ptHealthProfessional4 = new HealthProfessionalSpecialityTranslation { Speciality = this.eName.Text.ToUpper(), HealthProfessionalSpecialityId = HealthProfessionalId, LanguageId = 4 };
                HealthProfessionalSpecialityTranslation ptHealthProfessional5 = new HealthProfessionalSpecialityTranslation { Speciality = this.eName.Text.ToUpper(), HealthProfessionalSpecialityId = HealthProfessionalId, LanguageId = 5 };
                listPlacesTranslations.Add(ptHealthProfessional);
                listPlacesTranslations.Add(ptHealthProfessional2);
                listPlacesTranslations.Add(ptHealthProfessional3);
                listPlacesTranslations.Add(ptHealthProfessional4);
                listPlacesTranslations.Add(ptHealthProfessional5);

                //// Insert Translations

                Presenter.InsertHealthProfessionalSpecialitysTranslationViaUOW(listPlacesTranslations);
                // This three-argument call is the built-in page alert and is awaited until
                // dismissed, so the flag and the pop happen only after it closes.
                await this.DisplayAlert(DrPrescription.Resources.AppResource.MsgSuccess, DrPrescription.Resources.AppResource.MsgSavedSuccessfully, "Ok");
                HealthProfessionalSaved = true;

                if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    // Closing the popup fires OnDisappearing, which now sees the flag set and
                    // raises CallbackEvent.
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                }


            }
            
        }



        async void BtnCancel_Clicked(System.Object sender, System.EventArgs e)
        {
            //Fermeture de la page d'ajout de spécialité sans enregistrement
            if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
            }
        }

       
        /// <summary>
        /// Shows the title and message in a MsgAlertPopup that slides in from the right and out to
        /// the left; the task completes after the push, not when the user closes it.
        /// </summary>
        async Task DisplayAlert(string title, string msg)
        {
            var messagePopup = new MsgAlertPopup();
            messagePopup.Animation = new ScaleAnimation
            {
                PositionIn = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Right,
                PositionOut = Rg.Plugins.Popup.Enums.MoveAnimationOptions.Left
            };

            messagePopup.title = title;
            messagePopup.msg1 = msg;

            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(messagePopup);


        }
    }


}
