using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// HeightClassification repository.
    /// </summary>
    public interface IHeightClassificationRepositorydbV0000 : IRepository<HeightClassification>
    {
    }
}
