using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// LabTestType repository.
    /// </summary>
    internal interface ILabTestTypeRepository : IRepository<LabTestType>
    {
    }
}
