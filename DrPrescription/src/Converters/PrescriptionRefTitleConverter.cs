using DrPrescription.Datas;

namespace DrPrescription.Converters
{
    /// <summary>
    /// Shows the title of a referral prescription in its group header.
    /// </summary>
    public class PrescriptionRefTitleConverter : PrescriptionGroupConverter<ReferenceGroup>
    {
        public PrescriptionRefTitleConverter() : base(g => g.ThePrescription, g => g.ThePrescription.Title)
        {
        }
    }
}
