/*
 * Renders a prescription to a single-page PDF with the Syncfusion library and hands the bytes to a
 * platform save service. There are two entry points: one lists every medicine and one prints the
 * first referral instruction. Both share one layout: a tinted header band with clinic details on
 * the left and patient details at x 430, the assignment date and title below it, a body laid out
 * by BodyContent, and a footer placed by offsets from the page bottom. Both methods reassign the
 * doc and page fields, so each call replaces the previous document. Clinic, patient and
 * professional are read from their singletons at call time, and the stream is handed on only after
 * the document is saved and closed.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Drawing;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using DrPrescription.Helpers;
using SpeedyMVP.Infrastructure.Views;
using DrPrescription.Presenters;
using DrPrescription.Resources;
using DrPrescription.Domain.Models;

using Rectangle = Xamarin.Forms.Rectangle;



using Xamarin.Essentials;

using PCLAppConfig;

namespace DrPrescription.Views
{
    public partial class PrescriptionsPage : TabbedPage, IHealthManagerView
    {
        #region Generate PDF

        /// <summary>
        /// Builds a one-page medicine prescription from the current clinic, patient and health
        /// professional and passes it to the platform save service. Any failure (a null
        /// singleton, an unknown medicine type, a bad signature image) produces no file and is
        /// shown to the user in an alert.
        /// </summary>
        async void GeneratePDFmed(Prescription pr)
        {
            // The permission request is awaited before the try block, so it runs before any
            // drawing, and an exception it raises does not reach the alert in the catch below.
            await RequestPermissionAsync();
            try
            {
                // All three singletons are read once here. A null current clinic, patient or
                // professional throws at its first member access and ends in the alert.
                Clinic sclinic = ClinicSingleton.Instance.CurrentClinic;
                Patient spatient = PatientSingleton.Instance.CurrentPatient;
                HealthProfessional HealthProf = HealthProfessionalSingleton.Instance.CurrentHealthProfessional;

                // Create a new PDF document.
                doc = new PdfDocument();
                // With zero margins the client area is the whole page, so every coordinate below
                // is measured from the page corner and ClientSize gives the full page size.
                doc.PageSettings.Margins.All = 0;
                // Add a page to the document.

                doc.Pages.Add();

                // page is a field shared with the referral method, and it and doc are reassigned
                // on every call.
                page = doc.Pages[0];
                // Create PDF graphics for the page

                PdfGraphics graphics = page.Graphics;
                //Set the standard font
                PdfFont fontH1 = new PdfStandardFont(PdfFontFamily.Helvetica, 14);
                // Tinted header band across the full width, 130 points tall. The clinic and
                // patient blocks sit inside it, and the date line at y 130 starts just below it.
                graphics.DrawRectangle(new PdfSolidBrush(aliceblue), new RectangleF(0, 0, doc.Pages[0].Graphics.ClientSize.Width, 130));

                PdfPen penS;

                string strTemp = "";

                // Doctor name and registration number sit at x 160 near the bottom of the band, on
                // rows 15 points apart (95 and 110).
                graphics.DrawString("DR. " + HealthProf.Name, fontH1, new PdfSolidBrush(black),
                     new Syncfusion.Drawing.PointF(160, 95));

                graphics.DrawString("Reg " + HealthProf.RegistrationNo, fontH1, new PdfSolidBrush(black),
                     new Syncfusion.Drawing.PointF(160, 110));

                // Clinic lines are drawn at x clinciLeft - 10, which is 20, on rows 12 points
                // apart. The name goes at y 30 in 16-point type, then address, city, postal code
                // and phone at 50, 62, 74 and 86.
                float clinciLeft = 30.0f;
                float clinicTop = 30.0f;

                Syncfusion.Pdf.Graphics.PdfBrush redbrushs = new PdfSolidBrush(red);

                PdfTextElement textElements = new PdfTextElement(sclinic.Name);

                PdfLayoutResult resultS;

                PdfFont clinicFont = new PdfStandardFont(PdfFontFamily.Helvetica, 16);
                textElements.Font = clinicFont;

                // Each PdfTextElement is drawn into a fixed rectangle: the name gets a 450-wide
                // box and the smaller lines get 250.
                textElements.Draw(doc.Pages[0], new RectangleF(clinciLeft - 10, clinicTop, 450, 20));

                textElements = new PdfTextElement(sclinic.StreetAddress + ", " + sclinic.Apartment);
                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);

                textElements.Draw(doc.Pages[0], new RectangleF(clinciLeft - 10, clinicTop + 20, 250, 20));

                textElements = new PdfTextElement(sclinic.City + ", " + sclinic.State);

                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);


                textElements.Draw(doc.Pages[0], new RectangleF(clinciLeft - 10, clinicTop + 32, 250, 20));

                textElements = new PdfTextElement(sclinic.PostalCode + ", " + sclinic.Country);

                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);

                textElements.Draw(doc.Pages[0], new RectangleF(clinciLeft - 10, clinicTop + 44, 250, 20));

                textElements = new PdfTextElement("Phone: " + sclinic.Phone);
                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);

                textElements.Draw(doc.Pages[0], new RectangleF(clinciLeft - 10, clinicTop + 56, 250, 20));

                #region PatientInfo
                // The patient column at x 430 uses the same rows as the clinic column, plus one
                // extra row at y 98 for the patient phone.
                textElements = new PdfTextElement("Patient");
                clinicFont = new PdfStandardFont(PdfFontFamily.Helvetica, 16);

                textElements.Font = clinicFont;

                textElements.Draw(doc.Pages[0], new RectangleF(430, clinicTop, 450, 20));

                textElements = new PdfTextElement(spatient.FullName);

                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);


                textElements.Draw(doc.Pages[0], new RectangleF(430, clinicTop + 20, 450, 20));

                textElements = new PdfTextElement(spatient.MedicalCard);

                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);

                textElements.Draw(doc.Pages[0], new RectangleF(430, clinicTop + 32, 250, 20));

                // ToString with a format and no provider uses the current culture, so the
                // abbreviated month name follows the device language.
                textElements = new PdfTextElement("DOB: " + spatient.BirthDate.ToString("dd MMM yyyy"));
                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);


                textElements.Draw(doc.Pages[0], new RectangleF(430, clinicTop + 44, 250, 20));

                strTemp = "M";

                // GenderId 1 (the patient forms' F) is shown as F. Every other value, including
                // unset ones, prints M.
                if (spatient.GenderId == 1)
                {
                    strTemp = "F";
                }
                textElements = new PdfTextElement(AppResource.LblGender + strTemp);

                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);


                textElements.Draw(doc.Pages[0], new RectangleF(430, clinicTop + 56, 250, 20));
                textElements = new PdfTextElement(spatient.Phone);

                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);


                textElements.Draw(doc.Pages[0], new RectangleF(430, clinicTop + 68, 250, 20));
                #endregion

                #region DrInfo

                // Date and time of the prescription go at y 130 and the title at y 145, both at x
                // 20 in 14-point type.
                graphics.DrawString(pr.AssignmentDate.ToString("dd MMM yyyy HH:mm"),
                          fontH1,
                          new PdfSolidBrush(black),
                          new Syncfusion.Drawing.PointF(20, 130));

                graphics.DrawString(AppResource.wordFor + pr.Title.ToString(),
                        fontH1,
                        new PdfSolidBrush(black),
                        new Syncfusion.Drawing.PointF(20, 145));
                #endregion

                // An empty zero-size element is drawn only to get a layout result. Its
                // Bounds.Bottom seeds the running vertical position, so the first medicine starts
                // 20 points below it.
                resultS = new PdfTextElement("", fontH1).Draw(doc.Pages[0], new RectangleF(55, 145, 0, 0));

                #region Body
                // yPos stays 0 when there are no medicines, so the drug count line below is then
                // drawn at the top of the page.
                float yPos = 0;
                foreach (Medicine medicine in pr.Medicines)
                {
                    // If this lookup yields null, reading medicineType.Type throws and the whole
                    // document is abandoned through the catch.
                    MedicineType medicineType = Presenter.GetMedicineTypeById(medicine.MedicineTypeId);
                    string genericAllowed = AppResource.MsgNo;
                    if (medicine.IsGenericAllowed)
                    {
                        genericAllowed = AppResource.MsgYes;
                    }
                    // Each medicine becomes one multi-line block, started 20 points below the
                    // bottom of the previous layout result. Dose and unit are joined with no
                    // space, so dose 500, unit mg and 30 dispensed read "Rx: <name> 500mg <type>
                    // #30". Sig, refills, start date and generic-allowed lines follow.
                    resultS = BodyContent("Rx: " + medicine.Name + " " + medicine.Dose.ToString() + medicine.DoseUnit + " " + medicineType.Type + " #" + medicine.Dispense.ToString()
                        + "\nSig: " + medicine.Instruction
                        + "\n" + AppResource.LblRefills + medicine.NbrOfRenewTime.ToString() + AppResource.times
                        + "\n" + AppResource.LblStartdate + medicine.StartDate.ToString("dd MMM yyyy")
                        + Environment.NewLine + AppResource.HintAllowGeneric + genericAllowed, resultS.Bounds.Bottom + 20);
                    // yPos keeps the bottom of the last block plus 20. The footer's drug count and
                    // vertical rule are placed from it.
                    yPos = resultS.Bounds.Bottom + 20;
                }
                #endregion

                #region Footer
                float LeftRightMargin = 20;

                // The printed count is pr.Medicines.Count, the same number of blocks drawn above.
                graphics.DrawString(AppResource.Only + pr.Medicines.Count.ToString() + AppResource.WordDrugs,
                        fontH1,
                        new PdfSolidBrush(black),
                        new Syncfusion.Drawing.PointF(LeftRightMargin, yPos));

                penS = new PdfPen(PdfBrushes.Black, 1);
                // Vertical rule along the left margin, from 20 points below the count line down to
                // 100 points above the page bottom.
                graphics.DrawLine(penS, new PointF(LeftRightMargin, yPos + 20), new PointF(LeftRightMargin, graphics.ClientSize.Height - 100));

                // The warning text is drawn only when none of the five paid flags is set. Any
                // single one of them removes it.
                if (!Settings.HasPaidForFullAddIn && !Settings.HasPaidForSub1Month && !Settings.HasPaidForSub3Months && !Settings.HasPaidForSub6Months && !Settings.HasPaidForSubOneYear)
                {
                    // Placed 140 points above the page bottom in 18-point red, above the signature
                    // area.
                    graphics.DrawString(AppResource.MsgNotOfficialVersion + Environment.NewLine + AppResource.MsgwillRemovedInFullver + Environment.NewLine + AppResource.MsgByPuchasingOrSubs + Environment.NewLine,
                              new PdfStandardFont(PdfFontFamily.Helvetica, 18),
                              redbrushs,
                              new Syncfusion.Drawing.PointF(LeftRightMargin, graphics.ClientSize.Height - 140));
                }

                // Footer items are positioned from the page bottom: signature label at -80,
                // signature line at -60, logo and credit text at -30.
                graphics.DrawString(AppResource.LblSignature, fontH1,
                           new PdfSolidBrush(black),
                           new Syncfusion.Drawing.PointF(LeftRightMargin, graphics.ClientSize.Height - 80));

                Stream SignImageStreamDefault = null;

                // An empty array is skipped as well as null, so no image is read from an empty
                // stream. Bytes that are not a readable image throw and end in the alert.
                if (pr.SignatureBytes != null && pr.SignatureBytes.Count() > 0)
                {
                    SignImageStreamDefault = new MemoryStream(pr.SignatureBytes);
                    // The image is 100 by 40 starting 100 above the bottom, so its lower edge at
                    // height - 60 meets the signature line drawn next.
                    graphics.DrawImage(PdfImage.FromStream(SignImageStreamDefault), 100, graphics.ClientSize.Height - 100, 100, 40);
                }

                // Signature line from x 90 to x 280, 60 points above the page bottom.
                graphics.DrawLine(penS, new PointF(90, graphics.ClientSize.Height - 60), new PointF(280, graphics.ClientSize.Height - 60));
                var assembly = typeof(PrescriptionsPage).GetTypeInfo().Assembly;
                // Embedded resource lookup by full manifest name. It returns null when no such
                // resource exists, and the logo is then left out.
                Stream imagestream = assembly.GetManifestResourceStream("DrPrescription.Images.drprescriptionlogo1.png");

                if (imagestream != null)
                {

                    float x = page.Graphics.ClientSize.Width / 2;
                    // The logo is 150 wide and starts 75 left of the page centre, so it is centred
                    // horizontally.
                    graphics.DrawImage(PdfImage.FromStream(imagestream), x - 75, graphics.ClientSize.Height - 30, 150, 20);
                }

                // Credit text goes at the bottom left, and the web link goes 100 points in from
                // the right edge on the same row.
                graphics.DrawString(AppResource.MsgRxProducedBy, new PdfStandardFont(PdfFontFamily.Helvetica, 8, PdfFontStyle.Italic),
                PdfBrushes.Gray, new Syncfusion.Drawing.PointF(10, graphics.ClientSize.Height - 30));

                PdfTextWebLink link = new PdfTextWebLink();
                link.Url = "http://www.rxvendor.example/drprescription";
                link.Text = "www.rxvendor.example";
                link.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 8, PdfFontStyle.Italic);
                link.Brush = PdfBrushes.Black;
                link.DrawTextWebLink(page, new PointF(graphics.ClientSize.Width - 100, graphics.ClientSize.Height - 30));
                #endregion

                var streamdoc = new MemoryStream();
                // The document is saved to memory first. Close(true) then releases it, while the
                // stream keeps the bytes for the save service.
                doc.Save(streamdoc);
                doc.Close(true);

                // Save the stream as a file in the device and invoke it for viewing
                if (Xamarin.Forms.Device.RuntimePlatform == "UWP")
                {
                    // The name joins the patient last name, the assignment date and time with
                    // underscores, and the ticks since midnight of the current time. Repeated
                    // saves in the same minute therefore get different names.
                    string filename ="prsc-" + PatientSingleton.Instance.CurrentPatient.LastName + pr.AssignmentDate.ToString("dd_MMM_yyyy_HH_mm")
                    + DateTime.Now.TimeOfDay.Ticks.ToString() + ".pdf";
                    // On UWP the service lets the user choose the location. DependencyService.Get
                    // returns null when no implementation is registered, which would throw here
                    // and show the alert.
                    await DependencyService.Get<ISaveWindowsPhone>().SaveWithChooseLocation(filename, "application/pdf", streamdoc);
                }
                else
                {
                    // Path.Combine with a single argument returns that path unchanged, so the file
                    // goes under ConfigurationManager.TheRootPath and the service opens it after
                    // saving.
                    await DependencyService.Get<ISave>().SaveAndOpen(System.IO.Path.Combine(ConfigurationManager.TheRootPath), "prsc-" + PatientSingleton.Instance.CurrentPatient.LastName + pr.AssignmentDate.ToString("dd_MMM_yyyy_HH_mm")
                             + DateTime.Now.TimeOfDay.Ticks.ToString() + ".pdf", streamdoc);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the try block is reduced to its message in an error alert.
                await DisplayAlert(AppResource.MsgError, ex.Message);
            }
        }

        /// <summary>
        /// Builds a one-page referral from the first prescription reference, with the same header
        /// and footer layout as the medicine version. Any failure produces no file and is shown
        /// to the user in an alert.
        /// </summary>
        async void GeneratePDFref(Prescription pr)
        {
            // No permission request comes before this build; everything from document creation to
            // saving runs inside the try.
            try
            {
                // Create a new PDF document.
                doc = new PdfDocument();
                doc.PageSettings.Margins.All = 0;
                // Add a page to the document.

                doc.Pages.Add();

                page = doc.Pages[0];
                // Create PDF graphics for the page
              

                PdfGraphics graphics = page.Graphics;
                //Set the standard font
                PdfFont fontH1 = new PdfStandardFont(PdfFontFamily.Helvetica, 14);
                graphics.DrawRectangle(new PdfSolidBrush(aliceblue), new RectangleF(0, 0, doc.Pages[0].Graphics.ClientSize.Width, 130));

                PdfPen penS;

                string strTemp = "";

               

                // The singletons are read after the document and header band exist. A null one
                // still throws at first use and ends in the alert.
                Clinic sclinic = ClinicSingleton.Instance.CurrentClinic;
                Patient spatient = PatientSingleton.Instance.CurrentPatient;
                HealthProfessional HealthProf = HealthProfessionalSingleton.Instance.CurrentHealthProfessional;

                graphics.DrawString("DR. " + HealthProf.Name, fontH1, new PdfSolidBrush(black),
                     new Syncfusion.Drawing.PointF(160, 95));

                graphics.DrawString("Reg " + HealthProf.RegistrationNo, fontH1, new PdfSolidBrush(black),
                     new Syncfusion.Drawing.PointF(160, 110));

                float clinciLeft = 30.0f;
                float clinicTop = 30.0f;

                Syncfusion.Pdf.Graphics.PdfBrush redbrushs = new PdfSolidBrush(red);

                PdfTextElement textElements = new PdfTextElement(sclinic.Name);

                PdfLayoutResult resultS;

                PdfFont clinicFont = new PdfStandardFont(PdfFontFamily.Helvetica, 16);
                textElements.Font = clinicFont;

                textElements.Draw(doc.Pages[0], new RectangleF(clinciLeft - 10, clinicTop, 450, 20));

                textElements = new PdfTextElement(sclinic.StreetAddress + ", " + sclinic.Apartment);
                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);

                textElements.Draw(doc.Pages[0], new RectangleF(clinciLeft - 10, clinicTop + 20, 250, 20));

                textElements = new PdfTextElement(sclinic.City + ", " + sclinic.State);

                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);


                textElements.Draw(doc.Pages[0], new RectangleF(clinciLeft - 10, clinicTop + 32, 250, 20));

                textElements = new PdfTextElement(sclinic.PostalCode + ", " + sclinic.Country);
                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);

                textElements.Draw(doc.Pages[0], new RectangleF(clinciLeft - 10, clinicTop + 44, 250, 20));

                // The clinic phone is printed here without a label, on the same row as in the
                // medicine version.
                textElements = new PdfTextElement(sclinic.Phone);
                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);

                textElements.Draw(doc.Pages[0], new RectangleF(clinciLeft - 10, clinicTop + 56, 250, 20));

                #region PatientInfo
                // The heading text comes from AppResource.WordPatient; the rows below match the
                // medicine version.
                textElements = new PdfTextElement(AppResource.WordPatient);
                clinicFont = new PdfStandardFont(PdfFontFamily.Helvetica, 16);
                textElements.Font = clinicFont;

                textElements.Draw(doc.Pages[0], new RectangleF(430, clinicTop, 450, 20));

                textElements = new PdfTextElement(spatient.FullName);

                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);


                textElements.Draw(doc.Pages[0], new RectangleF(430, clinicTop + 20, 450, 20));

                textElements = new PdfTextElement(spatient.MedicalCard);

                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);

                textElements.Draw(doc.Pages[0], new RectangleF(430, clinicTop + 32, 250, 20));

                textElements = new PdfTextElement("DOB: " + spatient.BirthDate.ToString("dd MMM yyyy"));
                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);


                textElements.Draw(doc.Pages[0], new RectangleF(430, clinicTop + 44, 250, 20));

                strTemp = "M";

                if (spatient.GenderId == 1)
                {
                    strTemp = "F";
                }
                textElements = new PdfTextElement(AppResource.LblGender + strTemp);

                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);


                textElements.Draw(doc.Pages[0], new RectangleF(430, clinicTop + 56, 250, 20));
                textElements = new PdfTextElement(spatient.Phone);

                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);


                textElements.Draw(doc.Pages[0], new RectangleF(430, clinicTop + 68, 250, 20));
                #endregion

                #region DrInfo

                graphics.DrawString(pr.AssignmentDate.ToString("dd MMM yyyy HH:mm"),
                          fontH1,
                          new PdfSolidBrush(black),
                          new Syncfusion.Drawing.PointF(20, 130));

                graphics.DrawString(AppResource.wordFor + pr.Title.ToString(),
                        fontH1,
                        new PdfSolidBrush(black),
                        new Syncfusion.Drawing.PointF(20, 145));
                #endregion

                // The seed element has an explicit 12-point font, but only its Bounds.Bottom is
                // used, to start the body 20 points lower.
                textElements = new PdfTextElement("");
                textElements.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);
                resultS = textElements.Draw(doc.Pages[0], new RectangleF(55, 145, 0, 0));

                #region Body
                // Only the first prescription reference is printed. A null or empty list throws
                // here and ends in the alert.
                resultS = BodyContent(pr.ThePrescriptionReference[0].Instruction, resultS.Bounds.Bottom + 20);
                #endregion


                #region Footer
                float LeftRightMargin = 20;
                // The footer rule starts 20 points below this value, 40 below the referral text.
                // This version has no drug count line.
                float yPos = resultS.Bounds.Bottom + 20;

                penS = new PdfPen(PdfBrushes.Black, 1);
                graphics.DrawLine(penS, new PointF(LeftRightMargin, yPos + 20), new PointF(LeftRightMargin, graphics.ClientSize.Height - 100));

                if (!Settings.HasPaidForFullAddIn && !Settings.HasPaidForSub1Month && !Settings.HasPaidForSub3Months && !Settings.HasPaidForSub6Months && !Settings.HasPaidForSubOneYear)
                {
                    graphics.DrawString(AppResource.MsgNotOfficialVersion + Environment.NewLine + AppResource.MsgwillRemovedInFullver + Environment.NewLine + AppResource.MsgByPuchasingOrSubs + Environment.NewLine,
                              new PdfStandardFont(PdfFontFamily.Helvetica, 18),
                              redbrushs,
                              new Syncfusion.Drawing.PointF(LeftRightMargin, graphics.ClientSize.Height - 140));
                }

                graphics.DrawString(AppResource.LblSignature, fontH1,
                           new PdfSolidBrush(black),
                           new Syncfusion.Drawing.PointF(LeftRightMargin, graphics.ClientSize.Height - 80));

               

                Stream SignImageStreamDefault = null;

                if (pr.SignatureBytes != null && pr.SignatureBytes.Count() > 0)
                {
                    SignImageStreamDefault = new MemoryStream(pr.SignatureBytes);
                    // Larger signature: 160 by 60 starting 120 above the bottom, so its lower edge
                    // again lands on the signature line at height - 60.
                    graphics.DrawImage(PdfImage.FromStream(SignImageStreamDefault), 100, graphics.ClientSize.Height - 120, 160, 60);
                }


                graphics.DrawLine(penS, new PointF(90, graphics.ClientSize.Height - 60), new PointF(280, graphics.ClientSize.Height - 60));
                var assembly = typeof(PrescriptionsPage).GetTypeInfo().Assembly;
                Stream imagestream = assembly.GetManifestResourceStream("DrPrescription.Images.drprescriptionlogo1.png");

                if (imagestream != null)
                {

                    float x = page.Graphics.ClientSize.Width / 2;
                    // This logo is 100 wide and still starts 75 points left of the page centre.
                    graphics.DrawImage(PdfImage.FromStream(imagestream), x - 75, graphics.ClientSize.Height - 30, 100, 20);
                }
                graphics.DrawString(AppResource.MsgRxProducedBy, new PdfStandardFont(PdfFontFamily.Helvetica, 8, PdfFontStyle.Italic),
                PdfBrushes.Gray, new Syncfusion.Drawing.PointF(10, graphics.ClientSize.Height - 30));

                PdfTextWebLink link = new PdfTextWebLink();
                link.Url = "http://www.rxvendor.example/drprescription";
                link.Text = "www.rxvendor.example";
                link.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 8, PdfFontStyle.Italic);
                link.Brush = PdfBrushes.Black;
                link.DrawTextWebLink(page, new PointF(graphics.ClientSize.Width - 100, graphics.ClientSize.Height - 30));
                #endregion

                var streamdoc = new MemoryStream();
                doc.Save(streamdoc);
                doc.Close(true);

               


                // Save the stream as a file in the device and invoke it for viewing
                if (Xamarin.Forms.Device.RuntimePlatform == "UWP")
                {
                    // Same naming scheme as the medicine version, with the prefix "prsc - "
                    // including its spaces.
                    string filename = "prsc - " + PatientSingleton.Instance.CurrentPatient.LastName + pr.AssignmentDate.ToString("dd_MMM_yyyy_HH_mm")
                    + DateTime.Now.TimeOfDay.Ticks.ToString() + ".pdf";
                    await DependencyService.Get<ISaveWindowsPhone>().SaveWithChooseLocation(filename, "application/pdf", streamdoc);
                }
                else
                {
                    // Outside UWP the file is written under ConfigurationManager.TheRootPath and
                    // opened by the save service, as in the medicine version.
                    await DependencyService.Get<ISave>().SaveAndOpen(System.IO.Path.Combine(ConfigurationManager.TheRootPath), "prsc - " + PatientSingleton.Instance.CurrentPatient.LastName + pr.AssignmentDate.ToString("dd_MMM_yyyy_HH_mm")
                    + DateTime.Now.TimeOfDay.Ticks.ToString() + ".pdf", streamdoc);
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert(AppResource.MsgError, ex.Message);
            }
        }
        #endregion
    }
}
