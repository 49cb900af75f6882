using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// MedicineType repository.
    /// </summary>
    public interface IMedicineTypeRepositorydbV0000 : IRepository<MedicineType>
    {
    }
}
