using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// LabTestTypeField repository.
    /// </summary>
    internal interface ILabTestTypeFieldRepository : IRepository<LabTestTypeField>
    {
    }
}
