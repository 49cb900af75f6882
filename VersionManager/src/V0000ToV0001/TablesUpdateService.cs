/*
 * Moves stored records from the version 0 database schema into the version 1 schema. Each copy
 * method reads a whole old table through a dbV0000 repository, builds a new entity field by field,
 * writes it through the matching current repository, and records the old and new keys. Later copy
 * methods check those records before writing a child row and rewrite its foreign keys from them,
 * so the instance fields act as shared state between calls. TransfertDataFromDb0000ToDb0001 runs
 * the table copies in the order those lookups need and reports success as a bool.
 */
using SpeedyMVP.Infrastructure.Models;
using System.Collections.Generic;
using DrPrescription.Domain.Models;
using DrPrescription.Domain.Models.Repositories;
using DrPrescription.Domain.Models.dbV0000.Repositories;

namespace VersionManager.V0000ToV0001
{
    /// <summary>
    /// Copies rows from the dbV0000 repositories into the current ones. Each *Ids dictionary maps
    /// an old primary key to the key the new repository returned, and later copies use these maps
    /// to rewrite foreign keys. The dictionaries live for the lifetime of the instance and are
    /// never cleared, so a second run on the same instance overwrites entries and keeps stale ones.
    /// </summary>
    public class TablesUpdateService
    : ServiceBase<DrPrescription.Domain.Models.dbV0000.Services.HealthManager>,
    ITablesUpdateService

