using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// TestResult repository.
    /// </summary>
    internal interface ITestResultRepository : IRepository<TestResult>
    {
    }
}
