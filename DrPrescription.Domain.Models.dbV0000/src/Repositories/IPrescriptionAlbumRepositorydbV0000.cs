using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>
    /// Album repository for the albums of prescriptions.
    /// </summary>
    public interface IPrescriptionAlbumRepositorydbV0000 : IRepository<Album>
    {
    }
}
