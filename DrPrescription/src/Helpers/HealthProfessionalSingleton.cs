using DrPrescription.Domain.Models;

namespace DrPrescription.Helpers
{
    /// <summary>
    /// Holds the doctor's profile picked in the menu, shared by every page of the app.
    /// </summary>
    public sealed class HealthProfessionalSingleton
    {
        private static readonly HealthProfessionalSingleton instance = new HealthProfessionalSingleton();

        private HealthProfessionalSingleton()
        {
        }

        public static HealthProfessionalSingleton Instance
        {
            get { return instance; }
        }

        public HealthProfessional CurrentHealthProfessional { get; set; }
    }
}
