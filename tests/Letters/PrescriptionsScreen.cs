using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DrPrescription.Domain.Models;
using DrPrescription.Domain.Models.Services;
using DrPrescription.Host;
using DrPrescription.Views;
using Microsoft.Data.Sqlite;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace DrPrescription.Tests.Letters
{
    /// <summary>
    /// The app started under the host on a data folder of the test's own, whose database holds a
    /// clinic, a patient and the doctor (written through the domain service after the first start
    /// installed the database, with what the test adds); the app is then started again, so the menu selects them as it does
    /// on a phone, and the prescriptions page is shown.
    /// </summary>
    internal sealed class PrescriptionsScreen : IDisposable
    {
        public const int DrugsTab = 0, ReferralsTab = 1, LettersTab = 2;

        /// <param name="seed">What the device holds beyond them before the second start.</param>
        public PrescriptionsScreen(int genderId = 1, Action<PrescriptionsScreen> seed = null)
        {
            Folder = Path.Combine(Path.GetTempPath(), "drp-letters-" + Guid.NewGuid().ToString("N"));
            HostPlatform.Start(Folder);

            Service = new HealthManagerService();
            Clinic = new Clinic { Name = "Lund Care Centre", StreetAddress = "12 Kyrkogatan", Apartment = "Floor 2", City = "Lund", State = "Skane", PostalCode = "22222", Country = "Sweden", Phone = "046-555 01 00" };
            Clinic.ClinicId = Service.InsertClinic(Clinic);
            Patient = new Patient { FirstName = "Ana", LastName = "Lopes", FullName = "Ana Lopes", BirthDate = new DateTime(1980, 5, 17), GenderId = genderId, MedicalCard = "MC-4471", Phone = "070-123 45 67" };
            Patient.PatientId = Service.InsertPatient(Patient);
            Doctor = new HealthProfessional { Name = "Eva Berg", SpecialityId = 6, RegistrationNo = "REG-3318" };
            Doctor.HealthProfessionalId = Service.InsertHealthProfessional(Doctor);
            seed?.Invoke(this);

            HostPlatform.Start(Folder);
            Page = (PrescriptionsPage)HostPlatform.DetailPage;
        }

        public string Folder { get; private set; }
        public HealthManagerService Service { get; private set; }
        public Clinic Clinic { get; private set; }
        public Patient Patient { get; private set; }
        public HealthProfessional Doctor { get; private set; }
        public PrescriptionsPage Page { get; private set; }

        /// <summary>
        /// A tap on the tab.
        /// </summary>
        public void ShowTab(int index)
        {
            HostPlatform.Do(() => Page.CurrentPage = Page.Children[index]);
        }

        /// <summary>
        /// A tap on the add button of the page's title bar.
        /// </summary>
        public void TapAdd()
        {
            Click(HostPlatform.Find<ImageButton>(Page, "btnToolbarAddPresc"));
        }

        public static void Click(Button button)
        {
            HostPlatform.Do(() => button.SendClicked());
            HostPlatform.Settle();
        }

        public static void Click(ImageButton button)
        {
            HostPlatform.Do(() => ((IButtonController)button).SendClicked());
            HostPlatform.Settle();
        }

        public static T Top<T>() where T : PopupPage
        {
            return PopupNavigation.Instance.PopupStack.LastOrDefault() as T;
        }

        /// <summary>
        /// The groups that the list shows, keyed by prescription id.
        /// </summary>
        public static IList<GroupResult> Groups(SfListView list)
        {
            return list.DataSource.Groups.ToList();
        }

        /// <summary>
        /// A tap on the button of the group header of the prescription, then the choice in the action
        /// sheet it opens.
        /// </summary>
        public void TapGroupButton(string listName, int prescriptionId, string choice)
        {
            var list = HostPlatform.Find<SfListView>(Page, listName);
            ImageButton button = Descendants(list).OfType<ImageButton>()
                .Single(b => b.BindingContext is GroupResult g && Convert.ToInt32(g.Key) == prescriptionId);
            Click(button);
            HostPlatform.Answer(choice);
            HostPlatform.Settle();
        }

        static IEnumerable<Element> Descendants(Element element)
        {
            foreach (Element child in ((IElementController)element).LogicalChildren)
            {
                yield return child;
                foreach (Element below in Descendants(child))
                {
                    yield return below;
                }
            }
        }

        /// <summary>
        /// Draws a short stroke on the signature pad.
        /// </summary>
        public static void Sign(Element popup)
        {
            var pad = HostPlatform.Find<SignaturePad.Forms.SignaturePadView>(popup, "signatureView");
            pad.Points = new[] { new Point(2, 30), new Point(40, 5), new Point(80, 35), new Point(120, 10) };
        }

        /// <summary>
        /// The rows of a query of the test's own on the database file, each as its values.
        /// </summary>
        public List<object[]> Rows(string sql, params object[] values)
        {
            var rows = new List<object[]>();
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(Folder, AppConstants.NewDbName) + ";Pooling=False"))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        command.Parameters.AddWithValue("$p" + i, values[i]);
                    }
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

        /// <summary>
        /// Closes the popups left on screen, the top one first.
        /// </summary>
        public void CloseAllPopups()
        {
            while (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                HostPlatform.Do(() => PopupNavigation.Instance.PopAsync(false));
                HostPlatform.Settle();
            }
        }

        public void Dispose()
        {
            CloseAllPopups();
            HostPlatform.Stop();
            SqliteConnection.ClearAllPools();
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
