using DrPrescription.Domain.Models;

namespace DrPrescription.Datas
{
    /// <summary>
    /// One row of the drugs tab: a medicine with the prescription it belongs to. The list view
    /// groups the rows by ThePrescription.PrescriptionId.
    /// </summary>
    public class MedicineGroup
    {
        public MedicineGroup(string title, string shortName, bool expanded)
        {
            Title = title;
            ShortName = shortName;
            Expanded = expanded;
        }

        public string Title { get; set; }

        public string ShortName { get; set; }

        public bool Expanded { get; set; }

        public int MedicineCount { get; set; }

        public string MedicineName { get; set; }

        public Medicine TheMedicine { get; set; }

        public Prescription ThePrescription { get; set; }
    }
}
