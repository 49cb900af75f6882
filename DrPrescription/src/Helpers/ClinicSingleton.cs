using DrPrescription.Domain.Models;

namespace DrPrescription.Helpers
{
    /// <summary>
    /// Holds the clinic picked in the menu, shared by every page of the app.
    /// </summary>
    public sealed class ClinicSingleton
    {
        private static readonly ClinicSingleton instance = new ClinicSingleton();

        private ClinicSingleton()
        {
        }

        public static ClinicSingleton Instance
        {
            get { return instance; }
        }

        public Clinic CurrentClinic { get; set; }
    }
}
