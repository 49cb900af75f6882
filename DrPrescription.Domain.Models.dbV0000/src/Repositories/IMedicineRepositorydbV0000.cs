using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// Medicine repository.
    /// </summary>
    public interface IMedicineRepositorydbV0000 : IRepository<Medicine>
    {
    }
}
