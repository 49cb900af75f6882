using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// Photo repository.
    /// </summary>
    public interface IPhotoRepositorydbV0000 : IRepository<Photo>
    {
    }
}
