using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// HealthProfessionalSpeciality repository.
    /// </summary>
    public interface IHealthProfessionalSpecialityRepositorydbV0000 : IRepository<HealthProfessionalSpeciality>
    {
    }
}
