using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// Field repository.
    /// </summary>
    public interface IFieldRepositorydbV0000 : IRepository<Field>
    {
    }
}
