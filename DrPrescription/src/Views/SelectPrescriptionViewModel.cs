/*
 * Pairs one prescription with a flag recording whether it is selected.
 */
using DrPrescription.Domain.Models;

namespace DrPrescription.Views
{
    public class SelectPrescriptionViewModel
    {
        public Prescription MyPrescription { get; set; }
        public bool Selected { get; set; }
    }
}
