/*
 * Exposes patient storage through a service whose repositories come from RepositoryFactory with
 * the ServiceBase UnitOfWork. RegisterPatient writes through the repository indexer and commits
 * the shared unit of work. The ViaUOW methods queue a change and call CommitForUOW right away. The
 * plain Insert, Update and Delete methods persist directly and return an int. Lookups by id skip
 * the database for 0, and name lookups compare LastName exactly while scanning the full table.
 */
using SpeedyMVP.Infrastructure.Models;

using System;
using System.Collections.Generic;

using System.Threading.Tasks;

namespace DrPrescription.Domain.Models.dbV0000.Services
{
    public class PatientService : ServiceBase<Patient>, IPatientService
    {
        #region Fields

        private readonly DrPrescription.Domain.Models.dbV0000.Repositories.IPatientRepositorydbV0000 m_iPatientRepository;

        private readonly DrPrescription.Domain.Models.dbV0000.Repositories.IMedicineRepositorydbV0000 m_iMedicineRepository;

        #endregion

        #region Constructors and Destructor

        public PatientService()
        {
            // Both repositories are created with the same UnitOfWork, the one RegisterPatient
            // commits.
            m_iPatientRepository =
                RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IPatientRepositorydbV0000, Patient>(
                    UnitOfWork);
            m_iMedicineRepository =
                RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IMedicineRepositorydbV0000, Medicine>(
                    UnitOfWork);
        }

        #endregion

        #region Public Methods and Operators

        public void RegisterPatient(Patient Patient)
        {
            // No null check: a null Patient throws NullReferenceException when PatientId is read.
            // The commit after the indexer assignment writes the change.
            m_iPatientRepository[Patient.PatientId] = Patient;
            UnitOfWork.Commit();
        }

        public Patient GetPatientById(int PatientId)
        {
            // PatientId 0 yields null without a query; other values, including negatives, go to
            // FindBy.
            if (PatientId == 0)
            {
                return null;
            }

            // The repository's FindBy reads the whole table and filters in memory.
            return m_iPatientRepository.FindBy(PatientId);
        }

        public async Task<Patient> GetPatientByIdAsync(int PatientId)
        {
            if (PatientId == 0)
            {
                return null;
            }

            return await m_iPatientRepository.FindByAsync(PatientId);
        }

        public Patient GetPatientByName(string PatientSN)
        {
            // Null, empty or whitespace input returns null before any read.
            if (string.IsNullOrWhiteSpace(PatientSN))
            {
                return null;
            }

            foreach (Patient iPatient in m_iPatientRepository.FindAll())
            {
                // Matches on LastName only, with ordinal case-sensitive ==. Two patients named
                // "Smith" return whichever FindAll lists first.
                if (iPatient.LastName == PatientSN)
                {
                    return iPatient;
                }
            }

            return null;
        }

        public async Task<Patient> GetPatientByNameAsync(string PatientSN)
        {
            if (string.IsNullOrWhiteSpace(PatientSN))
            {
                return null;
            }

            foreach (Patient iPatient in await m_iPatientRepository.FindAllAsync())
            {
                // Same LastName rule as the sync version, applied after an awaited full load.
                if (iPatient.LastName == PatientSN)
                {
                    return iPatient;
                }
            }

            return null;
        }

        public IList<Patient> GetPatients()
        {
            return m_iPatientRepository.FindAll();
        }

        public async Task<IList<Patient>> GetPatientsAsync()
        {
            return await m_iPatientRepository.FindAllAsync();
        }

        #endregion

        #region Methods

        public virtual void DeletePatientViaUOW(Patient Patient)
        {
            if (Patient == null)
            {
                throw new ArgumentNullException("Patient");
            }

            // Removal is queued and committed in one call, so the unit of work never holds more
            // than this change.
            m_iPatientRepository.RemoveViaUOW(Patient);
            m_iPatientRepository.CommitForUOW();
        }

        public virtual int DeletePatient(Patient Patient)
        {
            if (Patient == null)
            {
                throw new ArgumentNullException("Patient");
            }

            if (Patient == null)
            {
                throw new ArgumentNullException("Patient");
            }

            // Direct delete outside the unit of work, returning the repository's int.
            return m_iPatientRepository.PersistDeletItem(Patient);
        }

        public virtual void InsertPatientViaUOW(Patient Patient)
        {
            if (Patient == null)
            {
                throw new ArgumentNullException("Patient");
            }

            m_iPatientRepository.AddViaUOW(Patient);
            m_iPatientRepository.CommitForUOW();
        }

        public virtual void InsertPatientsViaUOW(IList<Patient> Patients)
        {
            if (Patients == null)
            {
                throw new ArgumentNullException("Patients");
            }

            // All patients are queued, then committed once after the loop. An empty list leads to
            // a commit with no changes, and null entries are not checked here.
            foreach (var iPatient in Patients)
            {
                m_iPatientRepository.AddViaUOW(iPatient);
            }

            m_iPatientRepository.CommitForUOW();
        }

        public virtual int InsertPatient(Patient Patient)
        {
            if (Patient == null)
            {
                throw new ArgumentNullException("Patient");
            }

            // Direct insert; no unit of work is involved, and the int result is passed back.
            return m_iPatientRepository.PersistAddItem(Patient);
        }

        public virtual void UpdatePatientViaUOW(Patient Patient)
        {
            if (Patient == null)
            {
                throw new ArgumentNullException("Patient");
            }

            // Queued update followed by an immediate commit.
            m_iPatientRepository.UpdateViaUOW(Patient);
            m_iPatientRepository.CommitForUOW();
        }

        public virtual int UpdatePatient(Patient Patient)
        {
            if (Patient == null)
            {
                throw new ArgumentNullException("Patient");
            }

            // Direct update that returns the repository's int result.
            return m_iPatientRepository.PersistUpdateItem(Patient);
        }

        #endregion
    }
}
