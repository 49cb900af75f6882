/*
 * Lets the user record and export a laboratory test result inside a popup. Choosing fields in the
 * multi-select combo box adds or removes one input row per field in myStackLayout, and each row
 * keeps its field id in a hidden fourth column. Saving reads those rows into the shared tr object,
 * inserts the test result, and then inserts its field results under the id that comes back. The
 * PDF export draws tr.FieldResults as a grid, so it shows whatever the last save put there. Each
 * use of Presenter builds a new HealthManagerPresenter bound to this page.
 */
using DrPrescription.Domain.Models;
using System;
using System.Collections.Generic;
using DrPrescription.Presenters;
using SpeedyMVP.Infrastructure.Views;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;
using System.IO;
using Xamarin.Forms.Xaml;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using System.Reflection;
using System.Linq;
using SpeedyMVP.Infrastructure.Models;
using Syncfusion.Pdf.Grid;
using Syncfusion.XForms.TextInputLayout;
using PCLAppConfig;

namespace DrPrescription.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LaboratoryTestsPage : Rg.Plugins.Popup.Pages.PopupPage, IHealthManagerView, INotifyPropertyChanged
    {
        /// <summary>
        /// Checked together with the selection value in Handle_SelectionChanged; when false, a
        /// non-empty selection is treated like an empty one.
        /// </summary>
        bool check = true;
        ObservableCollection<Field> appCollection;
        List<object> selectedItem;
        string pdfToSaveFileName;
        /// <summary>
        /// Set by the type picker and copied onto tr at save time; it stays 0 until the picker
        /// reports a selection.
        /// </summary>
        int selectedLabTestTypeid;
        public LaboratoryTestsPage()
        {
            InitializeComponent();
            // The presenter must return a List<Field>; any other type makes the cast null, and the
            // collection constructor then throws.
            var items = Presenter.GetFields() as List<Field>;
            AppCollection = new ObservableCollection<Field>(items);
            cmbLabTestFields.DataSource = AppCollection;
            check = false;
            check = true;

            // Setting index 0 picks the first lab test type as the default.
            labTestTypePicker.ItemsSource = Presenter.GetLabTestTypes().ToList();
            labTestTypePicker.SelectedIndex = 0;
        }
        public ObservableCollection<Field> AppCollection
        {
            get { return appCollection; }
            set
            {
                appCollection = value;
                RaisePropertyChanged("AppCollection");
            }
        }
        ProgressBar _progressIndicator;
        /// <summary>
        /// Builds a new presenter bound to this view on every access, so no presenter state carries
        /// over between calls.
        /// </summary>
        public HealthManagerPresenter Presenter
        {
            get
            {
                return new HealthManagerPresenter(this);
            }
        }
          /// <summary>
          /// Built once per page, so CreationDate is the time the page was constructed. Every save
          /// reuses this object and replaces its FieldResults and LabTestTypeId.
          /// </summary>
          TestResult tr = new TestResult()
          {
            CreationDate = DateTime.Now,
            LabTestTypeId= 1,
            LabTestRefId = 1
          };
        public event EventHandler ViewPrepared;
        public void Initialize()
        {
        }

        public void Startup()
        {
        }

        public List<object> SelectedItem1
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                RaisePropertyChanged("SelectedItem1");
            }
        }
        /// <summary>
        /// Hides the inherited event. Because the class lists INotifyPropertyChanged again,
        /// listeners that subscribe through the interface get this event, and RaisePropertyChanged
        /// raises only this one.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Keeps one input row per selected field. The last item in the selection is taken as the
        /// one just chosen. A row is added when the number of rows is not greater than the
        /// selection count, and rows are pruned when it is greater.
        /// </summary>
        void Handle_SelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e)
        {
          List<object> ob = new List<object>();
            string str = string.Empty;
            Field field = null;
            if (e.Value == null)
            {
                SelectedItem1 = null;
            }
                   
            else if (((e.Value is string && (string)e.Value != string.Empty) || (e.Value is System.Collections.IList && (e.Value as System.Collections.IList).Count > 0)) && check)
            {
                // On UWP the combo box reports the selection as an ObservableCollection<object>;
                // other platforms use the List<object> path below.
                if (Device.RuntimePlatform == "UWP")
                {
                    System.Collections.ObjectModel.ObservableCollection<object> list =
                                               (e.Value as System.Collections.ObjectModel.ObservableCollection<object>);
                    
                    ob = new List<object>(list);
                    // The last element is taken as the newest pick, so its name becomes the hint
                    // of the row that may be added.
                    field = (Field)ob[ob.Count - 1];
                    str = field.Name;
                }
                else
                    {
                        for (int i = 0; i < (e.Value as List<object>).Count; i++)
                        {
                            object ob1 = (e.Value as List<object>)[i];

                            ob.Add(ob1);

                        }

                        field = (Field)(e.Value as List<object>)[(e.Value as List<object>).Count - 1];
                        str = field.Name;
                    }

                    // ob now holds the whole selection in order, and it is also what the pruning
                    // below compares against.
                    SelectedItem1 = ob;
            }
            else
            {
                SelectedItem1 = null;
            }

            // Rows are matched to the selection by the id in column 3. Each event removes every
            // row whose id is no longer selected. A null selection leaves ob empty, so all rows go.
            if (myStackLayout.Children.Count > ob.Count)
            {
                var children = myStackLayout.Children.ToList();
                // Loops over a copy of the children so rows can be removed from the live
                // collection during the loop.
                foreach (Grid child in children)
                {
                    var Name = (child.Children[0] as SfTextInputLayout).Hint;
                    string txtName = ((child.Children[0] as SfTextInputLayout).InputView as Entry).Text;
                    string txtValue = ((child.Children[1] as SfTextInputLayout).InputView as Entry).Text;
                    string entryForId = ((child.Children[3] as SfTextInputLayout).InputView as Entry).Text;
                    // The hidden id entry must hold integer text, as it does when the row is
                    // built; int.Parse throws on anything else.
                    var field1 = ob.OfType<Field>().ToList().Find(c => c.FieldId ==  int.Parse(entryForId));

                    if (field1 == null)
                    {
                        myStackLayout.Children.Remove(child);
                    }
                }
            }
            else if (field != null)
            {
                

                Grid grid = new Grid();

                grid.AutomationId = field.Name;

                // Star widths of 35, 25, 40 and 0 split the row among the value, flag and
                // reference range. The zero-width fourth column keeps the id entry out of sight
                // while it stays readable.
                ColumnDefinition columnDefinition1 = new ColumnDefinition();
                columnDefinition1.Width = new GridLength(35, GridUnitType.Star);
                ColumnDefinition columnDefinition2 = new ColumnDefinition();
                columnDefinition2.Width = new GridLength(25, GridUnitType.Star);
                ColumnDefinition columnDefinition3 = new ColumnDefinition();
                columnDefinition3.Width = new GridLength(40, GridUnitType.Star);
                ColumnDefinition columnDefinition4 = new ColumnDefinition();
                columnDefinition4.Width = new GridLength(0, GridUnitType.Star);

                grid.ColumnDefinitions.Add(columnDefinition1);
                grid.ColumnDefinitions.Add(columnDefinition2);
                grid.ColumnDefinitions.Add(columnDefinition3);
                grid.ColumnDefinitions.Add(columnDefinition4);
                SfTextInputLayout sfTextInputLayout2 = new SfTextInputLayout();

                sfTextInputLayout2.ContainerType = ContainerType.Outlined;
                sfTextInputLayout2.OutlineCornerRadius = 8;

                Entry ent2 = new Entry();
                // Column 3 carries the field id as text; both pruning and saving parse it back to
                // match rows to fields.
                ent2.Text = field.FieldId.ToString();

                sfTextInputLayout2.InputView = ent2;


                SfTextInputLayout sfTextInputLayout1 = new SfTextInputLayout();
                // The value entry's hint is the field name, so column 0 reads as the field being
                // filled in.
                sfTextInputLayout1.Hint = str;
                sfTextInputLayout1.ContainerType = ContainerType.Outlined;
                sfTextInputLayout1.OutlineCornerRadius = 8;
                sfTextInputLayout1.InputView = new Entry();


                SfTextInputLayout sfTextInputLayout = new SfTextInputLayout();
                sfTextInputLayout.Hint = "Flag";
                sfTextInputLayout.ContainerType = ContainerType.Outlined;
                sfTextInputLayout.OutlineCornerRadius = 8;
                sfTextInputLayout.InputView = new Entry();

                SfTextInputLayout sfTextInputLayout3 = new SfTextInputLayout();
                sfTextInputLayout3.Hint = "Reference Range";
                sfTextInputLayout3.ContainerType = ContainerType.Outlined;
                sfTextInputLayout3.OutlineCornerRadius = 8;


                // Shows the range as "min - max unit". For example, MinValue 4, MaxValue 10 and
                // Unit "g/dL" give "4 - 10 g/dL".
                var entry = new Entry
                {
                    Text = (field.MinValue + " - " + field.MaxValue + " " + field.Unit),
                    FontSize = 12
                };

                sfTextInputLayout3.InputView = entry;

                // Child order matters: saving and pruning read Children[0], [1] and [3] by
                // position, so they must stay in this order.
                grid.Children.Add(sfTextInputLayout1, 0, 0);

                grid.Children.Add(sfTextInputLayout, 1, 0);

                grid.Children.Add(sfTextInputLayout3, 2, 0);

                grid.Children.Add(sfTextInputLayout2, 3, 0);

                if (!myStackLayout.Children.Contains(grid))
                {
                    myStackLayout.Children.Add(grid);
                }
            }
        }

        /// <summary>
        /// Turns each row into a FieldResult: the column 0 entry becomes Value, the Flag entry
        /// becomes Flag, and the hidden entry becomes FieldId.
        /// </summary>
        private void BtnSave_Clicked(object sender, EventArgs e)
        {


            FieldResult fieldResult = null;
            // Replacing the list means the rows on screen define the saved results; results from
            // an earlier save are not sent again.
            tr.FieldResults = new List<FieldResult>();
            foreach (Grid child in myStackLayout.Children)
            {
                var Name = (child.Children[0] as SfTextInputLayout).Hint;
                string txtName = ((child.Children[0] as SfTextInputLayout).InputView as Entry).Text;
                string txtValue = ((child.Children[1] as SfTextInputLayout).InputView as Entry).Text;
                string entryForId = ((child.Children[3] as SfTextInputLayout).InputView as Entry).Text;

                // TestResultId starts at 1 here and is overwritten below once the inserted test
                // result's id is known.
                fieldResult = new FieldResult() { TestResultId = 1, FieldId = int.Parse(entryForId), Value = txtName, Flag = txtValue };
                tr.FieldResults.Add(fieldResult);

            }
            // The test result, of the type picked, is inserted before its field results, which
            // then take its new id.
            tr.LabTestTypeId = selectedLabTestTypeid;
            // The parent test result must be inserted first, because its returned id is the
            // foreign key each field result needs.
            int testResultId = Presenter.InsertTestResult(tr);
            tr.FieldResults.ForEach(f => f.TestResultId = testResultId);

            // Field results go in only after every one carries the new id.
            Presenter.InsertFieldResultsViaUOW(tr.FieldResults);
        }

        /// <summary>
        /// Draws a single-page report into the given document and returns it. It relies on
        /// tr.FieldResults already being filled by a save, since the grid is bound to that list.
        /// </summary>
        public PdfDocument CreateTestResultPDF(PdfDocument document)
        {
          
            PdfPage page = document.Pages.Add();
            PdfGraphics g = page.Graphics;
            PdfColor darkBlue = Syncfusion.Drawing.Color.FromArgb(255, 142, 170, 219);
            float pageWidth = page.GetClientSize().Width;
            float pageHeight = page.GetClientSize().Height;
            var headerHeight = 90;

            PdfSolidBrush solidBrush1 = new PdfSolidBrush(Syncfusion.Drawing.Color.FromArgb(255, 91, 126, 215));
            PdfSolidBrush solidBrush2 = new PdfSolidBrush(Syncfusion.Drawing.Color.FromArgb(255, 65, 104, 209));
            PdfSolidBrush solidBrush3 = new PdfSolidBrush(Syncfusion.Drawing.Color.FromArgb(255, 255, 255, 255));


            // The Arial font is loaded from an embedded resource. All three TrueType fonts are
            // built from this one stream.
            Stream f = typeof(LaboratoryTestsPage).GetTypeInfo().Assembly.GetManifestResourceStream("DrPrescription.Assets.arial.ttf");
            PdfTrueTypeFont arialFont = new PdfTrueTypeFont(f, 30f);
            PdfTrueTypeFont smallFont1 = new PdfTrueTypeFont(f, 18f);
            PdfTrueTypeFont smallFont2 = new PdfTrueTypeFont(f, 9f, PdfFontStyle.Bold);


            PdfStringFormat format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Center;
            format.LineAlignment = PdfVerticalAlignment.Middle;

            //Draw header 
            float y = 0;
            float x = 0;
            float padding = 30;
            float marginTopBottom = 7;

            PdfPen pen = new PdfPen(darkBlue, 1);
            // A 1-point blue border is drawn around the whole client area.
            g.DrawRectangle(pen, new Syncfusion.Drawing.RectangleF(0, 0, pageWidth, pageHeight));
              PdfGrid grid = new PdfGrid();
            
            

            grid.DataSource = tr.FieldResults;

            // The 9-point body font replaces the 18-point one. It is used for the rest of the page
            // text and for the grid rows.
            smallFont1 = new PdfTrueTypeFont(f, 9f); format.LineAlignment = PdfVerticalAlignment.Bottom;
            Syncfusion.Drawing.SizeF s3 = smallFont1.MeasureString("Invoice Number: 2058557939");
            // Right-aligns the text by measuring it first. On a 500-point-wide page with text 120
            // points wide, x = 500 - 30 - 120 = 350. Text starts 120 points down: the 90-point
            // header plus 30 of padding.
            y = headerHeight + padding; x = pageWidth - padding - s3.Width;
            g.DrawString("Invoice Number: 2058557939", smallFont1, PdfBrushes.Black, new Syncfusion.Drawing.PointF(x, y));
            s3 = smallFont1.MeasureString("Date :" + DateTime.Now.ToString("dddd dd, MMMM yyyy"));
            x = pageWidth - padding - s3.Width; y = y + smallFont1.Height + marginTopBottom;
            g.DrawString("Date: " + DateTime.Now.ToString("dddd dd, MMMM yyyy"), smallFont1, PdfBrushes.Black, new Syncfusion.Drawing.PointF(x, y));

            // The left column restarts at the same top y as the right one. Each following line
            // moves down by the font height plus a 7-point margin.
            y = headerHeight + padding; x = padding;
            g.DrawString("Lab Test for:", smallFont1, PdfBrushes.Black, new Syncfusion.Drawing.PointF(x, y));
            y = y + smallFont1.Height + marginTopBottom;
            g.DrawString("Jane Sample,", smallFont1, PdfBrushes.Black, new Syncfusion.Drawing.PointF(x, y));
            y = y + smallFont1.Height + marginTopBottom;
            g.DrawString("Sample Country, Sample State, Sample City,", smallFont1, PdfBrushes.Black, new Syncfusion.Drawing.PointF(x, y));
            y = y + smallFont1.Height + marginTopBottom;
            g.DrawString("100 Example Street,", smallFont1, PdfBrushes.Black, new Syncfusion.Drawing.PointF(x, y));
            y = y + smallFont1.Height + marginTopBottom;
            g.DrawString("5550100100", smallFont1, PdfBrushes.Black, new Syncfusion.Drawing.PointF(x, y));

           

            string title = "Lab one";
            // Installs the repeating top template; the page was already added above, so AddHeader
            // can read Pages[0].
            AddHeader(document, "My Vehicles : All Expenses...", title);


            // Widths are set by index 0 to 4, so the bound FieldResult data must produce at least
            // five columns.
            grid.Columns[0].Width = 110;
            grid.Columns[1].Width = 150;
            grid.Columns[2].Width = 110;
            grid.Columns[3].Width = 70;
            grid.Columns[4].Width = 100;


            //Add header to the grid.
            for (int i = 0; i < grid.Headers.Count; i++)
            {
                grid.Headers[i].Height = 20;
                for (int j = 0; j < grid.Columns.Count; j++)
                {
                    PdfStringFormat hStringFormat = new PdfStringFormat();
                    hStringFormat.LineAlignment = PdfVerticalAlignment.Middle;
                    hStringFormat.Alignment = PdfTextAlignment.Left;

                    // Columns 0 and 2 get a 30-point left padding in both header and body rows, so
                    // those columns stay aligned.
                    if (j == 0 || j == 2)
                    {
                        grid.Headers[i].Cells[j].Style.CellPadding = new PdfPaddings(30, 1, 1, 1);
                    }

                    grid.Headers[i].Cells[j].StringFormat = hStringFormat;
                    grid.Headers[i].Cells[j].Style.Font = smallFont2;

                }

                // Replaces the generated caption of the first header cell.
                grid.Headers[0].Cells[0].Value = "Product Id";
            }

            for (int ri = 0; ri < grid.Rows.Count; ri++)
            {
                grid.Rows[ri].Height = 23;
                for (int ci = 0; ci < grid.Columns.Count; ci++)
                {
                    PdfStringFormat hStringFormat = new PdfStringFormat();

                    hStringFormat.LineAlignment = PdfVerticalAlignment.Middle;
                    hStringFormat.Alignment = PdfTextAlignment.Left;

                    if (ci == 0 || ci == 2)
                    {
                        grid.Rows[ri].Cells[ci].Style.CellPadding = new PdfPaddings(30, 1, 1, 1);
                    }

                    grid.Rows[ri].Cells[ci].StringFormat = hStringFormat;
                    grid.Rows[ri].Cells[ci].Style.Font = smallFont1;

                }
            }

            grid.ApplyBuiltinStyle(PdfGridBuiltinStyle.GridTable4Accent1);

            // The grid is drawn from the left edge, 40 points below the last customer-address
            // line; the bottom of its drawn bounds plus the margin is stored in y.
            y = grid.Draw(page, new Syncfusion.Drawing.PointF(0, y + 40)).Bounds.Bottom + marginTopBottom;

            format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Center;
            pen.DashStyle = PdfDashStyle.Custom;
            pen.DashPattern = new float[] { 3, 3 };
            // A dashed separator (3 on, 3 off) runs 100 points above the bottom of the page. The
            // footer lines below it start 30 points lower and are right-aligned like the header
            // block.
            g.DrawLine(pen, new Syncfusion.Drawing.PointF(0, pageHeight - 100), new Syncfusion.Drawing.PointF(pageWidth, pageHeight - 100));
            y = pageHeight - 100 + padding; Syncfusion.Drawing.SizeF size;
            size = smallFont1.MeasureString("200 Example Avenue.");
            x = pageWidth - size.Width - padding;
            g.DrawString("200 Example Avenue.", smallFont1, PdfBrushes.Black, new Syncfusion.Drawing.PointF(x, y));
            y += smallFont1.Height + (marginTopBottom);
            size = smallFont1.MeasureString("Suite 100,  Sample City, 00000");
            x = pageWidth - size.Width - padding;
            g.DrawString("Suite 100,  Sample City, 00000", smallFont1, PdfBrushes.Black, new Syncfusion.Drawing.PointF(x, y));
            y += smallFont1.Height + (marginTopBottom);
            size = smallFont1.MeasureString("Any Questions? support@lab.example");
            x = pageWidth - size.Width - padding;
            g.DrawString("Any Questions? support@lab.example", smallFont1, PdfBrushes.Black, new Syncfusion.Drawing.PointF(x, y));

            return document;
        }

        /// <summary>
        /// Builds the PDF in memory and hands it to a platform save service under the configured
        /// root path.
        /// </summary>
        private void BtnPdf_Clicked(object sender, EventArgs e)
        {
            PdfDocument doc = new PdfDocument();

            doc.ZugferdConformanceLevel = ZugferdConformanceLevel.Basic;
            doc = CreateTestResultPDF(doc);
            MemoryStream stream = new MemoryStream();
            doc.Save(stream);
            // The stream is rewound after the document is written and closed, so the save service
            // reads it from the first byte.
            doc.Close();
            //Save the stream as a file in the device and invoke it for viewing

            stream.Position = 0;
            // The name embeds DateTime.Now.Ticks, so exports made at different ticks get different
            // file names.
            pdfToSaveFileName = string.Format("AllEvents_{0:}.pdf", DateTime.Now.Ticks);

            // Windows and Windows Phone targets use their own save interface; all other platforms
            // resolve ISave.
            if (Device.OS == TargetPlatform.WinPhone || Device.OS == TargetPlatform.Windows)
            {
                DependencyService.Get<DrPrescription.Helpers.ISaveWindowsPhone>().Save(ConfigurationManager.TheRootPath, pdfToSaveFileName, stream);
            }
            else
            {
                DependencyService.Get<DrPrescription.Helpers.ISave>().Save(ConfigurationManager.TheRootPath, pdfToSaveFileName, stream);
            }
        }

        /// <summary>
        /// Sets a 54-point-high band as the document's top template. Its width comes from the first
        /// page, so the document must already have one page. The title is drawn centered in
        /// 16-point bold, and the description is drawn bottom-left in 6-point text.
        /// </summary>
        private void AddHeader(PdfDocument doc, string title, string description)
        {

            PdfPageTemplateElement header = new PdfPageTemplateElement(new Syncfusion.Drawing.RectangleF(0, 0, doc.Pages[0].GetClientSize().Width, 54));
            PdfFont fontTitle = new PdfStandardFont(PdfFontFamily.Helvetica, 24);
            float y = fontTitle.Height;
            PdfColor pc = new PdfColor(44f, 71f, 120f, 4f);

            //Create and draw image
            Stream im = typeof(LaboratoryTestsPage).GetTypeInfo().Assembly.GetManifestResourceStream("DrPrescription.Images.prescription.png");
            Syncfusion.Drawing.SizeF is2 = new Syncfusion.Drawing.SizeF(110, 35);
            // The 110×35 logo sits 20 points in from the right edge and 8 points from the top.
            Syncfusion.Drawing.PointF p = new Syncfusion.Drawing.PointF((doc.Pages[0].GetClientSize().Width - is2.Width) - 20, 8);
            PdfImage image = new PdfBitmap(im);
            header.Graphics.DrawImage(image, p, is2);

            //Draw title
            PdfSolidBrush pdfBrush = new PdfSolidBrush(pc);
            PdfPen pen = new PdfPen(PdfBrushes.DarkGray, 0.3f);
            fontTitle = new PdfStandardFont(PdfFontFamily.Helvetica, 16, PdfFontStyle.Bold);

            PdfStringFormat centerAlign = new PdfStringFormat();
            centerAlign.Alignment = PdfTextAlignment.Center;
            centerAlign.LineAlignment = PdfVerticalAlignment.Middle;
            header.Graphics.DrawString(title, fontTitle, pdfBrush, new Syncfusion.Drawing.RectangleF(0, 0, header.Width, header.Height), centerAlign);





            pdfBrush = new PdfSolidBrush(new PdfColor(170, 171, 171));
            fontTitle = new PdfStandardFont(PdfFontFamily.Helvetica, 6, PdfFontStyle.Bold);

            centerAlign = new PdfStringFormat();
            centerAlign.Alignment = PdfTextAlignment.Left;
            centerAlign.LineAlignment = PdfVerticalAlignment.Bottom;
            // The band is 8 points shorter than the header here, so the bottom-aligned description
            // ends above the blue rule drawn below.
            header.Graphics.DrawString(description, fontTitle, pdfBrush, new Syncfusion.Drawing.RectangleF(0, 0,
                header.Width, header.Height - 8), centerAlign);

            //Draw line
            header.Graphics.DrawLine(pen, 0, 0, header.Width, 0);
            pen = new PdfPen(PdfBrushes.DarkBlue, 2);
            // A 2-point dark blue rule sits 4 points above the bottom of the header; a thin gray
            // line marks its top edge.
            header.Graphics.DrawLine(pen, 0, header.Height - 4, header.Width, header.Height - 4);
            doc.Template.Top = header;
        }

        private void LabTestTypePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If the picker has no LabTestType selected, value is null and reading its id throws.
            var value = (sender as Picker).SelectedItem as LabTestType;
            selectedLabTestTypeid = value.LabTestTypeId;
        }
    }
}
