using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// HealthProfessional repository.
    /// </summary>
    public interface IHealthProfessionalRepositorydbV0000 : IRepository<HealthProfessional>
    {
    }
}
