using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// FieldResult repository.
    /// </summary>
    public interface IFieldResultRepositorydbV0000 : IRepository<FieldResult>
    {
    }
}
