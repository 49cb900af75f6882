/*
 * Seeds three signed prescriptions for the screen's patient (drugs with two medicines, a lab
 * referral and a letter), then presses the prescriptions page's "PDF & Share" group button and
 * reads the opened file back through SavedPdf. Share switches tabs, finds the prescription id by
 * its upper-case title, taps the group button and requires exactly one new opened file. The first
 * two tests check the text, the gender letter, the watermark and the signature image while the app
 * is unpaid. The third records a full-version store purchase, buys through the menu popup, and
 * checks that the watermark is gone, removing the purchase in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DrPrescription.Domain.Models;
using DrPrescription.Host;
using DrPrescription.Models;
using DrPrescription.Resources;
using DrPrescription.Tests.Letters;
using DrPrescription.Views;
using Plugin.InAppBilling;
using Xamarin.Forms;
using Xunit;

namespace DrPrescription.Tests.Pdf
{
    /// <summary>
    /// "PDF &amp; Share" on a group header of the prescriptions page: the PDF that the app saves
    /// into the data folder, read back.
    /// </summary>
    [Collection("Database")]
    public class PdfTests
    {
        /// <summary>
        /// One assignment time for every seeded prescription and medicine start date, so the tests
        /// can format it the way the PDF text ("dd MMM yyyy HH:mm") and the drug file name
        /// ("dd_MMM_yyyy_HH_mm") are expected to show it.
        /// </summary>
        static readonly DateTime Assigned = new DateTime(2024, 3, 5, 14, 7, 0);

        /// <summary>
        /// A signed drug prescription of two medicines, a signed referral (lab test) and a signed
        /// letter, as the popups store them.
        /// </summary>
        static void Seed(PrescriptionsScreen screen)
        {
            // Rendered once and stored on all three prescriptions; AssertHasImage later renders it
            // again and compares only width and height, so the same points must give a PNG of the
            // same size.
            byte[] signature = SignaturePng();
            Prescription drugs = NewPrescription(screen, "Infection", signature);
            // The drug test expects MedicineTypeId 2 to print as "Capsule" and 1 as "Tablet", with
            // Dose and DoseUnit joined ("500mg") and Dispense after "#".
            screen.Service.InsertMedicinesViaUOW(new List<Medicine>
            {
                new Medicine { PrescriptionId = drugs.PrescriptionId, Name = "Amoxicillin", Dose = 500, DoseUnit = "mg", MedicineTypeId = 2, Dispense = 20, Instruction = "One capsule three times a day", NbrOfRenewTime = 1, StartDate = Assigned, IsGenericAllowed = true },
                new Medicine { PrescriptionId = drugs.PrescriptionId, Name = "Ibuprofen", Dose = 400, DoseUnit = "mg", MedicineTypeId = 1, Dispense = 10, Instruction = "One tablet when needed", NbrOfRenewTime = 0, StartDate = Assigned, IsGenericAllowed = false }
            });
            Prescription referral = NewPrescription(screen, "Blood work", signature);
            // The referral's instruction is the text that the referral PDF must hold.
            screen.Service.InsertLabTestRef(new LabTestRef { PrescriptionId = referral.PrescriptionId, Instruction = "Complete blood count and ferritin." });
            Prescription letter = NewPrescription(screen, "Sick leave", signature);
            // The letter's text, looked for both while unpaid and after the purchase.
            screen.Service.InsertMedReport(new MedReport { PrescriptionId = letter.PrescriptionId, Instruction = "Rest for one week from today." });
        }

        static Prescription NewPrescription(PrescriptionsScreen screen, string title, byte[] signature)
        {
            // The title is upper-cased because IdOf and Share look prescriptions up by the
            // upper-case title, e.g. "INFECTION".
            var prescription = new Prescription { Title = title.ToUpper(), AssignmentDate = Assigned, PatientId = screen.Patient.PatientId, ClinicId = screen.Clinic.ClinicId, HealthProfessionalId = screen.Doctor.HealthProfessionalId, Signature = "[]", SignatureBytes = signature };
            // InsertPrescription returns the new id, which is copied back so the medicines, the
            // lab reference and the report can point at this prescription.
            prescription.PrescriptionId = screen.Service.InsertPrescription(prescription);
            return prescription;
        }

        static byte[] SignaturePng()
        {
            var pad = new SignaturePad.Forms.SignaturePadView { Points = new[] { new Point(0, 20), new Point(60, 0), new Point(130, 25) } };
            var bytes = new MemoryStream();
            // Blocks on the async image stream and copies the PNG bytes out.
            pad.GetImageStreamAsync(SignaturePad.Forms.SignatureImageFormat.Png).Result.CopyTo(bytes);
            return bytes.ToArray();
        }

        static int IdOf(PrescriptionsScreen screen, string title)
        {
            // SQLite returns integer columns as long, so the value is unboxed as long before
            // narrowing to int; Single throws unless exactly one prescription has the title, so
            // Seed's titles must differ.
            return (int)(long)screen.Rows("SELECT PrescriptionId FROM Prescription WHERE Title = $p0", title).Single()[0];
        }

        /// <summary>
        /// "PDF &amp; Share" on the prescription's group header: the file that the app saved and
        /// opened, read back.
        /// </summary>
        static SavedPdf Share(PrescriptionsScreen screen, int tab, string listName, string title)
        {
            screen.ShowTab(tab);
            // The count before the tap lets the assertion prove that this tap opened exactly one
            // file, whatever earlier shares opened.
            int before = HostPlatform.OpenedFiles.Count;
            screen.TapGroupButton(listName, IdOf(screen, title), "PDF & Share");
            Assert.Equal(before + 1, HostPlatform.OpenedFiles.Count);
            // The last opened file is the one this tap produced.
            return new SavedPdf(HostPlatform.OpenedFiles.Last());
        }

        /// <summary>
        /// The three watermark lines, looked for while unpaid and checked absent after the
        /// purchase.
        /// </summary>
        static readonly string[] Watermark = { AppResource.MsgNotOfficialVersion, AppResource.MsgwillRemovedInFullver, AppResource.MsgByPuchasingOrSubs };

        [Fact]
        public void DrugPrescriptionPdf_HoldsWhatThePrescriptionSays_AndTheWatermarkWhileUnpaid()
        {
            using (var screen = new PrescriptionsScreen(genderId: 1, seed: Seed))
            {
                SavedPdf pdf = Share(screen, PrescriptionsScreen.DrugsTab, "listView", "INFECTION");

                Assert.Equal(screen.Folder, Path.GetDirectoryName(pdf.File));
                // The drug PDF's name is "prsc-", the patient's last name and the assignment time
                // with underscores.
                Assert.StartsWith("prsc-Lopes" + Assigned.ToString("dd_MMM_yyyy_HH_mm"), Path.GetFileName(pdf.File));
                pdf.AssertHolds("Lund Care Centre", "Ana Lopes", "MC-4471", "DR. Eva Berg", "Reg REG-3318",
                    Assigned.ToString("dd MMM yyyy HH:mm"), AppResource.wordFor + "INFECTION",
                    "Rx: Amoxicillin 500mg Capsule #20", "Sig: One capsule three times a day",
                    "Rx: Ibuprofen 400mg Tablet #10", "Sig: One tablet when needed");
                // The patient is a woman (GenderId 1, as the patient form stores it).
                pdf.AssertHolds(AppResource.LblGender + "F");
                pdf.AssertHolds(Watermark);
                pdf.AssertHasImage(SignaturePng());
            }
        }

        [Fact]
        public void ReferralAndLetterPdfs_HoldTheirText_AndTheWatermarkWhileUnpaid()
        {
            // GenderId 0 is expected to print as "M".
            using (var screen = new PrescriptionsScreen(genderId: 0, seed: Seed))
            {
                SavedPdf referral = Share(screen, PrescriptionsScreen.ReferralsTab, "listViewRef", "BLOOD WORK");
                // The referral's file name has spaces around the dash, unlike the drug file's
                // "prsc-".
                Assert.StartsWith("prsc - Lopes", Path.GetFileName(referral.File));
                referral.AssertHolds("Lund Care Centre", "Ana Lopes", "DR. Eva Berg", "Reg REG-3318", Assigned.ToString("dd MMM yyyy HH:mm"),
                    "Complete blood count and ferritin.", AppResource.LblGender + "M");
                referral.AssertHolds(Watermark);
                referral.AssertHasImage(SignaturePng());

                SavedPdf letter = Share(screen, PrescriptionsScreen.LettersTab, "listViewLetter", "SICK LEAVE");
                letter.AssertHolds("Ana Lopes", "DR. Eva Berg", "Rest for one week from today.");
                letter.AssertHolds(Watermark);
            }
        }

        [Fact]
        public void AfterBuyingTheFullVersion_ThePdfsHaveNoWatermark()
        {
            // The purchase is registered with the billing plugin before the screen is built; the
            // finally block removes it even when an assertion fails.
            CrossInAppBilling.Current.AddStorePurchase(DrPrescription.AppConstants.ActivateFullVersionProductId, ItemType.InAppPurchase, DateTime.UtcNow);
            try
            {
                using (var screen = new PrescriptionsScreen(seed: Seed))
                {
                    var menu = HostPlatform.Find<ListView>(HostPlatform.Menu, "ListViewMenu");
                    // Opens the pro-version entry of the menu, which shows the activation popup.
                    HostPlatform.Tap(menu, menu.ItemsSource.Cast<HomeMenuItem>().Single(i => i.Id == MenuItemType.ProVersion));
                    var buy = PrescriptionsScreen.Top<ActivateFullVersionPopup>();
                    PrescriptionsScreen.Click(HostPlatform.Find<Button>(buy, "btnActivateFull"));
                    // The purchase message is an alert popup among the open popups; CloseAllPopups
                    // clears them before the shares.
                    Assert.Contains(HostPlatform.Popups.OfType<MsgAlertPopup>(), a => a.msg1 == AppResource.MsgPurchased);
                    screen.CloseAllPopups();

                    SavedPdf drugs = Share(screen, PrescriptionsScreen.DrugsTab, "listView", "INFECTION");
                    drugs.AssertHolds("Rx: Amoxicillin 500mg Capsule #20");
                    drugs.AssertLacks(Watermark);
                    SavedPdf letter = Share(screen, PrescriptionsScreen.LettersTab, "listViewLetter", "SICK LEAVE");
                    letter.AssertHolds("Rest for one week from today.");
                    letter.AssertLacks(Watermark);
                }
            }
            finally
            {
                CrossInAppBilling.Current.RemoveStorePurchases();
            }
        }
    }
}
