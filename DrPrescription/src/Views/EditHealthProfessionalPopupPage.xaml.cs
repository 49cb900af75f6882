/*
 * Edits an existing health professional in a popup. OnAppearing reads the professional from
 * BindingContext, fills the name and registration number fields, and selects the matching
 * speciality in a picker sorted by name. Save checks that both fields are filled, builds a new
 * HealthProfessional with the same id and sends it to the presenter's update. On success it marks
 * the record saved and closes the popup. OnDisappearing then passes the saved item to
 * CallbackMethod and raises CallbackEvent; a close without a save notifies neither.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DrPrescription.Domain.Models;
using DrPrescription.Presenters;
using DrPrescription.Resources;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using SpeedyMVP.Infrastructure.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class EditHealthProfessionalPopupPage : PopupPage, IHealthManagerView, IView<HealthManagerPresenter>, IView {

		/// <summary>
		/// Signature for CallbackMethod, which receives the professional that was just saved.
		/// </summary>
		public delegate void CallbackDelegate (HealthProfessional hpItem);

		private HealthProfessional addedHealthProfessional;
		/// <summary>
		/// Becomes true only after a successful update, so closing with X or Cancel triggers no
		/// callbacks.
		/// </summary>
		private bool HealthProfessionalSaved;
		private HealthProfessional myHealthProItem;
		protected HealthManagerPresenter m_presenter;
		/// <summary>
		/// Stays null until the picker selection changes; Save then keeps the original
		/// SpecialityId.
		/// </summary>
		private HealthProfessionalSpeciality selectedSpeciality;
		private HealthProfessional hprof;

		public CallbackDelegate CallbackMethod { get; set; }

		public event EventHandler<object> CallbackEvent;

		public virtual event EventHandler ViewPrepared;

		public HealthManagerPresenter Presenter
		{
			// Every read builds a new presenter bound to this view, so separate calls never share
			// a presenter instance.
			get { return new HealthManagerPresenter (this); }
		}

		public EditHealthProfessionalPopupPage ()
		{
			InitializeComponent ();
		}

		public void Initialize ()
		{
		}

		public void Startup ()
		{
		}

		protected override void OnDisappearing ()
		{
			// Runs on every way of closing, so the saved flag decides whether listeners hear
			// anything.
			if (CallbackMethod != null && HealthProfessionalSaved)
				CallbackMethod.Invoke (myHealthProItem);
			if (CallbackEvent != null && HealthProfessionalSaved)
				CallbackEvent.Invoke (this, EventArgs.Empty);
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			professionalSpecialityTypePicker.ItemsSource = Presenter.GetHealthProfessionalSpecialities (Settings.LanguageId)
				.OrderBy (p => p.Speciality)
				.ToList ();
			// BindingContext must already hold a HealthProfessional before the popup appears, or
			// this cast throws.
			hprof = (HealthProfessional)BindingContext;
			eName.Text = hprof.Name;
			var hps = Presenter.GetHealthProfessionalSpecialities (Settings.LanguageId)
				.Where (p => p.HealthProfessionalSpecialityId == hprof.SpecialityId)
				.FirstOrDefault ();
			// If the stored speciality is not in the list for the current language, this returns
			// before the registration number field is filled.
			if (hps == null)
				return;
			// Looks the speciality up again by id inside the picker's own list, so SelectedItem is
			// an instance that ItemsSource actually contains.
			var selected = professionalSpecialityTypePicker.ItemsSource
				.OfType<HealthProfessionalSpeciality> ()
				.First (g => g.HealthProfessionalSpecialityId == hps.HealthProfessionalSpecialityId);
			professionalSpecialityTypePicker.SelectedItem = selected;
			eRegistrationNo.Text = hprof.RegistrationNo;
		}

		private async void BtnX_Clicked (object sender, EventArgs e)
		{
			// PopAsync is only called when at least one popup is on the stack.
			if (PopupNavigation.Instance.PopupStack.Count > 0)
				await PopupNavigation.Instance.PopAsync (true);
		}

		private void ProfessionalSpecialityTypePicker_SelectedIndexChanged (object sender, EventArgs e)
		{
			var picker = sender as Picker;
			selectedSpeciality = (HealthProfessionalSpeciality)picker.SelectedItem;
		}

		/// <summary>
		/// This two-argument overload shows a MsgAlertPopup that scales in from the right and out
		/// to the left, instead of a system alert.
		/// </summary>
		private async Task DisplayAlert (string title, string msg)
		{
			var alertPopup = new MsgAlertPopup ();
			var animation = new ScaleAnimation {
				PositionIn = MoveAnimationOptions.Right,
				PositionOut = MoveAnimationOptions.Left
			};
			alertPopup.Animation = animation;
			alertPopup.title = title;
			alertPopup.msg1 = msg;
			await PopupNavigation.Instance.PushAsync (alertPopup, true);
		}

		private async void BtnSave_Clicked (object sender, EventArgs e)
		{
			// Disabled while awaiting to block repeated taps, and re-enabled on every return path.
			btnSave.IsEnabled = false;
			// A name of only spaces, such as "  ", is rejected because IsNullOrWhiteSpace also
			// covers it.
			if (string.IsNullOrEmpty (eName.Text) || string.IsNullOrWhiteSpace (eName.Text)) {
				await DisplayAlert (AppResource.MsgWarning, AppResource.MsgNameMustHaveValue);
				btnSave.IsEnabled = true;
				return;
			}
			if (string.IsNullOrEmpty (eRegistrationNo.Text) || string.IsNullOrWhiteSpace (eRegistrationNo.Text)) {
				await DisplayAlert (AppResource.MsgWarning, AppResource.MsgRegistrationNoMustHaveValue);
				btnSave.IsEnabled = true;
				return;
			}
			// A fresh object is sent, so the bound item's fields are not changed here.
			var healthProfessional = new HealthProfessional ();
			healthProfessional.HealthProfessionalId = hprof.HealthProfessionalId;
			// For example, "dr smith" is stored as "DR SMITH".
			healthProfessional.Name = eName.Text.ToUpper ();
			healthProfessional.SpecialityId = selectedSpeciality != null ? selectedSpeciality.HealthProfessionalSpecialityId : hprof.SpecialityId;
			healthProfessional.RegistrationNo = eRegistrationNo.Text;
			// Only a positive result counts as success; zero or less leaves the popup open and
			// shows no message.
			if (Presenter.UpdateHealthProfessional (healthProfessional) > 0) {
				addedHealthProfessional = healthProfessional;
				HealthProfessionalSaved = true;
				myHealthProItem = healthProfessional;
				if (PopupNavigation.Instance.PopupStack.Count > 0)
					await PopupNavigation.Instance.PopAsync (true);
			}
			btnSave.IsEnabled = true;
		}

		private async void BtnCancel_Clicked (object sender, EventArgs e)
		{
			if (PopupNavigation.Instance.PopupStack.Count > 0)
				await PopupNavigation.Instance.PopAsync (true);
		}

		[Obsolete]
		private async void BtnAddHealthProfessional_Clicked (object sender, EventArgs e)
		{
			btnAddHealthProfessional.IsEnabled = false;
			var specialityPopup = new AddHealthProfSpecialityPopupPage ();
			var animation = new ScaleAnimation {
				PositionIn = MoveAnimationOptions.Right,
				PositionOut = MoveAnimationOptions.Left
			};
			specialityPopup.Animation = animation;
			// When the speciality popup raises its event, the picker list is reloaded.
			specialityPopup.CallbackEvent += (senderc, ec) => {
				CallbackRefreshProfHealthCalled ();
			};
			await PopupNavigation.Instance.PushAsync (specialityPopup, true);
			btnAddHealthProfessional.IsEnabled = true;
		}

		private void CallbackRefreshProfHealthCalled ()
		{
			professionalSpecialityTypePicker.ItemsSource = Presenter.GetHealthProfessionalSpecialities (Settings.LanguageId)
				.OrderBy (p => p.Speciality)
				.ToList ();
			// Selects the first speciality in alphabetical order, which need not be the one just
			// added.
			professionalSpecialityTypePicker.SelectedIndex = 0;
		}

		private async void btnDeleteHP_Clicked (object sender, EventArgs e)
		{
			hprof = (HealthProfessional)BindingContext;
			// With three arguments this call goes to the inherited Page.DisplayAlert with an "Ok"
			// button, not the private overload; nothing is deleted.
			await DisplayAlert (AppResource.MsgWarning, AppResource.MsgHPcannotDeleted, "Ok");
		}
	}
}
