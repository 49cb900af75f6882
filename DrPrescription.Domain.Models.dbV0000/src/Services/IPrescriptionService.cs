/*
 * Declares what a prescription service offers beyond IService: id and name lookups with Task
 * twins, a full list, and writes in void ViaUOW and int-returning forms.
 */
using SpeedyMVP.Infrastructure.Models;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace DrPrescription.Domain.Models.dbV0000.Services
{
    /// <summary>
    /// Contract of the prescription service: register, lookups, list, and delete, insert and update in two forms.
    /// </summary>
    public interface IPrescriptionService : IService
    {
        void RegisterPrescription(Prescription Prescription);
        Prescription GetPrescriptionById(int PrescriptionId);
        Task<Prescription> GetPrescriptionByIdAsync(int PrescriptionId);
        Prescription GetPrescriptionByName(string PrescriptionSN);
        Task<Prescription> GetPrescriptionByNameAsync(string PrescriptionSN);
        IList<Prescription> GetPrescriptions();
        Task<IList<Prescription>> GetPrescriptionsAsync();
        /// <summary>
        /// Deletes come in two shapes: the ViaUOW one returns nothing, while DeletePrescription
        /// returns an int.
        /// </summary>
        void DeletePrescriptionViaUOW(Prescription Prescription);
        int DeletePrescription(Prescription Prescription);
        void InsertPrescriptionViaUOW(Prescription Prescription);
        void InsertPrescriptionsViaUOW(IList<Prescription> Prescriptions);
        int InsertPrescription(Prescription Prescription);
        void UpdatePrescriptionViaUOW(Prescription Prescription);
        int UpdatePrescription(Prescription Prescription);
    }
}
