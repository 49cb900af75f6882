/*
 * Drives the prescriptions page through PrescriptionsScreen the way a user would, with tabs,
 * buttons and action-sheet choices. Each outcome is checked twice: in the database file through
 * raw SQL, and in the items that the tab's list holds. Each test owns a screen inside a using
 * block, so its app, popups and data folder are gone before the next test starts. The Database
 * collection keeps xUnit from running these tests in parallel with other classes that drive the
 * same static host and popup stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrPrescription.Datas;
using DrPrescription.Domain.Models;
using DrPrescription.Host;
using DrPrescription.Views;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xunit;

namespace DrPrescription.Tests.Letters
{
    /// <summary>
    /// The referrals tab of the prescriptions page: new referrals through the add popup, and the
    /// renewal and deletion of a referral or a letter from its group header.
    /// </summary>
    [Collection("Database")]
    public class ReferralTests
    {
        /// <summary>
        /// Fills and saves the add popup of the tab on screen, so callers must select the referrals
        /// tab first. Top gives null when the top popup has another type, and the NotNull check
        /// turns that into a plain failure.
        /// </summary>
        static void AddReferral(PrescriptionsScreen screen, string title, int referenceType, string instruction)
        {
            screen.TapAdd();
            var popup = PrescriptionsScreen.Top<AddPrescriptionAndReferencePopupPage>();
            Assert.NotNull(popup);
            HostPlatform.Find<Entry>(popup, "eTitle").Text = title;
            // Index 0 makes the referral a LabTestRef row and index 1 makes it an OtherRef row, as
            // the first test checks.
            HostPlatform.Do(() => HostPlatform.Find<Picker>(popup, "ReferencetypePicker").SelectedIndex = referenceType);
            HostPlatform.Find<Editor>(popup, "eInstruction").Text = instruction;
            PrescriptionsScreen.Sign(popup);
            PrescriptionsScreen.Click(HostPlatform.Find<Button>(popup, "btnSavePrescription"));
            // An empty popup stack proves the save ran to its end and closed the form instead of
            // leaving it open.
            Assert.Empty(HostPlatform.Popups);
        }

        [Fact]
        public void NewReferral_IsSavedAsTheChosenReferenceType_AndListedOnTheReferralsTab()
        {
            using (var screen = new PrescriptionsScreen())
            {
                screen.ShowTab(PrescriptionsScreen.ReferralsTab);
                AddReferral(screen, "Blood work", 0, "Complete blood count, fasting glucose.");
                AddReferral(screen, "Cardiology", 1, "Please assess the heart murmur.");

                // Single asserts one row per type table. The title comes back upper-cased, and the
                // ids come back as Int64 because that is how SQLite integers are read, hence the
                // casts of the expected ids.
                var lab = Assert.Single(screen.Rows("SELECT p.Title, p.PatientId, p.ClinicId, r.Instruction FROM Prescription p JOIN LabTestRef r ON r.PrescriptionId = p.PrescriptionId"));
                Assert.Equal(new object[] { "BLOOD WORK", (long)screen.Patient.PatientId, (long)screen.Clinic.ClinicId, "Complete blood count, fasting glucose." }, lab);
                var other = Assert.Single(screen.Rows("SELECT p.Title, r.Instruction FROM Prescription p JOIN OtherRef r ON r.PrescriptionId = p.PrescriptionId"));
                Assert.Equal(new object[] { "CARDIOLOGY", "Please assess the heart murmur." }, other);

                // The subtitle is the per-type label of each group. ToDictionary would throw on a
                // repeated title, which the two distinct titles avoid.
                var shown = HostPlatform.Find<SfListView>(screen.Page, "listViewRef").ItemsSource.Cast<ReferenceGroup>()
                    .ToDictionary(g => g.ThePrescription.Title, g => g.SubTitle);
                Assert.Equal("LAB-ref", shown["BLOOD WORK"]);
                Assert.Equal("Spec.-ref", shown["CARDIOLOGY"]);
            }
        }

        /// <summary>
        /// No file opens ReferencesPrescriptionPage (README: unreached); opened as its code expects,
        /// it lists the referrals of the patient chosen in the menu.
        /// </summary>
        [Fact]
        public void ReferencesPage_ListsTheReferralsOfThePatientChosenInTheMenu()
        {
            var other = new Patient { FirstName = "Bo", LastName = "Berg", FullName = "Bo Berg", BirthDate = new DateTime(1970, 1, 1) };
            // The seed runs before the second start, so the menu's patient picker already lists
            // the second patient. The OtherRef row links to the id that InsertPrescription
            // returned.
            using (var screen = new PrescriptionsScreen(seed: s =>
            {
                other.PatientId = s.Service.InsertPatient(other);
                int id = s.Service.InsertPrescription(new Prescription { Title = "X-RAY", AssignmentDate = DateTime.Now, PatientId = other.PatientId, ClinicId = s.Clinic.ClinicId, HealthProfessionalId = s.Doctor.HealthProfessionalId });
                s.Service.InsertOtherRef(new OtherRef { PrescriptionId = id, Title = "Radiology", Instruction = "Chest X-ray." });
            }))
            {
                Picker patients = HostPlatform.Menu.patientpicker;
                // FindIndex would give -1 for an unlisted patient, which would clear the selection
                // instead of choosing one.
                HostPlatform.Do(() => patients.SelectedIndex = patients.ItemsSource.Cast<Patient>().ToList().FindIndex(p => p.PatientId == other.PatientId));

                // The page is built after the selection, so it sees the second patient. Its list
                // is the first child of its grid, and only X-RAY, that patient's one prescription,
                // may appear.
                var page = new ReferencesPrescriptionPage();
                var list = (SfListView)((Grid)page.Content).Children[0];
                Assert.Equal(new[] { "X-RAY" }, ((IEnumerable<Prescription>)list.ItemsSource).Select(p => p.Title));
            }
        }

        [Fact]
        public void RenewThenDeleteAReferral_FromItsGroupHeader_ReachesTheDatabaseAndTheTab()
        {
            using (var screen = new PrescriptionsScreen())
            {
                screen.ShowTab(PrescriptionsScreen.ReferralsTab);
                AddReferral(screen, "Blood work", 0, "Complete blood count.");
                // Rows boxes the id as long, so it is unboxed to long before narrowing to int.
                // Single also proves that the new referral is the only prescription.
                int oldId = (int)(long)screen.Rows("SELECT PrescriptionId FROM Prescription").Single()[0];

                screen.TapGroupButton("listViewRef", oldId, "Renew or Delete");
                var edit = PrescriptionsScreen.Top<EditPrescriptionReferencePopupPage>();
                Assert.Equal("Complete blood count.", HostPlatform.Find<Editor>(edit, "eInstruction").Text);
                HostPlatform.Find<Editor>(edit, "eInstruction").Text = "Complete blood count, again in three months.";
                PrescriptionsScreen.Click(HostPlatform.Find<Button>(edit, "btnSavePrescription"));
                Assert.Empty(HostPlatform.Popups);

                // Renewing writes a new prescription with its own LabTestRef row and leaves the
                // old one in place. The query therefore excludes oldId and expects exactly one
                // other row, with the same upper-cased title and the edited instruction; the tab
                // then shows both groups.
                var renewed = Assert.Single(screen.Rows("SELECT p.PrescriptionId, p.Title, r.Instruction FROM Prescription p JOIN LabTestRef r ON r.PrescriptionId = p.PrescriptionId WHERE p.PrescriptionId <> $p0", oldId));
                Assert.Equal("BLOOD WORK", renewed[1]);
                Assert.Equal("Complete blood count, again in three months.", renewed[2]);
                var list = HostPlatform.Find<SfListView>(screen.Page, "listViewRef");
                Assert.Equal(2, list.ItemsSource.Cast<ReferenceGroup>().Count());

                // The old referral's popup is opened again, this time to delete it.
                screen.TapGroupButton("listViewRef", oldId, "Renew or Delete");
                PrescriptionsScreen.Click(HostPlatform.Find<Button>(PrescriptionsScreen.Top<EditPrescriptionReferencePopupPage>(), "btnDeletePrescription"));

                // Deletion takes the prescription and its LabTestRef row together. The list
                // fetched before the delete now holds only the renewed group, so the tab's list is
                // updated without being fetched again.
                Assert.Empty(screen.Rows("SELECT * FROM Prescription WHERE PrescriptionId = $p0", oldId));
                Assert.Empty(screen.Rows("SELECT * FROM LabTestRef WHERE PrescriptionId = $p0", oldId));
                var left = Assert.Single(list.ItemsSource.Cast<ReferenceGroup>());
                Assert.Equal((long)left.ThePrescription.PrescriptionId, renewed[0]);
            }
        }

        [Fact]
        public void RenewThenDeleteALetter_FromItsGroupHeader_ReachesTheDatabaseAndTheTab()
        {
            using (var screen = new PrescriptionsScreen())
            {
                // Letters follow the same steps with the letter popups, the MedReport table and
                // MedLetterGroup items; the add popup has no type picker.
                screen.ShowTab(PrescriptionsScreen.LettersTab);
                screen.TapAdd();
                var add = PrescriptionsScreen.Top<AddPrescriptionAndLetterPopupPage>();
                HostPlatform.Find<Entry>(add, "eTitle").Text = "Sick leave";
                HostPlatform.Find<Editor>(add, "eInstruction").Text = "Rest for one week.";
                PrescriptionsScreen.Sign(add);
                PrescriptionsScreen.Click(HostPlatform.Find<Button>(add, "btnSavePrescription"));
                int oldId = (int)(long)screen.Rows("SELECT PrescriptionId FROM Prescription").Single()[0];

                screen.TapGroupButton("listViewLetter", oldId, "Renew or Delete");
                var edit = PrescriptionsScreen.Top<EditPrescriptionLetterPopupPage>();
                Assert.Equal("Rest for one week.", HostPlatform.Find<Editor>(edit, "eInstruction").Text);
                HostPlatform.Find<Editor>(edit, "eInstruction").Text = "Rest for two weeks.";
                PrescriptionsScreen.Click(HostPlatform.Find<Button>(edit, "btnSavePrescription"));

                var renewed = Assert.Single(screen.Rows("SELECT p.PrescriptionId, p.Title, m.Instruction FROM Prescription p JOIN MedReport m ON m.PrescriptionId = p.PrescriptionId WHERE p.PrescriptionId <> $p0", oldId));
                // The renewed id is not known ahead of time, so only the title and instruction are
                // compared.
                Assert.Equal(new object[] { "SICK LEAVE", "Rest for two weeks." }, renewed.Skip(1).ToArray());
                var list = HostPlatform.Find<SfListView>(screen.Page, "listViewLetter");
                Assert.Equal(2, list.ItemsSource.Cast<MedLetterGroup>().Count());

                screen.TapGroupButton("listViewLetter", oldId, "Renew or Delete");
                PrescriptionsScreen.Click(HostPlatform.Find<Button>(PrescriptionsScreen.Top<EditPrescriptionLetterPopupPage>(), "btnDeletePrescription"));

                Assert.Empty(screen.Rows("SELECT * FROM Prescription WHERE PrescriptionId = $p0", oldId));
                Assert.Empty(screen.Rows("SELECT * FROM MedReport WHERE PrescriptionId = $p0", oldId));
                var left = Assert.Single(list.ItemsSource.Cast<MedLetterGroup>());
                Assert.Equal((long)left.ThePrescription.PrescriptionId, renewed[0]);
            }
        }
    }
}
