using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// OtherRef repository.
    /// </summary>
    public interface IOtherRefRepositorydbV0000 : IRepository<OtherRef>
    {
    }
}
