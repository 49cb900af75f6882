using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// Album repository for the albums of events.
    /// </summary>
    public interface IEventAlbumRepositorydbV0000 : IRepository<Album>
    {
    }
}
