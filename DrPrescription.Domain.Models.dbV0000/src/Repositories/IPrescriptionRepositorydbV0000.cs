/*
 * Adds an Album lookup by prescription id to the Prescription repository contract.
 * PrescriptionRepository implements it with a left join on Photo.
 */
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    public interface IPrescriptionRepositorydbV0000 : IRepository<Prescription>
    {
        Album GetAlbumAssociatedToPrescriptionId(int PrescriptionId);
    }
}
