/*
 * Gives access to prescriptions through a service whose single repository comes from
 * RepositoryFactory, using the ServiceBase UnitOfWork. RegisterPrescription assigns through the
 * repository indexer and then commits that unit of work. The ViaUOW methods queue one or more
 * changes and finish with CommitForUOW. The plain Insert, Update and Delete methods persist
 * directly and return the repository's int. Lookups by id return null for 0 without a query, and
 * lookups by name scan the full table for an exact Title.
 */
using SpeedyMVP.Infrastructure.Models;

using System;
using System.Collections.Generic;

using System.Threading.Tasks;

namespace DrPrescription.Domain.Models.dbV0000.Services
{
    internal class PrescriptionService : ServiceBase<Prescription>, IPrescriptionService
    {
        #region Fields

        private readonly DrPrescription.Domain.Models.dbV0000.Repositories.IPrescriptionRepositorydbV0000 m_iPrescriptionRepository;

        #endregion

        #region Constructors and Destructor

        public PrescriptionService()
        {
            // The UnitOfWork passed here is the one RegisterPrescription commits, so the indexer
            // write and the commit act on the same instance.
            m_iPrescriptionRepository =
                RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IPrescriptionRepositorydbV0000,
                    Prescription>(UnitOfWork);
        }

        #endregion

        #region Public Methods and Operators

        public void RegisterPrescription(Prescription Prescription)
        {
            // A null Prescription throws NullReferenceException when PrescriptionId is read. The
            // commit is what makes the indexer write reach the database.
            m_iPrescriptionRepository[Prescription.PrescriptionId] = Prescription;
            UnitOfWork.Commit();
        }

        public Prescription GetPrescriptionById(int PrescriptionId)
        {
            // Id 0 short-circuits to null; any other value is passed to FindBy.
            if (PrescriptionId == 0)
            {
                return null;
            }

            // The repository's FindBy performs a full read and then filters in memory.
            return m_iPrescriptionRepository.FindBy(PrescriptionId);
        }

        public async Task<Prescription> GetPrescriptionByIdAsync(int PrescriptionId)
        {
            if (PrescriptionId == 0)
            {
                return null;
            }

            return await m_iPrescriptionRepository.FindByAsync(PrescriptionId);
        }

        public Prescription GetPrescriptionByName(string PrescriptionSN)
        {
            // Blank or null titles return null without touching the repository.
            if (string.IsNullOrWhiteSpace(PrescriptionSN))
            {
                return null;
            }

            foreach (Prescription iPrescription in m_iPrescriptionRepository.FindAll())
            {
                // Compares Title with ordinal, case-sensitive ==. With duplicate titles, the first
                // in FindAll order is returned.
                if (iPrescription.Title == PrescriptionSN)
                {
                    return iPrescription;
                }
            }

            return null;
        }

        public async Task<Prescription> GetPrescriptionByNameAsync(string PrescriptionSN)
        {
            if (string.IsNullOrWhiteSpace(PrescriptionSN))
            {
                return null;
            }

            // Same title scan, after awaiting the full list.
            foreach (Prescription iPrescription in await m_iPrescriptionRepository.FindAllAsync())
            {
                if (iPrescription.Title == PrescriptionSN)
                {
                    return iPrescription;
                }
            }

            return null;
        }

        public IList<Prescription> GetPrescriptions()
        {
            return m_iPrescriptionRepository.FindAll();
        }

        public async Task<IList<Prescription>> GetPrescriptionsAsync()
        {
            return await m_iPrescriptionRepository.FindAllAsync();
        }

        #endregion

        #region Methods

        public virtual void DeletePrescriptionViaUOW(Prescription Prescription)
        {
            if (Prescription == null)
            {
                throw new ArgumentNullException("Prescription");
            }

            // Queues the removal and commits immediately; each call is a separate commit.
            m_iPrescriptionRepository.RemoveViaUOW(Prescription);
            m_iPrescriptionRepository.CommitForUOW();
        }

        public virtual int DeletePrescription(Prescription Prescription)
        {
            if (Prescription == null)
            {
                throw new ArgumentNullException("Prescription");
            }

            if (Prescription == null)
            {
                throw new ArgumentNullException("Prescription");
            }

            // Deletes outside the unit of work and returns the repository's int result.
            return m_iPrescriptionRepository.PersistDeletItem(Prescription);
        }

        public virtual void InsertPrescriptionViaUOW(Prescription Prescription)
        {
            if (Prescription == null)
            {
                throw new ArgumentNullException("Prescription");
            }

            m_iPrescriptionRepository.AddViaUOW(Prescription);
            m_iPrescriptionRepository.CommitForUOW();
        }

        public virtual void InsertPrescriptionsViaUOW(IList<Prescription> Prescriptions)
        {
            if (Prescriptions == null)
            {
                throw new ArgumentNullException("Prescriptions");
            }

            // All prescriptions are queued before one commit. An empty list still reaches
            // CommitForUOW, and null elements are not checked here.
            foreach (var iPrescription in Prescriptions)
            {
                m_iPrescriptionRepository.AddViaUOW(iPrescription);
            }

            m_iPrescriptionRepository.CommitForUOW();
        }

        public virtual int InsertPrescription(Prescription Prescription)
        {
            if (Prescription == null)
            {
                throw new ArgumentNullException("Prescription");
            }

            // Direct insert with no unit of work; the repository's int result is passed back.
            return m_iPrescriptionRepository.PersistAddItem(Prescription);
        }

        public virtual void UpdatePrescriptionViaUOW(Prescription Prescription)
        {
            if (Prescription == null)
            {
                throw new ArgumentNullException("Prescription");
            }

            // Update is queued and committed at once.
            m_iPrescriptionRepository.UpdateViaUOW(Prescription);
            m_iPrescriptionRepository.CommitForUOW();
        }

        public virtual int UpdatePrescription(Prescription Prescription)
        {
            if (Prescription == null)
            {
                throw new ArgumentNullException("Prescription");
            }

            // Direct update that returns the repository's int result.
            return m_iPrescriptionRepository.PersistUpdateItem(Prescription);
        }

        #endregion
    }
}
