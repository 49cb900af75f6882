using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// AddOn repository.
    /// </summary>
    public interface IAddOnRepositorydbV0000 : IRepository<AddOn>
    {
    }
}
