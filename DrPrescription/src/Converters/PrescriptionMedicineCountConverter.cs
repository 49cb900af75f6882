using DrPrescription.Datas;

namespace DrPrescription.Converters
{
    /// <summary>
    /// Shows how many drugs a prescription holds in its group header.
    /// </summary>
    public class PrescriptionMedicineCountConverter : PrescriptionGroupConverter<MedicineGroup>
    {
        public PrescriptionMedicineCountConverter() : base(g => g.ThePrescription, g => g.MedicineCount)
        {
        }
    }
}
