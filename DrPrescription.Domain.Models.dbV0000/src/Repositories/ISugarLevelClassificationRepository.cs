using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// SugarLevelClassification repository.
    /// </summary>
    internal interface ISugarLevelClassificationRepository : IRepository<SugarLevelClassification>
    {
    }
}
