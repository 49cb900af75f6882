/*
 * Declares what a medicine service offers beyond IService: lookups by id and by name, each with a
 * Task twin, a full list, and writes in ViaUOW and int-returning forms.
 */
using SpeedyMVP.Infrastructure.Models;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace DrPrescription.Domain.Models.dbV0000.Services
{
    /// <summary>
    /// Contract of the medicine service: register, lookups, list, and delete, insert and update in two forms.
    /// </summary>
    public interface IMedicineService : IService
    {
        void RegisterMedicine(Medicine Medicine);
        Medicine GetMedicineById(int MedicineId);
        Task<Medicine> GetMedicineByIdAsync(int MedicineId);
        Medicine GetMedicineByName(string MedicineSN);
        Task<Medicine> GetMedicineByNameAsync(string MedicineSN);
        IList<Medicine> GetMedicines();
        Task<IList<Medicine>> GetMedicinesAsync();
        void DeleteMedicineViaUOW(Medicine Medicine);
        int DeleteMedicine(Medicine Medicine);
        void InsertMedicineViaUOW(Medicine Medicine);
        void InsertMedicinesViaUOW(IList<Medicine> Medicines);
        int InsertMedicine(Medicine Medicine);
        /// <summary>
        /// The only Task-returning write in this contract.
        /// </summary>
        Task<int> InsertMedicineAsync(Medicine Medicine);
        void UpdateMedicineViaUOW(Medicine Medicine);
        int UpdateMedicine(Medicine Medicine);
    }
}
