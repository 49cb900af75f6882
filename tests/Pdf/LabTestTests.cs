using System.Collections.Generic;
using System.IO;
using System.Linq;
using DrPrescription.Domain.Models;
using DrPrescription.Host;
using DrPrescription.Tests.Letters;
using DrPrescription.Views;
using Rg.Plugins.Popup.Services;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.TextInputLayout;
using Xamarin.Forms;
using Xunit;

namespace DrPrescription.Tests.Pdf
{
    /// <summary>
    /// LaboratoryTestsPage, which no page opens (the test shows it as the app would show a popup):
    /// the results entered, saved and written as a PDF report.
    /// </summary>
    [Collection("Database")]
    public class LabTestTests
    {
        static void Seed(PrescriptionsScreen screen)
        {
            screen.Service.InsertLabTestType(new LabTestType { Name = "Complete blood count", Symbol = "CBC" });
            screen.Service.InsertLabTestType(new LabTestType { Name = "Lipid panel", Symbol = "LIP" });
            screen.Service.InsertField(new Field { Name = "Hemoglobin", MinValue = "120", MaxValue = "160", Unit = "g/L" });
            screen.Service.InsertField(new Field { Name = "Ferritin", MinValue = "30", MaxValue = "300", Unit = "ug/L" });
            // An earlier result, so that the new one does not get the first id.
            screen.Service.InsertTestResult(new TestResult { CreationDate = new System.DateTime(2023, 1, 9), LabTestTypeId = 1, LabTestRefId = 1 });
        }

        /// <summary>
        /// Types the result and the flag into the row that the field's choice added.
        /// </summary>
        static void Enter(LaboratoryTestsPage page, string field, string value, string flag)
        {
            Grid row = HostPlatform.Find<StackLayout>(page, "myStackLayout").Children.Cast<Grid>()
                .Single(g => ((SfTextInputLayout)g.Children[0]).Hint == field);
            ((Entry)((SfTextInputLayout)row.Children[0]).InputView).Text = value;
            ((Entry)((SfTextInputLayout)row.Children[1]).InputView).Text = flag;
        }

        [Fact]
        public void LabTestResults_AreSavedWithTheirFieldResults_AndWrittenAsAPdfReport()
        {
            using (var screen = new PrescriptionsScreen(seed: Seed))
            {
                var page = new LaboratoryTestsPage();
                HostPlatform.Do(() => PopupNavigation.Instance.PushAsync(page));
                List<Field> fields = HostPlatform.Find<SfComboBox>(page, "cmbLabTestFields").DataSource.Cast<Field>().ToList();
                Assert.Equal(new[] { "Hemoglobin", "Ferritin" }, fields.Select(f => f.Name));
                var types = HostPlatform.Find<Picker>(page, "labTestTypePicker");
                Assert.Equal(new[] { "Complete blood count", "Lipid panel" }, types.ItemsSource.Cast<LabTestType>().Select(t => t.Name));

                // The doctor picks the type, then the fields one after the other (token selection).
                HostPlatform.Do(() => types.SelectedIndex = 1);
                var combo = HostPlatform.Find<SfComboBox>(page, "cmbLabTestFields");
                HostPlatform.Do(() => combo.SelectedItem = new List<object> { fields[0] });
                HostPlatform.Do(() => combo.SelectedItem = new List<object> { fields[0], fields[1] });
                // Clearing the choice takes every row away at once; the fields are then picked again.
                HostPlatform.Do(() => combo.SelectedItem = null);
                Assert.Empty(HostPlatform.Find<StackLayout>(page, "myStackLayout").Children);
                HostPlatform.Do(() => combo.SelectedItem = new List<object> { fields[0] });
                HostPlatform.Do(() => combo.SelectedItem = new List<object> { fields[0], fields[1] });
                Enter(page, "Hemoglobin", "98", "L");
                Enter(page, "Ferritin", "12", "L");
                PrescriptionsScreen.Click(HostPlatform.Find<Button>(page, "btnSave"));

                var result = Assert.Single(screen.Rows("SELECT TestResultId, LabTestTypeId FROM TestResult WHERE TestResultId > 1"));
                Assert.Equal((long)2, result[1]);
                var values = screen.Rows("SELECT f.Name, r.Value, r.Flag, r.TestResultId FROM FieldResult r JOIN Field f ON f.FieldId = r.FieldId ORDER BY f.Name");
                Assert.Equal(new[] { new object[] { "Ferritin", "12", "L", result[0] }, new object[] { "Hemoglobin", "98", "L", result[0] } }, values);

                PrescriptionsScreen.Click(HostPlatform.Find<Button>(page, "btnPdf"));
                string file = Assert.Single(Directory.GetFiles(screen.Folder, "AllEvents_*.pdf"));
                var pdf = new SavedPdf(file);
                pdf.AssertHolds("Lab one", "98 L", "12 L");
            }
        }
    }
}
