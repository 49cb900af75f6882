using System;
using System.Linq;
using System.Text.RegularExpressions;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using Xunit;

namespace DrPrescription.Tests.Pdf
{
    /// <summary>
    /// A PDF file that the app saved, read back with PdfPig: its words (joined by single spaces)
    /// and the sizes of its images.
    /// </summary>
    internal sealed class SavedPdf
    {
        public SavedPdf(string file)
        {
            File = file;
            using (PdfDocument document = PdfDocument.Open(file))
            {
                Text = string.Join(" ", document.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text));
                ImageSizes = document.GetPages().SelectMany(p => p.GetImages()).Select(i => Tuple.Create(i.WidthInSamples, i.HeightInSamples)).ToArray();
            }
        }

        public string File { get; private set; }
        public string Text { get; private set; }
        public Tuple<int, int>[] ImageSizes { get; private set; }

        static string Words(string text)
        {
            return Regex.Replace(text.Trim(), @"\s+", " ");
        }

        public void AssertHolds(params string[] texts)
        {
            foreach (string text in texts)
            {
                Assert.Contains(Words(text), Text);
            }
        }

        public void AssertLacks(params string[] texts)
        {
            foreach (string text in texts)
            {
                Assert.DoesNotContain(Words(text), Text);
            }
        }

        /// <summary>
        /// The PDF holds an image of the PNG's size (width and height read from its IHDR chunk).
        /// </summary>
        public void AssertHasImage(byte[] png)
        {
            int width = (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19];
            int height = (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23];
            Assert.Contains(Tuple.Create(width, height), ImageSizes);
        }
    }
}
