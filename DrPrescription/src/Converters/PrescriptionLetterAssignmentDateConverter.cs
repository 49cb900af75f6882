using DrPrescription.Datas;

namespace DrPrescription.Converters
{
    /// <summary>
    /// Shows the date of a medical letter in its group header.
    /// </summary>
    public class PrescriptionLetterAssignmentDateConverter : PrescriptionGroupConverter<MedLetterGroup>
    {
        public PrescriptionLetterAssignmentDateConverter() : base(g => g.ThePrescription, g => g.ThePrescription.AssignmentDate)
        {
        }
    }
}
