using DrPrescription.Datas;

namespace DrPrescription.Converters
{
    /// <summary>
    /// Shows the date of a referral prescription in its group header.
    /// </summary>
    public class PrescriptionRefAssignmentDateConverter : PrescriptionGroupConverter<ReferenceGroup>
    {
        public PrescriptionRefAssignmentDateConverter() : base(g => g.ThePrescription, g => g.ThePrescription.AssignmentDate)
        {
        }
    }
}
