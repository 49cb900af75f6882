using DrPrescription.Datas;

namespace DrPrescription.Converters
{
    /// <summary>
    /// Shows the title of a drug prescription in its group header.
    /// </summary>
    public class PrescriptionTitleConverter : PrescriptionGroupConverter<MedicineGroup>
    {
        public PrescriptionTitleConverter() : base(g => g.ThePrescription, g => g.ThePrescription.Title)
        {
        }
    }
}
