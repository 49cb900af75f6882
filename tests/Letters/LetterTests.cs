/*
 * Drives the letters tab of the prescriptions page through PrescriptionsScreen, which seeds a
 * clinic, a patient and a doctor, restarts the app under the host and shows the page. Each test
 * opens the add popup, fills it in, signs it and taps save. It then checks the saved rows with raw
 * SQL and checks the list view.
 */
using System.Linq;
using DrPrescription.Datas;
using DrPrescription.Host;
using DrPrescription.Resources;
using DrPrescription.Views;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xunit;

namespace DrPrescription.Tests.Letters
{
    /// <summary>
    /// The medical letters tab of the prescriptions page: a new letter through its add popup.
    /// </summary>
    [Collection("Database")]
    public class LetterTests
    {
        [Fact]
        public void NewLetter_IsSavedWithItsText_AndListedOnTheLettersTab()
        {
            // The using block closes leftover popups, stops the host and deletes the data folder.
            using (var screen = new PrescriptionsScreen())
            {
                screen.ShowTab(PrescriptionsScreen.LettersTab);
                screen.TapAdd();

                var popup = PrescriptionsScreen.Top<AddPrescriptionAndLetterPopupPage>();
                Assert.NotNull(popup);
                var text = HostPlatform.Find<Editor>(popup, "eInstruction");
                // The editor opens prefilled with text naming the selected patient.
                Assert.Contains("Ana Lopes", text.Text);
                HostPlatform.Find<Entry>(popup, "eTitle").Text = "Fit for work";
                text.Text += " She may resume work on Monday.";
                PrescriptionsScreen.Sign(popup);
                PrescriptionsScreen.Click(HostPlatform.Find<Button>(popup, "btnSavePrescription"));

                // A successful save closes the popup.
                Assert.Empty(HostPlatform.Popups);
                var rows = screen.Rows("SELECT p.Title, p.PatientId, p.ClinicId, p.HealthProfessionalId, m.Instruction, length(p.SignatureBytes), p.PrescriptionId "
                    + "FROM Prescription p JOIN MedReport m ON m.PrescriptionId = p.PrescriptionId");
                var row = Assert.Single(rows);
                // The title is stored in upper case.
                Assert.Equal("FIT FOR WORK", row[0]);
                // SQLite returns integers as Int64, hence the casts to long.
                Assert.Equal((long)screen.Patient.PatientId, row[1]);
                Assert.Equal((long)screen.Clinic.ClinicId, row[2]);
                Assert.Equal((long)screen.Doctor.HealthProfessionalId, row[3]);
                Assert.Equal(text.Text, row[4]);
                // A non-empty signature blob shows that the stroke drawn by Sign was saved.
                Assert.True((long)row[5] > 0);

                var list = HostPlatform.Find<SfListView>(screen.Page, "listViewLetter");
                // The list shows one group for the new letter, holding the same prescription and
                // text.
                var shown = Assert.Single(list.ItemsSource.Cast<MedLetterGroup>());
                Assert.Equal((long)shown.ThePrescription.PrescriptionId, row[6]);
                Assert.Equal(text.Text, shown.ThePrescriptionReference.Instruction);
            }
        }

        [Fact]
        public void NewLetter_WithoutTitleOrText_ShowsTheMessage_AndSavesNothing()
        {
            using (var screen = new PrescriptionsScreen())
            {
                screen.ShowTab(PrescriptionsScreen.LettersTab);
                screen.TapAdd();
                var popup = PrescriptionsScreen.Top<AddPrescriptionAndLetterPopupPage>();
                PrescriptionsScreen.Sign(popup);
                var save = HostPlatform.Find<Button>(popup, "btnSavePrescription");

                PrescriptionsScreen.Click(save);
                // The title is checked first, and the save button stays enabled after the message.
                Assert.Equal(AppResource.MsgTitleMustHaveValue, PrescriptionsScreen.Top<MsgAlertPopup>().msg1);
                Assert.True(save.IsEnabled);

                HostPlatform.Find<Entry>(popup, "eTitle").Text = "Fit for work";
                // Whitespace-only text counts as empty.
                HostPlatform.Find<Editor>(popup, "eInstruction").Text = "  ";
                PrescriptionsScreen.Click(save);
                Assert.Equal(AppResource.MsgInstructionMustHaveValue, PrescriptionsScreen.Top<MsgAlertPopup>().msg1);

                // Neither failed save wrote a row.
                Assert.Empty(screen.Rows("SELECT * FROM Prescription"));
                Assert.Empty(screen.Rows("SELECT * FROM MedReport"));
            }
        }
    }
}
