using DrPrescription.Domain.Models;

namespace DrPrescription.Helpers
{
    /// <summary>
    /// Holds the patient picked in the menu, shared by every page of the app.
    /// </summary>
    public sealed class PatientSingleton
    {
        private static readonly PatientSingleton instance = new PatientSingleton();

        private PatientSingleton()
        {
        }

        public static PatientSingleton Instance
        {
            get { return instance; }
        }

        public Patient CurrentPatient { get; set; }
    }
}
