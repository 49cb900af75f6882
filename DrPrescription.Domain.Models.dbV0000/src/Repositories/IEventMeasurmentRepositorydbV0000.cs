using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// Event measurement repository.
    /// </summary>
    public interface IEventMeasurmentRepositorydbV0000 : IRepository<EventMeasurment>
    {
    }
}
