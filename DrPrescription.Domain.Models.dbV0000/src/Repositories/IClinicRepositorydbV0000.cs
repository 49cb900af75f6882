using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// Clinic repository.
    /// </summary>
    public interface IClinicRepositorydbV0000 : IRepository<Clinic>
    {
    }
}
