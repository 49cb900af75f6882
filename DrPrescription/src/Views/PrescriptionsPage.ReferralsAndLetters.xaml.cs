/*
 * Covers the referral and medical-letter tabs of the prescriptions page: PDF drawing helpers, the
 * edit buttons on grouped list rows, and rebuilding the letter list. Each edit handler takes the
 * prescription from the row's first group item and asks, through an action sheet, whether to renew
 * or delete it or to export it. Renewing or deleting opens a popup whose callback refreshes the
 * matching list, while exporting generates a PDF. Letter population asks the presenter for the
 * patient's prescriptions, keeps those of the current clinic and stores the groups in
 * _allLetterGroups, which PopulateLetterListview then binds newest first.
 */
#region

using Plugin.Settings;
using DrPrescription.Datas;
using Rg.Plugins.Popup.Animations;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SpeedyMVP.Infrastructure.Views;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Services;
using Syncfusion.Pdf;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using DrPrescription.Presenters;
using DrPrescription.Domain.Models;
using DrPrescription.Helpers;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rectangle = Syncfusion.Drawing.RectangleF;

#endregion

namespace DrPrescription.Views
{
	public partial class PrescriptionsPage : TabbedPage, IHealthManagerView
	{
		/// <summary>
		/// Draws a violet ZapfDingbats marker at x=35 and the text in 12pt Courier 25 points to its
		/// right, both at yPosition, on the page field. It returns the text's layout result so a
		/// caller can start the next line below its bounds.
		/// </summary>
		private PdfLayoutResult BodyContent(string text, float yPosition)
		{
			float pageWidth = 35;
			PdfTextElement element = new PdfTextElement("3");
			element.Font = new PdfStandardFont(PdfFontFamily.ZapfDingbats, 16);
			element.Brush = new PdfSolidBrush(violet);
			element.StringFormat = new PdfStringFormat();
			element.StringFormat.WordWrap = PdfWordWrapType.Word;
			element.StringFormat.LineLimit = true;
			// The marker's layout result is discarded, so only the text's height decides where the
			// caller continues.
			element.Draw(page, new Rectangle(pageWidth, yPosition, 320, 100));
			PdfTextElement fChar = new PdfTextElement(text);
			fChar.Font = new PdfStandardFont(PdfFontFamily.Courier, 12);
			fChar.Brush = new PdfSolidBrush(black);
			fChar.StringFormat = new PdfStringFormat();
			fChar.StringFormat.WordWrap = PdfWordWrapType.Word;
			fChar.StringFormat.LineLimit = true;
			return fChar.Draw(page, new Rectangle(pageWidth + 25, yPosition, 450, 400));
		}
		/// <summary>
		/// Same two-part drawing as BodyContent but shifted to x=220 with smaller fonts: a 10pt
		/// marker, then 11pt text at x=240 in a 320 by 100 box.
		/// </summary>
		private PdfLayoutResult HeaderPoints(string text, float yPosition)
		{
			float pageWidth = 220;
			PdfTextElement element = new PdfTextElement("l");
			element.Font = new PdfStandardFont(PdfFontFamily.ZapfDingbats, 10);
			element.Brush = new PdfSolidBrush(violet);
			element.StringFormat = new PdfStringFormat();
			element.StringFormat.WordWrap = PdfWordWrapType.Word;
			element.StringFormat.LineLimit = true;
			element.Draw(page, new Rectangle(pageWidth, yPosition, 300, 100));
			PdfTextElement fChar = new PdfTextElement(text);
			fChar.Font = new PdfStandardFont(PdfFontFamily.Courier, 11);
			fChar.Brush = new PdfSolidBrush(black);
			fChar.StringFormat = new PdfStringFormat();
			fChar.StringFormat.WordWrap = PdfWordWrapType.Word;
			fChar.StringFormat.LineLimit = true;
			return fChar.Draw(page, new Rectangle(pageWidth + 20, yPosition, 320, 100));
		}
		#region Event Handler Functions
		private void Pr_PrescriptionClosedCallbackEvent(object sender, object e)
		{
		}
		private async void btnEditPrsRef_Clicked(object sender, EventArgs e)
		{
			// The button's BindingContext is the grouped row, and the first ReferenceGroup in it
			// supplies the prescription acted on.
			GroupResult item = (sender as ImageButton).BindingContext as GroupResult;
			if (item == null)
				return;
			var siteItems = item.Items.ToList<ReferenceGroup>();
			var selectedPrescriptionref = siteItems.FirstOrDefault();
			// The action sheet returns the tapped button's text; Cancel or dismissing it falls
			// through to the default case.
			string action = await DisplayActionSheet("Prescription :" + selectedPrescriptionref.ThePrescription.Title + "?", "Cancel", null, "Renew or Delete", "PDF & Share");
			// Cases compare against the exact button labels above, so the two must be changed
			// together.
			switch (action)
			{
				case "Renew or Delete":
					var page = new EditPrescriptionReferencePopupPage();
					var animation = new ScaleAnimation { PositionIn = MoveAnimationOptions.Right, PositionOut = MoveAnimationOptions.Left };
					page.Animation = animation;
					page.BindingContext = selectedPrescriptionref.ThePrescription;
					// The popup raises CallbackEvent when it is done, which reloads the reference
					// list so renewed or deleted entries show.
					page.CallbackEvent += new EventHandler<object>((senderc, ec) =>
					{
						CallbackRefreshPrescriptionRefCalled();
					});

					await PopupNavigation.Instance.PushAsync(page, true);
					break;
				case "PDF & Share":
					GeneratePDFref(selectedPrescriptionref.ThePrescription);
					break;
				default:

					break;
			}
		}
		/// <summary>
		/// With two arguments this shows the app's own animated popup instead of the page's
		/// built-in alert.
		/// </summary>
		private async Task DisplayAlert(string title, string msg)
		{
			MsgAlertPopup Msgp = new MsgAlertPopup();
			var animation = new ScaleAnimation { PositionIn = MoveAnimationOptions.Right, PositionOut = MoveAnimationOptions.Left };
			Msgp.Animation = animation;
			Msgp.title = title; Msgp.msg1 = msg;
			await PopupNavigation.Instance.PushAsync(Msgp, true);
		}
		private void listViewLetter_Loaded(object sender, ListViewLoadedEventArgs e)
		{
			// Starts with every group collapsed, so only the prescription headers are visible
			// until the user expands one.
			listViewLetter.CollapseAll();

		}
		private async void btnEditPrsLetter_Clicked(object sender, EventArgs e)
		{
			GroupResult item = (sender as ImageButton).BindingContext as GroupResult;
			if (item == null)
				return;

			var siteItems = item.Items.ToList<MedLetterGroup>();
			var selectedPrescriptionletter = siteItems.FirstOrDefault();
			string action = await DisplayActionSheet("Prescription :" + selectedPrescriptionletter.ThePrescription.Title + "?", "Cancel", null, "Renew or Delete", "PDF & Share");
			switch (action)
			{
				case "Renew or Delete":
					var page = new EditPrescriptionLetterPopupPage();
					var animation = new ScaleAnimation { PositionIn = MoveAnimationOptions.Right, PositionOut = MoveAnimationOptions.Left };
					page.Animation = animation;
					page.BindingContext = selectedPrescriptionletter.ThePrescription;
					page.CallbackEvent += new EventHandler<object>((senderc, ec) =>
					{
						CallbackRefreshPrescriptionLetterCalled();
					});

					await PopupNavigation.Instance.PushAsync(page, true);
					break;
				case "PDF & Share":
					// Letters are exported through the same GeneratePDFref call used for
					// references.
					GeneratePDFref(selectedPrescriptionletter.ThePrescription); break;
				default:

					break;
			}
		}
		private void CallbackRefreshPrescriptionLetterCalled()
		{
			PopulateLetterListview();
		}
		#endregion
		#region Services and DataBinding Function
		void PopulateLetterListview()
		{
			// Must run first, since it refills _allLetterGroups, which is bound below.
			PopulatePrescriptionLetterList(Settings.PatientId);

			if (_allLetterGroups != null)
				listViewLetter.ItemsSource = _allLetterGroups.OrderByDescending(a => a.ThePrescription.AssignmentDate);
			else
				listViewLetter.ItemsSource = null;
		}
		void PopulatePrescriptionLetterList(int patientid)
		{
			var localclinic = ClinicSingleton.Instance.CurrentClinic;
			// With no current clinic the list is cleared rather than showing letters from every
			// clinic.
			if (localclinic == null)
			{
				_allLetterGroups = null;
				return;
			}
			int selectedclinicid = localclinic.ClinicId;
			var allprescripitonletters = new ObservableCollection<MedLetterGroup>();
			patientwithprescrLetter = Presenter.GetPrescriptionsForLetterByPatientId(patientid);
			if (patientwithprescrLetter != null)
			{
				var all = patientwithprescrLetter.Prescriptions.Where(n => n.ClinicId == selectedclinicid).ToList();

				// The count reflects only the current clinic's prescriptions; when the presenter
				// returns null this label keeps its previous text.
				lblpresLetterCount.Text = "Total: " + all.Count + " medical letters.";
				foreach (var zz in all)
				{
					string referencesubtitle = string.Empty;
					MedLetterGroup notetogroup = new MedLetterGroup(zz.Title, referencesubtitle, "", false);
					// SubTitle and ThePrescriptionReference are overwritten on every pass, so they
					// end up describing the last reference, while every reference is still added
					// as a child. With no references the subtitle stays empty.
					foreach (var itemp in zz.ThePrescriptionReference)
					{
						
						// This is an exact type match, so a subclass of MedReport gets the
						// Spec.-ref subtitle.
						if (itemp.GetType() == typeof(MedReport))
						{
							notetogroup.SubTitle = "Letr-ref";
						}
						else
						{
							notetogroup.SubTitle = "Spec.-ref";
						}
						notetogroup.ThePrescriptionReference = itemp;
						notetogroup.Add(itemp);
					}
					notetogroup.ThePrescription = zz;
					allprescripitonletters.Add(notetogroup);
				}
				_allLetterGroups = allprescripitonletters;
			}
			else
				_allLetterGroups = null;
		}
		#endregion
	}
}
