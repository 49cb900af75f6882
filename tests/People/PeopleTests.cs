/*
 * Start the app in a fresh temporary folder through HostPlatform, act on the menu and its popups
 * as a user would, then check the SQLite rows directly along with the menu pickers, the
 * current-item singletons and Settings. Each user action goes through Do, which pumps until the
 * app's async handlers have finished before the next assertion. Rows opens its own unpooled
 * connection for each query and returns every value as an invariant-culture string or null.
 * StartWithPatients seeds patients through the menu's presenter and then restarts, so the app
 * loads them as at launch. Dispose stops the host, removes leftover popups, restores both cultures
 * and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using DrPrescription.Domain.Models;
using DrPrescription.Helpers;
using DrPrescription.Host;
using DrPrescription.Models;
using DrPrescription.Resources;
using DrPrescription.Views;
using Microsoft.Data.Sqlite;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xunit;

namespace DrPrescription.Tests.People
{
    /// <summary>
    /// Patients, clinics, the doctor's profile and specialities, each from the menu of
    /// the app started by the host, through the popups' own handlers, to the rows in the database
    /// file and back in the menu.
    /// </summary>
    [Collection("Database")]
    public class PeopleTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder and database
        /// file.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "drp-people-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured at construction because the language picker can change the UI culture; Dispose
        /// puts it back.
        /// </summary>
        readonly CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;

        public void Dispose()
        {
            HostPlatform.Stop();
            // Popups are removed topmost first; ToList copies the list so it is not enumerated
            // while RemovePageAsync changes it.
            foreach (PopupPage popup in HostPlatform.Popups.Reverse().ToList())
            {
                HostPlatform.Do(() => PopupNavigation.Instance.RemovePageAsync(popup, false));
            }
            Thread.CurrentThread.CurrentUICulture = uiCulture;
            // Null makes the resources follow the thread's UI culture again instead of the
            // language a test picked.
            AppResource.Culture = null;
            // Pooled connections would keep the database file open; after they are cleared, a
            // delete that still fails with IOException is ignored.
            SqliteConnection.ClearAllPools();
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        static MenuPage Menu => HostPlatform.Menu;

        static T Named<T>(Element page, string name) where T : class => HostPlatform.Find<T>(page, name);

        static T Top<T>() where T : PopupPage => HostPlatform.FindPopup<T>();

        /// <summary>
        /// Null when no alert popup is open, thanks to the null-conditional access.
        /// </summary>
        static string LastAlert => Top<MsgAlertPopup>()?.msg1;

        /// <summary>Runs what the user does, then pumps until the app's async handlers have ended or wait for an answer.</summary>
        static void Do(Action action)
        {
            HostPlatform.Do(action);
            HostPlatform.Settle();
        }

        static void OpenMenuEntry(MenuItemType id)
        {
            var list = Named<ListView>(Menu, "ListViewMenu");
            // First throws if the menu has no item with that id.
            HostPlatform.Tap(list, list.ItemsSource.Cast<HomeMenuItem>().First(i => i.Id == id));
        }

        /// <summary>
        /// Depth-first walk over logical children, yielding the element itself before its
        /// descendants.
        /// </summary>
        static IEnumerable<Element> Tree(Element element)
        {
            yield return element;
            foreach (Element child in ((IElementController)element).LogicalChildren)
            {
                foreach (Element e in Tree(child))
                {
                    yield return e;
                }
            }
        }

        /// <summary>The text the labels under the element show (spans joined), one entry per label.</summary>
        static List<string> Texts(Element element)
        {
            // Labels with formatted text give their spans joined with nothing between; a label
            // with null Text gives "".
            return Tree(element).OfType<Label>()
                .Select(l => l.FormattedText != null ? string.Concat(l.FormattedText.Spans.Select(s => s.Text)) : l.Text ?? "")
                .ToList();
        }

        List<string[]> Rows(string sql, params object[] values)
        {
            var rows = new List<string[]>();
            // Pooling is off so each query's connection is really closed when the using block
            // ends.
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(folder, AppConstants.NewDbName) + ";Pooling=False"))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = sql;
                // Values bind as $p0, $p1 and so on, in the order given, to the placeholders in
                // the SQL.
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("$p" + i, values[i]);
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each column becomes an invariant-culture string, so an integer GenderId
                        // of 1 compares as "1" and SQL NULL as null.
                        rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture)).ToArray());
                    }
                }
            }
            return rows;
        }

        static void AddPatientFromMenu(string first, string last, int gender, string card, string phone, string city = null)
        {
            Do(() => Named<ImageButton>(Menu, "btnAddPatient").SendClicked());
            var add = Top<AddPatientProfilePopupPage>();
            Do(() =>
            {
                Named<Entry>(add, "eFirstName").Text = first;
                Named<Entry>(add, "eLastName").Text = last;
                Named<DatePicker>(add, "pickerBirthDate").Date = new DateTime(1980, 5, 6);
                Named<Picker>(add, "PickerGender").SelectedIndex = gender;
                Named<Entry>(add, "eMedicalCard").Text = card;
                Named<Entry>(add, "ePhone").Text = phone;
                // City defaults to null, which leaves the entry without text.
                Named<Entry>(add, "eCity").Text = city;
            });
            Do(() => Named<Button>(add, "btnSavePrescription").SendClicked());
        }

        static void AddClinicFromMenu(string name, string phone)
        {
            Do(() => Named<ImageButton>(Menu, "btnAddClinic").SendClicked());
            var add = Top<AddClinicPopup>();
            Do(() =>
            {
                Named<Entry>(add, "eName").Text = name;
                Named<Entry>(add, "ePhone").Text = phone;
            });
            Do(() => Named<Button>(add, "btnSave").SendClicked());
        }

        /// <summary>Patients on the device before the app starts (as the user left them), then the app started.</summary>
        void StartWithPatients(params string[] firstNames)
        {
            // The first start creates the database so the presenter has somewhere to insert; the
            // second start reloads the app with those patients present.
            HostPlatform.Start(folder);
            foreach (string first in firstNames)
            {
                // Names are stored already upper-case; card, phone and city are built from the
                // first name so later assertions can recognise each patient.
                Menu.Presenter.InsertPatient(new Patient { FirstName = first, LastName = "DOE", FullName = first + " DOE", BirthDate = new DateTime(1970, 1, 1), MedicalCard = "C-" + first, Phone = "P-" + first, City = "CITY-" + first });
            }
            HostPlatform.Start(folder);
        }

        [Fact]
        public void AddPatientFromTheMenu_SavesTheRowWithItsGender_ThePickerListsAndSelectsTheNewOne()
        {
            HostPlatform.Start(folder);

            // Lower-case input; the row is expected to hold upper-case first, last and full names.
            AddPatientFromMenu("zoe", "martin", 1, "MC-1", "555-1", "Lyon");

            Assert.Empty(HostPlatform.Popups);
            var zoe = Assert.Single(Rows("SELECT FirstName, LastName, FullName, GenderId, MedicalCard, Phone, City, BirthDate FROM Patient"));
            // Only the first seven columns are compared exactly; the birth date is checked by its
            // date prefix alone.
            Assert.Equal(new[] { "ZOE", "MARTIN", "ZOE MARTIN", "1", "MC-1", "555-1", "Lyon" }, zoe.Take(7));
            Assert.StartsWith("1980-05-06", zoe[7]);
            Assert.Equal(new[] { "ZOE MARTIN" }, Menu.patientpicker.Items);
            Assert.Equal("ZOE MARTIN", PatientSingleton.Instance.CurrentPatient.FullName);

            // A patient whose name sorts first is still the one selected after its save.
            AddPatientFromMenu("adam", "smith", 0, "MC-2", "555-2");

            // The picker lists patients sorted by full name, yet the newly saved one stays
            // selected.
            Assert.Equal(new[] { "ADAM SMITH", "ZOE MARTIN" }, Menu.patientpicker.Items);
            Assert.Equal("ADAM SMITH", ((Patient)Menu.patientpicker.SelectedItem).FullName);
            Assert.Equal("ADAM SMITH", PatientSingleton.Instance.CurrentPatient.FullName);
            Assert.Equal("0", Rows("SELECT GenderId FROM Patient WHERE FirstName = 'ADAM'")[0][0]);
            // The current patient's id is also kept in Settings.
            Assert.Equal(PatientSingleton.Instance.CurrentPatient.PatientId, Settings.PatientId);
        }

        [Fact]
        public void SavingAPatientWithAMissingField_ShowsThatFieldsMessageAndSavesNothing()
        {
            StartWithPatients("ANN");

            Do(() => Named<ImageButton>(Menu, "btnAddPatient").SendClicked());
            var add = Top<AddPatientProfilePopupPage>();
            Do(() =>
            {
                // A first name of only spaces counts as missing.
                Named<Entry>(add, "eFirstName").Text = "  ";
                Named<Entry>(add, "eLastName").Text = "martin";
                Named<Picker>(add, "PickerGender").SelectedIndex = 0;
                Named<Entry>(add, "eMedicalCard").Text = "MC-1";
                Named<Entry>(add, "ePhone").Text = "555";
            });
            Do(() => Named<Button>(add, "btnSavePrescription").SendClicked());

            Assert.Equal(AppResource.MsgFirstNameMusthaveValue, LastAlert);
            // The add popup stays open, just under the alert.
            Assert.Same(add, HostPlatform.Popups[HostPlatform.Popups.Count - 2]);
            // Only the seeded patient exists, so nothing was saved.
            Assert.Single(Rows("SELECT PatientId FROM Patient"));
            Do(() => Named<Button>(Top<MsgAlertPopup>(), "btnOk").SendClicked());
            Do(() => Named<Button>(add, "btnX").SendClicked());

            // The edit popup names the phone when the phone is left empty.
            Do(() => Named<ImageButton>(Menu, "btnEditPatient").SendClicked());
            var edit = Top<EditPatientProfilePopupPage>();
            Do(() => Named<Entry>(edit, "ePhone").Text = "");
            Do(() => Named<Button>(edit, "btnSavePrescription").SendClicked());

            Assert.Equal(AppResource.MsgPhoneMustHaveValue, LastAlert);
            // The stored phone is unchanged after the refused edit.
            Assert.Equal("P-ANN", Rows("SELECT Phone FROM Patient")[0][0]);
        }

        [Fact]
        public void EditAndDeleteTheCurrentPatient_TheRowChangesThenIsGone_ThePickerFollows()
        {
            // By name ADAM sorts before ZOE, so index 1 in the picker is ZOE.
            StartWithPatients("ZOE", "ADAM");
            // ZOE is picked (second by name), and still the current patient after a restart.
            Do(() => Menu.patientpicker.SelectedIndex = 1);
            // The restart checks that the chosen patient is restored as the current one.
            HostPlatform.Start(folder);
            Assert.Equal("ZOE DOE", ((Patient)Menu.patientpicker.SelectedItem).FullName);

            Do(() => Named<ImageButton>(Menu, "btnEditPatient").SendClicked());
            var edit = Top<EditPatientProfilePopupPage>();
            Assert.Equal("ZOE", Named<Entry>(edit, "eFirstName").Text);
            Assert.Equal("C-ZOE", Named<Entry>(edit, "eMedicalCard").Text);
            Do(() =>
            {
                Named<Entry>(edit, "eFirstName").Text = "aaron";
                Named<Entry>(edit, "eCity").Text = "Paris";
            });
            Do(() => Named<Button>(edit, "btnSavePrescription").SendClicked());

            Assert.Empty(HostPlatform.Popups);
            // ADAM is filtered out so the single remaining row is the edited patient, whose card
            // is kept.
            Assert.Equal(new[] { "AARON", "AARON DOE", "Paris", "C-ZOE" }, Rows("SELECT FirstName, FullName, City, MedicalCard FROM Patient WHERE FirstName <> 'ADAM'")[0]);
            Assert.Equal(new[] { "AARON DOE", "ADAM DOE" }, Menu.patientpicker.Items);
            Assert.Equal("AARON DOE", PatientSingleton.Instance.CurrentPatient.FullName);

            Do(() => Named<ImageButton>(Menu, "btnEditPatient").SendClicked());
            edit = Top<EditPatientProfilePopupPage>();
            Assert.Equal("AARON", Named<Entry>(edit, "eFirstName").Text);
            // Deleting the current patient leaves the other one as the picker's selection and the
            // current patient.
            Do(() => Named<Button>(edit, "btnDeletePatient").SendClicked());

            Assert.Empty(HostPlatform.Popups);
            Assert.Equal(new[] { "ADAM" }, Rows("SELECT FirstName FROM Patient").Select(r => r[0]));
            Assert.Equal(new[] { "ADAM DOE" }, Menu.patientpicker.Items);
            Assert.Equal("ADAM DOE", PatientSingleton.Instance.CurrentPatient.FullName);
        }

        [Fact]
        public void ManagePatients_ListsEveryPatient_ATapSelectsIt_AddOpensTheAddPopup_CloseCloses()
        {
            StartWithPatients("ZOE", "ADAM");
            // With no patient chosen yet, the test expects the first by name to be current after
            // the start.
            Assert.Equal("ADAM DOE", PatientSingleton.Instance.CurrentPatient.FullName);

            OpenMenuEntry(MenuItemType.Patients);
            var page = Top<PatientListViewPage>();
            // The manage page is expected to hold exactly one SfListView.
            var list = Tree(page).OfType<SfListView>().Single();
            List<string> shown = Texts(list);
            foreach (string name in new[] { "ADAM", "ZOE" })
            {
                Assert.Contains(name + " DOE", shown);
                Assert.Contains(AppResource.LblCardNbr + "C-" + name, shown);
                Assert.Contains(AppResource.LblPhone + "P-" + name, shown);
                Assert.Contains(shown, t => t.StartsWith("CITY-" + name));
            }
            // The birth date is shown in the "dd.MMM.yyyy" format after its label.
            Assert.Contains(AppResource.LblBirth + new DateTime(1970, 1, 1).ToString("dd.MMM.yyyy"), shown);

            // The tap passes the Patient object taken from the list's displayed items, as a real
            // tap would.
            Do(() => list.SendItemTapped(list.DataSource.DisplayItems.Cast<Patient>().Single(p => p.FirstName == "ZOE")));

            Assert.Empty(HostPlatform.Popups);
            Assert.Equal("ZOE DOE", ((Patient)Menu.patientpicker.SelectedItem).FullName);
            Assert.Equal("ZOE DOE", PatientSingleton.Instance.CurrentPatient.FullName);
            Assert.Equal(PatientSingleton.Instance.CurrentPatient.PatientId, Settings.PatientId);

            OpenMenuEntry(MenuItemType.Patients);
            page = Top<PatientListViewPage>();
            // The page's only ImageButton opens the add popup on top of the list page.
            Do(() => Tree(page).OfType<ImageButton>().Single().SendClicked());
            Assert.IsType<AddPatientProfilePopupPage>(HostPlatform.Popups.Last());
            Do(() => Named<Button>(Top<AddPatientProfilePopupPage>(), "btnX").SendClicked());
            // Closing the add popup leaves the list page open on top.
            Assert.Same(page, HostPlatform.Popups.Last());

            // The page's last Button is expected to close it without changing the current patient.
            Do(() => Tree(page).OfType<Button>().Last().SendClicked());

            Assert.Empty(HostPlatform.Popups);
            Assert.Equal("ZOE DOE", PatientSingleton.Instance.CurrentPatient.FullName);
        }

        [Fact]
        public void AddAndEditClinics_RowsSavedAndUpdated_ThePickerFollows_ManageClinicsListsThemAndATapSelects()
        {
            HostPlatform.Start(folder);

            AddClinicFromMenu("north", "555-1");
            AddClinicFromMenu("alpha", "555-2");

            // Names are stored upper-case; rows are ordered by id to match insertion order.
            Assert.Equal(new[] { "NORTH|555-1", "ALPHA|555-2" }, Rows("SELECT Name, Phone FROM Clinic ORDER BY ClinicId").Select(r => string.Join("|", r)));
            // Unlike the patient picker, the clinic picker keeps the order the clinics were added.
            Assert.Equal(new[] { "NORTH", "ALPHA" }, Menu.Clinicpicker.Items);
            // The clinic added last becomes the current one.
            Assert.Equal("ALPHA", ClinicSingleton.Instance.CurrentClinic.Name);

            Do(() => Named<ImageButton>(Menu, "btnEditClinic").SendClicked());
            var edit = Top<EditClinicPopup>();
            Assert.Equal("ALPHA", Named<Entry>(edit, "eName").Text);
            Do(() =>
            {
                Named<Entry>(edit, "eName").Text = "alpha two";
                Named<Entry>(edit, "eCity").Text = "Lyon";
            });
            Do(() => Named<Button>(edit, "btnSave").SendClicked());

            Assert.Empty(HostPlatform.Popups);
            // NORTH has no city, so string.Join renders the null as an empty field between the
            // separators.
            Assert.Equal(new[] { "NORTH||555-1", "ALPHA TWO|Lyon|555-2" }, Rows("SELECT Name, City, Phone FROM Clinic ORDER BY ClinicId").Select(r => string.Join("|", r)));
            Assert.Equal(new[] { "NORTH", "ALPHA TWO" }, Menu.Clinicpicker.Items);

            Do(() => Menu.Clinicpicker.SelectedIndex = 1);
            OpenMenuEntry(MenuItemType.MedCenters);
            var page = Top<MedicalCenteListViewPage>();
            var list = Named<SfListView>(page, "lvClinics");
            List<string> shown = Texts(list);
            Assert.Contains("NORTH", shown);
            Assert.Contains("ALPHA TWO", shown);
            // The city label is only checked by its start.
            Assert.Contains(shown, t => t.StartsWith("Lyon"));

            Do(() => list.SendItemTapped(list.DataSource.DisplayItems.Cast<Clinic>().Single(c => c.Name == "NORTH")));

            Assert.Empty(HostPlatform.Popups);
            Assert.Equal("NORTH", ((Clinic)Menu.Clinicpicker.SelectedItem).Name);
            Assert.Equal("NORTH", ClinicSingleton.Instance.CurrentClinic.Name);
            // The selected clinic's id is also kept in Settings.
            Assert.Equal(ClinicSingleton.Instance.CurrentClinic.ClinicId, Settings.ClinicId);
        }

        [Fact]
        public void DoctorButton_AddsTheProfileThenEditsIt_ShownInTheMenu_SpecialitiesInTheCurrentLanguage()
        {
            HostPlatform.Start(folder);
            Assert.Equal(AppResource.LblTapHereToStart, Menu.lblbtndoctor.Text);
            // Picker index 1 is expected to store LanguageId 2; the speciality pickers then list
            // names in that language.
            Do(() => Named<Picker>(Menu, "PickerLanguages").SelectedIndex = 1);
            Assert.Equal(2, Settings.LanguageId);

            Do(() => Named<SfButton>(Menu, "btnDotor").SendClicked());
            var add = Top<AddHealthProfessionalPopupPage>();
            var picker = Named<Picker>(add, "professionalSpecialityTypePicker");
            // The add popup lists 23 specialities, all translated, e.g. "Pediatra" but never
            // "Pediatrician".
            Assert.Equal(23, picker.Items.Count);
            Assert.Contains("Pediatra", picker.Items);
            Assert.DoesNotContain("Pediatrician", picker.Items);
            Do(() =>
            {
                Named<Entry>(add, "eName").Text = "dr house";
                Named<Entry>(add, "eRegistrationNo").Text = "R-77";
                picker.SelectedIndex = picker.Items.IndexOf("Pediatra");
            });
            Do(() => Named<Button>(add, "btnSave").SendClicked());

            Assert.Empty(HostPlatform.Popups);
            // The chosen speciality is stored by its id, 2 for "Pediatra".
            Assert.Equal(new[] { "DR HOUSE", "2", "R-77" }, Assert.Single(Rows("SELECT Name, SpecialityId, RegistrationNo FROM HealthProfessional")));
            Assert.StartsWith("DR HOUSE", Menu.lblbtndoctor.Text);
            Assert.Equal("DR HOUSE", HealthProfessionalSingleton.Instance.CurrentHealthProfessional.Name);

            Do(() => Named<SfButton>(Menu, "btnDotor").SendClicked());
            var edit = Top<EditHealthProfessionalPopupPage>();
            picker = Named<Picker>(edit, "professionalSpecialityTypePicker");
            Assert.Equal("DR HOUSE", Named<Entry>(edit, "eName").Text);
            Assert.Equal("R-77", Named<Entry>(edit, "eRegistrationNo").Text);
            // The edit popup reselects the stored speciality by its translated name.
            Assert.Equal("Pediatra", picker.Items[picker.SelectedIndex]);
            Do(() =>
            {
                Named<Entry>(edit, "eName").Text = "dr wilson";
                picker.SelectedIndex = picker.Items.IndexOf("Cardiólogo");
            });
            Do(() => Named<Button>(edit, "btnSave").SendClicked());

            Assert.Empty(HostPlatform.Popups);
            // "Cardiólogo" is stored as speciality id 6.
            Assert.Equal(new[] { "DR WILSON", "6", "R-77" }, Assert.Single(Rows("SELECT Name, SpecialityId, RegistrationNo FROM HealthProfessional")));
            Assert.StartsWith("DR WILSON", Menu.lblbtndoctor.Text);
            Assert.Equal("DR WILSON", HealthProfessionalSingleton.Instance.CurrentHealthProfessional.Name);

            // A speciality with no translation, as the version 1 transfer brings: the edit popup
            // selects none, and saving keeps it.
            Rows("INSERT INTO HealthProfessionalSpeciality (HealthProfessionalSpecialityId, Speciality) VALUES (40, 'Sports medicine')");
            Rows("UPDATE HealthProfessional SET SpecialityId = 40");
            // The restart makes the app reload the doctor with the untranslated speciality.
            HostPlatform.Start(folder);
            Do(() => Named<SfButton>(Menu, "btnDotor").SendClicked());
            edit = Top<EditHealthProfessionalPopupPage>();
            // With no translation in the current language the picker has no matching item, so
            // nothing is selected.
            Assert.Equal(-1, Named<Picker>(edit, "professionalSpecialityTypePicker").SelectedIndex);
            Do(() => Named<Entry>(edit, "eRegistrationNo").Text = "R-78");
            Do(() => Named<Button>(edit, "btnSave").SendClicked());

            Assert.Empty(HostPlatform.Popups);
            // Saving with no selection keeps speciality 40 rather than clearing it.
            Assert.Equal(new[] { "DR WILSON", "40", "R-78" }, Assert.Single(Rows("SELECT Name, SpecialityId, RegistrationNo FROM HealthProfessional")));
        }

        [Fact]
        public void AddASpeciality_SavesItWithOneTranslationPerLanguage_TheDoctorsPickerOffersIt()
        {
            HostPlatform.Start(folder);
            Do(() => Named<SfButton>(Menu, "btnDotor").SendClicked());
            var add = Top<AddHealthProfessionalPopupPage>();

            Do(() => Named<Button>(add, "btnAddHealthProfessional").SendClicked());
            var speciality = Top<AddHealthProfSpecialityPopupPage>();
            Do(() => Named<Entry>(speciality, "eName").Text = "geriatrics");
            Do(() => Named<Button>(speciality, "btnSave").SendClicked());
            // The success message is a platform dialog awaiting an answer, not a popup; after
            // Answer, the empty Do lets the handlers that resume after it finish.
            Assert.Equal(AppResource.MsgSavedSuccessfully, HostPlatform.PendingDialog.Message);
            HostPlatform.Answer(true);
            Do(() => { });

            // Only the doctor's add popup is left open, since the speciality popup has closed.
            Assert.Same(add, HostPlatform.Popups.Single());
            string id = Assert.Single(Rows("SELECT HealthProfessionalSpecialityId FROM HealthProfessionalSpeciality WHERE Speciality = 'GERIATRICS'"))[0];
            // One translation row is written for each language id from 1 to 5, all holding the
            // upper-case name.
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Rows("SELECT LanguageId FROM HealthProfessionalSpecialityTranslation WHERE Speciality = $p0 AND HealthProfessionalSpecialityId = $p1 ORDER BY LanguageId", "GERIATRICS", id).Select(r => r[0]));
            // The doctor's speciality picker is reloaded and offers the new speciality.
            Assert.Contains("GERIATRICS", Named<Picker>(add, "professionalSpecialityTypePicker").Items);
        }
    }
}
