/*
 * Popup page that collects a health professional's name, speciality and registration number,
 * checks them, and inserts the record through a HealthManagerPresenter. The speciality picker is
 * filled from the presenter, sorted by speciality name, when the page is built. It is filled again
 * whenever the nested speciality popup raises its CallbackEvent. After a successful insert the new
 * item is stored and the page pops itself; OnDisappearing then notifies both callbacks with it.
 * Closing through the X or Cancel buttons leaves HealthProfessionalSaved false, so no callback
 * fires.
 */
using DrPrescription.Domain.Models;
using DrPrescription.Presenters;
using DrPrescription.Resources;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Services;
using SpeedyMVP.Infrastructure.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddHealthProfessionalPopupPage : Rg.Plugins.Popup.Pages.PopupPage, Presenters.IHealthManagerView
    {
        public event EventHandler<object> CallbackEvent;
        /// <summary>
        /// Receives the inserted HealthProfessional, with its new id set, when the page closes
        /// after a save.
        /// </summary>
        public CallbackDelegate CallbackMethod { get; set; }
        HealthProfessional addedHealthProfessional;
        /// <summary>
        /// Set only after a successful insert; gates both notifications in OnDisappearing.
        /// </summary>
        bool HealthProfessionalSaved = false;
        HealthProfessional myHealthProItem;
        protected HealthManagerPresenter m_presenter;
        /// <summary>
        /// Runs on every removal of the popup, whichever button closed it. The event gets
        /// EventArgs.Empty as its argument and the delegate gets myHealthProItem.
        /// </summary>
        protected override void OnDisappearing()
        {
            if (this.CallbackEvent != null && HealthProfessionalSaved==true)
            {
                this.CallbackEvent(this, EventArgs.Empty);
            }
            if (this.CallbackMethod != null && HealthProfessionalSaved==true)
            {
                CallbackMethod(myHealthProItem) ;
            }
        }
        #region IHealthManagerView Implementation

        public virtual event EventHandler ViewPrepared;

        public HealthManagerPresenter Presenter
        {
            // Builds a new presenter bound to this view on every access, so the constructor, save
            // and refresh each work with their own instance.
            get { return new HealthManagerPresenter(this); }
        }

        public void Initialize()
        {
        }

        public void Startup()
        {
        }
        #endregion
        HealthProfessionalSpeciality selectedSpeciality;
        Point[] points;
        public AddHealthProfessionalPopupPage()
        {
            InitializeComponent();

            // Specialities for the current Settings.LanguageId, ordered alphabetically by
            // Speciality before binding.
            List<HealthProfessionalSpeciality> profspecialities = Presenter.GetHealthProfessionalSpecialities(Settings.LanguageId).OrderBy(p => p.Speciality).ToList();
            professionalSpecialityTypePicker.ItemsSource = profspecialities;
        }

        async void BtnX_Clicked(object sender, EventArgs e)
        {
            // Pops only when a popup is on the stack.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync(true);
        }

        private void ProfessionalSpecialityTypePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            Picker p = sender as Picker;
            // SelectedItem is null while nothing is selected; the null check in BtnSave_Clicked
            // then blocks the save.
            selectedSpeciality = (HealthProfessionalSpeciality)p.SelectedItem;
        }

        async void BtnSave_Clicked(object sender, EventArgs e)
        {
            // Blocks repeat taps while alerts and the insert are awaited; every exit path below
            // turns the button back on.
            btnSave.IsEnabled = false;
            // IsNullOrWhiteSpace also covers null and empty, so a name of only spaces is rejected.
            if ((string.IsNullOrEmpty(eName.Text) || string.IsNullOrWhiteSpace(eName.Text)))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgNameMustHaveValue);
                btnSave.IsEnabled = true;
                return;
            }
            if (selectedSpeciality == null)
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgPleaseSelectSpeciality);
                btnSave.IsEnabled = true;
                return;
            }
            if ((string.IsNullOrEmpty(eRegistrationNo.Text) || string.IsNullOrWhiteSpace(eRegistrationNo.Text)))
            {
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgRegistrationNoMustHaveValue);
                btnSave.IsEnabled = true;
                return;
            }

            HealthProfessional newhp = new HealthProfessional();
            // The name is stored upper-cased, for example "ann lee" becomes "ANN LEE"; the
            // registration number is stored as typed.
            newhp.Name = eName.Text.ToUpper();
            newhp.SpecialityId = selectedSpeciality.HealthProfessionalSpecialityId;
            newhp.RegistrationNo = eRegistrationNo.Text;
            int result = Presenter.InsertHealthProfessional(newhp);
            // A positive result is taken as the new record's id. Zero or less keeps the popup open
            // with no message, and Save is re-enabled.
            if (result > 0)
            {
                newhp.HealthProfessionalId = result;
                addedHealthProfessional = newhp;
                HealthProfessionalSaved = true;
                myHealthProItem = newhp;
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                    await PopupNavigation.Instance.PopAsync(true);
            }
            // Also runs after the popup has been popped on success.
            btnSave.IsEnabled = true;
        }

        async void BtnCancel_Clicked(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync(true);
        }

        [Obsolete]
        async void BtnAddHealthProfessional_Clicked(object sender, EventArgs e)
        {
            btnAddHealthProfessional.IsEnabled = false;
            AddHealthProfSpecialityPopupPage page = new AddHealthProfSpecialityPopupPage();
            ScaleAnimation scaleAnimation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Right,
                PositionOut = MoveAnimationOptions.Left
            };
            page.Animation = scaleAnimation;
            // Reloads the speciality list when the nested popup signals, so a newly added
            // speciality can be picked.
            page.CallbackEvent += (senderc, ec) =>
            {
                CallbackRefreshProfHealthCalled();
            };
            await PopupNavigation.Instance.PushAsync(page, true);
            btnAddHealthProfessional.IsEnabled = true;
        }

        public delegate void CallbackDelegate(HealthProfessional hpItem);

        private void CallbackRefreshProfHealthCalled()
        {
            List<HealthProfessionalSpeciality> profspecialities = Presenter.GetHealthProfessionalSpecialities(Settings.LanguageId).OrderBy(p => p.Speciality).ToList();
            professionalSpecialityTypePicker.ItemsSource = profspecialities;
            // Selects the first speciality in alphabetical order, which need not be the one just
            // added.
            professionalSpecialityTypePicker.SelectedIndex = 0;
        }

        #region Private Methods
        private void SignatureChanged(object sender, EventArgs e)
        {
        }

        private void UpdateControls()
        {
        }

        private void SaveVectorClicked(object sender, EventArgs e)
        {
        }

        private void LoadVectorClicked(object sender, EventArgs e)
        {
        }

        private async void SaveImageClicked(object sender, EventArgs e)
        {
        }

        #endregion
        /// <summary>
        /// Two-argument helper that shows a MsgAlertPopup with the given title and message, using
        /// the same scale animation as the speciality popup.
        /// </summary>
        private async Task DisplayAlert(string title, string msg)
        {
            MsgAlertPopup page = new MsgAlertPopup();
            ScaleAnimation scaleAnimation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Right,
                PositionOut = MoveAnimationOptions.Left
            };
            page.Animation = scaleAnimation;
            page.title = title;
            page.msg1 = msg;
            await PopupNavigation.Instance.PushAsync(page, true);
        }
    }
}
