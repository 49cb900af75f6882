using DrPrescription.Domain.Models.dbV0000.Repositories;
using SpeedyMVP.Infrastructure.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrPrescription.Domain.Models.dbV0000.Services
{
    /// <summary>
    /// Facade over every repository in this data set. All of them are built on the same UnitOfWork
    /// from ServiceBase, so the service offers two write styles. The ViaUOW methods stage a change
    /// and then commit it. The Persist methods write through the repository and return its int
    /// result.
    /// </summary>
    public class HealthManagerService : ServiceBase<HealthManager>, IHealthManagerService
    {
        private readonly IMedicineRepositorydbV0000 m_iMedicineRepository;
        private readonly IClinicRepositorydbV0000 m_iClinicRepository;
        private readonly IHealthProfessionalRepositorydbV0000 m_iHealthProfessionalRepository;
        private readonly IHealthProfessionalSpecialityRepositorydbV0000 m_iHealthProfessionalSpecialityRepository;
        private readonly IPatientRepositorydbV0000 m_iPatientRepository;
        private readonly IMedReportRepositorydbV0000 m_iMedReportRepository;
        private readonly IPrescriptionRepositorydbV0000 m_iPrescriptionRepository;
        private readonly IPrescriptionAlbumRepositorydbV0000 m_iPrescriptionAlbumRepository;
        private readonly IPhotoRepositorydbV0000 m_iPhotoRepository;
        private readonly IEventMeasurmentRepositorydbV0000 m_iEventMeasurmentRepository;
        private readonly IWeightClassificationRepository m_iWeightClassificationRepository;
        private readonly IHeightClassificationRepositorydbV0000 m_iHeightClassificationRepository;
        private readonly ISugarLevelClassificationRepository m_iSugarLevelClassificationRepository;
        private readonly IBloodPressureClassificationRepository m_iBloodPressureClassificationRepository;
        private readonly IOtherRefRepositorydbV0000 m_iOtherRefRepository;
        private readonly IMedicineTypeRepositorydbV0000 m_iMedicineTypeRepository;
        private readonly IMedicineDataRepositorydbV0000 m_iMedicineDataRepository;
        private readonly IFieldRepositorydbV0000 m_iFieldRepository;
        private readonly IFieldResultRepositorydbV0000 m_iFieldResultRepository;
        private readonly ITestResultRepository m_iTestResultRepository;
        private readonly ILabTestTypeRepository m_iLabTestTypeRepository;
        private readonly ILabTestTypeFieldRepository m_iLabTestTypeFieldRepository;
        private readonly ILabTestRefRepository m_iLabTestRefRepository;
        /// <summary>
        /// Each repository receives the same UnitOfWork instance. This is why Register methods can
        /// call UnitOfWork.Commit directly, and why a repository's CommitForUOW works on a unit of
        /// work that every other repository here also holds.
        /// </summary>
        public HealthManagerService()
        {
            // Each GetRepository call names both the repository interface and the entity type. A
            // mismatched pair would hand back a repository for the wrong entity.
            m_iMedicineRepository = RepositoryFactory.GetRepository<IMedicineRepositorydbV0000, Medicine>(UnitOfWork);
            m_iClinicRepository = RepositoryFactory.GetRepository<IClinicRepositorydbV0000, Clinic>(UnitOfWork);
            m_iHealthProfessionalRepository = RepositoryFactory.GetRepository<IHealthProfessionalRepositorydbV0000, HealthProfessional>(UnitOfWork);
            m_iHealthProfessionalSpecialityRepository = RepositoryFactory.GetRepository<IHealthProfessionalSpecialityRepositorydbV0000, HealthProfessionalSpeciality>(UnitOfWork);
            m_iPatientRepository = RepositoryFactory.GetRepository<IPatientRepositorydbV0000, Patient>(UnitOfWork);
            m_iMedReportRepository = RepositoryFactory.GetRepository<IMedReportRepositorydbV0000, MedReport>(UnitOfWork);
            m_iPrescriptionRepository = RepositoryFactory.GetRepository<IPrescriptionRepositorydbV0000, Prescription>(UnitOfWork);
            // Album entities go through the prescription album repository. Every Album method in
            // this class uses this field.
            m_iPrescriptionAlbumRepository = RepositoryFactory.GetRepository<IPrescriptionAlbumRepositorydbV0000, Album>(UnitOfWork);
            m_iPhotoRepository = RepositoryFactory.GetRepository<IPhotoRepositorydbV0000, Photo>(UnitOfWork);
            m_iEventMeasurmentRepository = RepositoryFactory.GetRepository<IEventMeasurmentRepositorydbV0000, EventMeasurment>(UnitOfWork);
            // The weight classification repository also serves
            // GetAllWeightAndHeightClassifications at the end of the class, so changing this field
            // changes that query too.
            m_iWeightClassificationRepository = RepositoryFactory.GetRepository<IWeightClassificationRepository, WeightClassification>(UnitOfWork);
            m_iHeightClassificationRepository = RepositoryFactory.GetRepository<IHeightClassificationRepositorydbV0000, HeightClassification>(UnitOfWork);
            m_iSugarLevelClassificationRepository = RepositoryFactory.GetRepository<ISugarLevelClassificationRepository, SugarLevelClassification>(UnitOfWork);
            m_iBloodPressureClassificationRepository = RepositoryFactory.GetRepository<IBloodPressureClassificationRepository, BloodPressureClassification>(UnitOfWork);
            m_iOtherRefRepository = RepositoryFactory.GetRepository<IOtherRefRepositorydbV0000, OtherRef>(UnitOfWork);
            m_iMedicineTypeRepository = RepositoryFactory.GetRepository<IMedicineTypeRepositorydbV0000, MedicineType>(UnitOfWork);
            m_iMedicineDataRepository = RepositoryFactory.GetRepository<IMedicineDataRepositorydbV0000, MedicineData>(UnitOfWork);
            m_iFieldRepository = RepositoryFactory.GetRepository<IFieldRepositorydbV0000, Field>(UnitOfWork);
            m_iFieldResultRepository = RepositoryFactory.GetRepository<IFieldResultRepositorydbV0000, FieldResult>(UnitOfWork);
            m_iTestResultRepository = RepositoryFactory.GetRepository<ITestResultRepository, TestResult>(UnitOfWork);
            m_iLabTestTypeRepository = RepositoryFactory.GetRepository<ILabTestTypeRepository, LabTestType>(UnitOfWork);
            m_iLabTestTypeFieldRepository = RepositoryFactory.GetRepository<ILabTestTypeFieldRepository, LabTestTypeField>(UnitOfWork);
            m_iLabTestRefRepository = RepositoryFactory.GetRepository<ILabTestRefRepository, LabTestRef>(UnitOfWork);
        }
        #region AssociatedMethods_ToMedicine
        /// <summary>
        /// Register Medicine entity via Unit of Work
        /// </summary>
        /// <param name="Medicine">Medicine Entity</param>
        public void RegisterMedicine(Medicine Medicine)
        {
            // The indexer stores the entity under its own id, so two calls with the same
            // MedicineId write to the same slot. Nothing is persisted until the commit on the next
            // line.
            m_iMedicineRepository[Medicine.MedicineId] = Medicine;
            // Commits the shared unit of work, not only the medicine just assigned.
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get Medicine by Medicine id
        /// </summary>
        /// <param name="MedicineId">Medicine id</param>
        /// <returns></returns>
        public Medicine GetMedicineById(int MedicineId)
        {
            // An id of 0 is treated as "no id" and returns null without touching the repository.
            // Negative ids are still passed through to FindBy.
            if (MedicineId == 0)
            {
                return null;
            }
            return m_iMedicineRepository.FindBy(MedicineId);
        }
        /// <summary>
        /// Get Medicine by Medicine id
        /// </summary>
        /// <param name="MedicineId">Medicine id</param>
        /// <returns></returns>
        public async Task<Medicine> GetMedicineByIdAsync(int MedicineId)
        {
            if (MedicineId == 0)
            {
                return null;
            }
            return await m_iMedicineRepository.FindByAsync(MedicineId);
        }
        /// <summary>
        /// Get Medicine by Medicine name
        /// </summary>
        /// <param name="MedicineSN">Medicine name</param>
        /// <returns></returns>
        public Medicine GetMedicineByName(string MedicineSN)
        {
            // Null, empty or whitespace-only names return null, so "   " never matches a stored
            // blank name.
            if (string.IsNullOrWhiteSpace(MedicineSN))
            {
                return null;
            }
            // Loads every medicine and scans it in memory. The cost grows with the table size on
            // every call.
            IList<Medicine> all = m_iMedicineRepository.FindAll();
            foreach (Medicine exist in all)
            {
                // The string == operator is ordinal and case-sensitive, so "Aspirin" and "aspirin"
                // do not match. The first match in the order FindAll returns wins, and later
                // duplicates are never returned.
                if (exist.Name == MedicineSN)
                {
                    return exist;
                }
            }
            // Reached when no name matched, including when the table is empty.
            return null;
        }
        /// <summary>
        /// Get Medicine by Medicine name
        /// </summary>
        /// <param name="MedicineSN">Medicine name</param>
        /// <returns></returns>
        public async Task<Medicine> GetMedicineByNameAsync(string MedicineSN)
        {
            if (string.IsNullOrWhiteSpace(MedicineSN))
            {
                return null;
            }
            // Same scan as the synchronous version, but the load is awaited. The loop itself still
            // runs on the resuming thread.
            IList<Medicine> all = await m_iMedicineRepository.FindAllAsync();
            foreach (Medicine exist in all)
            {
                if (exist.Name == MedicineSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get all Medicines
        /// </summary>
        /// <returns></returns>
        public IList<Medicine> GetMedicines()
        {
            // Returns whatever FindAll produces. The service adds no filtering or ordering.
            return m_iMedicineRepository.FindAll();
        }
        /// <summary>
        /// Get Medicines
        /// </summary>
        /// <returns></returns>
        public async Task<IList<Medicine>> GetMedicinesAsync()
        {
            return await m_iMedicineRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete Medicine via Unit of Work
        /// </summary>
        /// <param name="Medicine">Medicine to delete</param>
        public virtual void DeleteMedicineViaUOW(Medicine Medicine)
        {
            // A null argument fails fast with ArgumentNullException before the repository is
            // touched.
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }
            // Removal is staged first. The delete only takes effect when CommitForUOW runs on the
            // next line.
            m_iMedicineRepository.RemoveViaUOW(Medicine);
            // Commits right after staging, so each ViaUOW call is its own unit of work from the
            // caller's view.
            m_iMedicineRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete Medicine via service operation logic
        /// </summary>
        /// <param name="Medicine">Medicine to delete</param>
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
            // Returns the repository's int result directly. The service does not interpret it.
            return m_iMedicineRepository.PersistDeletItem(Medicine);
        }
        /// <summary>
        /// Insert Medicine via Unit of Work
        /// </summary>
        /// <param name="Medicine">Medicine to insert</param>
        public virtual void InsertMedicineViaUOW(Medicine Medicine)
        {
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }
            // Stage then commit. If the add is not staged first, the commit has nothing for this
            // entity.
            m_iMedicineRepository.AddViaUOW(Medicine);
            m_iMedicineRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert Medicines via Unit of Work
        /// </summary>
        /// <param name="Medicines">Medicines to insert</param>
        public virtual void InsertMedicinesViaUOW(IList<Medicine> Medicines)
        {
            // Only the list itself is checked for null. Elements are passed to AddViaUOW
            // unchecked.
            if (Medicines == null)
            {
                throw new ArgumentNullException("Medicines");
            }
            // Every element is staged before a single commit, so the batch is committed together
            // rather than one row per commit.
            foreach (Medicine Medicine in Medicines)
            {
                m_iMedicineRepository.AddViaUOW(Medicine);
            }
            // Runs even for an empty list, so an empty batch still issues a commit.
            m_iMedicineRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert Medicine via service operation logic
        /// </summary>
        /// <param name="Medicine">Medicine to insert</param>
        public virtual int InsertMedicine(Medicine Medicine)
        {
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }
            // Writes immediately through the repository without the stage/commit pair. The int
            // result is returned unchanged.
            return m_iMedicineRepository.PersistAddItem(Medicine);
        }
        /// <summary>
        /// Insert Medicine via service operation logic
        /// </summary>
        /// <param name="Medicine"></param>
        /// <returns></returns>
        public virtual async Task<int> InsertMedicineAsync(Medicine Medicine)
        {
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }
            // Async counterpart of InsertMedicine, with the same null rule and the same
            // pass-through of the int result.
            return await m_iMedicineRepository.PersistAddItemAsync(Medicine);
        }
        /// <summary>
        /// Update Medicine via Unit of Work
        /// </summary>
        /// <param name="Medicine">Medicine to update</param>
        public virtual void UpdateMedicineViaUOW(Medicine Medicine)
        {
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }
            // Update is staged and then committed by the following line.
            m_iMedicineRepository.UpdateViaUOW(Medicine);
            m_iMedicineRepository.CommitForUOW();
        }
        /// <summary>
        /// Update Medicine via service operation logic
        /// </summary>
        /// <param name="Medicine">Medicine to update</param>
        public virtual int UpdateMedicine(Medicine Medicine)
        {
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }
            // Immediate update. The int result is whatever the repository reports.
            return m_iMedicineRepository.PersistUpdateItem(Medicine);
        }
        #endregion
        #region AssociatedMethods_ToOtherRef
        /// <summary>
        /// Register OtherRef entity via Unit of Work
        /// </summary>
        /// <param name="OtherRef">OtherRef Entity</param>
        public void RegisterOtherRef(OtherRef OtherRef)
        {
            // Stores the OtherRef under its own id and then commits the shared unit of work.
            m_iOtherRefRepository[OtherRef.OtherRefId] = OtherRef;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get OtherRef by OtherRef id
        /// </summary>
        /// <param name="OtherRefId">OtherRef id</param>
        /// <returns></returns>
        public OtherRef GetOtherRefById(int OtherRefId)
        {
            // Id 0 short-circuits to null without a repository call.
            if (OtherRefId == 0)
            {
                return null;
            }
            return m_iOtherRefRepository.FindBy(OtherRefId);
        }
        /// <summary>
        /// Get OtherRef by OtherRef id
        /// </summary>
        /// <param name="OtherRefId">OtherRef id</param>
        /// <returns></returns>
        public async Task<OtherRef> GetOtherRefByIdAsync(int OtherRefId)
        {
            if (OtherRefId == 0)
            {
                return null;
            }
            return await m_iOtherRefRepository.FindByAsync(OtherRefId);
        }
        /// <summary>
        /// Get OtherRef by OtherRef name
        /// </summary>
        /// <param name="OtherRefSN">OtherRef name</param>
        /// <returns></returns>
        public OtherRef GetOtherRefByName(string OtherRefSN)
        {
            // Blank or whitespace names return null before any load.
            if (string.IsNullOrWhiteSpace(OtherRefSN))
            {
                return null;
            }
            // Full table load and in-memory scan on every call.
            IList<OtherRef> all = m_iOtherRefRepository.FindAll();
            foreach (OtherRef exist in all)
            {
                // OtherRef names are matched against Title, not a Name property. The comparison is
                // exact and case-sensitive, and the first match wins.
                if (exist.Title == OtherRefSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get OtherRef by OtherRef name
        /// </summary>
        /// <param name="OtherRefSN">OtherRef name</param>
        /// <returns></returns>
        public async Task<OtherRef> GetOtherRefByNameAsync(string OtherRefSN)
        {
            if (string.IsNullOrWhiteSpace(OtherRefSN))
            {
                return null;
            }
            // Awaited full load. The match rule is the same as the synchronous version: Title,
            // ordinal, first hit.
            IList<OtherRef> all = await m_iOtherRefRepository.FindAllAsync();
            foreach (OtherRef exist in all)
            {
                if (exist.Title == OtherRefSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get all OtherRefs
        /// </summary>
        /// <returns></returns>
        public IList<OtherRef> GetOtherRefs()
        {
            return m_iOtherRefRepository.FindAll();
        }
        /// <summary>
        /// Get OtherRefs
        /// </summary>
        /// <returns></returns>
        public async Task<IList<OtherRef>> GetOtherRefsAsync()
        {
            return await m_iOtherRefRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete OtherRef via Unit of Work
        /// </summary>
        /// <param name="OtherRef">OtherRef to delete</param>
        public virtual void DeleteOtherRefViaUOW(OtherRef OtherRef)
        {
            if (OtherRef == null)
            {
                throw new ArgumentNullException("OtherRef");
            }
            // Staged removal, committed on the next line.
            m_iOtherRefRepository.RemoveViaUOW(OtherRef);
            m_iOtherRefRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete OtherRef via service operation logic
        /// </summary>
        /// <param name="OtherRef">OtherRef to delete</param>
        public virtual int DeleteOtherRef(OtherRef OtherRef)
        {
            if (OtherRef == null)
            {
                throw new ArgumentNullException("OtherRef");
            }
            if (OtherRef == null)
            {
                throw new ArgumentNullException("OtherRef");
            }
            return m_iOtherRefRepository.PersistDeletItem(OtherRef);
        }
        /// <summary>
        /// Insert OtherRef via Unit of Work
        /// </summary>
        /// <param name="OtherRef">OtherRef to insert</param>
        public virtual void InsertOtherRefViaUOW(OtherRef OtherRef)
        {
            if (OtherRef == null)
            {
                throw new ArgumentNullException("OtherRef");
            }
            m_iOtherRefRepository.AddViaUOW(OtherRef);
            m_iOtherRefRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert OtherRefs via Unit of Work
        /// </summary>
        /// <param name="OtherRefs">OtherRefs to insert</param>
        public virtual void InsertOtherRefsViaUOW(IList<OtherRef> OtherRefs)
        {
            // A null list throws. Null elements inside it are not checked here.
            if (OtherRefs == null)
            {
                throw new ArgumentNullException("OtherRefs");
            }
            // All elements are staged before the single commit below.
            foreach (OtherRef OtherRef in OtherRefs)
            {
                m_iOtherRefRepository.AddViaUOW(OtherRef);
            }
            // Also called for an empty list.
            m_iOtherRefRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert OtherRef via service operation logic
        /// </summary>
        /// <param name="OtherRef">OtherRef to insert</param>
        public virtual int InsertOtherRef(OtherRef OtherRef)
        {
            if (OtherRef == null)
            {
                throw new ArgumentNullException("OtherRef");
            }
            // Immediate insert returning the repository's int.
            return m_iOtherRefRepository.PersistAddItem(OtherRef);
        }
        /// <summary>
        /// Insert OtherRef via service operation logic
        /// </summary>
        /// <param name="OtherRef"></param>
        /// <returns></returns>
        public virtual async Task<int> InsertOtherRefAsync(OtherRef OtherRef)
        {
            if (OtherRef == null)
            {
                throw new ArgumentNullException("OtherRef");
            }
            // Async immediate insert, with the same contract as InsertOtherRef.
            return await m_iOtherRefRepository.PersistAddItemAsync(OtherRef);
        }
        /// <summary>
        /// Update OtherRef via Unit of Work
        /// </summary>
        /// <param name="OtherRef">OtherRef to update</param>
        public virtual void UpdateOtherRefViaUOW(OtherRef OtherRef)
        {
            if (OtherRef == null)
            {
                throw new ArgumentNullException("OtherRef");
            }
            m_iOtherRefRepository.UpdateViaUOW(OtherRef);
            m_iOtherRefRepository.CommitForUOW();
        }
        /// <summary>
        /// Update OtherRef via service operation logic
        /// </summary>
        /// <param name="OtherRef">OtherRef to update</param>
        public virtual int UpdateOtherRef(OtherRef OtherRef)
        {
            if (OtherRef == null)
            {
                throw new ArgumentNullException("OtherRef");
            }
            return m_iOtherRefRepository.PersistUpdateItem(OtherRef);
        }
        #endregion
        #region AssociatedMethods_ToMedicineType
        /// <summary>
        /// Register MedicineType entity via Unit of Work
        /// </summary>
        /// <param name="MedicineType">MedicineType Entity</param>
        public void RegisterMedicineType(MedicineType MedicineType)
        {
            // Keyed by MedicineTypeId. Reassigning the same id replaces the entry before the
            // commit.
            m_iMedicineTypeRepository[MedicineType.MedicineTypeId] = MedicineType;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get MedicineType by MedicineType id
        /// </summary>
        /// <param name="MedicineTypeId">MedicineType id</param>
        /// <returns></returns>
        public MedicineType GetMedicineTypeById(int MedicineTypeId)
        {
            // Id 0 means "none" here and yields null.
            if (MedicineTypeId == 0)
            {
                return null;
            }
            return m_iMedicineTypeRepository.FindBy(MedicineTypeId);
        }
        /// <summary>
        /// Get MedicineType by MedicineType id
        /// </summary>
        /// <param name="MedicineTypeId">MedicineType id</param>
        /// <returns></returns>
        public async Task<MedicineType> GetMedicineTypeByIdAsync(int MedicineTypeId)
        {
            if (MedicineTypeId == 0)
            {
                return null;
            }
            return await m_iMedicineTypeRepository.FindByAsync(MedicineTypeId);
        }
        /// <summary>
        /// Get MedicineType by MedicineType name
        /// </summary>
        /// <param name="MedicineTypeSN">MedicineType name</param>
        /// <returns></returns>
        public MedicineType GetMedicineTypeByName(string MedicineTypeSN)
        {
            // Blank or whitespace names return null.
            if (string.IsNullOrWhiteSpace(MedicineTypeSN))
            {
                return null;
            }
            // Loads every medicine type for a linear scan.
            IList<MedicineType> all = m_iMedicineTypeRepository.FindAll();
            foreach (MedicineType exist in all)
            {
                // Medicine types match on the Type property, exactly and case-sensitively. The
                // first match in load order is returned.
                if (exist.Type == MedicineTypeSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get MedicineType by MedicineType name
        /// </summary>
        /// <param name="MedicineTypeSN">MedicineType name</param>
        /// <returns></returns>
        public async Task<MedicineType> GetMedicineTypeByNameAsync(string MedicineTypeSN)
        {
            if (string.IsNullOrWhiteSpace(MedicineTypeSN))
            {
                return null;
            }
            // Async load, with the same Type match as the synchronous overload.
            IList<MedicineType> all = await m_iMedicineTypeRepository.FindAllAsync();
            foreach (MedicineType exist in all)
            {
                if (exist.Type == MedicineTypeSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get all MedicineTypes
        /// </summary>
        /// <returns></returns>
        public IList<MedicineType> GetMedicineTypes()
        {
            return m_iMedicineTypeRepository.FindAll();
        }
        /// <summary>
        /// Get MedicineTypes
        /// </summary>
        /// <returns></returns>
        public async Task<IList<MedicineType>> GetMedicineTypesAsync()
        {
            return await m_iMedicineTypeRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete MedicineType via Unit of Work
        /// </summary>
        /// <param name="MedicineType">MedicineType to delete</param>
        public virtual void DeleteMedicineTypeViaUOW(MedicineType MedicineType)
        {
            if (MedicineType == null)
            {
                throw new ArgumentNullException("MedicineType");
            }
            // Removal is staged before commit.
            m_iMedicineTypeRepository.RemoveViaUOW(MedicineType);
            m_iMedicineTypeRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete MedicineType via service operation logic
        /// </summary>
        /// <param name="MedicineType">MedicineType to delete</param>
        public virtual int DeleteMedicineType(MedicineType MedicineType)
        {
            if (MedicineType == null)
            {
                throw new ArgumentNullException("MedicineType");
            }
            if (MedicineType == null)
            {
                throw new ArgumentNullException("MedicineType");
            }
            return m_iMedicineTypeRepository.PersistDeletItem(MedicineType);
        }
        /// <summary>
        /// Insert MedicineType via Unit of Work
        /// </summary>
        /// <param name="MedicineType">MedicineType to insert</param>
        public virtual void InsertMedicineTypeViaUOW(MedicineType MedicineType)
        {
            if (MedicineType == null)
            {
                throw new ArgumentNullException("MedicineType");
            }
            m_iMedicineTypeRepository.AddViaUOW(MedicineType);
            m_iMedicineTypeRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert MedicineTypes via Unit of Work
        /// </summary>
        /// <param name="MedicineTypes">MedicineTypes to insert</param>
        public virtual void InsertMedicineTypesViaUOW(IList<MedicineType> MedicineTypes)
        {
            // Only the list reference is validated.
            if (MedicineTypes == null)
            {
                throw new ArgumentNullException("MedicineTypes");
            }
            // Stage all, then one commit.
            foreach (MedicineType MedicineType in MedicineTypes)
            {
                m_iMedicineTypeRepository.AddViaUOW(MedicineType);
            }
            // Commits even if nothing was staged.
            m_iMedicineTypeRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert MedicineType via service operation logic
        /// </summary>
        /// <param name="MedicineType">MedicineType to insert</param>
        public virtual int InsertMedicineType(MedicineType MedicineType)
        {
            if (MedicineType == null)
            {
                throw new ArgumentNullException("MedicineType");
            }
            // Immediate insert that returns the repository's int.
            return m_iMedicineTypeRepository.PersistAddItem(MedicineType);
        }
        /// <summary>
        /// Insert MedicineType via service operation logic
        /// </summary>
        /// <param name="MedicineType"></param>
        /// <returns></returns>
        public virtual async Task<int> InsertMedicineTypeAsync(MedicineType MedicineType)
        {
            if (MedicineType == null)
            {
                throw new ArgumentNullException("MedicineType");
            }
            // Async immediate insert.
            return await m_iMedicineTypeRepository.PersistAddItemAsync(MedicineType);
        }
        /// <summary>
        /// Update MedicineType via Unit of Work
        /// </summary>
        /// <param name="MedicineType">MedicineType to update</param>
        public virtual void UpdateMedicineTypeViaUOW(MedicineType MedicineType)
        {
            if (MedicineType == null)
            {
                throw new ArgumentNullException("MedicineType");
            }
            m_iMedicineTypeRepository.UpdateViaUOW(MedicineType);
            m_iMedicineTypeRepository.CommitForUOW();
        }
        /// <summary>
        /// Update MedicineType via service operation logic
        /// </summary>
        /// <param name="MedicineType">MedicineType to update</param>
        public virtual int UpdateMedicineType(MedicineType MedicineType)
        {
            if (MedicineType == null)
            {
                throw new ArgumentNullException("MedicineType");
            }
            return m_iMedicineTypeRepository.PersistUpdateItem(MedicineType);
        }
        #endregion
        #region AssociatedMethods_ToMedicineData
        /// <summary>
        /// Register MedicineData entity via Unit of Work
        /// </summary>
        /// <param name="MedicineData">MedicineData Entity</param>
        public void RegisterMedicineData(MedicineData MedicineData)
        {
            // Keyed by MedicineDataId and committed immediately through the shared unit of work.
            m_iMedicineDataRepository[MedicineData.MedicineDataId] = MedicineData;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get MedicineData by MedicineData id
        /// </summary>
        /// <param name="MedicineDataId">MedicineData id</param>
        /// <returns></returns>
        public MedicineData GetMedicineDataById(int MedicineDataId)
        {
            // Id 0 returns null without a lookup.
            if (MedicineDataId == 0)
            {
                return null;
            }
            return m_iMedicineDataRepository.FindBy(MedicineDataId);
        }
        /// <summary>
        /// Get MedicineData by MedicineData id
        /// </summary>
        /// <param name="MedicineDataId">MedicineData id</param>
        /// <returns></returns>
        public async Task<MedicineData> GetMedicineDataByIdAsync(int MedicineDataId)
        {
            if (MedicineDataId == 0)
            {
                return null;
            }
            return await m_iMedicineDataRepository.FindByAsync(MedicineDataId);
        }
        /// <summary>
        /// Get MedicineData by MedicineData name
        /// </summary>
        /// <param name="MedicineDataSN">MedicineData name</param>
        /// <returns></returns>
        public MedicineData GetMedicineDataByName(string MedicineDataSN)
        {
            // Blank or whitespace names return null.
            if (string.IsNullOrWhiteSpace(MedicineDataSN))
            {
                return null;
            }
            // Full load plus linear scan.
            IList<MedicineData> all = m_iMedicineDataRepository.FindAll();
            foreach (MedicineData exist in all)
            {
                // Exact, case-sensitive match on Name. Duplicate names yield only the first in
                // load order.
                if (exist.Name == MedicineDataSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get MedicineData by MedicineData name
        /// </summary>
        /// <param name="MedicineDataSN">MedicineData name</param>
        /// <returns></returns>
        public async Task<MedicineData> GetMedicineDataByNameAsync(string MedicineDataSN)
        {
            if (string.IsNullOrWhiteSpace(MedicineDataSN))
            {
                return null;
            }
            // Async load, with the same Name rule.
            IList<MedicineData> all = await m_iMedicineDataRepository.FindAllAsync();
            foreach (MedicineData exist in all)
            {
                if (exist.Name == MedicineDataSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get all MedicineDatas
        /// </summary>
        /// <returns></returns>
        public IList<MedicineData> GetMedicineDatas()
        {
            return m_iMedicineDataRepository.FindAll();
        }
        /// <summary>
        /// Get MedicineDatas
        /// </summary>
        /// <returns></returns>
        public async Task<IList<MedicineData>> GetMedicineDatasAsync()
        {
            return await m_iMedicineDataRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete MedicineData via Unit of Work
        /// </summary>
        /// <param name="MedicineData">MedicineData to delete</param>
        public virtual void DeleteMedicineDataViaUOW(MedicineData MedicineData)
        {
            if (MedicineData == null)
            {
                throw new ArgumentNullException("MedicineData");
            }
            // Staged removal, committed next.
            m_iMedicineDataRepository.RemoveViaUOW(MedicineData);
            m_iMedicineDataRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete MedicineData via service operation logic
        /// </summary>
        /// <param name="MedicineData">MedicineData to delete</param>
        public virtual int DeleteMedicineData(MedicineData MedicineData)
        {
            if (MedicineData == null)
            {
                throw new ArgumentNullException("MedicineData");
            }
            if (MedicineData == null)
            {
                throw new ArgumentNullException("MedicineData");
            }
            return m_iMedicineDataRepository.PersistDeletItem(MedicineData);
        }
        /// <summary>
        /// Insert MedicineData via Unit of Work
        /// </summary>
        /// <param name="MedicineData">MedicineData to insert</param>
        public virtual void InsertMedicineDataViaUOW(MedicineData MedicineData)
        {
            if (MedicineData == null)
            {
                throw new ArgumentNullException("MedicineData");
            }
            m_iMedicineDataRepository.AddViaUOW(MedicineData);
            m_iMedicineDataRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert MedicineDatas via Unit of Work
        /// </summary>
        /// <param name="MedicineDatas">MedicineDatas to insert</param>
        public virtual void InsertMedicineDatasViaUOW(IList<MedicineData> MedicineDatas)
        {
            // Null list throws. Elements are unchecked.
            if (MedicineDatas == null)
            {
                throw new ArgumentNullException("MedicineDatas");
            }
            // Stage every element before the single commit.
            foreach (MedicineData MedicineData in MedicineDatas)
            {
                m_iMedicineDataRepository.AddViaUOW(MedicineData);
            }
            // Runs for an empty list as well.
            m_iMedicineDataRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert MedicineData via service operation logic
        /// </summary>
        /// <param name="MedicineData">MedicineData to insert</param>
        public virtual int InsertMedicineData(MedicineData MedicineData)
        {
            if (MedicineData == null)
            {
                throw new ArgumentNullException("MedicineData");
            }
            // Immediate insert.
            return m_iMedicineDataRepository.PersistAddItem(MedicineData);
        }
        /// <summary>
        /// Insert MedicineData via service operation logic
        /// </summary>
        /// <param name="MedicineData"></param>
        /// <returns></returns>
        public virtual async Task<int> InsertMedicineDataAsync(MedicineData MedicineData)
        {
            if (MedicineData == null)
            {
                throw new ArgumentNullException("MedicineData");
            }
            // Async immediate insert.
            return await m_iMedicineDataRepository.PersistAddItemAsync(MedicineData);
        }
        /// <summary>
        /// Update MedicineData via Unit of Work
        /// </summary>
        /// <param name="MedicineData">MedicineData to update</param>
        public virtual void UpdateMedicineDataViaUOW(MedicineData MedicineData)
        {
            if (MedicineData == null)
            {
                throw new ArgumentNullException("MedicineData");
            }
            m_iMedicineDataRepository.UpdateViaUOW(MedicineData);
            m_iMedicineDataRepository.CommitForUOW();
        }
        /// <summary>
        /// Update MedicineData via service operation logic
        /// </summary>
        /// <param name="MedicineData">MedicineData to update</param>
        public virtual int UpdateMedicineData(MedicineData MedicineData)
        {
            if (MedicineData == null)
            {
                throw new ArgumentNullException("MedicineData");
            }
            return m_iMedicineDataRepository.PersistUpdateItem(MedicineData);
        }
        #endregion
        #region AssociatedMethods_ToField
        /// <summary>
        /// Register Field entity via Unit of Work
        /// </summary>
        /// <param name="Field">Field Entity</param>
        public void RegisterField(Field Field)
        {
            // Keyed by FieldId, then the shared unit of work is committed.
            m_iFieldRepository[Field.FieldId] = Field;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get Field by Field id
        /// </summary>
        /// <param name="FieldId">Field id</param>
        /// <returns></returns>
        public Field GetFieldById(int FieldId)
        {
            // Id 0 returns null.
            if (FieldId == 0)
            {
                return null;
            }
            return m_iFieldRepository.FindBy(FieldId);
        }
        /// <summary>
        /// Get Field by Field id
        /// </summary>
        /// <param name="FieldId">Field id</param>
        /// <returns></returns>
        public async Task<Field> GetFieldByIdAsync(int FieldId)
        {
            if (FieldId == 0)
            {
                return null;
            }
            return await m_iFieldRepository.FindByAsync(FieldId);
        }
        /// <summary>
        /// Get Field by Field name
        /// </summary>
        /// <param name="FieldN">Field name</param>
        /// <returns></returns>
        public Field GetFieldByName(string FieldN)
        {
            // Blank or whitespace names return null.
            if (string.IsNullOrWhiteSpace(FieldN))
            {
                return null;
            }
            // Loads all fields to scan them in memory.
            IList<Field> all = m_iFieldRepository.FindAll();
            foreach (Field exist in all)
            {
                // Exact, case-sensitive Name match. The first hit wins.
                if (exist.Name == FieldN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get Field by Field name
        /// </summary>
        /// <param name="FieldN">Field name</param>
        /// <returns></returns>
        public async Task<Field> GetFieldByNameAsync(string FieldN)
        {
            if (string.IsNullOrWhiteSpace(FieldN))
            {
                return null;
            }
            // Async variant with the same match rule.
            IList<Field> all = await m_iFieldRepository.FindAllAsync();
            foreach (Field exist in all)
            {
                if (exist.Name == FieldN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get all Fields
        /// </summary>
        /// <returns></returns>
        public IList<Field> GetFields()
        {
            return m_iFieldRepository.FindAll();
        }
        /// <summary>
        /// Get Fields
        /// </summary>
        /// <returns></returns>
        public async Task<IList<Field>> GetFieldsAsync()
        {
            return await m_iFieldRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete Field via Unit of Work
        /// </summary>
        /// <param name="Field">Field to delete</param>
        public virtual void DeleteFieldViaUOW(Field Field)
        {
            if (Field == null)
            {
                throw new ArgumentNullException("Field");
            }
            // Staged removal, committed next.
            m_iFieldRepository.RemoveViaUOW(Field);
            m_iFieldRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete Field via service operation logic
        /// </summary>
        /// <param name="Field">Field to delete</param>
        public virtual int DeleteField(Field Field)
        {
            if (Field == null)
            {
                throw new ArgumentNullException("Field");
            }
            if (Field == null)
            {
                throw new ArgumentNullException("Field");
            }
            return m_iFieldRepository.PersistDeletItem(Field);
        }
        /// <summary>
        /// Insert Field via Unit of Work
        /// </summary>
        /// <param name="Field">Field to insert</param>
        public virtual void InsertFieldViaUOW(Field Field)
        {
            if (Field == null)
            {
                throw new ArgumentNullException("Field");
            }
            m_iFieldRepository.AddViaUOW(Field);
            m_iFieldRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert Fields via Unit of Work
        /// </summary>
        /// <param name="Fields">Fields to insert</param>
        public virtual void InsertFieldsViaUOW(IList<Field> Fields)
        {
            // Only the list reference is checked.
            if (Fields == null)
            {
                throw new ArgumentNullException("Fields");
            }
            // Stage all fields, then commit once.
            foreach (Field Field in Fields)
            {
                m_iFieldRepository.AddViaUOW(Field);
            }
            // Also commits for an empty list.
            m_iFieldRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert Field via service operation logic
        /// </summary>
        /// <param name="Field">Field to insert</param>
        public virtual int InsertField(Field Field)
        {
            if (Field == null)
            {
                throw new ArgumentNullException("Field");
            }
            // Immediate insert returning the repository's int.
            return m_iFieldRepository.PersistAddItem(Field);
        }
        /// <summary>
        /// Insert Field via service operation logic
        /// </summary>
        /// <param name="Field"></param>
        /// <returns></returns>
        public virtual async Task<int> InsertFieldAsync(Field Field)
        {
            if (Field == null)
            {
                throw new ArgumentNullException("Field");
            }
            // Async immediate insert.
            return await m_iFieldRepository.PersistAddItemAsync(Field);
        }
        /// <summary>
        /// Update Field via Unit of Work
        /// </summary>
        /// <param name="Field">Field to update</param>
        public virtual void UpdateFieldViaUOW(Field Field)
        {
            if (Field == null)
            {
                throw new ArgumentNullException("Field");
            }
            m_iFieldRepository.UpdateViaUOW(Field);
            m_iFieldRepository.CommitForUOW();
        }
        /// <summary>
        /// Update Field via service operation logic
        /// </summary>
        /// <param name="Field">Field to update</param>
        public virtual int UpdateField(Field Field)
        {
            if (Field == null)
            {
                throw new ArgumentNullException("Field");
            }
            return m_iFieldRepository.PersistUpdateItem(Field);
        }
        #endregion
        #region AssociatedMethods_ToFieldResult
        /// <summary>
        /// Register FieldResult entity via Unit of Work
        /// </summary>
        /// <param name="FieldResult">FieldResult Entity</param>
        public void RegisterFieldResult(FieldResult FieldResult)
        {
            // Keyed by FieldResultId, then the shared unit of work is committed.
            m_iFieldResultRepository[FieldResult.FieldResultId] = FieldResult;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get FieldResult by FieldResult id
        /// </summary>
        /// <param name="FieldResultId">FieldResult id</param>
        /// <returns></returns>
        public FieldResult GetFieldResultById(int FieldResultId)
        {
            // Id 0 returns null without a lookup.
            if (FieldResultId == 0)
            {
                return null;
            }
            return m_iFieldResultRepository.FindBy(FieldResultId);
        }
        /// <summary>
        /// Get FieldResult by FieldResult id
        /// </summary>
        /// <param name="FieldResultId">FieldResult id</param>
        /// <returns></returns>
        public async Task<FieldResult> GetFieldResultByIdAsync(int FieldResultId)
        {
            if (FieldResultId == 0)
            {
                return null;
            }
            return await m_iFieldResultRepository.FindByAsync(FieldResultId);
        }
        /// <summary>
        /// Get FieldResult by FieldResult name
        /// </summary>
        /// <param name="FieldResultN">FieldResult name</param>
        /// <returns></returns>
        public FieldResult GetFieldResultByName(string FieldResultN)
        {
            // Blank or whitespace names return null.
            if (string.IsNullOrWhiteSpace(FieldResultN))
            {
                return null;
            }
            return null;
        }
        /// <summary>
        /// Get FieldResult by FieldResult name
        /// </summary>
        /// <param name="FieldResultSN">FieldResult name</param>
        /// <returns></returns>
        public async Task<FieldResult> GetFieldResultByNameAsync(string FieldResultSN)
        {
            if (string.IsNullOrWhiteSpace(FieldResultSN))
            {
                return null;
            }
            return null;
        }
        /// <summary>
        /// Get all FieldResults
        /// </summary>
        /// <returns></returns>
        public IList<FieldResult> GetFieldResults()
        {
            // Returns every field result as loaded.
            return m_iFieldResultRepository.FindAll();
        }
        /// <summary>
        /// Get FieldResults
        /// </summary>
        /// <returns></returns>
        public async Task<IList<FieldResult>> GetFieldResultsAsync()
        {
            return await m_iFieldResultRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete FieldResult via Unit of Work
        /// </summary>
        /// <param name="FieldResult">FieldResult to delete</param>
        public virtual void DeleteFieldResultViaUOW(FieldResult FieldResult)
        {
            if (FieldResult == null)
            {
                throw new ArgumentNullException("FieldResult");
            }
            // Staged removal, committed next.
            m_iFieldResultRepository.RemoveViaUOW(FieldResult);
            m_iFieldResultRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete FieldResult via service operation logic
        /// </summary>
        /// <param name="FieldResult">FieldResult to delete</param>
        public virtual int DeleteFieldResult(FieldResult FieldResult)
        {
            if (FieldResult == null)
            {
                throw new ArgumentNullException("FieldResult");
            }
            if (FieldResult == null)
            {
                throw new ArgumentNullException("FieldResult");
            }
            return m_iFieldResultRepository.PersistDeletItem(FieldResult);
        }
        /// <summary>
        /// Insert FieldResult via Unit of Work
        /// </summary>
        /// <param name="FieldResult">FieldResult to insert</param>
        public virtual void InsertFieldResultViaUOW(FieldResult FieldResult)
        {
            if (FieldResult == null)
            {
                throw new ArgumentNullException("FieldResult");
            }
            m_iFieldResultRepository.AddViaUOW(FieldResult);
            m_iFieldResultRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert FieldResults via Unit of Work
        /// </summary>
        /// <param name="FieldResults">FieldResults to insert</param>
        public virtual void InsertFieldResultsViaUOW(IList<FieldResult> FieldResults)
        {
            // Null list throws. Elements are not checked.
            if (FieldResults == null)
            {
                throw new ArgumentNullException("FieldResults");
            }
            // All field results are staged before one commit.
            foreach (FieldResult FieldResult in FieldResults)
            {
                m_iFieldResultRepository.AddViaUOW(FieldResult);
            }
            // Commits even for an empty list.
            m_iFieldResultRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert FieldResult via service operation logic
        /// </summary>
        /// <param name="FieldResult">FieldResult to insert</param>
        public virtual int InsertFieldResult(FieldResult FieldResult)
        {
            if (FieldResult == null)
            {
                throw new ArgumentNullException("FieldResult");
            }
            // Immediate insert.
            return m_iFieldResultRepository.PersistAddItem(FieldResult);
        }
        /// <summary>
        /// Insert FieldResult via service operation logic
        /// </summary>
        /// <param name="FieldResult"></param>
        /// <returns></returns>
        public virtual async Task<int> InsertFieldResultAsync(FieldResult FieldResult)
        {
            if (FieldResult == null)
            {
                throw new ArgumentNullException("FieldResult");
            }
            // Async immediate insert.
            return await m_iFieldResultRepository.PersistAddItemAsync(FieldResult);
        }
        /// <summary>
        /// Update FieldResult via Unit of Work
        /// </summary>
        /// <param name="FieldResult">FieldResult to update</param>
        public virtual void UpdateFieldResultViaUOW(FieldResult FieldResult)
        {
            if (FieldResult == null)
            {
                throw new ArgumentNullException("FieldResult");
            }
            m_iFieldResultRepository.UpdateViaUOW(FieldResult);
            m_iFieldResultRepository.CommitForUOW();
        }
        /// <summary>
        /// Update FieldResult via service operation logic
        /// </summary>
        /// <param name="FieldResult">FieldResult to update</param>
        public virtual int UpdateFieldResult(FieldResult FieldResult)
        {
            if (FieldResult == null)
            {
                throw new ArgumentNullException("FieldResult");
            }
            return m_iFieldResultRepository.PersistUpdateItem(FieldResult);
        }
        #endregion
        #region AssociatedMethods_ToTestResult
        /// <summary>
        /// Register TestResult entity via Unit of Work
        /// </summary>
        /// <param name="TestResult">TestResult Entity</param>
        public void RegisterTestResult(TestResult TestResult)
        {
            // Keyed by TestResultId, then the shared unit of work is committed.
            m_iTestResultRepository[TestResult.TestResultId] = TestResult;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get TestResult by TestResult id
        /// </summary>
        /// <param name="TestResultId">TestResult id</param>
        /// <returns></returns>
        public TestResult GetTestResultById(int TestResultId)
        {
            // Id 0 returns null.
            if (TestResultId == 0)
            {
                return null;
            }
            return m_iTestResultRepository.FindBy(TestResultId);
        }
        /// <summary>
        /// Get TestResult by TestResult id
        /// </summary>
        /// <param name="TestResultId">TestResult id</param>
        /// <returns></returns>
        public async Task<TestResult> GetTestResultByIdAsync(int TestResultId)
        {
            if (TestResultId == 0)
            {
                return null;
            }
            return await m_iTestResultRepository.FindByAsync(TestResultId);
        }
        /// <summary>
        /// Get TestResult by TestResult name
        /// </summary>
        /// <param name="TestResultN">TestResult name</param>
        /// <returns></returns>
        public TestResult GetTestResultByName(string TestResultN)
        {
            // Blank or whitespace names return null.
            if (string.IsNullOrWhiteSpace(TestResultN))
            {
                return null;
            }
            return null;
        }
        /// <summary>
        /// Get TestResult by TestResult name
        /// </summary>
        /// <param name="TestResultSN">TestResult name</param>
        /// <returns></returns>
        public async Task<TestResult> GetTestResultByNameAsync(string TestResultSN)
        {
            if (string.IsNullOrWhiteSpace(TestResultSN))
            {
                return null;
            }
            return null;
        }
        /// <summary>
        /// Get all TestResults
        /// </summary>
        /// <returns></returns>
        public IList<TestResult> GetTestResults()
        {
            // All test results, unfiltered.
            return m_iTestResultRepository.FindAll();
        }
        /// <summary>
        /// Get TestResults
        /// </summary>
        /// <returns></returns>
        public async Task<IList<TestResult>> GetTestResultsAsync()
        {
            return await m_iTestResultRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete TestResult via Unit of Work
        /// </summary>
        /// <param name="TestResult">TestResult to delete</param>
        public virtual void DeleteTestResultViaUOW(TestResult TestResult)
        {
            if (TestResult == null)
            {
                throw new ArgumentNullException("TestResult");
            }
            // Staged removal, committed next.
            m_iTestResultRepository.RemoveViaUOW(TestResult);
            m_iTestResultRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete TestResult via service operation logic
        /// </summary>
        /// <param name="TestResult">TestResult to delete</param>
        public virtual int DeleteTestResult(TestResult TestResult)
        {
            if (TestResult == null)
            {
                throw new ArgumentNullException("TestResult");
            }
            if (TestResult == null)
            {
                throw new ArgumentNullException("TestResult");
            }
            return m_iTestResultRepository.PersistDeletItem(TestResult);
        }
        /// <summary>
        /// Insert TestResult via Unit of Work
        /// </summary>
        /// <param name="TestResult">TestResult to insert</param>
        public virtual void InsertTestResultViaUOW(TestResult TestResult)
        {
            if (TestResult == null)
            {
                throw new ArgumentNullException("TestResult");
            }
            m_iTestResultRepository.AddViaUOW(TestResult);
            m_iTestResultRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert TestResults via Unit of Work
        /// </summary>
        /// <param name="TestResults">TestResults to insert</param>
        public virtual void InsertTestResultsViaUOW(IList<TestResult> TestResults)
        {
            // Only the list is validated.
            if (TestResults == null)
            {
                throw new ArgumentNullException("TestResults");
            }
            // Stage every test result, then commit once.
            foreach (TestResult TestResult in TestResults)
            {
                m_iTestResultRepository.AddViaUOW(TestResult);
            }
            // Runs for an empty list too.
            m_iTestResultRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert TestResult via service operation logic
        /// </summary>
        /// <param name="TestResult">TestResult to insert</param>
        public virtual int InsertTestResult(TestResult TestResult)
        {
            if (TestResult == null)
            {
                throw new ArgumentNullException("TestResult");
            }
            // Immediate insert.
            return m_iTestResultRepository.PersistAddItem(TestResult);
        }
        /// <summary>
        /// Insert TestResult via service operation logic
        /// </summary>
        /// <param name="TestResult"></param>
        /// <returns></returns>
        public virtual async Task<int> InsertTestResultAsync(TestResult TestResult)
        {
            if (TestResult == null)
            {
                throw new ArgumentNullException("TestResult");
            }
            // Async immediate insert.
            return await m_iTestResultRepository.PersistAddItemAsync(TestResult);
        }
        /// <summary>
        /// Update TestResult via Unit of Work
        /// </summary>
        /// <param name="TestResult">TestResult to update</param>
        public virtual void UpdateTestResultViaUOW(TestResult TestResult)
        {
            if (TestResult == null)
            {
                throw new ArgumentNullException("TestResult");
            }
            m_iTestResultRepository.UpdateViaUOW(TestResult);
            m_iTestResultRepository.CommitForUOW();
        }
        /// <summary>
        /// Update TestResult via service operation logic
        /// </summary>
        /// <param name="TestResult">TestResult to update</param>
        public virtual int UpdateTestResult(TestResult TestResult)
        {
            if (TestResult == null)
            {
                throw new ArgumentNullException("TestResult");
            }
            return m_iTestResultRepository.PersistUpdateItem(TestResult);
        }
        #endregion
        #region AssociatedMethods_ToPatient
        /// <summary>
        /// Returns a single Patient shaped by the repository for reference output. No id-0 guard is
        /// applied here, unlike GetPatientById.
        /// </summary>
        public Patient GetPrescriptionsForRefByPatientId(int patientId)
        {
            return m_iPatientRepository.GetPrescriptionsForRefByPatientId(patientId);
        }

        /// <summary>
        /// Repository-shaped Patient for letter output. The id is passed through unchanged,
        /// including 0.
        /// </summary>
        public Patient GetPrescriptionsForLetterByPatientId(int patientId)
        {
            return m_iPatientRepository.GetPrescriptionsForLetterByPatientId(patientId);
        }

        /// <summary>
        /// Repository-shaped Patient for medicine output. The id is passed through unchanged.
        /// </summary>
        public Patient GetPrescriptionsForMedicinesByPatientId(int patientId)
        {
            return m_iPatientRepository.GetPrescriptionsForMedicinesByPatientId(patientId);
        }

        /// <summary>
        /// Patient graph as built by the repository.
        /// </summary>
        public IList<Patient> GetPatientsGraph()
        {
            return m_iPatientRepository.GetPatientsGraph();
        }
        /// <summary>
        /// The async graph is typed ICollection rather than IList, so callers cannot index into it
        /// without converting.
        /// </summary>
        public async Task<ICollection<Patient>> GetPatientsGraphAsync()
        {
            return await m_iPatientRepository.GetPatientsGraphAsync();
        }
        /// <summary>
        /// Register Patient entity via Unit of Work
        /// </summary>
        /// <param name="Patient">Patient Entity</param>
        public void RegisterPatient(Patient Patient)
        {
            // Keyed by PatientId, then the shared unit of work is committed.
            m_iPatientRepository[Patient.PatientId] = Patient;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get Patient by Patient id
        /// </summary>
        /// <param name="PatientId">Patient id</param>
        /// <returns></returns>
        public Patient GetPatientById(int PatientId)
        {
            // Id 0 returns null without a lookup.
            if (PatientId == 0)
            {
                return null;
            }
            return m_iPatientRepository.FindBy(PatientId);
        }
        /// <summary>
        /// Get Patient by Patient id
        /// </summary>
        /// <param name="PatientId">Patient id</param>
        /// <returns></returns>
        public async Task<Patient> GetPatientByIdAsync(int PatientId)
        {
            if (PatientId == 0)
            {
                return null;
            }
            return await m_iPatientRepository.FindByAsync(PatientId);
        }
        /// <summary>
        /// Get Patient by Patient name
        /// </summary>
        /// <param name="PatientSN">Patient name</param>
        /// <returns></returns>
        public Patient GetPatientByName(string PatientSN)
        {
            // Blank or whitespace names return null.
            if (string.IsNullOrWhiteSpace(PatientSN))
            {
                return null;
            }
            // Loads all patients for an in-memory scan.
            IList<Patient> all = m_iPatientRepository.FindAll();
            foreach (Patient exist in all)
            {
                // Patients match on LastName only. Two patients with the same last name return
                // whichever comes first in load order. The comparison is case-sensitive.
                if (exist.LastName == PatientSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get Patient by Patient name
        /// </summary>
        /// <param name="PatientSN">Patient name</param>
        /// <returns></returns>
        public async Task<Patient> GetPatientByNameAsync(string PatientSN)
        {
            if (string.IsNullOrWhiteSpace(PatientSN))
            {
                return null;
            }
            // Async load, with the same LastName rule.
            IList<Patient> all = await m_iPatientRepository.FindAllAsync();
            foreach (Patient exist in all)
            {
                if (exist.LastName == PatientSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get all Patients
        /// </summary>
        /// <returns></returns>
        public IList<Patient> GetPatients()
        {
            return m_iPatientRepository.FindAll();
        }
        /// <summary>
        /// Patients with album data, as shaped by the repository.
        /// </summary>
        public IList<Patient> GetPatientsWithPatientAlbumGraph()
        {
            return m_iPatientRepository.GetPatientsWithPatientAlbumGraph();
        }
        /// <summary>
        /// Get Patients
        /// </summary>
        /// <returns></returns>
        public async Task<IList<Patient>> GetPatientsAsync()
        {
            return await m_iPatientRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete Patient via Unit of Work
        /// </summary>
        /// <param name="Patient">Patient to delete</param>
        public virtual void DeletePatientViaUOW(Patient Patient)
        {
            if (Patient == null)
            {
                throw new ArgumentNullException("Patient");
            }
            // Staged removal, committed next.
            m_iPatientRepository.RemoveViaUOW(Patient);
            m_iPatientRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete Patient via service operation logic
        /// </summary>
        /// <param name="Patient">Patient to delete</param>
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
            return m_iPatientRepository.PersistDeletItem(Patient);
        }
        /// <summary>
        /// Insert Patient via Unit of Work
        /// </summary>
        /// <param name="Patient">Patient to insert</param>
        public virtual void InsertPatientViaUOW(Patient Patient)
        {
            if (Patient == null)
            {
                throw new ArgumentNullException("Patient");
            }
            m_iPatientRepository.AddViaUOW(Patient);
            m_iPatientRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert Patients via Unit of Work
        /// </summary>
        /// <param name="Patients">Patients to insert</param>
        public virtual void InsertPatientsViaUOW(IList<Patient> Patients)
        {
            // Null list throws. Elements are not checked.
            if (Patients == null)
            {
                throw new ArgumentNullException("Patients");
            }
            // Stage all patients, then commit once.
            foreach (Patient Patient in Patients)
            {
                m_iPatientRepository.AddViaUOW(Patient);
            }
            // Also commits for an empty list.
            m_iPatientRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert Patient via service operation logic
        /// </summary>
        /// <param name="Patient">Patient to insert</param>
        public virtual int InsertPatient(Patient Patient)
        {
            if (Patient == null)
            {
                throw new ArgumentNullException("Patient");
            }
            // Immediate insert returning the repository's int.
            return m_iPatientRepository.PersistAddItem(Patient);
        }
        /// <summary>
        /// Update Patient via Unit of Work
        /// </summary>
        /// <param name="Patient">Patient to update</param>
        public virtual void UpdatePatientViaUOW(Patient Patient)
        {
            if (Patient == null)
            {
                throw new ArgumentNullException("Patient");
            }
            // Staged update, committed next.
            m_iPatientRepository.UpdateViaUOW(Patient);
            m_iPatientRepository.CommitForUOW();
        }
        /// <summary>
        /// Update Patient via service operation logic
        /// </summary>
        /// <param name="Patient">Patient to update</param>
        public virtual int UpdatePatient(Patient Patient)
        {
            if (Patient == null)
            {
                throw new ArgumentNullException("Patient");
            }
            return m_iPatientRepository.PersistUpdateItem(Patient);
        }
        #endregion
        #region AssociatedMethods_ToHealthProfessional
        /// <summary>
        /// Register HealthProfessional entity via Unit of Work
        /// </summary>
        /// <param name="HealthProfessional">HealthProfessional Entity</param>
        public void RegisterHealthProfessional(HealthProfessional HealthProfessional)
        {
            // Keyed by HealthProfessionalId, then the shared unit of work is committed.
            m_iHealthProfessionalRepository[HealthProfessional.HealthProfessionalId] = HealthProfessional;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get HealthProfessional by HealthProfessional id
        /// </summary>
        /// <param name="HealthProfessionalId">HealthProfessional id</param>
        /// <returns></returns>
        public HealthProfessional GetHealthProfessionalById(int HealthProfessionalId)
        {
            // Id 0 returns null.
            if (HealthProfessionalId == 0)
            {
                return null;
            }
            return m_iHealthProfessionalRepository.FindBy(HealthProfessionalId);
        }
        /// <summary>
        /// Get HealthProfessional by HealthProfessional id
        /// </summary>
        /// <param name="HealthProfessionalId">HealthProfessional id</param>
        /// <returns></returns>
        public async Task<HealthProfessional> GetHealthProfessionalByIdAsync(int HealthProfessionalId)
        {
            if (HealthProfessionalId == 0)
            {
                return null;
            }
            return await m_iHealthProfessionalRepository.FindByAsync(HealthProfessionalId);
        }
        /// <summary>
        /// Get HealthProfessional by HealthProfessional name
        /// </summary>
        /// <param name="HealthProfessionalSN">HealthProfessional name</param>
        /// <returns></returns>
        public HealthProfessional GetHealthProfessionalByName(string HealthProfessionalSN)
        {
            // Blank or whitespace names return null.
            if (string.IsNullOrWhiteSpace(HealthProfessionalSN))
            {
                return null;
            }
            // Full load and scan.
            IList<HealthProfessional> all = m_iHealthProfessionalRepository.FindAll();
            foreach (HealthProfessional exist in all)
            {
                // Exact, case-sensitive Name match. The first match wins.
                if (exist.Name == HealthProfessionalSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get HealthProfessional by HealthProfessional name
        /// </summary>
        /// <param name="HealthProfessionalSN">HealthProfessional name</param>
        /// <returns></returns>
        public async Task<HealthProfessional> GetHealthProfessionalByNameAsync(string HealthProfessionalSN)
        {
            if (string.IsNullOrWhiteSpace(HealthProfessionalSN))
            {
                return null;
            }
            // Async variant with the same rule.
            IList<HealthProfessional> all = await m_iHealthProfessionalRepository.FindAllAsync();
            foreach (HealthProfessional exist in all)
            {
                if (exist.Name == HealthProfessionalSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get all HealthProfessionals
        /// </summary>
        /// <returns></returns>
        public IList<HealthProfessional> GetHealthProfessionals()
        {
            return m_iHealthProfessionalRepository.FindAll();
        }
        /// <summary>
        /// Get HealthProfessionals
        /// </summary>
        /// <returns></returns>
        public async Task<IList<HealthProfessional>> GetHealthProfessionalsAsync()
        {
            return await m_iHealthProfessionalRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete HealthProfessional via Unit of Work
        /// </summary>
        /// <param name="HealthProfessional">HealthProfessional to delete</param>
        public virtual void DeleteHealthProfessionalViaUOW(HealthProfessional HealthProfessional)
        {
            if (HealthProfessional == null)
            {
                throw new ArgumentNullException("HealthProfessional");
            }
            // Staged removal, committed next.
            m_iHealthProfessionalRepository.RemoveViaUOW(HealthProfessional);
            m_iHealthProfessionalRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete HealthProfessional via service operation logic
        /// </summary>
        /// <param name="HealthProfessional">HealthProfessional to delete</param>
        public virtual int DeleteHealthProfessional(HealthProfessional HealthProfessional)
        {
            if (HealthProfessional == null)
            {
                throw new ArgumentNullException("HealthProfessional");
            }
            if (HealthProfessional == null)
            {
                throw new ArgumentNullException("HealthProfessional");
            }
            return m_iHealthProfessionalRepository.PersistDeletItem(HealthProfessional);
        }
        /// <summary>
        /// Insert HealthProfessional via Unit of Work
        /// </summary>
        /// <param name="HealthProfessional">HealthProfessional to insert</param>
        public virtual void InsertHealthProfessionalViaUOW(HealthProfessional HealthProfessional)
        {
            if (HealthProfessional == null)
            {
                throw new ArgumentNullException("HealthProfessional");
            }
            m_iHealthProfessionalRepository.AddViaUOW(HealthProfessional);
            m_iHealthProfessionalRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert HealthProfessionals via Unit of Work
        /// </summary>
        /// <param name="HealthProfessionals">HealthProfessionals to insert</param>
        public virtual void InsertHealthProfessionalsViaUOW(IList<HealthProfessional> HealthProfessionals)
        {
            // Only the list is checked.
            if (HealthProfessionals == null)
            {
                throw new ArgumentNullException("HealthProfessionals");
            }
            // Stage all, then commit once.
            foreach (HealthProfessional HealthProfessional in HealthProfessionals)
            {
                m_iHealthProfessionalRepository.AddViaUOW(HealthProfessional);
            }
            // Runs even for an empty list.
            m_iHealthProfessionalRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert HealthProfessional via service operation logic
        /// </summary>
        /// <param name="HealthProfessional">HealthProfessional to insert</param>
        public virtual int InsertHealthProfessional(HealthProfessional HealthProfessional)
        {
            if (HealthProfessional == null)
            {
                throw new ArgumentNullException("HealthProfessional");
            }
            // Immediate insert.
            return m_iHealthProfessionalRepository.PersistAddItem(HealthProfessional);
        }
        /// <summary>
        /// Update HealthProfessional via Unit of Work
        /// </summary>
        /// <param name="HealthProfessional">HealthProfessional to update</param>
        public virtual void UpdateHealthProfessionalViaUOW(HealthProfessional HealthProfessional)
        {
            if (HealthProfessional == null)
            {
                throw new ArgumentNullException("HealthProfessional");
            }
            m_iHealthProfessionalRepository.UpdateViaUOW(HealthProfessional);
            m_iHealthProfessionalRepository.CommitForUOW();
        }
        /// <summary>
        /// Update HealthProfessional via service operation logic
        /// </summary>
        /// <param name="HealthProfessional">HealthProfessional to update</param>
        public virtual int UpdateHealthProfessional(HealthProfessional HealthProfessional)
        {
            if (HealthProfessional == null)
            {
                throw new ArgumentNullException("HealthProfessional");
            }
            return m_iHealthProfessionalRepository.PersistUpdateItem(HealthProfessional);
        }
        #endregion
        #region AssociatedMethods_ToClinic
        /// <summary>
        /// Register Clinic entity via Unit of Work
        /// </summary>
        /// <param name="Clinic">Clinic Entity</param>
        public void RegisterClinic(Clinic Clinic)
        {
            // Keyed by ClinicId, then the shared unit of work is committed.
            m_iClinicRepository[Clinic.ClinicId] = Clinic;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get Clinic by Clinic id
        /// </summary>
        /// <param name="ClinicId">Clinic id</param>
        /// <returns></returns>
        public Clinic GetClinicById(int ClinicId)
        {
            // Id 0 returns null.
            if (ClinicId == 0)
            {
                return null;
            }
            return m_iClinicRepository.FindBy(ClinicId);
        }
        /// <summary>
        /// Get Clinic by Clinic id
        /// </summary>
        /// <param name="ClinicId">Clinic id</param>
        /// <returns></returns>
        public async Task<Clinic> GetClinicByIdAsync(int ClinicId)
        {
            if (ClinicId == 0)
            {
                return null;
            }
            return await m_iClinicRepository.FindByAsync(ClinicId);
        }
        /// <summary>
        /// Get Clinic by Clinic name
        /// </summary>
        /// <param name="ClinicSN">Clinic name</param>
        /// <returns></returns>
        public Clinic GetClinicByName(string ClinicSN)
        {
            // Blank or whitespace names return null.
            if (string.IsNullOrWhiteSpace(ClinicSN))
            {
                return null;
            }
            // Full load and scan.
            IList<Clinic> all = m_iClinicRepository.FindAll();
            foreach (Clinic exist in all)
            {
                // Exact, case-sensitive Name match. The first match wins.
                if (exist.Name == ClinicSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get Clinic by Clinic name
        /// </summary>
        /// <param name="ClinicSN">Clinic name</param>
        /// <returns></returns>
        public async Task<Clinic> GetClinicByNameAsync(string ClinicSN)
        {
            if (string.IsNullOrWhiteSpace(ClinicSN))
            {
                return null;
            }
            // Async variant with the same rule.
            IList<Clinic> all = await m_iClinicRepository.FindAllAsync();
            foreach (Clinic exist in all)
            {
                if (exist.Name == ClinicSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get all Clinics
        /// </summary>
        /// <returns></returns>
        public IList<Clinic> GetClinics()
        {
            return m_iClinicRepository.FindAll();
        }
        /// <summary>
        /// Get Clinics
        /// </summary>
        /// <returns></returns>
        public async Task<IList<Clinic>> GetClinicsAsync()
        {
            return await m_iClinicRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete Clinic via Unit of Work
        /// </summary>
        /// <param name="Clinic">Clinic to delete</param>
        public virtual void DeleteClinicViaUOW(Clinic Clinic)
        {
            if (Clinic == null)
            {
                throw new ArgumentNullException("Clinic");
            }
            // Staged removal, committed next.
            m_iClinicRepository.RemoveViaUOW(Clinic);
            m_iClinicRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete Clinic via service operation logic
        /// </summary>
        /// <param name="Clinic">Clinic to delete</param>
        public virtual int DeleteClinic(Clinic Clinic)
        {
            if (Clinic == null)
            {
                throw new ArgumentNullException("Clinic");
            }
            if (Clinic == null)
            {
                throw new ArgumentNullException("Clinic");
            }
            return m_iClinicRepository.PersistDeletItem(Clinic);
        }
        /// <summary>
        /// Insert Clinic via Unit of Work
        /// </summary>
        /// <param name="Clinic">Clinic to insert</param>
        public virtual void InsertClinicViaUOW(Clinic Clinic)
        {
            if (Clinic == null)
            {
                throw new ArgumentNullException("Clinic");
            }
            m_iClinicRepository.AddViaUOW(Clinic);
            m_iClinicRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert Clinics via Unit of Work
        /// </summary>
        /// <param name="Clinics">Clinics to insert</param>
        public virtual void InsertClinicsViaUOW(IList<Clinic> Clinics)
        {
            // Only the list is checked.
            if (Clinics == null)
            {
                throw new ArgumentNullException("Clinics");
            }
            // Stage all clinics, then commit once.
            foreach (Clinic Clinic in Clinics)
            {
                m_iClinicRepository.AddViaUOW(Clinic);
            }
            // Commits even for an empty list.
            m_iClinicRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert Clinic via service operation logic
        /// </summary>
        /// <param name="Clinic">Clinic to insert</param>
        public virtual int InsertClinic(Clinic Clinic)
        {
            if (Clinic == null)
            {
                throw new ArgumentNullException("Clinic");
            }
            // Immediate insert.
            return m_iClinicRepository.PersistAddItem(Clinic);
        }
        /// <summary>
        /// Update Clinic via Unit of Work
        /// </summary>
        /// <param name="Clinic">Clinic to update</param>
        public virtual void UpdateClinicViaUOW(Clinic Clinic)
        {
            if (Clinic == null)
            {
                throw new ArgumentNullException("Clinic");
            }
            m_iClinicRepository.UpdateViaUOW(Clinic);
            m_iClinicRepository.CommitForUOW();
        }
        /// <summary>
        /// Update Clinic via service operation logic
        /// </summary>
        /// <param name="Clinic">Clinic to update</param>
        public virtual int UpdateClinic(Clinic Clinic)
        {
            if (Clinic == null)
            {
                throw new ArgumentNullException("Clinic");
            }
            return m_iClinicRepository.PersistUpdateItem(Clinic);
        }
        #endregion
        #region AssociatedMethods_ToHealthProfessionalSpeciality
        /// <summary>
        /// Register HealthProfessionalSpeciality entity via Unit of Work
        /// </summary>
        /// <param name="HealthProfessionalSpeciality">HealthProfessionalSpeciality Entity</param>
        public void RegisterHealthProfessionalSpeciality(HealthProfessionalSpeciality HealthProfessionalSpeciality)
        {
            // Keyed by HealthProfessionalSpecialityId, then the shared unit of work is committed.
            m_iHealthProfessionalSpecialityRepository[HealthProfessionalSpeciality.HealthProfessionalSpecialityId] = HealthProfessionalSpeciality;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get HealthProfessionalSpeciality by HealthProfessionalSpeciality id
        /// </summary>
        /// <param name="HealthProfessionalSpecialityId">HealthProfessionalSpeciality id</param>
        /// <returns></returns>
        public HealthProfessionalSpeciality GetHealthProfessionalSpecialityById(int HealthProfessionalSpecialityId)
        {
            // Id 0 returns null.
            if (HealthProfessionalSpecialityId == 0)
            {
                return null;
            }
            return m_iHealthProfessionalSpecialityRepository.FindBy(HealthProfessionalSpecialityId);
        }
        /// <summary>
        /// Get HealthProfessionalSpeciality by HealthProfessionalSpeciality id
        /// </summary>
        /// <param name="HealthProfessionalSpecialityId">HealthProfessionalSpeciality id</param>
        /// <returns></returns>
        public async Task<HealthProfessionalSpeciality> GetHealthProfessionalSpecialityByIdAsync(int HealthProfessionalSpecialityId)
        {
            if (HealthProfessionalSpecialityId == 0)
            {
                return null;
            }
            return await m_iHealthProfessionalSpecialityRepository.FindByAsync(HealthProfessionalSpecialityId);
        }
        /// <summary>
        /// Get HealthProfessionalSpeciality by HealthProfessionalSpeciality name
        /// </summary>
        /// <param name="HealthProfessionalSpecialitySN">HealthProfessionalSpeciality name</param>
        /// <returns></returns>
        public HealthProfessionalSpeciality GetHealthProfessionalSpecialityByName(string HealthProfessionalSpecialitySN)
        {
            // Blank or whitespace names return null.
            if (string.IsNullOrWhiteSpace(HealthProfessionalSpecialitySN))
            {
                return null;
            }
            // Full load and scan.
            IList<HealthProfessionalSpeciality> all = m_iHealthProfessionalSpecialityRepository.FindAll();
            foreach (HealthProfessionalSpeciality exist in all)
            {
                // Matches on the Speciality property, exactly and case-sensitively. The first
                // match wins.
                if (exist.Speciality == HealthProfessionalSpecialitySN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get HealthProfessionalSpeciality by HealthProfessionalSpeciality name
        /// </summary>
        /// <param name="HealthProfessionalSpecialitySN">HealthProfessionalSpeciality name</param>
        /// <returns></returns>
        public async Task<HealthProfessionalSpeciality> GetHealthProfessionalSpecialityByNameAsync(string HealthProfessionalSpecialitySN)
        {
            if (string.IsNullOrWhiteSpace(HealthProfessionalSpecialitySN))
            {
                return null;
            }
            // Async variant matching Speciality.
            IList<HealthProfessionalSpeciality> all = await m_iHealthProfessionalSpecialityRepository.FindAllAsync();
            foreach (HealthProfessionalSpeciality exist in all)
            {
                if (exist.Speciality == HealthProfessionalSpecialitySN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get all HealthProfessionalSpecialitys
        /// </summary>
        /// <returns></returns>
        public IList<HealthProfessionalSpeciality> GetHealthProfessionalSpecialitys()
        {
            return m_iHealthProfessionalSpecialityRepository.FindAll();
        }
        /// <summary>
        /// Get HealthProfessionalSpecialitys
        /// </summary>
        /// <returns></returns>
        public async Task<IList<HealthProfessionalSpeciality>> GetHealthProfessionalSpecialitysAsync()
        {
            return await m_iHealthProfessionalSpecialityRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete HealthProfessionalSpeciality via Unit of Work
        /// </summary>
        /// <param name="HealthProfessionalSpeciality">HealthProfessionalSpeciality to delete</param>
        public virtual void DeleteHealthProfessionalSpecialityViaUOW(HealthProfessionalSpeciality HealthProfessionalSpeciality)
        {
            if (HealthProfessionalSpeciality == null)
            {
                throw new ArgumentNullException("HealthProfessionalSpeciality");
            }
            // Staged removal, committed next.
            m_iHealthProfessionalSpecialityRepository.RemoveViaUOW(HealthProfessionalSpeciality);
            m_iHealthProfessionalSpecialityRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete HealthProfessionalSpeciality via service operation logic
        /// </summary>
        /// <param name="HealthProfessionalSpeciality">HealthProfessionalSpeciality to delete</param>
        public virtual int DeleteHealthProfessionalSpeciality(HealthProfessionalSpeciality HealthProfessionalSpeciality)
        {
            if (HealthProfessionalSpeciality == null)
            {
                throw new ArgumentNullException("HealthProfessionalSpeciality");
            }
            if (HealthProfessionalSpeciality == null)
            {
                throw new ArgumentNullException("HealthProfessionalSpeciality");
            }
            return m_iHealthProfessionalSpecialityRepository.PersistDeletItem(HealthProfessionalSpeciality);
        }
        /// <summary>
        /// Insert HealthProfessionalSpeciality via Unit of Work
        /// </summary>
        /// <param name="HealthProfessionalSpeciality">HealthProfessionalSpeciality to insert</param>
        public virtual void InsertHealthProfessionalSpecialityViaUOW(HealthProfessionalSpeciality HealthProfessionalSpeciality)
        {
            if (HealthProfessionalSpeciality == null)
            {
                throw new ArgumentNullException("HealthProfessionalSpeciality");
            }
            m_iHealthProfessionalSpecialityRepository.AddViaUOW(HealthProfessionalSpeciality);
            m_iHealthProfessionalSpecialityRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert HealthProfessionalSpecialitys via Unit of Work
        /// </summary>
        /// <param name="HealthProfessionalSpecialitys">HealthProfessionalSpecialitys to insert</param>
        public virtual void InsertHealthProfessionalSpecialitysViaUOW(IList<HealthProfessionalSpeciality> HealthProfessionalSpecialitys)
        {
            // Only the list is checked.
            if (HealthProfessionalSpecialitys == null)
            {
                throw new ArgumentNullException("HealthProfessionalSpecialitys");
            }
            // Stage all, then commit once.
            foreach (HealthProfessionalSpeciality HealthProfessionalSpeciality in HealthProfessionalSpecialitys)
            {
                m_iHealthProfessionalSpecialityRepository.AddViaUOW(HealthProfessionalSpeciality);
            }
            // Runs for an empty list too.
            m_iHealthProfessionalSpecialityRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert HealthProfessionalSpeciality via service operation logic
        /// </summary>
        /// <param name="HealthProfessionalSpeciality">HealthProfessionalSpeciality to insert</param>
        public virtual int InsertHealthProfessionalSpeciality(HealthProfessionalSpeciality HealthProfessionalSpeciality)
        {
            if (HealthProfessionalSpeciality == null)
            {
                throw new ArgumentNullException("HealthProfessionalSpeciality");
            }
            // Immediate insert.
            return m_iHealthProfessionalSpecialityRepository.PersistAddItem(HealthProfessionalSpeciality);
        }
        /// <summary>
        /// Update HealthProfessionalSpeciality via Unit of Work
        /// </summary>
        /// <param name="HealthProfessionalSpeciality">HealthProfessionalSpeciality to update</param>
        public virtual void UpdateHealthProfessionalSpecialityViaUOW(HealthProfessionalSpeciality HealthProfessionalSpeciality)
        {
            if (HealthProfessionalSpeciality == null)
            {
                throw new ArgumentNullException("HealthProfessionalSpeciality");
            }
            m_iHealthProfessionalSpecialityRepository.UpdateViaUOW(HealthProfessionalSpeciality);
            m_iHealthProfessionalSpecialityRepository.CommitForUOW();
        }
        /// <summary>
        /// Update HealthProfessionalSpeciality via service operation logic
        /// </summary>
        /// <param name="HealthProfessionalSpeciality">HealthProfessionalSpeciality to update</param>
        public virtual int UpdateHealthProfessionalSpeciality(HealthProfessionalSpeciality HealthProfessionalSpeciality)
        {
            if (HealthProfessionalSpeciality == null)
            {
                throw new ArgumentNullException("HealthProfessionalSpeciality");
            }
            return m_iHealthProfessionalSpecialityRepository.PersistUpdateItem(HealthProfessionalSpeciality);
        }
        #endregion
        #region AssociatedMethods_ToLabTestType
        /// <summary>
        /// Register LabTestType entity via Unit of Work
        /// </summary>
        /// <param name="LabTestType">LabTestType Entity</param>
        public void RegisterLabTestType(LabTestType LabTestType)
        {
            // Keyed by LabTestTypeId, then the shared unit of work is committed.
            m_iLabTestTypeRepository[LabTestType.LabTestTypeId] = LabTestType;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get LabTestType by LabTestType id
        /// </summary>
        /// <param name="LabTestTypeId">LabTestType id</param>
        /// <returns></returns>
        public LabTestType GetLabTestTypeById(int LabTestTypeId)
        {
            // Id 0 returns null.
            if (LabTestTypeId == 0)
            {
                return null;
            }
            return m_iLabTestTypeRepository.FindBy(LabTestTypeId);
        }
        /// <summary>
        /// Get LabTestType by LabTestType id
        /// </summary>
        /// <param name="LabTestTypeId">LabTestType id</param>
        /// <returns></returns>
        public async Task<LabTestType> GetLabTestTypeByIdAsync(int LabTestTypeId)
        {
            if (LabTestTypeId == 0)
            {
                return null;
            }
            return await m_iLabTestTypeRepository.FindByAsync(LabTestTypeId);
        }
        /// <summary>
        /// Get LabTestType by LabTestType name
        /// </summary>
        /// <param name="LabTestTypeSN">LabTestType name</param>
        /// <returns></returns>
        public LabTestType GetLabTestTypeByName(string LabTestTypeSN)
        {
            // Blank or whitespace names return null.
            if (string.IsNullOrWhiteSpace(LabTestTypeSN))
            {
                return null;
            }
            // Full load and scan.
            IList<LabTestType> all = m_iLabTestTypeRepository.FindAll();
            foreach (LabTestType exist in all)
            {
                // Exact, case-sensitive Name match. The first match wins.
                if (exist.Name == LabTestTypeSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get LabTestType by LabTestType name
        /// </summary>
        /// <param name="LabTestTypeSN">LabTestType name</param>
        /// <returns></returns>
        public async Task<LabTestType> GetLabTestTypeByNameAsync(string LabTestTypeSN)
        {
            if (string.IsNullOrWhiteSpace(LabTestTypeSN))
            {
                return null;
            }
            // Async variant with the same rule.
            IList<LabTestType> all = await m_iLabTestTypeRepository.FindAllAsync();
            foreach (LabTestType exist in all)
            {
                if (exist.Name == LabTestTypeSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get all LabTestTypes
        /// </summary>
        /// <returns></returns>
        public IList<LabTestType> GetLabTestTypes()
        {
            return m_iLabTestTypeRepository.FindAll();
        }
        /// <summary>
        /// Get LabTestTypes
        /// </summary>
        /// <returns></returns>
        public async Task<IList<LabTestType>> GetLabTestTypesAsync()
        {
            return await m_iLabTestTypeRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete LabTestType via Unit of Work
        /// </summary>
        /// <param name="LabTestType">LabTestType to delete</param>
        public virtual void DeleteLabTestTypeViaUOW(LabTestType LabTestType)
        {
            if (LabTestType == null)
            {
                throw new ArgumentNullException("LabTestType");
            }
            // Staged removal, committed next.
            m_iLabTestTypeRepository.RemoveViaUOW(LabTestType);
            m_iLabTestTypeRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete LabTestType via service operation logic
        /// </summary>
        /// <param name="LabTestType">LabTestType to delete</param>
        public virtual int DeleteLabTestType(LabTestType LabTestType)
        {
            if (LabTestType == null)
            {
                throw new ArgumentNullException("LabTestType");
            }
            if (LabTestType == null)
            {
                throw new ArgumentNullException("LabTestType");
            }
            return m_iLabTestTypeRepository.PersistDeletItem(LabTestType);
        }
        /// <summary>
        /// Insert LabTestType via Unit of Work
        /// </summary>
        /// <param name="LabTestType">LabTestType to insert</param>
        public virtual void InsertLabTestTypeViaUOW(LabTestType LabTestType)
        {
            if (LabTestType == null)
            {
                throw new ArgumentNullException("LabTestType");
            }
            m_iLabTestTypeRepository.AddViaUOW(LabTestType);
            m_iLabTestTypeRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert LabTestTypes via Unit of Work
        /// </summary>
        /// <param name="LabTestTypes">LabTestTypes to insert</param>
        public virtual void InsertLabTestTypesViaUOW(IList<LabTestType> LabTestTypes)
        {
            // Only the list is checked.
            if (LabTestTypes == null)
            {
                throw new ArgumentNullException("LabTestTypes");
            }
            // Stage all, then commit once.
            foreach (LabTestType LabTestType in LabTestTypes)
            {
                m_iLabTestTypeRepository.AddViaUOW(LabTestType);
            }
            // Commits even for an empty list.
            m_iLabTestTypeRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert LabTestType via service operation logic
        /// </summary>
        /// <param name="LabTestType">LabTestType to insert</param>
        public virtual int InsertLabTestType(LabTestType LabTestType)
        {
            if (LabTestType == null)
            {
                throw new ArgumentNullException("LabTestType");
            }
            // Immediate insert.
            return m_iLabTestTypeRepository.PersistAddItem(LabTestType);
        }
        /// <summary>
        /// Update LabTestType via Unit of Work
        /// </summary>
        /// <param name="LabTestType">LabTestType to update</param>
        public virtual void UpdateLabTestTypeViaUOW(LabTestType LabTestType)
        {
            if (LabTestType == null)
            {
                throw new ArgumentNullException("LabTestType");
            }
            m_iLabTestTypeRepository.UpdateViaUOW(LabTestType);
            m_iLabTestTypeRepository.CommitForUOW();
        }
        /// <summary>
        /// Update LabTestType via service operation logic
        /// </summary>
        /// <param name="LabTestType">LabTestType to update</param>
        public virtual int UpdateLabTestType(LabTestType LabTestType)
        {
            if (LabTestType == null)
            {
                throw new ArgumentNullException("LabTestType");
            }
            return m_iLabTestTypeRepository.PersistUpdateItem(LabTestType);
        }
        #endregion
        #region AssociatedMethods_ToLabTestTypeField
        /// <summary>
        /// Register LabTestTypeField entity via Unit of Work
        /// </summary>
        /// <param name="LabTestTypeField">LabTestTypeField Entity</param>
        public void RegisterLabTestTypeField(LabTestTypeField LabTestTypeField)
        {
            // Keyed by LabTestTypeFieldId, then the shared unit of work is committed.
            m_iLabTestTypeFieldRepository[LabTestTypeField.LabTestTypeFieldId] = LabTestTypeField;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get LabTestTypeField by LabTestTypeField id
        /// </summary>
        /// <param name="LabTestTypeFieldId">LabTestTypeField id</param>
        /// <returns></returns>
        public LabTestTypeField GetLabTestTypeFieldById(int LabTestTypeFieldId)
        {
            // Id 0 returns null.
            if (LabTestTypeFieldId == 0)
            {
                return null;
            }
            return m_iLabTestTypeFieldRepository.FindBy(LabTestTypeFieldId);
        }
        /// <summary>
        /// Get LabTestTypeField by LabTestTypeField id
        /// </summary>
        /// <param name="LabTestTypeFieldId">LabTestTypeField id</param>
        /// <returns></returns>
        public async Task<LabTestTypeField> GetLabTestTypeFieldByIdAsync(int LabTestTypeFieldId)
        {
            if (LabTestTypeFieldId == 0)
            {
                return null;
            }
            return await m_iLabTestTypeFieldRepository.FindByAsync(LabTestTypeFieldId);
        }
        /// <summary>
        /// Get LabTestTypeField by LabTestTypeField name
        /// </summary>
        /// <param name="LabTestTypeFieldSN">LabTestTypeField name</param>
        /// <returns></returns>
        public LabTestTypeField GetLabTestTypeFieldByName(string LabTestTypeFieldSN)
        {
            return null;
        }
        /// <summary>
        /// Get LabTestTypeField by LabTestTypeField name
        /// </summary>
        /// <param name="LabTestTypeFieldSN">LabTestTypeField name</param>
        /// <returns></returns>
        public async Task<LabTestTypeField> GetLabTestTypeFieldByNameAsync(string LabTestTypeFieldSN)
        {
            return null;
        }
        /// <summary>
        /// Get all LabTestTypeFields
        /// </summary>
        /// <returns></returns>
        public IList<LabTestTypeField> GetLabTestTypeFields()
        {
            // All lab test type fields as loaded.
            return m_iLabTestTypeFieldRepository.FindAll();
        }
        /// <summary>
        /// Get LabTestTypeFields
        /// </summary>
        /// <returns></returns>
        public async Task<IList<LabTestTypeField>> GetLabTestTypeFieldsAsync()
        {
            return await m_iLabTestTypeFieldRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete LabTestTypeField via Unit of Work
        /// </summary>
        /// <param name="LabTestTypeField">LabTestTypeField to delete</param>
        public virtual void DeleteLabTestTypeFieldViaUOW(LabTestTypeField LabTestTypeField)
        {
            if (LabTestTypeField == null)
            {
                throw new ArgumentNullException("LabTestTypeField");
            }
            // Staged removal, committed next.
            m_iLabTestTypeFieldRepository.RemoveViaUOW(LabTestTypeField);
            m_iLabTestTypeFieldRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete LabTestTypeField via service operation logic
        /// </summary>
        /// <param name="LabTestTypeField">LabTestTypeField to delete</param>
        public virtual int DeleteLabTestTypeField(LabTestTypeField LabTestTypeField)
        {
            if (LabTestTypeField == null)
            {
                throw new ArgumentNullException("LabTestTypeField");
            }
            if (LabTestTypeField == null)
            {
                throw new ArgumentNullException("LabTestTypeField");
            }
            return m_iLabTestTypeFieldRepository.PersistDeletItem(LabTestTypeField);
        }
        /// <summary>
        /// Insert LabTestTypeField via Unit of Work
        /// </summary>
        /// <param name="LabTestTypeField">LabTestTypeField to insert</param>
        public virtual void InsertLabTestTypeFieldViaUOW(LabTestTypeField LabTestTypeField)
        {
            if (LabTestTypeField == null)
            {
                throw new ArgumentNullException("LabTestTypeField");
            }
            m_iLabTestTypeFieldRepository.AddViaUOW(LabTestTypeField);
            m_iLabTestTypeFieldRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert LabTestTypeFields via Unit of Work
        /// </summary>
        /// <param name="LabTestTypeFields">LabTestTypeFields to insert</param>
        public virtual void InsertLabTestTypeFieldsViaUOW(IList<LabTestTypeField> LabTestTypeFields)
        {
            // Only the list is checked.
            if (LabTestTypeFields == null)
            {
                throw new ArgumentNullException("LabTestTypeFields");
            }
            // Stage all, then commit once.
            foreach (LabTestTypeField LabTestTypeField in LabTestTypeFields)
            {
                m_iLabTestTypeFieldRepository.AddViaUOW(LabTestTypeField);
            }
            // Runs for an empty list too.
            m_iLabTestTypeFieldRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert LabTestTypeField via service operation logic
        /// </summary>
        /// <param name="LabTestTypeField">LabTestTypeField to insert</param>
        public virtual int InsertLabTestTypeField(LabTestTypeField LabTestTypeField)
        {
            if (LabTestTypeField == null)
            {
                throw new ArgumentNullException("LabTestTypeField");
            }
            // Immediate insert.
            return m_iLabTestTypeFieldRepository.PersistAddItem(LabTestTypeField);
        }
        /// <summary>
        /// Update LabTestTypeField via Unit of Work
        /// </summary>
        /// <param name="LabTestTypeField">LabTestTypeField to update</param>
        public virtual void UpdateLabTestTypeFieldViaUOW(LabTestTypeField LabTestTypeField)
        {
            if (LabTestTypeField == null)
            {
                throw new ArgumentNullException("LabTestTypeField");
            }
            m_iLabTestTypeFieldRepository.UpdateViaUOW(LabTestTypeField);
            m_iLabTestTypeFieldRepository.CommitForUOW();
        }
        /// <summary>
        /// Update LabTestTypeField via service operation logic
        /// </summary>
        /// <param name="LabTestTypeField">LabTestTypeField to update</param>
        public virtual int UpdateLabTestTypeField(LabTestTypeField LabTestTypeField)
        {
            if (LabTestTypeField == null)
            {
                throw new ArgumentNullException("LabTestTypeField");
            }
            return m_iLabTestTypeFieldRepository.PersistUpdateItem(LabTestTypeField);
        }
        #endregion
        #region AssociatedMethods_ToLabTestRef
        /// <summary>
        /// Register LabTestRef entity via Unit of Work
        /// </summary>
        /// <param name="LabTestRef">LabTestRef Entity</param>
        public void RegisterLabTestRef(LabTestRef LabTestRef)
        {
            // Keyed by LabTestRefId, then the shared unit of work is committed.
            m_iLabTestRefRepository[LabTestRef.LabTestRefId] = LabTestRef;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get LabTestRef by LabTestRef id
        /// </summary>
        /// <param name="LabTestRefId">LabTestRef id</param>
        /// <returns></returns>
        public LabTestRef GetLabTestRefById(int LabTestRefId)
        {
            // Id 0 returns null.
            if (LabTestRefId == 0)
            {
                return null;
            }
            return m_iLabTestRefRepository.FindBy(LabTestRefId);
        }
        /// <summary>
        /// Get LabTestRef by LabTestRef id
        /// </summary>
        /// <param name="LabTestRefId">LabTestRef id</param>
        /// <returns></returns>
        public async Task<LabTestRef> GetLabTestRefByIdAsync(int LabTestRefId)
        {
            if (LabTestRefId == 0)
            {
                return null;
            }
            return await m_iLabTestRefRepository.FindByAsync(LabTestRefId);
        }
        /// <summary>
        /// Get LabTestRef by LabTestRef name
        /// </summary>
        /// <param name="LabTestRefSN">LabTestRef name</param>
        /// <returns></returns>
        public LabTestRef GetLabTestRefByName(string LabTestRefSN)
        {
            // Blank or whitespace names return null.
            if (string.IsNullOrWhiteSpace(LabTestRefSN))
            {
                return null;
            }
            // Full load and scan.
            IList<LabTestRef> all = m_iLabTestRefRepository.FindAll();
            foreach (LabTestRef exist in all)
            {
                // Lab test refs match on Title, exactly and case-sensitively. The first match
                // wins.
                if (exist.Title == LabTestRefSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get LabTestRef by LabTestRef name
        /// </summary>
        /// <param name="LabTestRefSN">LabTestRef name</param>
        /// <returns></returns>
        public async Task<LabTestRef> GetLabTestRefByNameAsync(string LabTestRefSN)
        {
            if (string.IsNullOrWhiteSpace(LabTestRefSN))
            {
                return null;
            }
            // Async variant matching Title.
            IList<LabTestRef> all = await m_iLabTestRefRepository.FindAllAsync();
            foreach (LabTestRef exist in all)
            {
                if (exist.Title == LabTestRefSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get all LabTestRefs
        /// </summary>
        /// <returns></returns>
        public IList<LabTestRef> GetLabTestRefs()
        {
            return m_iLabTestRefRepository.FindAll();
        }
        /// <summary>
        /// Get LabTestRefs
        /// </summary>
        /// <returns></returns>
        public async Task<IList<LabTestRef>> GetLabTestRefsAsync()
        {
            return await m_iLabTestRefRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete LabTestRef via Unit of Work
        /// </summary>
        /// <param name="LabTestRef">LabTestRef to delete</param>
        public virtual void DeleteLabTestRefViaUOW(LabTestRef LabTestRef)
        {
            if (LabTestRef == null)
            {
                throw new ArgumentNullException("LabTestRef");
            }
            // Staged removal, committed next.
            m_iLabTestRefRepository.RemoveViaUOW(LabTestRef);
            m_iLabTestRefRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete LabTestRef via service operation logic
        /// </summary>
        /// <param name="LabTestRef">LabTestRef to delete</param>
        public virtual int DeleteLabTestRef(LabTestRef LabTestRef)
        {
            if (LabTestRef == null)
            {
                throw new ArgumentNullException("LabTestRef");
            }
            if (LabTestRef == null)
            {
                throw new ArgumentNullException("LabTestRef");
            }
            return m_iLabTestRefRepository.PersistDeletItem(LabTestRef);
        }
        /// <summary>
        /// Insert LabTestRef via Unit of Work
        /// </summary>
        /// <param name="LabTestRef">LabTestRef to insert</param>
        public virtual void InsertLabTestRefViaUOW(LabTestRef LabTestRef)
        {
            if (LabTestRef == null)
            {
                throw new ArgumentNullException("LabTestRef");
            }
            m_iLabTestRefRepository.AddViaUOW(LabTestRef);
            m_iLabTestRefRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert LabTestRefs via Unit of Work
        /// </summary>
        /// <param name="LabTestRefs">LabTestRefs to insert</param>
        public virtual void InsertLabTestRefsViaUOW(IList<LabTestRef> LabTestRefs)
        {
            // Only the list is checked.
            if (LabTestRefs == null)
            {
                throw new ArgumentNullException("LabTestRefs");
            }
            // Stage all, then commit once.
            foreach (LabTestRef LabTestRef in LabTestRefs)
            {
                m_iLabTestRefRepository.AddViaUOW(LabTestRef);
            }
            // Commits even for an empty list.
            m_iLabTestRefRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert LabTestRef via service operation logic
        /// </summary>
        /// <param name="LabTestRef">LabTestRef to insert</param>
        public virtual int InsertLabTestRef(LabTestRef LabTestRef)
        {
            if (LabTestRef == null)
            {
                throw new ArgumentNullException("LabTestRef");
            }
            // Immediate insert.
            return m_iLabTestRefRepository.PersistAddItem(LabTestRef);
        }
        /// <summary>
        /// Update LabTestRef via Unit of Work
        /// </summary>
        /// <param name="LabTestRef">LabTestRef to update</param>
        public virtual void UpdateLabTestRefViaUOW(LabTestRef LabTestRef)
        {
            if (LabTestRef == null)
            {
                throw new ArgumentNullException("LabTestRef");
            }
            m_iLabTestRefRepository.UpdateViaUOW(LabTestRef);
            m_iLabTestRefRepository.CommitForUOW();
        }
        /// <summary>
        /// Update LabTestRef via service operation logic
        /// </summary>
        /// <param name="LabTestRef">LabTestRef to update</param>
        public virtual int UpdateLabTestRef(LabTestRef LabTestRef)
        {
            if (LabTestRef == null)
            {
                throw new ArgumentNullException("LabTestRef");
            }
            return m_iLabTestRefRepository.PersistUpdateItem(LabTestRef);
        }
        /// <summary>
        /// Returns one LabTestRef with its related data as built by the repository. The id is
        /// passed through with no id-0 guard.
        /// </summary>
        public LabTestRef GetLabTestRefsGraph(int labtestrefid)
        {
            return m_iLabTestRefRepository.GetLabTestRefsGraph(labtestrefid);
        }
        /// <summary>
        /// Async form of the graph load, with the same pass-through of the id.
        /// </summary>
        public async Task<LabTestRef> GetLabTestRefsGraphAsync(int labtestrefid)
        {
            return await m_iLabTestRefRepository.GetLabTestRefsGraphAsync(labtestrefid);
        }
        #endregion
        #region AssociatedMethods_ToPrescription
        /// <summary>
        /// Register Prescription entity via Unit of Work
        /// </summary>
        /// <param name="Prescription">Prescription Entity</param>
        public void RegisterPrescription(Prescription Prescription)
        {
            // Keyed by PrescriptionId, then the shared unit of work is committed.
            m_iPrescriptionRepository[Prescription.PrescriptionId] = Prescription;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get Prescription by Prescription id
        /// </summary>
        /// <param name="PrescriptionId">Prescription id</param>
        /// <returns></returns>
        public Prescription GetPrescriptionById(int PrescriptionId)
        {
            // Id 0 returns null.
            if (PrescriptionId == 0)
            {
                return null;
            }
            return m_iPrescriptionRepository.FindBy(PrescriptionId);
        }
        /// <summary>
        /// Get Prescription by Prescription id
        /// </summary>
        /// <param name="PrescriptionId">Prescription id</param>
        /// <returns></returns>
        public async Task<Prescription> GetPrescriptionByIdAsync(int PrescriptionId)
        {
            if (PrescriptionId == 0)
            {
                return null;
            }
            return await m_iPrescriptionRepository.FindByAsync(PrescriptionId);
        }
        /// <summary>
        /// Get Prescription by Prescription name
        /// </summary>
        /// <param name="PrescriptionSN">Prescription name</param>
        /// <returns></returns>
        public Prescription GetPrescriptionByName(string PrescriptionSN)
        {
            // Blank or whitespace names return null.
            if (string.IsNullOrWhiteSpace(PrescriptionSN))
            {
                return null;
            }
            // Full load and scan.
            IList<Prescription> all = m_iPrescriptionRepository.FindAll();
            foreach (Prescription exist in all)
            {
                // Prescriptions match on Title, exactly and case-sensitively. The first match
                // wins.
                if (exist.Title == PrescriptionSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get Prescription by Prescription name
        /// </summary>
        /// <param name="PrescriptionSN">Prescription name</param>
        /// <returns></returns>
        public async Task<Prescription> GetPrescriptionByNameAsync(string PrescriptionSN)
        {
            if (string.IsNullOrWhiteSpace(PrescriptionSN))
            {
                return null;
            }
            // Async variant matching Title.
            IList<Prescription> all = await m_iPrescriptionRepository.FindAllAsync();
            foreach (Prescription exist in all)
            {
                if (exist.Title == PrescriptionSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get all Prescriptions
        /// </summary>
        /// <returns></returns>
        public IList<Prescription> GetPrescriptions()
        {
            return m_iPrescriptionRepository.FindAll();
        }
        /// <summary>
        /// Get Prescriptions
        /// </summary>
        /// <returns></returns>
        public async Task<IList<Prescription>> GetPrescriptionsAsync()
        {
            return await m_iPrescriptionRepository.FindAllAsync();
        }
        /// <summary>
        /// Delegates to the prescription repository. The id, including 0, is passed through
        /// unchecked.
        /// </summary>
        public Album GetAlbumAssociatedToPrescriptionId(int PrescriptionId)
        {
            return m_iPrescriptionRepository.GetAlbumAssociatedToPrescriptionId(PrescriptionId);
        }
        /// <summary>
        /// Delete Prescription via Unit of Work
        /// </summary>
        /// <param name="Prescription">Prescription to delete</param>
        public virtual void DeletePrescriptionViaUOW(Prescription Prescription)
        {
            if (Prescription == null)
            {
                throw new ArgumentNullException("Prescription");
            }
            // Staged removal, committed next.
            m_iPrescriptionRepository.RemoveViaUOW(Prescription);
            m_iPrescriptionRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete Prescription via service operation logic
        /// </summary>
        /// <param name="Prescription">Prescription to delete</param>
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
            return m_iPrescriptionRepository.PersistDeletItem(Prescription);
        }
        /// <summary>
        /// Insert Prescription via Unit of Work
        /// </summary>
        /// <param name="Prescription">Prescription to insert</param>
        public virtual void InsertPrescriptionViaUOW(Prescription Prescription)
        {
            if (Prescription == null)
            {
                throw new ArgumentNullException("Prescription");
            }
            m_iPrescriptionRepository.AddViaUOW(Prescription);
            m_iPrescriptionRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert Prescriptions via Unit of Work
        /// </summary>
        /// <param name="Prescriptions">Prescriptions to insert</param>
        public virtual void InsertPrescriptionsViaUOW(IList<Prescription> Prescriptions)
        {
            // Only the list is checked.
            if (Prescriptions == null)
            {
                throw new ArgumentNullException("Prescriptions");
            }
            // Stage all, then commit once.
            foreach (Prescription Prescription in Prescriptions)
            {
                m_iPrescriptionRepository.AddViaUOW(Prescription);
            }
            // Runs for an empty list too.
            m_iPrescriptionRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert Prescription via service operation logic
        /// </summary>
        /// <param name="Prescription">Prescription to insert</param>
        public virtual int InsertPrescription(Prescription Prescription)
        {
            if (Prescription == null)
            {
                throw new ArgumentNullException("Prescription");
            }
            // Immediate insert.
            return m_iPrescriptionRepository.PersistAddItem(Prescription);
        }
        /// <summary>
        /// Update Prescription via Unit of Work
        /// </summary>
        /// <param name="Prescription">Prescription to update</param>
        public virtual void UpdatePrescriptionViaUOW(Prescription Prescription)
        {
            if (Prescription == null)
            {
                throw new ArgumentNullException("Prescription");
            }
            m_iPrescriptionRepository.UpdateViaUOW(Prescription);
            m_iPrescriptionRepository.CommitForUOW();
        }
        /// <summary>
        /// Update Prescription via service operation logic
        /// </summary>
        /// <param name="Prescription">Prescription to update</param>
        public virtual int UpdatePrescription(Prescription Prescription)
        {
            if (Prescription == null)
            {
                throw new ArgumentNullException("Prescription");
            }
            return m_iPrescriptionRepository.PersistUpdateItem(Prescription);
        }
        #endregion
        #region AssociatedMethods_ToMedReport
        /// <summary>
        /// Register MedReport entity via Unit of Work
        /// </summary>
        /// <param name="MedReport">MedReport Entity</param>
        public void RegisterMedReport(MedReport MedReport)
        {
            // Keyed by MedReportId, then the shared unit of work is committed.
            m_iMedReportRepository[MedReport.MedReportId] = MedReport;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get MedReport by MedReport id
        /// </summary>
        /// <param name="MedReportId">MedReport id</param>
        /// <returns></returns>
        public MedReport GetMedReportById(int MedReportId)
        {
            // Id 0 returns null.
            if (MedReportId == 0)
            {
                return null;
            }
            return m_iMedReportRepository.FindBy(MedReportId);
        }
        /// <summary>
        /// Get MedReport by MedReport id
        /// </summary>
        /// <param name="MedReportId">MedReport id</param>
        /// <returns></returns>
        public async Task<MedReport> GetMedReportByIdAsync(int MedReportId)
        {
            if (MedReportId == 0)
            {
                return null;
            }
            return await m_iMedReportRepository.FindByAsync(MedReportId);
        }
        /// <summary>
        /// Get MedReport by MedReport name
        /// </summary>
        /// <param name="MedReportSN">MedReport name</param>
        /// <returns></returns>
        public MedReport GetMedReportByName(string MedReportSN)
        {
            // Blank or whitespace names return null.
            if (string.IsNullOrWhiteSpace(MedReportSN))
            {
                return null;
            }
            // Full load and scan.
            IList<MedReport> all = m_iMedReportRepository.FindAll();
            foreach (MedReport exist in all)
            {
                // Reports match on Title, exactly and case-sensitively. The first match wins.
                if (exist.Title == MedReportSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get MedReport by MedReport name
        /// </summary>
        /// <param name="MedReportSN">MedReport name</param>
        /// <returns></returns>
        public async Task<MedReport> GetMedReportByNameAsync(string MedReportSN)
        {
            if (string.IsNullOrWhiteSpace(MedReportSN))
            {
                return null;
            }
            // Async variant matching Title.
            IList<MedReport> all = await m_iMedReportRepository.FindAllAsync();
            foreach (MedReport exist in all)
            {
                if (exist.Title == MedReportSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get all MedReports
        /// </summary>
        /// <returns></returns>
        public IList<MedReport> GetMedReports()
        {
            return m_iMedReportRepository.FindAll();
        }
        /// <summary>
        /// Get MedReports
        /// </summary>
        /// <returns></returns>
        public async Task<IList<MedReport>> GetMedReportsAsync()
        {
            return await m_iMedReportRepository.FindAllAsync();
        }
        /// <summary>
        /// Delegates to the report repository. The id is passed through unchecked.
        /// </summary>
        public Album GetAlbumAssociatedToMedReportId(int MedReportId)
        {
            return m_iMedReportRepository.GetAlbumAssociatedToMedReportId(MedReportId);
        }
        /// <summary>
        /// Delete MedReport via Unit of Work
        /// </summary>
        /// <param name="MedReport">MedReport to delete</param>
        public virtual void DeleteMedReportViaUOW(MedReport MedReport)
        {
            if (MedReport == null)
            {
                throw new ArgumentNullException("MedReport");
            }
            // Staged removal, committed next.
            m_iMedReportRepository.RemoveViaUOW(MedReport);
            m_iMedReportRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete MedReport via service operation logic
        /// </summary>
        /// <param name="MedReport">MedReport to delete</param>
        public virtual int DeleteMedReport(MedReport MedReport)
        {
            if (MedReport == null)
            {
                throw new ArgumentNullException("MedReport");
            }
            if (MedReport == null)
            {
                throw new ArgumentNullException("MedReport");
            }
            return m_iMedReportRepository.PersistDeletItem(MedReport);
        }
        /// <summary>
        /// Insert MedReport via Unit of Work
        /// </summary>
        /// <param name="MedReport">MedReport to insert</param>
        public virtual void InsertMedReportViaUOW(MedReport MedReport)
        {
            if (MedReport == null)
            {
                throw new ArgumentNullException("MedReport");
            }
            m_iMedReportRepository.AddViaUOW(MedReport);
            m_iMedReportRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert MedReports via Unit of Work
        /// </summary>
        /// <param name="MedReports">MedReports to insert</param>
        public virtual void InsertMedReportsViaUOW(IList<MedReport> MedReports)
        {
            // Only the list is checked.
            if (MedReports == null)
            {
                throw new ArgumentNullException("MedReports");
            }
            // Stage all, then commit once.
            foreach (MedReport MedReport in MedReports)
            {
                m_iMedReportRepository.AddViaUOW(MedReport);
            }
            // Commits even for an empty list.
            m_iMedReportRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert MedReport via service operation logic
        /// </summary>
        /// <param name="MedReport">MedReport to insert</param>
        public virtual int InsertMedReport(MedReport MedReport)
        {
            if (MedReport == null)
            {
                throw new ArgumentNullException("MedReport");
            }
            // Immediate insert.
            return m_iMedReportRepository.PersistAddItem(MedReport);
        }
        /// <summary>
        /// Update MedReport via Unit of Work
        /// </summary>
        /// <param name="MedReport">MedReport to update</param>
        public virtual void UpdateMedReportViaUOW(MedReport MedReport)
        {
            if (MedReport == null)
            {
                throw new ArgumentNullException("MedReport");
            }
            m_iMedReportRepository.UpdateViaUOW(MedReport);
            m_iMedReportRepository.CommitForUOW();
        }
        /// <summary>
        /// Update MedReport via service operation logic
        /// </summary>
        /// <param name="MedReport">MedReport to update</param>
        public virtual int UpdateMedReport(MedReport MedReport)
        {
            if (MedReport == null)
            {
                throw new ArgumentNullException("MedReport");
            }
            return m_iMedReportRepository.PersistUpdateItem(MedReport);
        }
        #endregion
        #region AssociatedMethods_ToAlbum
        /// <summary>
        /// Register Album entity via Unit of Work
        /// </summary>
        /// <param name="Album">Album Entity</param>
        public void RegisterAlbum(Album Album)
        {
            // Albums are stored in the prescription album repository, keyed by AlbumId, then the
            // shared unit of work is committed.
            m_iPrescriptionAlbumRepository[Album.AlbumId] = Album;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get Album by Album id
        /// </summary>
        /// <param name="AlbumId">Album id</param>
        /// <returns></returns>
        public Album GetAlbumById(int AlbumId)
        {
            // Id 0 returns null.
            if (AlbumId == 0)
            {
                return null;
            }
            return m_iPrescriptionAlbumRepository.FindBy(AlbumId);
        }
        /// <summary>
        /// Get Album by Album id
        /// </summary>
        /// <param name="AlbumId">Album id</param>
        /// <returns></returns>
        public async Task<Album> GetAlbumByIdAsync(int AlbumId)
        {
            if (AlbumId == 0)
            {
                return null;
            }
            return await m_iPrescriptionAlbumRepository.FindByAsync(AlbumId);
        }
        /// <summary>
        /// Get Album by Album name
        /// </summary>
        /// <param name="AlbumSN">Album name</param>
        /// <returns></returns>
        public Album GetAlbumByName(string AlbumSN)
        {
            // Blank or whitespace names return null.
            if (string.IsNullOrWhiteSpace(AlbumSN))
            {
                return null;
            }
            // Full load and scan.
            IList<Album> all = m_iPrescriptionAlbumRepository.FindAll();
            foreach (Album exist in all)
            {
                // Exact, case-sensitive Name match. The first match wins.
                if (exist.Name == AlbumSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get Album by Album name
        /// </summary>
        /// <param name="AlbumSN">Album name</param>
        /// <returns></returns>
        public async Task<Album> GetAlbumByNameAsync(string AlbumSN)
        {
            if (string.IsNullOrWhiteSpace(AlbumSN))
            {
                return null;
            }
            // Async variant with the same rule.
            IList<Album> all = await m_iPrescriptionAlbumRepository.FindAllAsync();
            foreach (Album exist in all)
            {
                if (exist.Name == AlbumSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get all Albums
        /// </summary>
        /// <returns></returns>
        public IList<Album> GetAlbums()
        {
            return m_iPrescriptionAlbumRepository.FindAll();
        }
        /// <summary>
        /// Get Albums
        /// </summary>
        /// <returns></returns>
        public async Task<IList<Album>> GetAlbumsAsync()
        {
            return await m_iPrescriptionAlbumRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete Album via Unit of Work
        /// </summary>
        /// <param name="Album">Album to delete</param>
        public virtual void DeleteAlbumViaUOW(Album Album)
        {
            if (Album == null)
            {
                throw new ArgumentNullException("Album");
            }
            // Staged removal, committed next.
            m_iPrescriptionAlbumRepository.RemoveViaUOW(Album);
            m_iPrescriptionAlbumRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete Album via service operation logic
        /// </summary>
        /// <param name="Album">Album to delete</param>
        public virtual int DeleteAlbum(Album Album)
        {
            if (Album == null)
            {
                throw new ArgumentNullException("Album");
            }
            if (Album == null)
            {
                throw new ArgumentNullException("Album");
            }
            return m_iPrescriptionAlbumRepository.PersistDeletItem(Album);
        }
        /// <summary>
        /// Insert Album via Unit of Work
        /// </summary>
        /// <param name="Album">Album to insert</param>
        public virtual void InsertAlbumViaUOW(Album Album)
        {
            if (Album == null)
            {
                throw new ArgumentNullException("Album");
            }
            m_iPrescriptionAlbumRepository.AddViaUOW(Album);
            m_iPrescriptionAlbumRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert Albums via Unit of Work
        /// </summary>
        /// <param name="Albums">Albums to insert</param>
        public virtual void InsertAlbumsViaUOW(IList<Album> Albums)
        {
            // Only the list is checked.
            if (Albums == null)
            {
                throw new ArgumentNullException("Albums");
            }
            // Stage all albums, then commit once.
            foreach (Album Album in Albums)
            {
                m_iPrescriptionAlbumRepository.AddViaUOW(Album);
            }
            // Runs for an empty list too.
            m_iPrescriptionAlbumRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert Album via service operation logic
        /// </summary>
        /// <param name="Album">Album to insert</param>
        public virtual int InsertAlbum(Album Album)
        {
            if (Album == null)
            {
                throw new ArgumentNullException("Album");
            }
            // Immediate insert.
            return m_iPrescriptionAlbumRepository.PersistAddItem(Album);
        }
        /// <summary>
        /// Update Album via Unit of Work
        /// </summary>
        /// <param name="Album">Album to update</param>
        public virtual void UpdateAlbumViaUOW(Album Album)
        {
            if (Album == null)
            {
                throw new ArgumentNullException("Album");
            }
            m_iPrescriptionAlbumRepository.UpdateViaUOW(Album);
            m_iPrescriptionAlbumRepository.CommitForUOW();
        }
        /// <summary>
        /// Update Album via service operation logic
        /// </summary>
        /// <param name="Album">Album to update</param>
        public virtual int UpdateAlbum(Album Album)
        {
            if (Album == null)
            {
                throw new ArgumentNullException("Album");
            }
            return m_iPrescriptionAlbumRepository.PersistUpdateItem(Album);
        }
        #endregion
        #region AssociatedMethods_ToPhoto
        /// <summary>
        /// Register Photo entity via Unit of Work
        /// </summary>
        /// <param name="Photo">Photo Entity</param>
        public void RegisterPhoto(Photo Photo)
        {
            // Keyed by PhotoId, then the shared unit of work is committed.
            m_iPhotoRepository[Photo.PhotoId] = Photo;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get Photo by Photo id
        /// </summary>
        /// <param name="PhotoId">Photo id</param>
        /// <returns></returns>
        public Photo GetPhotoById(int PhotoId)
        {
            // Id 0 returns null.
            if (PhotoId == 0)
            {
                return null;
            }
            return m_iPhotoRepository.FindBy(PhotoId);
        }
        /// <summary>
        /// Get Photo by Photo id
        /// </summary>
        /// <param name="PhotoId">Photo id</param>
        /// <returns></returns>
        public async Task<Photo> GetPhotoByIdAsync(int PhotoId)
        {
            if (PhotoId == 0)
            {
                return null;
            }
            return await m_iPhotoRepository.FindByAsync(PhotoId);
        }
        /// <summary>
        /// Get Photo by Photo name
        /// </summary>
        /// <param name="PhotoSN">Photo name</param>
        /// <returns></returns>
        public Photo GetPhotoByName(string PhotoSN)
        {
            // Blank or whitespace names return null.
            if (string.IsNullOrWhiteSpace(PhotoSN))
            {
                return null;
            }
            // Loads every photo for the scan. The cost scales with the photo count.
            IList<Photo> all = m_iPhotoRepository.FindAll();
            foreach (Photo exist in all)
            {
                // Exact, case-sensitive Name match. The first match wins.
                if (exist.Name == PhotoSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get Photo by Photo name
        /// </summary>
        /// <param name="PhotoSN">Photo name</param>
        /// <returns></returns>
        public async Task<Photo> GetPhotoByNameAsync(string PhotoSN)
        {
            if (string.IsNullOrWhiteSpace(PhotoSN))
            {
                return null;
            }
            // Async variant with the same rule.
            IList<Photo> all = await m_iPhotoRepository.FindAllAsync();
            foreach (Photo exist in all)
            {
                if (exist.Name == PhotoSN)
                {
                    return exist;
                }
            }
            return null;
        }
        /// <summary>
        /// Get all Photos
        /// </summary>
        /// <returns></returns>
        public IList<Photo> GetPhotos()
        {
            return m_iPhotoRepository.FindAll();
        }
        /// <summary>
        /// Get Photos
        /// </summary>
        /// <returns></returns>
        public async Task<IList<Photo>> GetPhotosAsync()
        {
            return await m_iPhotoRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete Photo via Unit of Work
        /// </summary>
        /// <param name="Photo">Photo to delete</param>
        public virtual void DeletePhotoViaUOW(Photo Photo)
        {
            if (Photo == null)
            {
                throw new ArgumentNullException("Photo");
            }
            // Staged removal, committed next.
            m_iPhotoRepository.RemoveViaUOW(Photo);
            m_iPhotoRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete Photo via service operation logic
        /// </summary>
        /// <param name="Photo">Photo to delete</param>
        public virtual int DeletePhoto(Photo Photo)
        {
            if (Photo == null)
            {
                throw new ArgumentNullException("Photo");
            }
            if (Photo == null)
            {
                throw new ArgumentNullException("Photo");
            }
            return m_iPhotoRepository.PersistDeletItem(Photo);
        }
        /// <summary>
        /// Insert Photo via Unit of Work
        /// </summary>
        /// <param name="Photo">Photo to insert</param>
        public virtual void InsertPhotoViaUOW(Photo Photo)
        {
            if (Photo == null)
            {
                throw new ArgumentNullException("Photo");
            }
            m_iPhotoRepository.AddViaUOW(Photo);
            m_iPhotoRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert Photos via Unit of Work
        /// </summary>
        /// <param name="Photos">Photos to insert</param>
        public virtual void InsertPhotosViaUOW(IList<Photo> Photos)
        {
            // Only the list is checked.
            if (Photos == null)
            {
                throw new ArgumentNullException("Photos");
            }
            // Stage all photos, then commit once.
            foreach (Photo Photo in Photos)
            {
                m_iPhotoRepository.AddViaUOW(Photo);
            }
            // Commits even for an empty list.
            m_iPhotoRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert Photo via service operation logic
        /// </summary>
        /// <param name="Photo">Photo to insert</param>
        public virtual int InsertPhoto(Photo Photo)
        {
            if (Photo == null)
            {
                throw new ArgumentNullException("Photo");
            }
            // Immediate insert.
            return m_iPhotoRepository.PersistAddItem(Photo);
        }
        /// <summary>
        /// Update Photo via Unit of Work
        /// </summary>
        /// <param name="Photo">Photo to update</param>
        public virtual void UpdatePhotoViaUOW(Photo Photo)
        {
            if (Photo == null)
            {
                throw new ArgumentNullException("Photo");
            }
            m_iPhotoRepository.UpdateViaUOW(Photo);
            m_iPhotoRepository.CommitForUOW();
        }
        /// <summary>
        /// Update Photo via service operation logic
        /// </summary>
        /// <param name="Photo">Photo to update</param>
        public virtual int UpdatePhoto(Photo Photo)
        {
            if (Photo == null)
            {
                throw new ArgumentNullException("Photo");
            }
            return m_iPhotoRepository.PersistUpdateItem(Photo);
        }
        #endregion
        #region AssociatedMethods_ToEventMeasurment
        /// <summary>
        /// Register EventMeasurment entity via Unit of Work
        /// </summary>
        /// <param name="EventMeasurment">EventMeasurment Entity</param>
        public void RegisterEventMeasurment(EventMeasurment EventMeasurment)
        {
            // Keyed by EventMeasurmentId, then the shared unit of work is committed.
            m_iEventMeasurmentRepository[EventMeasurment.EventMeasurmentId] = EventMeasurment;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get EventMeasurment by EventMeasurment id
        /// </summary>
        /// <param name="EventMeasurmentId">EventMeasurment id</param>
        /// <returns></returns>
        public EventMeasurment GetEventMeasurmentById(int EventMeasurmentId)
        {
            // Id 0 returns null.
            if (EventMeasurmentId == 0)
            {
                return null;
            }
            return m_iEventMeasurmentRepository.FindBy(EventMeasurmentId);
        }
        /// <summary>
        /// Get EventMeasurment by EventMeasurment id
        /// </summary>
        /// <param name="EventMeasurmentId">EventMeasurment id</param>
        /// <returns></returns>
        public async Task<EventMeasurment> GetEventMeasurmentByIdAsync(int EventMeasurmentId)
        {
            if (EventMeasurmentId == 0)
            {
                return null;
            }
            return await m_iEventMeasurmentRepository.FindByAsync(EventMeasurmentId);
        }
        /// <summary>
        /// Get all EventMeasurments
        /// </summary>
        /// <returns></returns>
        public IList<EventMeasurment> GetEventMeasurments()
        {
            return m_iEventMeasurmentRepository.FindAll();
        }
        /// <summary>
        /// Get EventMeasurments
        /// </summary>
        /// <returns></returns>
        public async Task<IList<EventMeasurment>> GetEventMeasurmentsAsync()
        {
            return await m_iEventMeasurmentRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete EventMeasurment via Unit of Work
        /// </summary>
        /// <param name="EventMeasurment">EventMeasurment to delete</param>
        public virtual void DeleteEventMeasurmentViaUOW(EventMeasurment EventMeasurment)
        {
            if (EventMeasurment == null)
            {
                throw new ArgumentNullException("EventMeasurment");
            }
            // Staged removal, committed next.
            m_iEventMeasurmentRepository.RemoveViaUOW(EventMeasurment);
            m_iEventMeasurmentRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete EventMeasurment via service operation logic
        /// </summary>
        /// <param name="EventMeasurment">EventMeasurment to delete</param>
        public virtual int DeleteEventMeasurment(EventMeasurment EventMeasurment)
        {
            if (EventMeasurment == null)
            {
                throw new ArgumentNullException("EventMeasurment");
            }
            if (EventMeasurment == null)
            {
                throw new ArgumentNullException("EventMeasurment");
            }
            return m_iEventMeasurmentRepository.PersistDeletItem(EventMeasurment);
        }
        /// <summary>
        /// Insert EventMeasurment via Unit of Work
        /// </summary>
        /// <param name="EventMeasurment">EventMeasurment to insert</param>
        public virtual void InsertEventMeasurmentViaUOW(EventMeasurment EventMeasurment)
        {
            if (EventMeasurment == null)
            {
                throw new ArgumentNullException("EventMeasurment");
            }
            m_iEventMeasurmentRepository.AddViaUOW(EventMeasurment);
            m_iEventMeasurmentRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert EventMeasurments via Unit of Work
        /// </summary>
        /// <param name="EventMeasurments">EventMeasurments to insert</param>
        public virtual void InsertEventMeasurmentsViaUOW(IList<EventMeasurment> EventMeasurments)
        {
            // Only the list is checked.
            if (EventMeasurments == null)
            {
                throw new ArgumentNullException("EventMeasurments");
            }
            // Stage all, then commit once.
            foreach (EventMeasurment EventMeasurment in EventMeasurments)
            {
                m_iEventMeasurmentRepository.AddViaUOW(EventMeasurment);
            }
            // Runs for an empty list too.
            m_iEventMeasurmentRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert EventMeasurment via service operation logic
        /// </summary>
        /// <param name="EventMeasurment">EventMeasurment to insert</param>
        public virtual int InsertEventMeasurment(EventMeasurment EventMeasurment)
        {
            if (EventMeasurment == null)
            {
                throw new ArgumentNullException("EventMeasurment");
            }
            // Immediate insert.
            return m_iEventMeasurmentRepository.PersistAddItem(EventMeasurment);
        }
        /// <summary>
        /// Update EventMeasurment via Unit of Work
        /// </summary>
        /// <param name="EventMeasurment">EventMeasurment to update</param>
        public virtual void UpdateEventMeasurmentViaUOW(EventMeasurment EventMeasurment)
        {
            if (EventMeasurment == null)
            {
                throw new ArgumentNullException("EventMeasurment");
            }
            m_iEventMeasurmentRepository.UpdateViaUOW(EventMeasurment);
            m_iEventMeasurmentRepository.CommitForUOW();
        }
        /// <summary>
        /// Update EventMeasurment via service operation logic
        /// </summary>
        /// <param name="EventMeasurment">EventMeasurment to update</param>
        public virtual int UpdateEventMeasurment(EventMeasurment EventMeasurment)
        {
            if (EventMeasurment == null)
            {
                throw new ArgumentNullException("EventMeasurment");
            }
            return m_iEventMeasurmentRepository.PersistUpdateItem(EventMeasurment);
        }
        #endregion
        #region AssociatedMethods_ToWeightClassification
        /// <summary>
        /// Register WeightClassification entity via Unit of Work
        /// </summary>
        /// <param name="WeightClassification">WeightClassification Entity</param>
        public void RegisterWeightClassification(WeightClassification WeightClassification)
        {
            // Keyed by WeightClassificationId, then the shared unit of work is committed.
            m_iWeightClassificationRepository[WeightClassification.WeightClassificationId] = WeightClassification;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get WeightClassification by WeightClassification id
        /// </summary>
        /// <param name="WeightClassificationId">WeightClassification id</param>
        /// <returns></returns>
        public WeightClassification GetWeightClassificationById(int WeightClassificationId)
        {
            // Id 0 returns null.
            if (WeightClassificationId == 0)
            {
                return null;
            }
            return m_iWeightClassificationRepository.FindBy(WeightClassificationId);
        }
        /// <summary>
        /// Get WeightClassification by WeightClassification id
        /// </summary>
        /// <param name="WeightClassificationId">WeightClassification id</param>
        /// <returns></returns>
        public async Task<WeightClassification> GetWeightClassificationByIdAsync(int WeightClassificationId)
        {
            if (WeightClassificationId == 0)
            {
                return null;
            }
            return await m_iWeightClassificationRepository.FindByAsync(WeightClassificationId);
        }
        /// <summary>
        /// Get all WeightClassifications
        /// </summary>
        /// <returns></returns>
        public IList<WeightClassification> GetWeightClassifications()
        {
            return m_iWeightClassificationRepository.FindAll();
        }
        /// <summary>
        /// Get WeightClassifications
        /// </summary>
        /// <returns></returns>
        public async Task<IList<WeightClassification>> GetWeightClassificationsAsync()
        {
            return await m_iWeightClassificationRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete WeightClassification via Unit of Work
        /// </summary>
        /// <param name="WeightClassification">WeightClassification to delete</param>
        public virtual void DeleteWeightClassificationViaUOW(WeightClassification WeightClassification)
        {
            if (WeightClassification == null)
            {
                throw new ArgumentNullException("WeightClassification");
            }
            // Staged removal, committed next.
            m_iWeightClassificationRepository.RemoveViaUOW(WeightClassification);
            m_iWeightClassificationRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete WeightClassification via service operation logic
        /// </summary>
        /// <param name="WeightClassification">WeightClassification to delete</param>
        public virtual int DeleteWeightClassification(WeightClassification WeightClassification)
        {
            if (WeightClassification == null)
            {
                throw new ArgumentNullException("WeightClassification");
            }
            if (WeightClassification == null)
            {
                throw new ArgumentNullException("WeightClassification");
            }
            return m_iWeightClassificationRepository.PersistDeletItem(WeightClassification);
        }
        /// <summary>
        /// Insert WeightClassification via Unit of Work
        /// </summary>
        /// <param name="WeightClassification">WeightClassification to insert</param>
        public virtual void InsertWeightClassificationViaUOW(WeightClassification WeightClassification)
        {
            if (WeightClassification == null)
            {
                throw new ArgumentNullException("WeightClassification");
            }
            m_iWeightClassificationRepository.AddViaUOW(WeightClassification);
            m_iWeightClassificationRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert WeightClassifications via Unit of Work
        /// </summary>
        /// <param name="WeightClassifications">WeightClassifications to insert</param>
        public virtual void InsertWeightClassificationsViaUOW(IList<WeightClassification> WeightClassifications)
        {
            // Only the list is checked.
            if (WeightClassifications == null)
            {
                throw new ArgumentNullException("WeightClassifications");
            }
            // Stage all, then commit once.
            foreach (WeightClassification WeightClassification in WeightClassifications)
            {
                m_iWeightClassificationRepository.AddViaUOW(WeightClassification);
            }
            // Commits even for an empty list.
            m_iWeightClassificationRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert WeightClassification via service operation logic
        /// </summary>
        /// <param name="WeightClassification">WeightClassification to insert</param>
        public virtual int InsertWeightClassification(WeightClassification WeightClassification)
        {
            if (WeightClassification == null)
            {
                throw new ArgumentNullException("WeightClassification");
            }
            // Immediate insert.
            return m_iWeightClassificationRepository.PersistAddItem(WeightClassification);
        }
        /// <summary>
        /// Update WeightClassification via Unit of Work
        /// </summary>
        /// <param name="WeightClassification">WeightClassification to update</param>
        public virtual void UpdateWeightClassificationViaUOW(WeightClassification WeightClassification)
        {
            if (WeightClassification == null)
            {
                throw new ArgumentNullException("WeightClassification");
            }
            m_iWeightClassificationRepository.UpdateViaUOW(WeightClassification);
            m_iWeightClassificationRepository.CommitForUOW();
        }
        /// <summary>
        /// Update WeightClassification via service operation logic
        /// </summary>
        /// <param name="WeightClassification">WeightClassification to update</param>
        public virtual int UpdateWeightClassification(WeightClassification WeightClassification)
        {
            if (WeightClassification == null)
            {
                throw new ArgumentNullException("WeightClassification");
            }
            return m_iWeightClassificationRepository.PersistUpdateItem(WeightClassification);
        }
        #endregion
        #region AssociatedMethods_ToHeightClassification
        /// <summary>
        /// Register HeightClassification entity via Unit of Work
        /// </summary>
        /// <param name="HeightClassification">HeightClassification Entity</param>
        public void RegisterHeightClassification(HeightClassification HeightClassification)
        {
            // Keyed by HeightClassificationId, then the shared unit of work is committed.
            m_iHeightClassificationRepository[HeightClassification.HeightClassificationId] = HeightClassification;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get HeightClassification by HeightClassification id
        /// </summary>
        /// <param name="HeightClassificationId">HeightClassification id</param>
        /// <returns></returns>
        public HeightClassification GetHeightClassificationById(int HeightClassificationId)
        {
            // Id 0 returns null.
            if (HeightClassificationId == 0)
            {
                return null;
            }
            return m_iHeightClassificationRepository.FindBy(HeightClassificationId);
        }
        /// <summary>
        /// Get HeightClassification by HeightClassification id
        /// </summary>
        /// <param name="HeightClassificationId">HeightClassification id</param>
        /// <returns></returns>
        public async Task<HeightClassification> GetHeightClassificationByIdAsync(int HeightClassificationId)
        {
            if (HeightClassificationId == 0)
            {
                return null;
            }
            return await m_iHeightClassificationRepository.FindByAsync(HeightClassificationId);
        }
        /// <summary>
        /// Get all HeightClassifications
        /// </summary>
        /// <returns></returns>
        public IList<HeightClassification> GetHeightClassifications()
        {
            return m_iHeightClassificationRepository.FindAll();
        }
        /// <summary>
        /// Get HeightClassifications
        /// </summary>
        /// <returns></returns>
        public async Task<IList<HeightClassification>> GetHeightClassificationsAsync()
        {
            return await m_iHeightClassificationRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete HeightClassification via Unit of Work
        /// </summary>
        /// <param name="HeightClassification">HeightClassification to delete</param>
        public virtual void DeleteHeightClassificationViaUOW(HeightClassification HeightClassification)
        {
            if (HeightClassification == null)
            {
                throw new ArgumentNullException("HeightClassification");
            }
            // Staged removal, committed next.
            m_iHeightClassificationRepository.RemoveViaUOW(HeightClassification);
            m_iHeightClassificationRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete HeightClassification via service operation logic
        /// </summary>
        /// <param name="HeightClassification">HeightClassification to delete</param>
        public virtual int DeleteHeightClassification(HeightClassification HeightClassification)
        {
            if (HeightClassification == null)
            {
                throw new ArgumentNullException("HeightClassification");
            }
            if (HeightClassification == null)
            {
                throw new ArgumentNullException("HeightClassification");
            }
            return m_iHeightClassificationRepository.PersistDeletItem(HeightClassification);
        }
        /// <summary>
        /// Insert HeightClassification via Unit of Work
        /// </summary>
        /// <param name="HeightClassification">HeightClassification to insert</param>
        public virtual void InsertHeightClassificationViaUOW(HeightClassification HeightClassification)
        {
            if (HeightClassification == null)
            {
                throw new ArgumentNullException("HeightClassification");
            }
            m_iHeightClassificationRepository.AddViaUOW(HeightClassification);
            m_iHeightClassificationRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert HeightClassifications via Unit of Work
        /// </summary>
        /// <param name="HeightClassifications">HeightClassifications to insert</param>
        public virtual void InsertHeightClassificationsViaUOW(IList<HeightClassification> HeightClassifications)
        {
            // Only the list is checked.
            if (HeightClassifications == null)
            {
                throw new ArgumentNullException("HeightClassifications");
            }
            // Stage all, then commit once.
            foreach (HeightClassification HeightClassification in HeightClassifications)
            {
                m_iHeightClassificationRepository.AddViaUOW(HeightClassification);
            }
            // Runs for an empty list too.
            m_iHeightClassificationRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert HeightClassification via service operation logic
        /// </summary>
        /// <param name="HeightClassification">HeightClassification to insert</param>
        public virtual int InsertHeightClassification(HeightClassification HeightClassification)
        {
            if (HeightClassification == null)
            {
                throw new ArgumentNullException("HeightClassification");
            }
            // Immediate insert.
            return m_iHeightClassificationRepository.PersistAddItem(HeightClassification);
        }
        /// <summary>
        /// Update HeightClassification via Unit of Work
        /// </summary>
        /// <param name="HeightClassification">HeightClassification to update</param>
        public virtual void UpdateHeightClassificationViaUOW(HeightClassification HeightClassification)
        {
            if (HeightClassification == null)
            {
                throw new ArgumentNullException("HeightClassification");
            }
            m_iHeightClassificationRepository.UpdateViaUOW(HeightClassification);
            m_iHeightClassificationRepository.CommitForUOW();
        }
        /// <summary>
        /// Update HeightClassification via service operation logic
        /// </summary>
        /// <param name="HeightClassification">HeightClassification to update</param>
        public virtual int UpdateHeightClassification(HeightClassification HeightClassification)
        {
            if (HeightClassification == null)
            {
                throw new ArgumentNullException("HeightClassification");
            }
            return m_iHeightClassificationRepository.PersistUpdateItem(HeightClassification);
        }
        #endregion
        #region AssociatedMethods_ToSugarLevelClassification
        /// <summary>
        /// Register SugarLevelClassification entity via Unit of Work
        /// </summary>
        /// <param name="SugarLevelClassification">SugarLevelClassification Entity</param>
        public void RegisterSugarLevelClassification(SugarLevelClassification SugarLevelClassification)
        {
            // Keyed by SugarLevelClassificationId, then the shared unit of work is committed.
            m_iSugarLevelClassificationRepository[SugarLevelClassification.SugarLevelClassificationId] = SugarLevelClassification;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get SugarLevelClassification by SugarLevelClassification id
        /// </summary>
        /// <param name="SugarLevelClassificationId">SugarLevelClassification id</param>
        /// <returns></returns>
        public SugarLevelClassification GetSugarLevelClassificationById(int SugarLevelClassificationId)
        {
            // Id 0 returns null.
            if (SugarLevelClassificationId == 0)
            {
                return null;
            }
            return m_iSugarLevelClassificationRepository.FindBy(SugarLevelClassificationId);
        }
        /// <summary>
        /// Get SugarLevelClassification by SugarLevelClassification id
        /// </summary>
        /// <param name="SugarLevelClassificationId">SugarLevelClassification id</param>
        /// <returns></returns>
        public async Task<SugarLevelClassification> GetSugarLevelClassificationByIdAsync(int SugarLevelClassificationId)
        {
            if (SugarLevelClassificationId == 0)
            {
                return null;
            }
            return await m_iSugarLevelClassificationRepository.FindByAsync(SugarLevelClassificationId);
        }
        /// <summary>
        /// Get all SugarLevelClassifications
        /// </summary>
        /// <returns></returns>
        public IList<SugarLevelClassification> GetSugarLevelClassifications()
        {
            return m_iSugarLevelClassificationRepository.FindAll();
        }
        /// <summary>
        /// Get SugarLevelClassifications
        /// </summary>
        /// <returns></returns>
        public async Task<IList<SugarLevelClassification>> GetSugarLevelClassificationsAsync()
        {
            return await m_iSugarLevelClassificationRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete SugarLevelClassification via Unit of Work
        /// </summary>
        /// <param name="SugarLevelClassification">SugarLevelClassification to delete</param>
        public virtual void DeleteSugarLevelClassificationViaUOW(SugarLevelClassification SugarLevelClassification)
        {
            if (SugarLevelClassification == null)
            {
                throw new ArgumentNullException("SugarLevelClassification");
            }
            // Staged removal, committed next.
            m_iSugarLevelClassificationRepository.RemoveViaUOW(SugarLevelClassification);
            m_iSugarLevelClassificationRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete SugarLevelClassification via service operation logic
        /// </summary>
        /// <param name="SugarLevelClassification">SugarLevelClassification to delete</param>
        public virtual int DeleteSugarLevelClassification(SugarLevelClassification SugarLevelClassification)
        {
            if (SugarLevelClassification == null)
            {
                throw new ArgumentNullException("SugarLevelClassification");
            }
            if (SugarLevelClassification == null)
            {
                throw new ArgumentNullException("SugarLevelClassification");
            }
            return m_iSugarLevelClassificationRepository.PersistDeletItem(SugarLevelClassification);
        }
        /// <summary>
        /// Insert SugarLevelClassification via Unit of Work
        /// </summary>
        /// <param name="SugarLevelClassification">SugarLevelClassification to insert</param>
        public virtual void InsertSugarLevelClassificationViaUOW(SugarLevelClassification SugarLevelClassification)
        {
            if (SugarLevelClassification == null)
            {
                throw new ArgumentNullException("SugarLevelClassification");
            }
            m_iSugarLevelClassificationRepository.AddViaUOW(SugarLevelClassification);
            m_iSugarLevelClassificationRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert SugarLevelClassifications via Unit of Work
        /// </summary>
        /// <param name="SugarLevelClassifications">SugarLevelClassifications to insert</param>
        public virtual void InsertSugarLevelClassificationsViaUOW(IList<SugarLevelClassification> SugarLevelClassifications)
        {
            // Only the list is checked.
            if (SugarLevelClassifications == null)
            {
                throw new ArgumentNullException("SugarLevelClassifications");
            }
            // Stage all, then commit once.
            foreach (SugarLevelClassification SugarLevelClassification in SugarLevelClassifications)
            {
                m_iSugarLevelClassificationRepository.AddViaUOW(SugarLevelClassification);
            }
            // Commits even for an empty list.
            m_iSugarLevelClassificationRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert SugarLevelClassification via service operation logic
        /// </summary>
        /// <param name="SugarLevelClassification">SugarLevelClassification to insert</param>
        public virtual int InsertSugarLevelClassification(SugarLevelClassification SugarLevelClassification)
        {
            if (SugarLevelClassification == null)
            {
                throw new ArgumentNullException("SugarLevelClassification");
            }
            // Immediate insert.
            return m_iSugarLevelClassificationRepository.PersistAddItem(SugarLevelClassification);
        }
        /// <summary>
        /// Update SugarLevelClassification via Unit of Work
        /// </summary>
        /// <param name="SugarLevelClassification">SugarLevelClassification to update</param>
        public virtual void UpdateSugarLevelClassificationViaUOW(SugarLevelClassification SugarLevelClassification)
        {
            if (SugarLevelClassification == null)
            {
                throw new ArgumentNullException("SugarLevelClassification");
            }
            m_iSugarLevelClassificationRepository.UpdateViaUOW(SugarLevelClassification);
            m_iSugarLevelClassificationRepository.CommitForUOW();
        }
        /// <summary>
        /// Update SugarLevelClassification via service operation logic
        /// </summary>
        /// <param name="SugarLevelClassification">SugarLevelClassification to update</param>
        public virtual int UpdateSugarLevelClassification(SugarLevelClassification SugarLevelClassification)
        {
            if (SugarLevelClassification == null)
            {
                throw new ArgumentNullException("SugarLevelClassification");
            }
            return m_iSugarLevelClassificationRepository.PersistUpdateItem(SugarLevelClassification);
        }
        #endregion
        #region AssociatedMethods_ToBloodPressureClassification
        /// <summary>
        /// Register BloodPressureClassification entity via Unit of Work
        /// </summary>
        /// <param name="BloodPressureClassification">BloodPressureClassification Entity</param>
        public void RegisterBloodPressureClassification(BloodPressureClassification BloodPressureClassification)
        {
            // Keyed by BloodPressureClassificationId, then the shared unit of work is committed.
            m_iBloodPressureClassificationRepository[BloodPressureClassification.BloodPressureClassificationId] = BloodPressureClassification;
            UnitOfWork.Commit();
        }
        /// <summary>
        /// Get BloodPressureClassification by BloodPressureClassification id
        /// </summary>
        /// <param name="BloodPressureClassificationId">BloodPressureClassification id</param>
        /// <returns></returns>
        public BloodPressureClassification GetBloodPressureClassificationById(int BloodPressureClassificationId)
        {
            // Id 0 returns null.
            if (BloodPressureClassificationId == 0)
            {
                return null;
            }
            return m_iBloodPressureClassificationRepository.FindBy(BloodPressureClassificationId);
        }
        /// <summary>
        /// Get BloodPressureClassification by BloodPressureClassification id
        /// </summary>
        /// <param name="BloodPressureClassificationId">BloodPressureClassification id</param>
        /// <returns></returns>
        public async Task<BloodPressureClassification> GetBloodPressureClassificationByIdAsync(int BloodPressureClassificationId)
        {
            if (BloodPressureClassificationId == 0)
            {
                return null;
            }
            return await m_iBloodPressureClassificationRepository.FindByAsync(BloodPressureClassificationId);
        }
        /// <summary>
        /// Get all BloodPressureClassifications
        /// </summary>
        /// <returns></returns>
        public IList<BloodPressureClassification> GetBloodPressureClassifications()
        {
            return m_iBloodPressureClassificationRepository.FindAll();
        }
        /// <summary>
        /// Get BloodPressureClassifications
        /// </summary>
        /// <returns></returns>
        public async Task<IList<BloodPressureClassification>> GetBloodPressureClassificationsAsync()
        {
            return await m_iBloodPressureClassificationRepository.FindAllAsync();
        }
        /// <summary>
        /// Delete BloodPressureClassification via Unit of Work
        /// </summary>
        /// <param name="BloodPressureClassification">BloodPressureClassification to delete</param>
        public virtual void DeleteBloodPressureClassificationViaUOW(BloodPressureClassification BloodPressureClassification)
        {
            if (BloodPressureClassification == null)
            {
                throw new ArgumentNullException("BloodPressureClassification");
            }
            // Staged removal, committed next.
            m_iBloodPressureClassificationRepository.RemoveViaUOW(BloodPressureClassification);
            m_iBloodPressureClassificationRepository.CommitForUOW();
        }
        /// <summary>
        /// Delete BloodPressureClassification via service operation logic
        /// </summary>
        /// <param name="BloodPressureClassification">BloodPressureClassification to delete</param>
        public virtual int DeleteBloodPressureClassification(BloodPressureClassification BloodPressureClassification)
        {
            if (BloodPressureClassification == null)
            {
                throw new ArgumentNullException("BloodPressureClassification");
            }
            if (BloodPressureClassification == null)
            {
                throw new ArgumentNullException("BloodPressureClassification");
            }
            return m_iBloodPressureClassificationRepository.PersistDeletItem(BloodPressureClassification);
        }
        /// <summary>
        /// Insert BloodPressureClassification via Unit of Work
        /// </summary>
        /// <param name="BloodPressureClassification">BloodPressureClassification to insert</param>
        public virtual void InsertBloodPressureClassificationViaUOW(BloodPressureClassification BloodPressureClassification)
        {
            if (BloodPressureClassification == null)
            {
                throw new ArgumentNullException("BloodPressureClassification");
            }
            m_iBloodPressureClassificationRepository.AddViaUOW(BloodPressureClassification);
            m_iBloodPressureClassificationRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert BloodPressureClassifications via Unit of Work
        /// </summary>
        /// <param name="BloodPressureClassifications">BloodPressureClassifications to insert</param>
        public virtual void InsertBloodPressureClassificationsViaUOW(IList<BloodPressureClassification> BloodPressureClassifications)
        {
            // Only the list is checked.
            if (BloodPressureClassifications == null)
            {
                throw new ArgumentNullException("BloodPressureClassifications");
            }
            // Stage all, then commit once.
            foreach (BloodPressureClassification BloodPressureClassification in BloodPressureClassifications)
            {
                m_iBloodPressureClassificationRepository.AddViaUOW(BloodPressureClassification);
            }
            // Runs for an empty list too.
            m_iBloodPressureClassificationRepository.CommitForUOW();
        }
        /// <summary>
        /// Insert BloodPressureClassification via service operation logic
        /// </summary>
        /// <param name="BloodPressureClassification">BloodPressureClassification to insert</param>
        public virtual int InsertBloodPressureClassification(BloodPressureClassification BloodPressureClassification)
        {
            if (BloodPressureClassification == null)
            {
                throw new ArgumentNullException("BloodPressureClassification");
            }
            // Immediate insert.
            return m_iBloodPressureClassificationRepository.PersistAddItem(BloodPressureClassification);
        }
        /// <summary>
        /// Update BloodPressureClassification via Unit of Work
        /// </summary>
        /// <param name="BloodPressureClassification">BloodPressureClassification to update</param>
        public virtual void UpdateBloodPressureClassificationViaUOW(BloodPressureClassification BloodPressureClassification)
        {
            if (BloodPressureClassification == null)
            {
                throw new ArgumentNullException("BloodPressureClassification");
            }
            m_iBloodPressureClassificationRepository.UpdateViaUOW(BloodPressureClassification);
            m_iBloodPressureClassificationRepository.CommitForUOW();
        }
        /// <summary>
        /// Update BloodPressureClassification via service operation logic
        /// </summary>
        /// <param name="BloodPressureClassification">BloodPressureClassification to update</param>
        public virtual int UpdateBloodPressureClassification(BloodPressureClassification BloodPressureClassification)
        {
            if (BloodPressureClassification == null)
            {
                throw new ArgumentNullException("BloodPressureClassification");
            }
            return m_iBloodPressureClassificationRepository.PersistUpdateItem(BloodPressureClassification);
        }
        #endregion
        /// <summary>
        /// Served by the weight classification repository even though the result covers height as
        /// well, so the height repository is not involved in this call.
        /// </summary>
        public IList<WeightClassification> GetAllWeightAndHeightClassifications()
        {
            return m_iWeightClassificationRepository.GetAllWeightAndHeightClassifications();
        }
    }
}
