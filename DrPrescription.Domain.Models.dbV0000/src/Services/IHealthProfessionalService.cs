/*
 * Declares what a health professional service offers beyond IService: lookups by id and by name,
 * each with a Task twin, a full list, and delete, insert and update writes.
 */
using SpeedyMVP.Infrastructure.Models;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace DrPrescription.Domain.Models.dbV0000.Services
{
    /// <summary>
    /// Contract of the health professional service: register, lookups, list, and delete, insert and update in two forms.
    /// </summary>
    public interface IHealthProfessionalService : IService
    {
        void RegisterHealthProfessional(HealthProfessional HealthProfessional);
        HealthProfessional GetHealthProfessionalById(int HealthProfessionalId);
        Task<HealthProfessional> GetHealthProfessionalByIdAsync(int HealthProfessionalId);
        HealthProfessional GetHealthProfessionalByName(string HealthProfessionalSN);
        Task<HealthProfessional> GetHealthProfessionalByNameAsync(string HealthProfessionalSN);
        IList<HealthProfessional> GetHealthProfessionals();
        Task<IList<HealthProfessional>> GetHealthProfessionalsAsync();
        /// <summary>
        /// The ViaUOW writes return void, so callers get no count from them; the int-returning
        /// twins do return a number, and only the insert has a list form.
        /// </summary>
        void DeleteHealthProfessionalViaUOW(HealthProfessional HealthProfessional);
        int DeleteHealthProfessional(HealthProfessional HealthProfessional);
        void InsertHealthProfessionalViaUOW(HealthProfessional HealthProfessional);
        void InsertHealthProfessionalsViaUOW(IList<HealthProfessional> HealthProfessionals);
        int InsertHealthProfessional(HealthProfessional HealthProfessional);
        void UpdateHealthProfessionalViaUOW(HealthProfessional HealthProfessional);
        int UpdateHealthProfessional(HealthProfessional HealthProfessional);
    }
}
