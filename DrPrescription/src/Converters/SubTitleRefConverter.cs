using DrPrescription.Datas;

namespace DrPrescription.Converters
{
    /// <summary>
    /// Shows the kind of referral (lab test or other) in its group header.
    /// </summary>
    public class SubTitleRefConverter : PrescriptionGroupConverter<ReferenceGroup>
    {
        public SubTitleRefConverter() : base(g => g.ThePrescription, g => g.SubTitle)
        {
        }
    }
}