    {
        /// <summary>
        /// Handles to the version 1 tables, assigned in the constructor; the copy methods write new
        /// rows through them and keep the returned ids.
        /// </summary>
        IMedicineDataRepository m_iMedicineDataRepository;
        IMedicineTypeRepository m_iMedicineTypeRepository;
        IMedicineRepository m_iMedicineRepository;
        IMedReportRepository m_iMedicineReportRepository;
        IPatientRepository m_iPatientRepository;
        IPrescriptionRepository m_iPrescriptionRepository;

        IClinicRepository m_ClinicRepository;
        IFieldRepository m_FieldRepository;
        IFieldResultRepository m_FieldResultRepository;
        IHealthProfessionalRepository m_HealthProfessionalRepository;
        IHealthProfessionalSpecialityRepository m_HealthProfessionalSpecialityRepository;
        IOtherRefRepository m_OtherRefRepository;
        IAlbumRepository m_AlbumRepository;
        IPhotoRepository m_photoRepository;
        ILabTestRefRepository m_LabTestRefRepository;
        ILabTestTypeFieldRepository m_LabTestTypeFieldRepository;
        ILabTestTypeRepository m_LabTestTypeRepository;
        IAddOnRepository m_AddOnRepository;

        /// <summary>
        /// Handles to the version 0 tables; the copy methods only read from them, through FindAll
        /// or FindAllAsync, so the old data is left as it was.
        /// </summary>
        DrPrescription.Domain.Models.dbV0000.Repositories.IMedicineDataRepositorydbV0000 m_iMedicineDataRepositorydbV0000;
        DrPrescription.Domain.Models.dbV0000.Repositories.IMedicineTypeRepositorydbV0000 m_iMedicineTypeRepositorydbV0000;
        DrPrescription.Domain.Models.dbV0000.Repositories.IMedicineRepositorydbV0000 m_iMedicineRepositorydbV0000;
        DrPrescription.Domain.Models.dbV0000.Repositories.IMedReportRepositorydbV0000 m_iMedicineReportRepositorydbV0000;
        DrPrescription.Domain.Models.dbV0000.Repositories.IPatientRepositorydbV0000 m_iPatientRepositorydbV0000;
        DrPrescription.Domain.Models.dbV0000.Repositories.IPrescriptionRepositorydbV0000 m_iPrescriptionRepositorydbV0000;
        DrPrescription.Domain.Models.dbV0000.Repositories.IEventMeasurmentRepositorydbV0000 m_iEventMeasurmentRepositorydbV0000;

        DrPrescription.Domain.Models.dbV0000.Repositories.IClinicRepositorydbV0000 m_iClinicRepositorydbV0000;
        DrPrescription.Domain.Models.dbV0000.Repositories.IEventAlbumRepositorydbV0000 m_iAlbumRepositorydbV0000;
        DrPrescription.Domain.Models.dbV0000.Repositories.IPhotoRepositorydbV0000 m_iPhotoRepositorydbV0000;
        DrPrescription.Domain.Models.dbV0000.Repositories.IFieldRepositorydbV0000 m_iFieldRepositorydbV0000;
        DrPrescription.Domain.Models.dbV0000.Repositories.IFieldResultRepositorydbV0000 m_iFieldResultRepositorydbV0000;
        DrPrescription.Domain.Models.dbV0000.Repositories.IHealthProfessionalRepositorydbV0000 m_iHealthProfessionalRepositorydbV0000;
        DrPrescription.Domain.Models.dbV0000.Repositories.IHealthProfessionalSpecialityRepositorydbV0000 m_iHealthProfessionalSpecialityRepositorydbV0000;
        DrPrescription.Domain.Models.dbV0000.Repositories.IOtherRefRepositorydbV0000 m_iOtherRefRepositorydbV0000;

        DrPrescription.Domain.Models.dbV0000.Repositories.IAddOnRepositorydbV0000 m_IAddOnRepositorydbV0000;

        /// <summary>
        /// Old-to-new id maps. A missing key means the old row was not copied, and that is exactly
        /// what the ContainsKey guards in the child copies test before they write anything.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, int> MedicinesDataIds = new System.Collections.Generic.Dictionary<int, int>();
        private System.Collections.Generic.Dictionary<int, int> MedicinesTypeIds = new System.Collections.Generic.Dictionary<int, int>();
        private System.Collections.Generic.Dictionary<int, int> MedicinesIds = new System.Collections.Generic.Dictionary<int, int>();
        private System.Collections.Generic.Dictionary<int, int> MedicinesReportIds = new System.Collections.Generic.Dictionary<int, int>();
        private System.Collections.Generic.Dictionary<int, int> PatientIds = new System.Collections.Generic.Dictionary<int, int>();
        private System.Collections.Generic.Dictionary<int, int> PrescriptionIds = new System.Collections.Generic.Dictionary<int, int>();
        private System.Collections.Generic.Dictionary<int, int> eventIds = new System.Collections.Generic.Dictionary<int, int>();

        private System.Collections.Generic.Dictionary<int, int> ClinicIds = new System.Collections.Generic.Dictionary<int, int>();
        /// <summary>
        /// AlbumIds gates photos: CopyPhotoTable keeps a photo only when its old AlbumId is a key
        /// here.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, int> AlbumIds = new System.Collections.Generic.Dictionary<int, int>();
        private System.Collections.Generic.Dictionary<int, int> photoIds = new System.Collections.Generic.Dictionary<int, int>();
        private System.Collections.Generic.Dictionary<int, int> FieldIds = new System.Collections.Generic.Dictionary<int, int>();
        private System.Collections.Generic.Dictionary<int, int> FieldResultIds = new System.Collections.Generic.Dictionary<int, int>();
        /// <summary>
        /// HealthProfessionalIds is filled by CopyHealthProfessionalTable and read by
        /// CopyPrescriptionTable, so the professional copy has to run before the prescription copy.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, int> HealthProfessionalIds = new System.Collections.Generic.Dictionary<int, int>();
        private System.Collections.Generic.Dictionary<int, int> HealthProfessionalSpecialityIds = new System.Collections.Generic.Dictionary<int, int>();
        private System.Collections.Generic.Dictionary<int, int> OtherRefIds = new System.Collections.Generic.Dictionary<int, int>();
        private System.Collections.Generic.Dictionary<int, int> LabTestRefIds = new System.Collections.Generic.Dictionary<int, int>();
        private System.Collections.Generic.Dictionary<int, int> LabTestTypeIds = new System.Collections.Generic.Dictionary<int, int>();


        /// <summary>
        /// Old and new repositories are all built on the same base UnitOfWork.
        /// </summary>
        public TablesUpdateService()
            : base()
        {

            // The factory takes the repository interface and its entity type; for this block the
            // entity type is the version 1 model from DrPrescription.Domain.Models.
            m_iMedicineDataRepository = RepositoryFactory.GetRepository<IMedicineDataRepository, DrPrescription.Domain.Models.MedicineData>(base.UnitOfWork);
            m_iMedicineTypeRepository = RepositoryFactory.GetRepository<IMedicineTypeRepository, DrPrescription.Domain.Models.MedicineType>(base.UnitOfWork);
            m_iMedicineRepository = RepositoryFactory.GetRepository<IMedicineRepository, DrPrescription.Domain.Models.Medicine>(base.UnitOfWork);
            m_iMedicineReportRepository = RepositoryFactory.GetRepository<IMedReportRepository, DrPrescription.Domain.Models.MedReport>(base.UnitOfWork);
            m_iPatientRepository = RepositoryFactory.GetRepository<IPatientRepository, DrPrescription.Domain.Models.Patient>(base.UnitOfWork);
            m_iPrescriptionRepository = RepositoryFactory.GetRepository<IPrescriptionRepository, DrPrescription.Domain.Models.Prescription>(base.UnitOfWork);
            m_ClinicRepository = RepositoryFactory.GetRepository<IClinicRepository, DrPrescription.Domain.Models.Clinic>(base.UnitOfWork);
            m_AlbumRepository = RepositoryFactory.GetRepository<IAlbumRepository, DrPrescription.Domain.Models.Album>(base.UnitOfWork);
            m_photoRepository = RepositoryFactory.GetRepository<IPhotoRepository, DrPrescription.Domain.Models.Photo>(base.UnitOfWork);
            m_FieldRepository = RepositoryFactory.GetRepository<IFieldRepository, DrPrescription.Domain.Models.Field>(base.UnitOfWork);
            m_FieldResultRepository = RepositoryFactory.GetRepository<IFieldResultRepository, DrPrescription.Domain.Models.FieldResult>(base.UnitOfWork);
            m_HealthProfessionalRepository = RepositoryFactory.GetRepository<IHealthProfessionalRepository, DrPrescription.Domain.Models.HealthProfessional>(base.UnitOfWork);
            m_HealthProfessionalSpecialityRepository = RepositoryFactory.GetRepository<IHealthProfessionalSpecialityRepository, DrPrescription.Domain.Models.HealthProfessionalSpeciality>(base.UnitOfWork);
            m_OtherRefRepository = RepositoryFactory.GetRepository<IOtherRefRepository, DrPrescription.Domain.Models.OtherRef>(base.UnitOfWork);
            m_LabTestRefRepository = RepositoryFactory.GetRepository<ILabTestRefRepository, DrPrescription.Domain.Models.LabTestRef>(base.UnitOfWork);
           m_LabTestTypeRepository = RepositoryFactory.GetRepository<ILabTestTypeRepository, DrPrescription.Domain.Models.LabTestType>(base.UnitOfWork);
            m_AddOnRepository = RepositoryFactory.GetRepository<IAddOnRepository, DrPrescription.Domain.Models.AddOn>(base.UnitOfWork);

            // Each dbV0000 handle pairs a dbV0000 interface with the dbV0000 entity of the same
            // name, so the reads return old-schema objects whose ids are the old keys used in the
            // maps.
            m_iMedicineDataRepositorydbV0000 = RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IMedicineDataRepositorydbV0000, DrPrescription.Domain.Models.dbV0000.MedicineData>(base.UnitOfWork);
            m_iMedicineTypeRepositorydbV0000 = RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IMedicineTypeRepositorydbV0000, DrPrescription.Domain.Models.dbV0000.MedicineType>(base.UnitOfWork);
            m_iMedicineRepositorydbV0000 = RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IMedicineRepositorydbV0000, DrPrescription.Domain.Models.dbV0000.Medicine>(base.UnitOfWork);
            m_iMedicineReportRepositorydbV0000 = RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IMedReportRepositorydbV0000, DrPrescription.Domain.Models.dbV0000.MedReport>(base.UnitOfWork);
            m_iPatientRepositorydbV0000 = RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IPatientRepositorydbV0000, DrPrescription.Domain.Models.dbV0000.Patient>(base.UnitOfWork);
            m_iPrescriptionRepositorydbV0000 = RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IPrescriptionRepositorydbV0000, DrPrescription.Domain.Models.dbV0000.Prescription>(base.UnitOfWork);
            m_iClinicRepositorydbV0000 = RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IClinicRepositorydbV0000, DrPrescription.Domain.Models.dbV0000.Clinic>(base.UnitOfWork);

            // The old album repository interface is IEventAlbumRepositorydbV0000 but is typed on
            // the dbV0000 Album entity.
            m_iAlbumRepositorydbV0000 = RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IEventAlbumRepositorydbV0000, DrPrescription.Domain.Models.dbV0000.Album>(base.UnitOfWork);

            m_iPhotoRepositorydbV0000 = RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IPhotoRepositorydbV0000, DrPrescription.Domain.Models.dbV0000.Photo>(base.UnitOfWork);

            m_iFieldRepositorydbV0000 = RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IFieldRepositorydbV0000, DrPrescription.Domain.Models.dbV0000.Field>(base.UnitOfWork);

            m_iFieldResultRepositorydbV0000 = RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IFieldResultRepositorydbV0000, DrPrescription.Domain.Models.dbV0000.FieldResult>(base.UnitOfWork);

            m_iHealthProfessionalRepositorydbV0000 = RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IHealthProfessionalRepositorydbV0000, DrPrescription.Domain.Models.dbV0000.HealthProfessional>(base.UnitOfWork);
            m_iHealthProfessionalSpecialityRepositorydbV0000 = RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IHealthProfessionalSpecialityRepositorydbV0000, DrPrescription.Domain.Models.dbV0000.HealthProfessionalSpeciality>(base.UnitOfWork);

            m_iOtherRefRepositorydbV0000 = RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IOtherRefRepositorydbV0000, DrPrescription.Domain.Models.dbV0000.OtherRef>(base.UnitOfWork);

            m_IAddOnRepositorydbV0000 = RepositoryFactory.GetRepository<DrPrescription.Domain.Models.dbV0000.Repositories.IAddOnRepositorydbV0000, DrPrescription.Domain.Models.dbV0000.AddOn>(base.UnitOfWork);

        }

        #region Copy Methods by table
        
        /// <summary>
        /// Synchronous variant that adds every speciality without checking for existing rows. The
        /// transfer method does not call it.
        /// </summary>
        public void CopyHealthProfessionalSpecialityTableSync()
        {
            // FindAll is the blocking read; the whole old table is loaded before the first write.
            foreach (var item in m_iHealthProfessionalSpecialityRepositorydbV0000.FindAll())
            {
                DrPrescription.Domain.Models.HealthProfessionalSpeciality myitem = new DrPrescription.Domain.Models.HealthProfessionalSpeciality();
                myitem.Speciality = item.Speciality;
                // No existing row is checked here, so running this after
                // CopyHealthProfessionalSpecialityTable adds another copy of each speciality and
                // overwrites each map entry with the newest id.
                int id=m_HealthProfessionalSpecialityRepository.PersistAddItem(myitem);
                HealthProfessionalSpecialityIds[item.HealthProfessionalSpecialityId] = id;


            }
        }

        /// <summary>
        /// Copies specialities into the new table unless a row with the same id already exists
        /// there. An existing row maps the old id to itself. A missing one is added and mapped to
        /// the id the repository returns. Only ids are compared, not the Speciality text.
        /// </summary>
        public async System.Threading.Tasks.Task CopyHealthProfessionalSpecialityTable()
        {
            // Both lists are loaded in full before the loop; an empty old table leaves
            // HealthProfessionalSpecialityIds unchanged.
            System.Collections.Generic.IList<DrPrescription.Domain.Models.dbV0000.HealthProfessionalSpeciality> listoldHealthProfessionalSpecialitys = await m_iHealthProfessionalSpecialityRepositorydbV0000.FindAllAsync();

            // The new table is read once before the loop, so rows added during this loop are not
            // seen by the id check.
            System.Collections.Generic.IList<DrPrescription.Domain.Models.HealthProfessionalSpeciality> existingSpecialities = await m_HealthProfessionalSpecialityRepository.FindAllAsync();

            foreach (var oldHealthProfessionalSpecialitys in listoldHealthProfessionalSpecialitys)
            {
                // The new entity is built before the id check but written only when no match is
                // found; Speciality is the only field carried over, and the key comes from the
                // repository.
                DrPrescription.Domain.Models.HealthProfessionalSpeciality oHealthProfessionalSpecialityr = new DrPrescription.Domain.Models.HealthProfessionalSpeciality();

                oHealthProfessionalSpecialityr.Speciality = oldHealthProfessionalSpecialitys.Speciality;

                bool found = false;
                // A linear scan of the new table for every old row, so 20 old and 30 existing
                // specialities take up to 600 comparisons.
                foreach (var existing in existingSpecialities)
                {
                    if (existing.HealthProfessionalSpecialityId == oldHealthProfessionalSpecialitys.HealthProfessionalSpecialityId)
                    {
                        // Example: old speciality 4 with a row 4 already in the new table maps 4
                        // to 4 and adds nothing, even when that row holds different text.
                        HealthProfessionalSpecialityIds[oldHealthProfessionalSpecialitys.HealthProfessionalSpecialityId] = oldHealthProfessionalSpecialitys.HealthProfessionalSpecialityId;
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    // Example: old speciality 9 with no row 9 in the new table is added; if the
                    // repository returns 31, the map gets 9 to 31 and professionals with
                    // SpecialityId 9 are later written with 31.
                    int id = await m_HealthProfessionalSpecialityRepository.PersistAddItemAsync(oHealthProfessionalSpecialityr);
                    HealthProfessionalSpecialityIds[oldHealthProfessionalSpecialitys.HealthProfessionalSpecialityId] = id;
                }



            }

        }
        /// <summary>
        /// Every patient is copied with no parent check, and each one gets a new id recorded in
        /// PatientIds.
        /// </summary>
        public async System.Threading.Tasks.Task CopyPatientTable()
        {

            // Every old patient is read with no filter, including rows flagged IsDeleted; that
            // flag is copied across with its old value.
            System.Collections.Generic.IList<DrPrescription.Domain.Models.dbV0000.Patient> listoldPatients = await m_iPatientRepositorydbV0000.FindAllAsync();
            System.Collections.Generic.List<DrPrescription.Domain.Models.Patient> listnewPatient = new System.Collections.Generic.List<DrPrescription.Domain.Models.Patient>();

            foreach (var oldPatient in listoldPatients)
            {
                // The old PatientId is not set on the new entity, so the repository assigns the
                // new key.
                DrPrescription.Domain.Models.Patient oPatient = new DrPrescription.Domain.Models.Patient();
                oPatient.BirthDate = oldPatient.BirthDate;
                oPatient.Apartment = oldPatient.Apartment;
                oPatient.City = oldPatient.City;
                oPatient.Country = oldPatient.Country;
                oPatient.Email = oldPatient.Email;
                oPatient.FirstName = oldPatient.FirstName;
                oPatient.FullName = oldPatient.FullName;

                oPatient.GenderId = oldPatient.GenderId;
                oPatient.IsDeleted = oldPatient.IsDeleted;
                oPatient.LastName = oldPatient.LastName;
                oPatient.MedicalCard = oldPatient.MedicalCard;
                oPatient.Note = oldPatient.Note;
                oPatient.Phone = oldPatient.Phone;
                oPatient.PostalCode = oldPatient.PostalCode;
                oPatient.State = oldPatient.State;
                oPatient.StreetAddress = oldPatient.StreetAddress;
                oPatient.MedicalCard = oldPatient.MedicalCard;
                oPatient.MedicalCard = oldPatient.MedicalCard;

                oPatient.MedicalCard = oldPatient.MedicalCard;
                oPatient.MedicalCard = oldPatient.MedicalCard;
                // Example: old patient 12 saved as new id 40 records 12 to 40, and prescriptions
                // and albums that pointed to patient 12 are later written with 40.
                int patientAddId = await m_iPatientRepository.PersistAddItemAsync(oPatient);
                PatientIds[oldPatient.PatientId] = patientAddId;



            }
        }


        /// <summary>
        /// Clinics have no parents, so every row is copied and mapped.
        /// </summary>
        public async System.Threading.Tasks.Task CopyClinicTable()
        {

            // Names, phones and addresses are copied; ClinicId is left for the repository to
            // assign.
            System.Collections.Generic.IList<DrPrescription.Domain.Models.dbV0000.Clinic> listoldpat = await m_iClinicRepositorydbV0000.FindAllAsync();
            foreach (var oldpat in listoldpat)
            {
                DrPrescription.Domain.Models.Clinic opat = new DrPrescription.Domain.Models.Clinic();
                opat.Apartment = oldpat.Apartment;
                opat.City = oldpat.City;
                opat.Country = oldpat.Country;
                opat.Name = oldpat.Name;
                opat.Phone = oldpat.Phone;
                
                opat.PostalCode = oldpat.PostalCode;
                opat.State = oldpat.State;
                opat.StreetAddress = oldpat.StreetAddress;

                // Prescriptions are kept only when their old ClinicId is a key in this map.
                int newId = await m_ClinicRepository.PersistAddItemAsync(opat);
                ClinicIds[oldpat.ClinicId] = newId;


            }

        }
        /// <summary>
        /// A prescription keeps its own fields, and its three foreign keys are rewritten through
        /// the maps.
        /// </summary>
        public async System.Threading.Tasks.Task CopyPrescriptionTable()
        {

            // Needs ClinicIds, HealthProfessionalIds and PatientIds to be filled already.
            System.Collections.Generic.IList<DrPrescription.Domain.Models.dbV0000.Prescription> listoldpat = await m_iPrescriptionRepositorydbV0000.FindAllAsync();
            foreach (var oldpat in listoldpat)
            {
                // A prescription is copied only when its patient, clinic and health professional
                // were all copied first. A prescription whose parent was skipped or absent is
                // dropped, and so are its medicines, other refs, reports and albums, since they
                // look it up in PrescriptionIds.
                if(PatientIds.ContainsKey(oldpat.PatientId) && ClinicIds.ContainsKey(oldpat.ClinicId) && HealthProfessionalIds.ContainsKey(oldpat.HealthProfessionalId)) {
                    DrPrescription.Domain.Models.Prescription opat = new DrPrescription.Domain.Models.Prescription();

                    // AssignmentDate, HasExpanded, IsFinished, Note and Title keep their old
                    // values; only the three keys are rewritten.
                    opat.AssignmentDate=oldpat.AssignmentDate;

                    // Example: old ClinicId 2 mapped to 7 is stored as 7; the guard above means
                    // these three lookups cannot throw KeyNotFoundException.
                    opat.ClinicId = ClinicIds[oldpat.ClinicId];
                    opat.HasExpanded=oldpat.HasExpanded;
                    opat.HealthProfessionalId = HealthProfessionalIds[oldpat.HealthProfessionalId];
                    opat.IsFinished = oldpat.IsFinished;
                    opat.Note = oldpat.Note;
                    opat.PatientId = PatientIds[oldpat.PatientId];
                    opat.Title = oldpat.Title;

                    // Medicines, other refs, reports and albums all look up their PrescriptionId
                    // in the map filled here.
                    int prescriptionAdd = await m_iPrescriptionRepository.PersistAddItemAsync(opat);
                    PrescriptionIds[oldpat.PrescriptionId] = prescriptionAdd;
                }
                


            }
        }

        /// <summary>
        /// Add-ons keep their old AddOnId and are written through an update, not an add, so no id
        /// mapping is recorded. This step is not among the steps in
        /// TransfertDataFromDb0000ToDb0001.
        /// </summary>
        public async System.Threading.Tasks.Task CopyAdOnTable()
        {
           // The whole old add-on table is read, and each row is sent to the new table as an
           // update.
           System.Collections.Generic.IList< DrPrescription.Domain.Models.dbV0000.AddOn > listoldpat= await m_IAddOnRepositorydbV0000.FindAllAsync();
            foreach (var oldpat in listoldpat)
            {
                DrPrescription.Domain.Models.AddOn opat = new DrPrescription.Domain.Models.AddOn();
                // The old AddOnId is set on the entity handed to the update, and the update's
                // result is not read, so no entry is recorded in any map.
                opat.AddOnId=oldpat.AddOnId;
                opat.IsPurchased=oldpat.IsPurchased;
                opat.ProductId=oldpat.ProductId;

                   await m_AddOnRepository.PersistUpdateItemAsync(opat);


            }

        }
        /// <summary>
        /// Runs after patients and prescriptions have been copied; its results feed CopyPhotoTable
        /// through AlbumIds.
        /// </summary>
        public async System.Threading.Tasks.Task CopyAlbumTable()
        {

            System.Collections.Generic.IList< DrPrescription.Domain.Models.dbV0000.Album> listoldpat= await m_iAlbumRepositorydbV0000.FindAllAsync();
            foreach (var oldpat in listoldpat)
            {
                // An album is kept if either parent was copied. Id 0 is treated as "no parent" and
                // stays 0, and so does a nonzero id that is not in its dictionary. For example, an
                // old album with PatientId 5, which was not copied, and a copied PrescriptionId 3
                // is kept with PatientId 0.
                if(PatientIds.ContainsKey(oldpat.PatientId) || PrescriptionIds.ContainsKey(oldpat.PrescriptionId))
                {
                    // Example: old album 8 with patient 5 mapped to 40 and prescription 3 mapped
                    // to 11 is written with PatientId 40 and PrescriptionId 11.
                    DrPrescription.Domain.Models.Album opat = new DrPrescription.Domain.Models.Album();
                    if (!PatientIds.ContainsKey(oldpat.PatientId))
                    {
                        opat.PatientId = 0;
                    }
                    else
                    {
                        opat.PatientId = PatientIds[oldpat.PatientId];
                    }
                    if (!PrescriptionIds.ContainsKey(oldpat.PrescriptionId))
                    {
                        opat.PrescriptionId = 0;
                    }
                    else
                    {
                        opat.PrescriptionId = PrescriptionIds[oldpat.PrescriptionId];
                    }


                    opat.Name = oldpat.Name;
                    // Name is the only other field copied; the new album id is recorded so that
                    // photos can be moved under it.
                    int newId = await m_AlbumRepository.PersistAddItemAsync(opat);
                    AlbumIds[oldpat.AlbumId] = newId;
                }
                
                     


            }

        }

        /// <summary>
        /// Needs AlbumIds to be complete, so it runs after CopyAlbumTable.
        /// </summary>
        public async System.Threading.Tasks.Task CopyPhotoTable()
        {

            System.Collections.Generic.IList<DrPrescription.Domain.Models.dbV0000.Photo> listoldpat = await m_iPhotoRepositorydbV0000.FindAllAsync();
            foreach (var oldpat in listoldpat)
            {
                // Photos whose album was skipped are dropped, so skipped patients and
                // prescriptions also cost their photos.
                if(AlbumIds.ContainsKey(oldpat.AlbumId)) {
                    DrPrescription.Domain.Models.Photo opat = new DrPrescription.Domain.Models.Photo();
                    // Picture data, Name and pixel sizes are copied unchanged and only AlbumId is
                    // rewritten; an old album 8 mapped to 22 gives the photo AlbumId 22.
                    opat.AlbumId = AlbumIds[oldpat.AlbumId];
                    opat.Name = oldpat.Name;
                    opat.Picture = oldpat.Picture;
                    opat.PixelHeight = oldpat.PixelHeight;
                    opat.PixelWidth = oldpat.PixelWidth;


                    int newId = await m_photoRepository.PersistAddItemAsync(opat);
                    photoIds[oldpat.PhotoId] = newId;
                }
                

            }

        }
        /// <summary>
        /// Needs HealthProfessionalSpecialityIds, so the speciality copy must run first; with an
        /// empty speciality map every professional is skipped.
        /// </summary>
        public async System.Threading.Tasks.Task CopyHealthProfessionalTable()
        {

            System.Collections.Generic.IList<DrPrescription.Domain.Models.dbV0000.HealthProfessional> listoldpat = await m_iHealthProfessionalRepositorydbV0000.FindAllAsync();
            foreach (var oldpat in listoldpat)
            {
                // A health professional whose speciality was not mapped is skipped. Prescriptions
                // that point to that professional are then dropped as well.
                if (HealthProfessionalSpecialityIds.ContainsKey(oldpat.SpecialityId))
                {
                    DrPrescription.Domain.Models.HealthProfessional opat = new DrPrescription.Domain.Models.HealthProfessional();



                    // Name, Note and the remapped SpecialityId are the only fields written; the
                    // key comes from the repository.
                    opat.Name = oldpat.Name;

                    opat.Note = oldpat.Note;

                    opat.SpecialityId = HealthProfessionalSpecialityIds[oldpat.SpecialityId];

                    int newId = await m_HealthProfessionalRepository.PersistAddItemAsync(opat);
                    HealthProfessionalIds[oldpat.HealthProfessionalId] = newId;
                }
                



            }

        }
        /// <summary>
        /// Only other refs whose prescription was copied are written.
        /// </summary>
        public async System.Threading.Tasks.Task CopyOtherRefTable()
        {

            // Needs PrescriptionIds, so it runs after CopyPrescriptionTable.
            System.Collections.Generic.IList<DrPrescription.Domain.Models.dbV0000.OtherRef> listoldpat = await m_iOtherRefRepositorydbV0000.FindAllAsync();

            foreach (var oldpat in listoldpat)
            {
                if(PrescriptionIds.ContainsKey(oldpat.PrescriptionId))
                {
                    DrPrescription.Domain.Models.OtherRef opat = new DrPrescription.Domain.Models.OtherRef();

                                  

                // Instruction and Title are copied, and PrescriptionId is rewritten through the
                // map.
                opat.Instruction = oldpat.Instruction;
                    opat.PrescriptionId = PrescriptionIds[oldpat.PrescriptionId];
                                  opat.Title = oldpat.Title;
                                    int newId = await m_OtherRefRepository.PersistAddItemAsync(opat);
                    OtherRefIds[oldpat.OtherRefId] = newId;
                }

                

            }

        }

        /// <summary>
        /// Needs MedicinesTypeIds, MedicinesDataIds and PrescriptionIds, so CopyMedicineTypeTable,
        /// CopyMedicineDataTable and CopyPrescriptionTable all have to run before it.
        /// </summary>
        public async System.Threading.Tasks.Task CopyMedicineTable()
        {

            System.Collections.Generic.IList<DrPrescription.Domain.Models.dbV0000.Medicine> listoldpat = await m_iMedicineRepositorydbV0000.FindAllAsync();

            foreach (var oldpat in listoldpat)
            {
                // A medicine needs its type, its prescription and its medicine data to have been
                // mapped. Otherwise it is skipped and gets no entry in MedicinesIds.
                if(MedicinesTypeIds.ContainsKey(oldpat.MedicineTypeId) && PrescriptionIds.ContainsKey(oldpat.PrescriptionId) && MedicinesDataIds.ContainsKey(oldpat.MedicineDataId))
                {
                    DrPrescription.Domain.Models.Medicine opat = new DrPrescription.Domain.Models.Medicine();

              


                    // Example: an old medicine with MedicineDataId 6 mapped to 15, type 3 mapped
                    // to itself and prescription 2 mapped to 11 is written with 15, 3 and 11; its
                    // other fields keep their old values.
                    opat.Dispense = oldpat.Dispense;
                    opat.Dose = oldpat.Dose;
                    opat.DoseUnit = oldpat.DoseUnit;
                    opat.Instruction = oldpat.Instruction;
                    opat.IsGenericAllowed = oldpat.IsGenericAllowed;
                    opat.MedicineDataId = MedicinesDataIds[oldpat.MedicineDataId];
                    opat.MedicineTypeId = MedicinesTypeIds[oldpat.MedicineTypeId];
                    opat.Name = oldpat.Name;
                    opat.NbrOfRenewTime = oldpat.NbrOfRenewTime;
                    opat.PrescriptionId = PrescriptionIds[oldpat.PrescriptionId];
                    opat.StartDate = oldpat.StartDate;


                    // The new medicine's id is kept in MedicinesIds.
                    int newId = await m_iMedicineRepository.PersistAddItemAsync(opat);
                    MedicinesIds[oldpat.MedicineId] = newId;
                }

                



            }

        }

        /// <summary>
        /// Every medicine data row is added, and its new id is recorded for medicines to use.
        /// </summary>
        public async System.Threading.Tasks.Task CopyMedicineDataTable()
        {

            // Only Name is carried over, so duplicate names in the old table become separate new
            // rows with separate ids.
            System.Collections.Generic.IList<DrPrescription.Domain.Models.dbV0000.MedicineData> listoldpat = await m_iMedicineDataRepositorydbV0000.FindAllAsync();

            foreach (var oldpat in listoldpat)
            {
                DrPrescription.Domain.Models.MedicineData opat = new DrPrescription.Domain.Models.MedicineData();


                opat.Name = oldpat.Name;
                int newId = await m_iMedicineDataRepository.PersistAddItemAsync(opat);
                MedicinesDataIds[oldpat.MedicineDataId] = newId;
            }

        }
        /// <summary>
        /// Awaits only the read and writes nothing to the new table; its effect is to fill
        /// MedicinesTypeIds.
        /// </summary>
        public async System.Threading.Tasks.Task CopyMedicineTypeTable()
        {

            System.Collections.Generic.IList<DrPrescription.Domain.Models.dbV0000.MedicineType> listoldpat = await m_iMedicineTypeRepositorydbV0000.FindAllAsync();



            foreach (var oldpat in listoldpat)
            {
                // Medicine types are not copied. Each old id maps to itself, so new medicines keep
                // the old MedicineTypeId as is. This relies on the new table already holding types
                // under the same ids.
                MedicinesTypeIds[oldpat.MedicineTypeId] = oldpat.MedicineTypeId;
            }
        }
        /// <summary>
        /// Only reports whose prescription was copied are written.
        /// </summary>
        public async System.Threading.Tasks.Task CopyMedicineReportTable()
        {

            // Needs PrescriptionIds, so it runs after CopyPrescriptionTable.
            System.Collections.Generic.IList<DrPrescription.Domain.Models.dbV0000.MedReport> listoldpat = await m_iMedicineReportRepositorydbV0000.FindAllAsync();

            foreach (var oldpat in listoldpat)
            {
                if(PrescriptionIds.ContainsKey(oldpat.PrescriptionId))
                {
                    DrPrescription.Domain.Models.MedReport opat = new DrPrescription.Domain.Models.MedReport();

                    // Instruction, Title and the rewritten PrescriptionId are the only fields set.
                    opat.Instruction = oldpat.Instruction;
                    opat.Title = oldpat.Title;
                    opat.PrescriptionId = PrescriptionIds[oldpat.PrescriptionId];

                   int newId = await m_iMedicineReportRepository.PersistAddItemAsync(opat);
                    MedicinesReportIds[oldpat.MedReportId] = newId;
                }

                


            }

        }
        #endregion Copy Methods by table
        /// <summary>
        /// Runs the copies in dependency order: every table that maps a foreign key is copied after
        /// the table that fills the matching id dictionary. For example, prescriptions need
        /// clinics, health professionals and patients; medicines need prescriptions, medicine data
        /// and medicine types; photos need albums. Reordering the calls makes the ContainsKey
        /// guards fail, and child rows are silently skipped rather than reported.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> TransfertDataFromDb0000ToDb0001()
        {
            // Starts false, so a failure in any step below leaves the result false.
            bool resultat = false;
            try
            {

                // Clinics first, then specialities before professionals, since the professional
                // copy looks up the speciality map.
                await CopyClinicTable();
                await CopyHealthProfessionalSpecialityTable();
                await CopyHealthProfessionalTable();


                // Patients have no parent, but they must be copied before prescriptions and albums
                // read PatientIds.
                await CopyPatientTable();

                await CopyPrescriptionTable();
                 // Medicine data and types fill their maps after prescriptions, and both have to
                 // be done before CopyMedicineTable.
                 await CopyMedicineDataTable();
                await CopyMedicineTypeTable();

                await CopyMedicineTable();


                // These three need PrescriptionIds; albums also read PatientIds, and photos then
                // need the AlbumIds that the album copy fills.
                await CopyOtherRefTable();
                await CopyMedicineReportTable();
                await CopyAlbumTable();
                await CopyPhotoTable();

               

                // Reached only when every step has been awaited without throwing.
                resultat = true;
            }
            catch (System.Exception)
            {
                // An exception from any step ends the run here and the method returns false; the
                // exception itself is discarded, and this method does not remove rows written by
                // the steps that finished before it.
                resultat = false;
            }
            return resultat;
        }


    }
}
