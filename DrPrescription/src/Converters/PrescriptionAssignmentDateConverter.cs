using DrPrescription.Datas;

namespace DrPrescription.Converters
{
    /// <summary>
    /// Shows the date of a drug prescription in its group header.
    /// </summary>
    public class PrescriptionAssignmentDateConverter : PrescriptionGroupConverter<MedicineGroup>
    {
        public PrescriptionAssignmentDateConverter() : base(g => g.ThePrescription, g => g.ThePrescription.AssignmentDate)
        {
        }
    }
}
