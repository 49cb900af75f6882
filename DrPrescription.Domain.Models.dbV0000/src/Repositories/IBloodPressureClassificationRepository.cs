using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// BloodPressureClassification repository.
    /// </summary>
    internal interface IBloodPressureClassificationRepository : IRepository<BloodPressureClassification>
    {
    }
}
