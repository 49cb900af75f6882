/*
 * Adds an Album lookup by MedReport id to the MedReport repository contract.
 */
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    public interface IMedReportRepositorydbV0000 : IRepository<MedReport>
    {
        Album GetAlbumAssociatedToMedReportId(int medReportId);
    }
}
