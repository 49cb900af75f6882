/*
 * Wraps medicine storage behind a service that gets its repository from RepositoryFactory, bound
 * to the UnitOfWork from ServiceBase. Writes come in three styles. RegisterMedicine assigns
 * through the repository indexer and commits the shared unit of work. The ViaUOW methods queue
 * changes on the repository and call CommitForUOW at once. The plain Insert, Update and Delete
 * methods persist directly and return the repository's int. Lookups by id return null for 0
 * without a query. Lookups by name scan every medicine in memory for an exact Name match.
 */
using SpeedyMVP.Infrastructure.Models;

using System;
using System.Collections.Generic;

using System.Threading.Tasks;
using SpeedyData.AutoQueries;

namespace DrPrescription.Domain.Models.dbV0000.Services
{
    internal class MedicineService : ServiceBase<Medicine>, IMedicineService
    {
        #region Fields

        private readonly DrPrescription.Domain.Models.dbV0000.Repositories.IMedicineRepositorydbV0000 m_iMedicineRepository;

        private readonly DrPrescription.Domain.Models.dbV0000.Repositories.IHealthProfessionalRepositorydbV0000 m_iHealthProfessionalRepository;

        #endregion

        #region Constructors and Destructor

        public MedicineService()
        {
            // The repository receives the service's UnitOfWork, which is the same object that
            // RegisterMedicine later commits.
            m_iMedicineRepository =
                RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IMedicineRepositorydbV0000, Medicine>(
                    UnitOfWork);
            m_iMedicineRepository =
                RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IMedicineRepositorydbV0000, Medicine>(
                    UnitOfWork);
        }

        #endregion

        #region Public Methods and Operators

        public void RegisterMedicine(Medicine Medicine)
        {
            // Reading MedicineId throws NullReferenceException for a null argument, because there
            // is no null check here. The commit follows the indexer assignment so that the change
            // is written.
            m_iMedicineRepository[Medicine.MedicineId] = Medicine;
            UnitOfWork.Commit();
        }

        public Medicine GetMedicineById(int MedicineId)
        {
            // Id 0 returns null at once, with no database call; negative ids still go through to
            // FindBy.
            if (MedicineId == 0)
            {
                return null;
            }

            // FindBy loads the whole table and filters in memory, so each call costs a full read.
            return m_iMedicineRepository.FindBy(MedicineId);
        }

        public async Task<Medicine> GetMedicineByIdAsync(int MedicineId)
        {
            if (MedicineId == 0)
            {
                return null;
            }

            return await m_iMedicineRepository.FindByAsync(MedicineId);
        }

        public Medicine GetMedicineByName(string MedicineSN)
        {
            // Null, empty or whitespace-only names return null without loading anything.
            if (string.IsNullOrWhiteSpace(MedicineSN))
            {
                return null;
            }

            foreach (Medicine iMedicine in m_iMedicineRepository.FindAll())
            {
                // String == is ordinal and case-sensitive, so "Aspirin" does not match "aspirin".
                // The first match in FindAll order wins.
                if (iMedicine.Name == MedicineSN)
                {
                    return iMedicine;
                }
            }

            return null;
        }

        public async Task<Medicine> GetMedicineByNameAsync(string MedicineSN)
        {
            if (string.IsNullOrWhiteSpace(MedicineSN))
            {
                return null;
            }

            // Same scan as the sync version, after an awaited full load.
            foreach (Medicine iMedicine in await m_iMedicineRepository.FindAllAsync())
            {
                if (iMedicine.Name == MedicineSN)
                {
                    return iMedicine;
                }
            }

            return null;
        }

        public IList<Medicine> GetMedicines()
        {
            return m_iMedicineRepository.FindAll();
        }

        public async Task<IList<Medicine>> GetMedicinesAsync()
        {
            return await m_iMedicineRepository.FindAllAsync();
        }

        #endregion

        #region Methods

        public virtual void DeleteMedicineViaUOW(Medicine Medicine)
        {
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }

            // Queues the removal and commits it straight away, so each call is its own commit.
            m_iMedicineRepository.RemoveViaUOW(Medicine);
            m_iMedicineRepository.CommitForUOW();
        }

        public virtual int DeleteMedicine(Medicine Medicine)
        {
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }

            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }

            // Deletes directly, without the unit of work, and returns the repository's int result.
            return m_iMedicineRepository.PersistDeletItem(Medicine);
        }

        public virtual void InsertMedicineViaUOW(Medicine Medicine)
        {
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }

            m_iMedicineRepository.AddViaUOW(Medicine);
            m_iMedicineRepository.CommitForUOW();
        }

        public virtual void InsertMedicinesViaUOW(IList<Medicine> Medicines)
        {
            if (Medicines == null)
            {
                throw new ArgumentNullException("Medicines");
            }

            // Every medicine is queued before the single commit below, so the batch is committed
            // once. An empty list commits with nothing queued, and null elements are not checked
            // here.
            foreach (var iMedicine in Medicines)
            {
                m_iMedicineRepository.AddViaUOW(iMedicine);
            }

            m_iMedicineRepository.CommitForUOW();
        }

        public virtual int InsertMedicine(Medicine Medicine)
        {
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }

            // Direct insert that bypasses the unit of work; the repository's int result is passed
            // back.
            return m_iMedicineRepository.PersistAddItem(Medicine);
        }
        public virtual async Task<int> InsertMedicineAsync(Medicine Medicine)
        {
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }

            // Async form of the direct insert, with the same null check before it.
            return await m_iMedicineRepository.PersistAddItemAsync(Medicine);
        }

        public virtual void UpdateMedicineViaUOW(Medicine Medicine)
        {
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }

            // Queues the update, then commits it immediately.
            m_iMedicineRepository.UpdateViaUOW(Medicine);
            m_iMedicineRepository.CommitForUOW();
        }

        public virtual int UpdateMedicine(Medicine Medicine)
        {
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }

            // Direct update that returns the repository's int result.
            return m_iMedicineRepository.PersistUpdateItem(Medicine);
        }

        #endregion
    }
}
