/*
 * Declares nine asynchronous table operations with no parameters, one per table name, each
 * returning a Task to await, under the IService contract for the V0000ToV0001 step.
 */
using System.Threading.Tasks;

using SpeedyMVP.Infrastructure.Models;

namespace VersionManager.V0000ToV0001 {
	public interface ITablesUpdateService : IService {
		Task CopyAlbumTable();
		Task CopyClinicTable();
		Task CopyHealthProfessionalTable();
		Task CopyHealthProfessionalSpecialityTable();
		Task CopyPatientTable();
		Task CopyMedicineTable();
		Task CopyPhotoTable();
		Task CopyOtherRefTable();
		Task CopyPrescriptionTable();
	}
}
