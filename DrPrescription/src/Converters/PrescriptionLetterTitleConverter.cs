using DrPrescription.Datas;

namespace DrPrescription.Converters
{
    /// <summary>
    /// Shows the title of a medical letter in its group header.
    /// </summary>
    public class PrescriptionLetterTitleConverter : PrescriptionGroupConverter<MedLetterGroup>
    {
        public PrescriptionLetterTitleConverter() : base(g => g.ThePrescription, g => g.ThePrescription.Title)
        {
        }
    }
}
