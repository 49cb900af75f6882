/*
 * Extends the Patient repository contract with several queries. Two return the full patient list,
 * one synchronously and one through a Task. One returns patients together with their albums. Three
 * return a single Patient for a given patient id.
 */
using SpeedyMVP.Infrastructure.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    public interface IPatientRepositorydbV0000 : IRepository<Patient>
    {
        IList<Patient> GetPatientsGraph();
        Task<ICollection<Patient>> GetPatientsGraphAsync();
        IList<Patient> GetPatientsWithPatientAlbumGraph();
        Patient GetPrescriptionsForRefByPatientId(int patientId);
        Patient GetPrescriptionsForLetterByPatientId(int patientId);
        Patient GetPrescriptionsForMedicinesByPatientId(int patientId);
    }
}
