/*
 * Declares the same nine asynchronous table operations with no parameters as the V0000ToV0001
 * interface, as a separate IService type, so each version step can be implemented on its own.
 */
using System.Threading.Tasks;

using SpeedyMVP.Infrastructure.Models;

namespace VersionManager.V0001ToV0002 {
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
