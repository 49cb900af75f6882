/*
 * Declares what a patient service offers beyond IService: id and name lookups with Task twins, a
 * full list, and writes in void ViaUOW and int-returning forms.
 */
using SpeedyMVP.Infrastructure.Models;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace DrPrescription.Domain.Models.dbV0000.Services
{
    /// <summary>
    /// Contract of the patient service: register, lookups, list, and delete, insert and update in two forms.
    /// </summary>
    public interface IPatientService : IService
    {
        void RegisterPatient(Patient Patient);
        Patient GetPatientById(int PatientId);
        Task<Patient> GetPatientByIdAsync(int PatientId);
        Patient GetPatientByName(string PatientSN);
        Task<Patient> GetPatientByNameAsync(string PatientSN);
        IList<Patient> GetPatients();
        Task<IList<Patient>> GetPatientsAsync();
        void DeletePatientViaUOW(Patient Patient);
        int DeletePatient(Patient Patient);
        void InsertPatientViaUOW(Patient Patient);
        void InsertPatientsViaUOW(IList<Patient> Patients);
        int InsertPatient(Patient Patient);
        void UpdatePatientViaUOW(Patient Patient);
        int UpdatePatient(Patient Patient);
    }
}
