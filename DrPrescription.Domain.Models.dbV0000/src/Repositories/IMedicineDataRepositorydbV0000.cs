using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// MedicineData repository.
    /// </summary>
    public interface IMedicineDataRepositorydbV0000 : IRepository<MedicineData>
    {
    }
}
