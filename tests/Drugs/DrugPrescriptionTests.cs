/*
 * Drives the prescriptions page's drugs tab the way a user does, through the host as the program
 * starts. Each test calls StartWith, which writes a doctor, two clinics, two patients and any
 * extra rows through the menu's presenter, then restarts the host so the menu picks the first
 * clinic and patient. Actions go through Do, which runs them on the host and pumps until the app's
 * handlers finish. Each outcome is checked twice: in the database file, read over a separate
 * connection by Rows, and in the groups the drugs list shows. Alert messages are gathered from
 * every pushed MsgAlertPopup, and Dispose takes down popups, host, purchases and folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DrPrescription.Datas;
using DrPrescription.Domain.Models;
using DrPrescription.Helpers;
using DrPrescription.Host;
using DrPrescription.Models;
using DrPrescription.Presenters;
using DrPrescription.Resources;
using DrPrescription.Views;
using Microsoft.Data.Sqlite;
using Plugin.InAppBilling;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using SignaturePad.Forms;
using UserRegister;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;
using Syncfusion.SfNumericTextBox.XForms;
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;
using Xunit;

namespace DrPrescription.Tests.Drugs
{
    /// <summary>
    /// Drug prescriptions from the prescriptions page's drugs tab, under the host as the program
    /// starts: the list, a new prescription with its medicines and signature, the free version's
    /// limit, a medicine line's edit and delete, a drug added to an existing prescription, and a
    /// prescription's renewal, deletion and PDF.
    /// </summary>
    [Collection("Database")]
    public class DrugPrescriptionTests : IDisposable
    {
        /// <summary>A signature as the pad saves it: the PNG of the drawn points.</summary>
        static readonly byte[] StoredSignature = Png(new Point(2, 2), new Point(40, 18), new Point(80, 6));

        /// <summary>
        /// A fresh folder per test instance: StartWith starts the host on it, and Rows opens the
        /// database file under the same name inside it.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "drp-drugs-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The message of every MsgAlertPopup pushed since construction, in push order, so a test
        /// can check that exactly one message appeared.
        /// </summary>
        readonly List<string> alerts = new List<string>();
        /// <summary>
        /// Ids returned by the presenter's inserts in StartWith; Rx uses doctor for each
        /// prescription, and the tests compare the other ids with keys and rows.
        /// </summary>
        int doctor, north, south, ann, bob;

        public DrugPrescriptionTests()
        {
            // The handler is attached before any host start, so alerts shown at any point of a
            // test are caught.
            PopupNavigation.Instance.Pushing += RecordAlert;
        }

        /// <summary>
        /// Popups of any other type are ignored, so the list holds only alert messages.
        /// </summary>
        void RecordAlert(object sender, PopupNavigationEventArgs e)
        {
            if (e.Page is MsgAlertPopup alert)
            {
                alerts.Add(alert.msg1);
            }
        }

        public void Dispose()
        {
            // Detached first, so the handler stays off the shared popup navigator once this
            // instance is gone.
            PopupNavigation.Instance.Pushing -= RecordAlert;
            // A snapshot via ToList, because each removal changes HostPlatform.Popups while it is
            // being walked; Reverse takes the top popup first.
            foreach (PopupPage popup in HostPlatform.Popups.Reverse().ToList())
            {
                HostPlatform.Do(() => PopupNavigation.Instance.RemovePageAsync(popup, false));
            }
            // The host is stopped before the pools are cleared.
            HostPlatform.Stop();
            CrossInAppBilling.Current.RemoveStorePurchases();
            // Pooled connections can keep the database file open, which would make the folder
            // delete fail.
            SqliteConnection.ClearAllPools();
            try
            {
                // An IOException here is swallowed, so a file that is still locked leaves the
                // folder behind without failing the test.
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }

        #region Driving the app

        /// <summary>
        /// The cast throws if the detail page is anything other than the prescriptions page, so the
        /// tests depend on the menu having opened it.
        /// </summary>
        static PrescriptionsPage Tab => (PrescriptionsPage)HostPlatform.DetailPage;

        static SfListView DrugList => Named<SfListView>(Tab, "listView");

        static T Named<T>(Element page, string name) where T : class => HostPlatform.Find<T>(page, name);

        /// <summary>A control the page builds in code without a name.</summary>
        static T Field<T>(object page, string name) => (T)page.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);

        /// <summary>
        /// Returns the open popup of that type; the free-version test asserts null from it when the
        /// add popup was never shown.
        /// </summary>
        static T Top<T>() where T : PopupPage => HostPlatform.FindPopup<T>();

        /// <summary>The message of the alert popup on top (the pages' own DisplayAlert(title, msg)).</summary>
        static string Alert => (HostPlatform.Popups.LastOrDefault() as MsgAlertPopup)?.msg1;

        /// <summary>Does what the user does, then pumps until the app's handlers have ended or wait for the user.</summary>
        static void Do(Action action)
        {
            // The action runs on the host first, then the pump; without Settle, the app's async
            // handlers would still be pending when the test asserts.
            HostPlatform.Do(action);
            HostPlatform.Settle();
        }

        /// <summary>
        /// Raises Clicked as a tap would, then settles.
        /// </summary>
        static void Click(Button button) => Do(() => button.SendClicked());

        /// <summary>
        /// Answers the action sheet the app is waiting on with the button of that text; it follows
        /// HoldLine or TapHeaderButton, which open the sheet.
        /// </summary>
        static void Choose(string button) => Do(() => HostPlatform.PendingDialog.Answer(button));

        /// <summary>
        /// Closes the top popup without animation; used to dismiss an alert and reach the form
        /// beneath it.
        /// </summary>
        static void CloseTopPopup() => Do(() => PopupNavigation.Instance.PopAsync(false));

        /// <summary>The menu's entry "My prescriptions".</summary>
        static void TapHome()
        {
            var menu = HostPlatform.Find<ListView>(HostPlatform.Menu, "ListViewMenu");
            // Tapping Home again is what makes the tab show the menu's new patient or clinic: the
            // tests change a picker, then call this before reading the groups.
            HostPlatform.Tap(menu, menu.ItemsSource.Cast<HomeMenuItem>().First(m => m.Id == MenuItemType.Home));
        }

        static void PickInMenu(Picker picker, Func<object, bool> which)
        {
            // The index of the first item the predicate accepts, or -1 when none does.
            int index = picker.ItemsSource.Cast<object>().ToList().FindIndex(o => which(o));
            // Set inside Do so the picker's change handlers run and settle, just as a user's pick
            // would.
            Do(() => picker.SelectedIndex = index);
        }

        /// <summary>A long press on a medicine line of the drugs tab (its prescription's group opened first).</summary>
        static void HoldLine(string medicine)
        {
            // The group is the prescription holding that medicine name; First throws if no shown
            // group has it.
            var group = DrugList.DataSource.Groups.First(g => g.Items.Cast<MedicineGroup>().Any(m => m.MedicineName == medicine));
            // A tap is sent only to a closed group, so an open one is not tapped again.
            if (!group.IsExpand)
            {
                Do(() => DrugList.SendItemTapped(group));
            }
            // The long press on the line opens the app's action sheet, which the caller answers
            // with Choose.
            Do(() => DrugList.SendItemHolding(group.Items.Cast<MedicineGroup>().First(m => m.MedicineName == medicine)));
        }

        /// <summary>The "Renew or Delete" button in the group header of a prescription on the drugs tab.</summary>
        static void TapHeaderButton(int prescriptionId)
        {
            // Group keys are the prescription ids, boxed as int.
            GroupResult group = DrugList.DataSource.Groups.First(g => (int)g.Key == prescriptionId);
            // Each header's ImageButton is bound to its group, so matching BindingContext picks
            // that prescription's button among all the list's descendants.
            Do(() => Descendants(DrugList).OfType<ImageButton>().First(b => b.BindingContext == group).SendClicked());
        }

        static IEnumerable<Element> Descendants(Element root)
        {
            // A lazy, depth-first walk over logical children, yielding each parent before its
            // children.
            foreach (Element child in ((IElementController)root).LogicalChildren)
            {
                yield return child;
                foreach (Element e in Descendants(child))
                {
                    yield return e;
                }
            }
        }

        static Dictionary<int, string[]> ShownGroups()
        {
            // Prescription id to its medicine names, sorted with the default string comparer;
            // ToDictionary would throw if two groups shared a key.
            return DrugList.DataSource.Groups.ToDictionary(g => (int)g.Key, g => g.Items.Cast<MedicineGroup>().Select(m => m.MedicineName).OrderBy(n => n).ToArray());
        }

        /// <summary>
        /// Fills AddMedicenePopupPage (or AddMedForExistingPrscPopup, the same form): the drug typed or
        /// picked from the list, its form, its sig chosen in the sig popup (or typed, when
        /// <paramref name="typedSig"/> is given), an instruction if given; then saves it.
        /// </summary>
        static void FillMedicineAndSave(PopupPage form, string typedDrug, string pickedDrug, double dose, string instruction = null, string typedSig = null, double dispense = 30)
        {
            // All fields are set inside one Do, so their handlers settle once; a picked drug wins
            // over a typed one.
            Do(() =>
            {
                var drug = Named<SfComboBox>(form, "cboxMedicine");
                if (pickedDrug != null)
                {
                    // Picking needs a MedicineData row of that name, such as the Metformin
                    // inserted through StartWith.
                    drug.SelectedItem = drug.DataSource.Cast<MedicineData>().First(d => d.Name == pickedDrug);
                }
                else
                {
                    drug.Text = typedDrug;
                }
                Named<SfNumericTextBox>(form, "eDose").Value = dose;
                Named<Entry>(form, "eDoseUnit").Text = "mg";
                Named<SfNumericTextBox>(form, "eDispense").Value = dispense;
                Named<Entry>(form, "eInstruction").Text = instruction;
                Named<SfNumericTextBox>(form, "enumberofrenewaltimes").Value = 2;
                var forms = Named<Picker>(form, "medicineTypePicker");
                forms.SelectedItem = forms.ItemsSource.Cast<MedicineType>().First(t => t.Type == "Tablet");
            });
            // A typed sig is written straight into the form, and the sig popup is never opened.
            if (typedSig != null)
            {
                Named<Editor>(form, "eSig").Text = typedSig;
                Click(Named<Button>(form, "btnSaveMedicine"));
                return;
            }
            // The sig popup's pickers at 0, 0, 1 and 1 are what produce the sig "1 tab po bid pc"
            // that the new-prescription test reads back.
            Click(Named<Button>(form, "btnSig"));
            var sig = Top<SigPopupPage>();
            Do(() =>
            {
                Named<Picker>(sig, "pickerHowMuch").SelectedIndex = 0;
                Named<Picker>(sig, "pickerHowToUse").SelectedIndex = 0;
                Named<Picker>(sig, "pickerHowOften").SelectedIndex = 1;
                Named<Picker>(sig, "pickerWhen").SelectedIndex = 1;
            });
            // The sig popup is saved before the medicine form, so its text is in the form when
            // that form saves.
            Click(Named<Button>(sig, "btnSave"));
            Click(Named<Button>(form, "btnSaveMedicine"));
        }

        static byte[] Png(params Point[] points)
        {
            // The points are rendered by the pad itself, and .Result waits for the stream
            // synchronously.
            var pad = new SignaturePadView { Points = points };
            using (Stream png = pad.GetImageStreamAsync(SignatureImageFormat.Png).Result)
            using (var bytes = new MemoryStream())
            {
                png.CopyTo(bytes);
                return bytes.ToArray();
            }
        }

        #endregion

        #region The device's data

        /// <summary>
        /// The doctor, two clinics and two patients on the device, what <paramref name="more"/> adds,
        /// then the app started on them: the menu chooses the first clinic and patient.
        /// </summary>
        void StartWith(Action<HealthManagerPresenter> more = null)
        {
            // The first start opens the database in the folder, so the presenter's inserts go into
            // it.
            HostPlatform.Start(folder);
            HealthManagerPresenter p = HostPlatform.Menu.Presenter;
            doctor = p.InsertHealthProfessional(new HealthProfessional { Name = "Ada Doc", RegistrationNo = "R-1", SpecialityId = 1 });
            north = p.InsertClinic(new Clinic { Name = "North" });
            south = p.InsertClinic(new Clinic { Name = "South" });
            ann = p.InsertPatient(new Patient { FirstName = "Ann", LastName = "Alpha", BirthDate = new DateTime(1980, 1, 2) });
            bob = p.InsertPatient(new Patient { FirstName = "Bob", LastName = "Beta", BirthDate = new DateTime(1990, 3, 4), GenderId = 1 });
            // Extra rows go in before the restart, so the menu loads them as well.
            more?.Invoke(p);
            // The restart makes the menu read the new rows and choose the first clinic and
            // patient, as the two asserts check.
            HostPlatform.Start(folder);
            Assert.Equal(ann, PatientSingleton.Instance.CurrentPatient.PatientId);
            Assert.Equal(north, ClinicSingleton.Instance.CurrentClinic.ClinicId);
        }

        int Rx(HealthManagerPresenter p, int patient, int clinic, string title, params string[] drugs)
        {
            // Each prescription is signed by the doctor with the stored PNG bytes and the
            // signature text "[]".
            int id = p.InsertPrescription(new Prescription { Title = title, AssignmentDate = DateTime.Now, PatientId = patient, ClinicId = clinic, HealthProfessionalId = doctor, Signature = "[]", SignatureBytes = StoredSignature });
            foreach (string drug in drugs)
            {
                // Each drug gets a new MedicineData row, so a name used twice, like aspirin in the
                // free-version test, makes two rows.
                int data = p.InsertMedicineData(new MedicineData { Name = drug });
                // Every line has dose 5 mg, 10 to dispense, one renewal and the instruction "1 tab
                // po qd"; with no drugs, the prescription has no medicine at all.
                p.InsertMedicine(new Medicine { Name = drug, MedicineDataId = data, Dose = 5, DoseUnit = "mg", MedicineTypeId = 1, Dispense = 10, NbrOfRenewTime = 1, PrescriptionId = id, Instruction = "1 tab po qd", StartDate = DateTime.Today });
            }
            return id;
        }

        List<object[]> Rows(string sql, params object[] values)
        {
            var rows = new List<object[]>();
            // A new connection for each call, so reads see what the app committed through its own
            // connections.
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(folder, DrPrescription.Domain.Models.AppConstants.NewDbName)))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    // Values bind in order as $p0, $p1 and so on; SQLite integers come back as
                    // long, hence the casts to long in the asserts.
                    for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("$p" + i, values[i]);
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var row = new object[reader.FieldCount];
                            reader.GetValues(row);
                            rows.Add(row);
                        }
                    }
                }
            }
            return rows;
        }

        #endregion

        [Fact]
        public void DrugsTab_ListsThePatientsPrescriptionsAtTheClinic_AndFollowsTheMenusChoice()
        {
            int a1 = 0, a2 = 0, s1 = 0, b1 = 0;
            // The ids are filled in by the lambda, which StartWith runs before the restart.
            StartWith(p =>
            {
                a1 = Rx(p, ann, north, "A1", "aspirin", "bisoprolol");
                a2 = Rx(p, ann, north, "A2", "codeine");
                s1 = Rx(p, ann, south, "S1", "diazepam");
                b1 = Rx(p, bob, north, "B1", "enalapril");
                // A prescription without medicines, which the tab leaves out: only A2 and A1 are
                // listed, and the count label reads 2.
                Rx(p, ann, north, "LETTER");
            });

            // Only Ann's prescriptions at North are shown, with A2 ahead of A1; S1 from the other
            // clinic and Bob's B1 are absent.
            Assert.Equal(new[] { a2, a1 }, DrugList.DataSource.Groups.Select(g => (int)g.Key));
            Assert.Equal(new[] { "aspirin", "bisoprolol" }, ShownGroups()[a1]);
            Assert.Equal(AppResource.WordTotal + "2" + AppResource.MsgPrescriptionsForDrugs, Named<Label>(Tab, "lblpresCount").Text);

            PickInMenu(HostPlatform.Menu.patientpicker, o => ((Patient)o).PatientId == bob);
            TapHome();
            Assert.Equal(new[] { b1 }, ShownGroups().Keys);

            PickInMenu(HostPlatform.Menu.patientpicker, o => ((Patient)o).PatientId == ann);
            // The patient goes back to Ann and the clinic changes to South; the tab then shows
            // only S1.
            PickInMenu(HostPlatform.Menu.Clinicpicker, o => ((Clinic)o).ClinicId == south);
            TapHome();
            Assert.Equal(new[] { s1 }, ShownGroups().Keys);
            Assert.Equal(new[] { "diazepam" }, ShownGroups()[s1]);
        }

        [Fact]
        public void NewPrescription_WithTwoMedicinesAndSignature_IsSavedForTheCurrentDoctorPatientAndClinic()
        {
            // Metformin exists so it can be picked from the list, while Zyxomab is typed as a name
            // the list does not have.
            StartWith(p => p.InsertMedicineData(new MedicineData { Name = "Metformin" }));

            Do(() => Named<ImageButton>(Tab, "btnToolbarAddPresc").SendClicked());
            var add = Top<AddPrescriptionAndMedicinesPopupPage>();
            Named<Entry>(add, "eTitle").Text = "Flu";
            Click(Named<Button>(add, "btnAddMedicine"));
            FillMedicineAndSave(Top<AddMedicenePopupPage>(), "Zyxomab", null, 10);
            Click(Named<Button>(add, "btnAddMedicine"));
            FillMedicineAndSave(Top<AddMedicenePopupPage>(), null, "Metformin", 500, "With food");
            Named<SignaturePadView>(add, "signatureView").Points = new[] { new Point(1, 1), new Point(30, 12), new Point(60, 4) };
            Click(Named<Button>(add, "btnSavePrescription"));

            // Exactly one message, and every popup closed, so the save went through on the first
            // try.
            Assert.Equal(new[] { AppResource.MsgSavedSuccessfully }, alerts);
            Assert.Empty(HostPlatform.Popups);

            object[] rx = Rows("select PrescriptionId, Title, HealthProfessionalId, PatientId, ClinicId, Signature, SignatureBytes from Prescription").Single();
            // The title is saved in capitals.
            Assert.Equal("FLU", rx[1]);
            Assert.Equal((long)doctor, rx[2]);
            Assert.Equal((long)ann, rx[3]);
            Assert.Equal((long)north, rx[4]);
            // The signature text keeps the drawn points, and 30 is one of their coordinates.
            Assert.Contains("30", (string)rx[5]);
            // Only the eight fixed bytes that open every PNG are compared, since this drawing
            // differs from StoredSignature.
            Assert.Equal(StoredSignature.Take(8), ((byte[])rx[6]).Take(8));

            List<object[]> medicines = Rows("select m.Name, m.Dose, m.Instruction, m.MedicineTypeId, d.Name, m.PrescriptionId from Medicine m join MedicineData d on d.MedicineDataId = m.MedicineDataId order by m.Name");
            // The picked drug is stored in capitals and the typed one as typed; SQLite's ordering
            // puts M (0x4D) before Z (0x5A).
            Assert.Equal(new[] { "METFORMIN", "Zyxomab" }, medicines.Select(m => (string)m[0]));
            Assert.Equal(new[] { 500d, 10d }, medicines.Select(m => (double)m[1]));
            // The sig, then the instruction typed beside it.
            Assert.Equal(new[] { "1 tab po bid pc" + Environment.NewLine + "With food", "1 tab po bid pc" }, medicines.Select(m => (string)m[2]));
            Assert.All(medicines, m => Assert.Equal(rx[0], m[5]));
            // The typed drug gets its own MedicineData row under the typed name.
            Assert.Equal("Zyxomab", medicines[1][4]);
            Assert.Equal(new[] { "METFORMIN", "Zyxomab" }, ShownGroups()[(int)(long)rx[0]]);
        }

        [Fact]
        public void NewPrescription_WithoutMedicineOrSignature_ShowsTheMessageAndSavesNothing()
        {
            StartWith();
            Do(() => Named<ImageButton>(Tab, "btnToolbarAddPresc").SendClicked());
            var add = Top<AddPrescriptionAndMedicinesPopupPage>();
            Named<Entry>(add, "eTitle").Text = "Flu";
            Named<SignaturePadView>(add, "signatureView").Points = new[] { new Point(1, 1), new Point(30, 12) };

            // The first save has a signature but no medicine.
            Click(Named<Button>(add, "btnSavePrescription"));
            Assert.Equal(AppResource.YouMustAddOneDrug, Alert);
            CloseTopPopup();

            Click(Named<Button>(add, "btnAddMedicine"));
            FillMedicineAndSave(Top<AddMedicenePopupPage>(), "Zyxomab", null, 10);
            // The second save has a medicine but an empty pad, which brings a different message.
            Named<SignaturePadView>(add, "signatureView").Points = new Point[0];
            Click(Named<Button>(add, "btnSavePrescription"));
            Assert.Equal(AppResource.MsgYouMustSignPresc, Alert);
            CloseTopPopup();

            // After both refusals the add popup is still on top, and the medicine saved in its
            // form reached no table.
            Assert.Same(add, HostPlatform.Popups.Last());
            Assert.Empty(Rows("select * from Prescription"));
            Assert.Empty(Rows("select * from Medicine"));
            Assert.Empty(DrugList.DataSource.Groups);
        }

        [Fact]
        public void FreeVersion_AtFourPrescriptions_OffersTheFullVersion_AndThePurchaseOpensTheAddPopup()
        {
            StartWith(p =>
            {
                // Four prescriptions for Ann at North, one more than the limit's message allows;
                // Bob's is at the same clinic.
                foreach (string title in new[] { "A1", "A2", "A3", "A4" })
                {
                    Rx(p, ann, north, title, "aspirin");
                }
                Rx(p, bob, north, "B1", "aspirin");
            });

            Do(() => Named<ImageButton>(Tab, "btnToolbarAddPresc").SendClicked());
            // The full-version offer sits above the alert, and the add popup is not opened.
            Assert.IsType<ActivateFullVersionPopup>(HostPlatform.Popups.Last());
            Assert.Equal(AppResource.MsgCanNotExcedThreePresc, HostPlatform.Popups.OfType<MsgAlertPopup>().Single().msg1);
            Assert.Null(Top<AddPrescriptionAndMedicinesPopupPage>());

            // The test's own purchase in the store; the user buys the full version in the popup.
            CrossInAppBilling.Current.AddStorePurchase(AppConstants.ActivateFullVersionProductId, ItemType.InAppPurchase, DateTime.UtcNow);
            // With the product in the store, the popup's button records the purchase in Settings.
            Click(Named<Button>(Top<ActivateFullVersionPopup>(), "btnActivateFull"));
            Assert.True(Settings.HasPaidForFullAddIn);
            // Top-down removal of every popup, so the next tap starts from the page alone.
            foreach (PopupPage popup in HostPlatform.Popups.Reverse().ToList())
            {
                Do(() => PopupNavigation.Instance.RemovePageAsync(popup, false));
            }

            Do(() => Named<ImageButton>(Tab, "btnToolbarAddPresc").SendClicked());
            // Once paid, the same button opens only the add popup.
            Assert.IsType<AddPrescriptionAndMedicinesPopupPage>(HostPlatform.Popups.Single());
        }

        [Fact]
        public void MedicineLine_EditedThenDeleted_ReachesTheDatabaseAndTheTab()
        {
            int a1 = 0;
            StartWith(p => a1 = Rx(p, ann, north, "A1", "aspirin", "bisoprolol"));
            // Its id is taken before the edit, so the test can show the edit updates that row
            // rather than adding a new one.
            long bisoprolol = (long)Rows("select MedicineId from Medicine where Name = 'bisoprolol'").Single()[0];

            HoldLine("bisoprolol");
            Choose("Renew or Delete");
            var edit = Top<EditMedicinePopupPage>();
            Do(() =>
            {
                Named<SfNumericTextBox>(edit, "eDose").Value = 10;
                Named<Entry>(edit, "eDoseUnit").Text = "mcg";
                Named<Entry>(edit, "eInstruction").Text = "At night";
            });
            Click(Named<Button>(edit, "btnSaveMedicine"));

            object[] line = Rows("select MedicineId, Dose, DoseUnit, PrescriptionId, Instruction from Medicine where MedicineId = $p0", bisoprolol).Single();
            // The typed instruction is added on a new line after the old one, and the line keeps
            // its id and prescription.
            Assert.Equal(new object[] { bisoprolol, 10d, "mcg", (long)a1, "1 tab po qd" + Environment.NewLine + "At night" }, line);
            Assert.Equal(10d, DrugList.DataSource.Groups.Single().Items.Cast<MedicineGroup>().Single(m => m.TheMedicine.MedicineId == bisoprolol).TheMedicine.Dose);

            HoldLine("aspirin");
            Choose("Delete");
            // After the delete only the edited line is left, and it now reads in capitals.
            Assert.Equal(new[] { "BISOPROLOL" }, Rows("select Name from Medicine").Select(r => (string)r[0]));
            Assert.Equal(new[] { "BISOPROLOL" }, ShownGroups()[a1]);
        }

        /// <summary>
        /// No file opens DrugsListPopupPage (README: unreached); it is shown here as its code expects,
        /// with the prescription as BindingContext.
        /// </summary>
        [Fact]
        public void DrugsListPopup_AddsADrugPickedFromTheListToThatPrescription()
        {
            int a1 = 0;
            StartWith(p =>
            {
                a1 = Rx(p, ann, north, "A1", "aspirin");
                p.InsertMedicineData(new MedicineData { Name = "Metformin" });
            });
            // The page is pushed by hand, with the prescription of the first medicine line as its
            // binding context.
            var drugs = new DrugsListPopupPage();
            drugs.BindingContext = DrugList.DataSource.Groups.Single().Items.Cast<MedicineGroup>().First().ThePrescription;
            Do(() => PopupNavigation.Instance.PushAsync(drugs));

            Click(Named<Button>(drugs, "btnAddMedicine"));
            FillMedicineAndSave(Top<AddMedForExistingPrscPopup>(), null, "Metformin", 500);

            object[] added = Rows("select m.Name, m.PrescriptionId, d.Name from Medicine m join MedicineData d on d.MedicineDataId = m.MedicineDataId where m.Name = 'METFORMIN'").Single();
            Assert.Equal(new object[] { "METFORMIN", (long)a1, "Metformin" }, added);
            // Ordinal order puts upper case before lower case, so METFORMIN comes before aspirin.
            Assert.Equal(new[] { "METFORMIN", "aspirin" }, Named<SfListView>(drugs, "lvMedicines").ItemsSource.Cast<Medicine>().Select(m => m.Name).OrderBy(n => n, StringComparer.Ordinal));

            // A sig typed without the sig popup, a fractional dispense amount and an instruction.
            Click(Named<Button>(drugs, "btnAddMedicine"));
            FillMedicineAndSave(Top<AddMedForExistingPrscPopup>(), "Zyxomab", null, 5, "With food", "2 tab po qd", 2.5);
            object[] typed = Rows("select Dispense, Instruction, HowMuchToTakeId from Medicine where Name = 'Zyxomab'").Single();
            // The typed sig comes first and the instruction on the next line; HowMuchToTakeId is 0
            // because no sig popup chose one.
            Assert.Equal(new object[] { 2L, "2 tab po qd" + Environment.NewLine + "With food", 0L }, typed);
        }

        [Fact]
        public void RenewPrescription_SavesTheSameDrugsAnew_OnlyOnceSignedIn()
        {
            int a1 = 0;
            StartWith(p => a1 = Rx(p, ann, north, "A1", "aspirin", "bisoprolol"));

            // The header button and "Renew or Delete" open the renew popup; its buttons are
            // reached through Field because the page builds them in code without names.
            TapHeaderButton(a1);
            Choose("Renew or Delete");
            var renew = Top<EditPrescriptionPopupPage>();
            Click(Field<Button>(renew, "btnSavePrescription"));
            // The first save brings up the sign-in popup and writes no row.
            Assert.Single(Rows("select * from Prescription"));

            // The sign-in popup's content is its button; clicking it leaves only the renew popup
            // open.
            Click((Button)Top<UserRegisterPopupPage>().Content);
            Assert.Same(renew, HostPlatform.Popups.Single());
            Click(Field<Button>(renew, "btnSavePrescription"));

            Assert.Empty(HostPlatform.Popups);
            object[] renewed = Rows("select PrescriptionId, Title, HealthProfessionalId, PatientId, ClinicId, SignatureBytes from Prescription where PrescriptionId <> $p0", a1).Single();
            // The renewed copy keeps the title, doctor, patient, clinic and signature bytes.
            Assert.Equal(new object[] { "A1", (long)doctor, (long)ann, (long)north }, renewed.Skip(1).Take(4));
            Assert.Equal(StoredSignature, (byte[])renewed[5]);
            Assert.Equal(new[] { "aspirin", "bisoprolol" }, Rows("select Name from Medicine where PrescriptionId = $p0 order by Name", renewed[0]).Select(r => (string)r[0]));
            // The original keeps its two lines, so renewing copies the medicines to the new row
            // and moves none.
            Assert.Equal(2, Rows("select * from Medicine where PrescriptionId = $p0", a1).Count);
            // The tab shows the renewed prescription first and the original after it.
            Assert.Equal(new[] { (int)(long)renewed[0], a1 }, DrugList.DataSource.Groups.Select(g => (int)g.Key));
        }

        [Fact]
        public void DeletePrescription_AndPdfAndShare_FromTheGroupHeader()
        {
            int a1 = 0, a2 = 0;
            StartWith(p =>
            {
                a1 = Rx(p, ann, north, "A1", "aspirin", "bisoprolol");
                a2 = Rx(p, ann, north, "A2", "codeine");
            });

            TapHeaderButton(a2);
            Choose("PDF & Share");
            // The PDF of A2 is written to disk and opened; exactly one file is opened.
            Assert.EndsWith(".pdf", HostPlatform.OpenedFiles.Single());
            Assert.True(File.Exists(HostPlatform.OpenedFiles.Single()));

            TapHeaderButton(a1);
            Choose("Renew or Delete");
            Click(Field<Button>(Top<EditPrescriptionPopupPage>(), "btnDeletePrescription"));
            Assert.Empty(HostPlatform.Popups);
            // Deleting A1 also removes its medicines, leaving only A2 and its codeine line in both
            // tables and the tab.
            Assert.Equal(new[] { (long)a2 }, Rows("select PrescriptionId from Prescription").Select(r => (long)r[0]));
            Assert.Equal(new[] { "codeine" }, Rows("select Name from Medicine").Select(r => (string)r[0]));
            Assert.Equal(new[] { a2 }, ShownGroups().Keys);
        }
    }
}
