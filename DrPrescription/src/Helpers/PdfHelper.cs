/*
 * Builds a Syncfusion PDF report from a list of FieldResult rows. GeneratePdfRepport creates a
 * document and, when there are rows, adds a first page and has AddHeader install a page-top
 * template sized from that page. It then draws a styled PdfLightTable bound to the rows, which
 * paginates onto further pages as needed. A null or empty list yields a document with no pages and
 * no header, and the caller saves the returned document.
 */
using Syncfusion.Drawing;
using Syncfusion.Pdf;
using DrPrescription.Views;
using System.Collections.Generic;
using System.Reflection;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Tables;
using DrPrescription.Domain.Models;

namespace DrPrescription.Helpers
{
    class PdfHelper
    {
        public static PdfDocument GeneratePdfRepport(string msgtitle, IList<FieldResult> events, string pdfToSaveFileName)
        {
            //Create the report table.
            PdfLightTable pdfGrid = new PdfLightTable();

            //Create a new PDF document.
            PdfDocument doc = new PdfDocument();

            // With no rows, nothing is drawn and no page is added.
            if (events != null && events.Count > 0)
            {
                //Ajout du Reports dans le tableau
                PdfFont font = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
                PdfPen lightPen = new PdfPen(PdfBrushes.DarkBlue);
                lightPen.Width = 0;

                PdfBrush theaderBackBrush = new PdfSolidBrush(new PdfColor(192, 201, 219));
                PdfCellStyle headerCellStyle = new PdfCellStyle()
                {
                    Font = font,
                    BackgroundBrush = theaderBackBrush,
                    BorderPen = lightPen
                };

                PdfBrush rowBackBrush = PdfBrushes.White;
                PdfCellStyle rowCellStyle = new PdfCellStyle()
                {
                    Font = font,
                    BackgroundBrush = rowBackBrush,
                    BorderPen = lightPen
                };

                PdfCellStyle headerStyle = new PdfCellStyle(font, PdfBrushes.White, PdfPens.DarkBlue);

                PdfBrush alternateStyleBrush = new PdfSolidBrush(Color.FromArgb(33, 67, 126, 3));
                headerStyle.BackgroundBrush = alternateStyleBrush;

                //Add a new page
                PdfPage page1 = doc.Pages.Add();

                // Must run after the first page is added, because AddHeader sizes the header from
                // doc.Pages[0].
                AddHeader(doc, "My Vehicles : Gasoline Prices...", msgtitle);

                //Set the data source.
                pdfGrid.DataSource = events;
                // Rows alternate between rowCellStyle (white) and headerCellStyle
                // (theaderBackBrush); the caption row itself uses headerStyle with
                // alternateStyleBrush.
                pdfGrid.Style.AlternateStyle = headerCellStyle;
                pdfGrid.Style.DefaultStyle = rowCellStyle;
                pdfGrid.Style.HeaderStyle = headerStyle;

                pdfGrid.Style.ShowHeader = true;
                // With RepeatHeader, each page the table continues onto starts again with the
                // column caption row.
                pdfGrid.Style.RepeatHeader = true;
                pdfGrid.Style.HeaderSource = PdfHeaderSource.ColumnCaptions;
                pdfGrid.Style.BorderPen = lightPen;
                pdfGrid.Style.CellPadding = 2;

                // Indexing column 1 requires the data source to produce at least two columns.
                pdfGrid.Columns[1].Width = 12;


                // Changes the StringFormat on the same style objects assigned above: captions
                // centered, cells left-aligned, both centered vertically.
                pdfGrid.Style.HeaderStyle.StringFormat = new PdfStringFormat(PdfTextAlignment.Center, PdfVerticalAlignment.Middle);
                pdfGrid.Style.DefaultStyle.StringFormat = new PdfStringFormat(PdfTextAlignment.Left, PdfVerticalAlignment.Middle);

                PdfLayoutFormat layoutFormat = new PdfLayoutFormat();
                layoutFormat.Break = PdfLayoutBreakType.FitElement;
                // Paginate lets the table flow onto new pages added to doc when it runs past the
                // bottom of page1.
                layoutFormat.Layout = PdfLayoutType.Paginate;

                // The table starts 10 points down on page1.
                pdfGrid.Draw(page1, new PointF(0, 10), layoutFormat);
            }
            return doc;
        }

        private static void AddHeader(PdfDocument doc, string title, string description)
        {
            // The band is 54 points high and as wide as the first page's client area.
            PdfPageTemplateElement header = new PdfPageTemplateElement(new Syncfusion.Drawing.RectangleF(0, 0, doc.Pages[0].GetClientSize().Width, 54));
            PdfFont font = new PdfStandardFont(PdfFontFamily.Helvetica, 24);
            var fontHeight = font.Height;
            Color appColor = Color.FromArgb(44, 71, 120, 4);
            var imageRect = new Syncfusion.Drawing.SizeF(110, 35);
            // The logo is 110 x 35, placed 20 points in from the right edge and 8 points down;
            // with a client width of 500, its left edge is at 500 - 110 - 20 = 370.
            var point = new Syncfusion.Drawing.PointF(doc.Pages[0].GetClientSize().Width - imageRect.Width - 20, 8);

            // Loaded from an embedded resource in the assembly that holds MainPage; the name must
            // match the embedded file exactly.
            PdfBitmap logo = new PdfBitmap(typeof(MainPage).GetTypeInfo().Assembly.GetManifestResourceStream("MyVehiclesWP.UI.Assets.BadgeLogo.png"));
            header.Graphics.DrawImage(logo, point, imageRect);

            //Draw title
            PdfSolidBrush brush = new PdfSolidBrush(appColor);

            PdfPen redPen = new PdfPen(PdfBrushes.DarkGray, (float)0.3);
            font = new PdfStandardFont(PdfFontFamily.Helvetica, 16, PdfFontStyle.Bold);

            PdfStringFormat format = new PdfStringFormat();

            format.Alignment = PdfTextAlignment.Center;
            format.LineAlignment = PdfVerticalAlignment.Middle;

            // The title is 16 pt bold Helvetica, centered both ways in the full header rectangle.
            header.Graphics.DrawString(title, font, brush, new Syncfusion.Drawing.RectangleF(0, 0, header.Width, header.Height), format);

            //Draw the description at the bottom of the header

            brush = new PdfSolidBrush(new PdfColor(170, 171, 171));
            font = new PdfStandardFont(PdfFontFamily.Helvetica, 6, PdfFontStyle.Bold);
            format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Left;
            format.LineAlignment = PdfVerticalAlignment.Bottom;

            // The description is 6 pt bold, left-aligned at the bottom of a rectangle 8 points
            // shorter than the header, so it sits 8 points above the header's lower edge.
            header.Graphics.DrawString(description, font, brush, new Syncfusion.Drawing.RectangleF(0, 0, header.Width, header.Height - 8), format);

            // A thin dark-gray rule runs along the top edge, and a 2-point dark-blue rule runs 4
            // points above the bottom edge.
            header.Graphics.DrawLine(redPen, 0, 0, header.Width, 0);

            redPen = new PdfPen(PdfBrushes.DarkBlue, 2);
            header.Graphics.DrawLine(redPen, 0, header.Height - 4, header.Width, header.Height - 4);


            // Assigning Template.Top repeats the header on every page, including pages the table
            // adds when it paginates.
            doc.Template.Top = header;
        }

    }
}
