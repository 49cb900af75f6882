/*
 * Copies every table of the old database schema, read through repositories typed on the dbV0001
 * model classes, into the current model's repositories. Each copy method loads all old rows,
 * builds a new entity, persists it, and records the old primary key against the key the new row
 * received, in one dictionary per table. Later copies translate their foreign keys through these
 * dictionaries and drop any row whose parent was not copied, so a skipped parent also removes all
 * of its children. TransfertDataFromDb0001ToDb0002 runs the copies in parent-before-child order.
 * All repositories share the inherited UnitOfWork, and the id dictionaries live on the instance,
 * so one instance must run the whole sequence.
 */
using DrPrescription.Domain.Models;
using DrPrescription.Domain.Models.Repositories;
using DrPrescription.Domain.Models.dbV0001.Repositories;
using DrPrescription.Domain.Models.dbV0001.Services;
using SpeedyMVP.Infrastructure.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using DrPrescription.Domain.Models.dbV0001;
using System;

namespace VersionManager.V0001ToV0002
{
    public class TablesUpdateService : ServiceBase<HealthManager>, ITablesUpdateService
    {
        #region dbV0001 0002 Repository declaration
        /// <summary>
        /// Repositories for the current model types in DrPrescription.Domain.Models. These are the
        /// targets that new rows are written to.
        /// </summary>
        private readonly IMedicineDataRepository m_iMedicineDataRepository;
        private readonly IMedicineTypeRepository m_iMedicineTypeRepository;
        private readonly IMedicineRepository m_iMedicineRepository;
        private readonly IMedReportRepository m_iMedicineReportRepository;
        private readonly IPatientRepository m_iPatientRepository;
        private readonly IPrescriptionRepository m_iPrescriptionRepository;
        private readonly IClinicRepository m_ClinicRepository;
        private readonly IFieldRepository m_FieldRepository;
        private readonly IFieldResultRepository m_FieldResultRepository;
        private readonly IHealthProfessionalRepository m_HealthProfessionalRepository;
        private readonly IHealthProfessionalSpecialityRepository m_HealthProfessionalSpecialityRepository;
        private readonly IHealthProfessionalSpecialityTrRepository m_HealthProfessionalSpecialityTrRepository;
        private readonly IOtherRefRepository m_OtherRefRepository;
        private readonly IAlbumRepository m_AlbumRepository;
        private readonly IPhotoRepository m_photoRepository;
        private readonly ILabTestRefRepository m_LabTestRefRepository;
        private readonly ILabTestTypeFieldRepository m_LabTestTypeFieldRepository;
        private readonly ILabTestTypeRepository m_LabTestTypeRepository;
        private readonly IAddOnRepository m_AddOnRepository;
        #endregion

        #region dbV0000 0001 Repository declaration 
        /// <summary>
        /// Repositories for the old schema, typed on the DrPrescription.Domain.Models.dbV0001
        /// classes. They are only read, through FindAll and FindAllAsync.
        /// </summary>
        private readonly IMedicineDataRepositorydbV0001 m_iMedicineDataRepositorydbV0001;
        private readonly IMedicineTypeRepositorydbV0001 m_iMedicineTypeRepositorydbV0001;
        private readonly IMedicineRepositorydbV0001 m_iMedicineRepositorydbV0001;
        private readonly IMedReportRepositorydbV0001 m_iMedicineReportRepositorydbV0001;
        private readonly IPatientRepositorydbV0001 m_iPatientRepositorydbV0001;
        private readonly IPrescriptionRepositorydbV0001 m_iPrescriptionRepositorydbV0001;
        private readonly IClinicRepositorydbV0001 m_iClinicRepositorydbV0001;
        private readonly IAlbumRepositorydbV0001 m_iAlbumRepositorydbV0001;
        private readonly IPhotoRepositorydbV0001 m_iPhotoRepositorydbV0001;
        private readonly IHealthProfessionalRepositorydbV0001 m_iHealthProfessionalRepositorydbV0001;
        private readonly IHealthProfessionalSpecialityRepositorydbV0001 m_iHealthProfessionalSpecialityRepositorydbV0001;
        private readonly IHealthProfessionalSpecialityTranslationRepositorydbV0001 m_iHealthProfessionalSpecialityTrRepositorydbV0001;
        private readonly IOtherRefRepositorydbV0001 m_iOtherRefRepositorydbV0001;
        private readonly IAddOnRepositorydbV0001 m_IAddOnRepositorydbV0001;
        #endregion

        #region dictionary key oldId value newId
        /// <summary>
        /// Each map is filled by the copy method of its own table and read by the copies of child
        /// tables. A missing key means that old row was skipped, or that its table has not been
        /// copied yet on this instance. The indexer assignments overwrite an entry, so running a
        /// copy twice leaves the newest id in the map.
        /// </summary>
        private Dictionary<int, int> MedicinesDataIds = new Dictionary<int, int>();
        private Dictionary<int, int> MedicinesTypeIds = new Dictionary<int, int>();
        private Dictionary<int, int> MedicinesIds = new Dictionary<int, int>();
        private Dictionary<int, int> MedicinesReportIds = new Dictionary<int, int>();
        private Dictionary<int, int> PatientIds = new Dictionary<int, int>();
        private Dictionary<int, int> PrescriptionIds = new Dictionary<int, int>();
        private Dictionary<int, int> eventIds = new Dictionary<int, int>();
        private Dictionary<int, int> ClinicIds = new Dictionary<int, int>();
        private Dictionary<int, int> AlbumIds = new Dictionary<int, int>();
        private Dictionary<int, int> photoIds = new Dictionary<int, int>();
        private Dictionary<int, int> FieldIds = new Dictionary<int, int>();
        private Dictionary<int, int> FieldResultIds = new Dictionary<int, int>();
        private Dictionary<int, int> HealthProfessionalIds = new Dictionary<int, int>();
        private Dictionary<int, int> HealthProfessionalSpecialityIds = new Dictionary<int, int>();
        private Dictionary<int, int> HealthProfessionalSpecialityTranslationIds = new Dictionary<int, int>();
        private Dictionary<int, int> OtherRefIds = new Dictionary<int, int>();
        private Dictionary<int, int> LabTestRefIds = new Dictionary<int, int>();
        private Dictionary<int, int> LabTestTypeIds = new Dictionary<int, int>();
        #endregion

        /// <summary>
        /// Every repository is taken from RepositoryFactory with the same UnitOfWork, so reads from
        /// the old schema and writes to the new one go through one shared unit of work.
        /// </summary>
        public TablesUpdateService()
        {
            #region 0001
            m_iMedicineDataRepository = RepositoryFactory.GetRepository<IMedicineDataRepository, DrPrescription.Domain.Models.MedicineData>(UnitOfWork);
            m_iMedicineTypeRepository = RepositoryFactory.GetRepository<IMedicineTypeRepository, DrPrescription.Domain.Models.MedicineType>(UnitOfWork);
            m_iMedicineRepository = RepositoryFactory.GetRepository<IMedicineRepository, DrPrescription.Domain.Models.Medicine>(UnitOfWork);
            m_iMedicineReportRepository = RepositoryFactory.GetRepository<IMedReportRepository, DrPrescription.Domain.Models.MedReport>(UnitOfWork);
            m_iPatientRepository = RepositoryFactory.GetRepository<IPatientRepository, DrPrescription.Domain.Models.Patient>(UnitOfWork);
            m_iPrescriptionRepository = RepositoryFactory.GetRepository<IPrescriptionRepository, DrPrescription.Domain.Models.Prescription>(UnitOfWork);
            m_ClinicRepository = RepositoryFactory.GetRepository<IClinicRepository, DrPrescription.Domain.Models.Clinic>(UnitOfWork);
            m_AlbumRepository = RepositoryFactory.GetRepository<IAlbumRepository, DrPrescription.Domain.Models.Album>(UnitOfWork);
            m_photoRepository = RepositoryFactory.GetRepository<IPhotoRepository, DrPrescription.Domain.Models.Photo>(UnitOfWork);
            m_FieldRepository = RepositoryFactory.GetRepository<IFieldRepository, DrPrescription.Domain.Models.Field>(UnitOfWork);
            m_FieldResultRepository = RepositoryFactory.GetRepository<IFieldResultRepository, DrPrescription.Domain.Models.FieldResult>(UnitOfWork);
            m_HealthProfessionalRepository = RepositoryFactory.GetRepository<IHealthProfessionalRepository, DrPrescription.Domain.Models.HealthProfessional>(UnitOfWork);
            m_HealthProfessionalSpecialityRepository = RepositoryFactory.GetRepository<IHealthProfessionalSpecialityRepository, DrPrescription.Domain.Models.HealthProfessionalSpeciality>(UnitOfWork);
            m_HealthProfessionalSpecialityTrRepository = RepositoryFactory.GetRepository<IHealthProfessionalSpecialityTrRepository, DrPrescription.Domain.Models.HealthProfessionalSpecialityTranslation>(UnitOfWork);
            m_OtherRefRepository = RepositoryFactory.GetRepository<IOtherRefRepository, DrPrescription.Domain.Models.OtherRef>(UnitOfWork);
            m_LabTestRefRepository = RepositoryFactory.GetRepository<ILabTestRefRepository, DrPrescription.Domain.Models.LabTestRef>(UnitOfWork);
            m_LabTestTypeRepository = RepositoryFactory.GetRepository<ILabTestTypeRepository, DrPrescription.Domain.Models.LabTestType>(UnitOfWork);
            m_AddOnRepository = RepositoryFactory.GetRepository<IAddOnRepository, DrPrescription.Domain.Models.AddOn>(UnitOfWork);
            #endregion
            #region 0000
            // The old-schema repositories are built the same way as the current ones, with the
            // dbV0001 entity type as the second type argument.
            m_iMedicineDataRepositorydbV0001 = RepositoryFactory.GetRepository<IMedicineDataRepositorydbV0001, DrPrescription.Domain.Models.dbV0001.MedicineData>(UnitOfWork);
            m_iMedicineTypeRepositorydbV0001 = RepositoryFactory.GetRepository<IMedicineTypeRepositorydbV0001, DrPrescription.Domain.Models.dbV0001.MedicineType>(UnitOfWork);
            m_iMedicineRepositorydbV0001 = RepositoryFactory.GetRepository<IMedicineRepositorydbV0001, DrPrescription.Domain.Models.dbV0001.Medicine>(UnitOfWork);
            m_iMedicineReportRepositorydbV0001 = RepositoryFactory.GetRepository<IMedReportRepositorydbV0001, DrPrescription.Domain.Models.dbV0001.MedReport>(UnitOfWork);
            m_iPatientRepositorydbV0001 = RepositoryFactory.GetRepository<IPatientRepositorydbV0001, DrPrescription.Domain.Models.dbV0001.Patient>(UnitOfWork);
            m_iPrescriptionRepositorydbV0001 = RepositoryFactory.GetRepository<IPrescriptionRepositorydbV0001, DrPrescription.Domain.Models.dbV0001.Prescription>(UnitOfWork);
            m_iClinicRepositorydbV0001 = RepositoryFactory.GetRepository<IClinicRepositorydbV0001, DrPrescription.Domain.Models.dbV0001.Clinic>(UnitOfWork);
            m_iAlbumRepositorydbV0001 = RepositoryFactory.GetRepository<IAlbumRepositorydbV0001, DrPrescription.Domain.Models.dbV0001.Album>(UnitOfWork);
            m_iPhotoRepositorydbV0001 = RepositoryFactory.GetRepository<IPhotoRepositorydbV0001, DrPrescription.Domain.Models.dbV0001.Photo>(UnitOfWork);
            m_iHealthProfessionalRepositorydbV0001 = RepositoryFactory.GetRepository<IHealthProfessionalRepositorydbV0001, DrPrescription.Domain.Models.dbV0001.HealthProfessional>(UnitOfWork);
            m_iHealthProfessionalSpecialityRepositorydbV0001 = RepositoryFactory.GetRepository<IHealthProfessionalSpecialityRepositorydbV0001, DrPrescription.Domain.Models.dbV0001.HealthProfessionalSpeciality>(UnitOfWork);
            m_iOtherRefRepositorydbV0001 = RepositoryFactory.GetRepository<IOtherRefRepositorydbV0001, DrPrescription.Domain.Models.dbV0001.OtherRef>(UnitOfWork);
            m_IAddOnRepositorydbV0001 = RepositoryFactory.GetRepository<IAddOnRepositorydbV0001, DrPrescription.Domain.Models.dbV0001.AddOn>(UnitOfWork);
            #endregion
        }

        #region 0000to 0001

        /// <summary>
        /// This synchronous variant inserts every old speciality as a new row, with no check
        /// against rows already present. It records the returned key; for example, old id 3 saved
        /// as new id 10 gives the entry 3→10. TransfertDataFromDb0001ToDb0002 does not call it.
        /// </summary>
        public void CopyHealthProfessionalSpecialityTableSync()
        {
            foreach (var trueHealthProfessionalSpeciality in m_iHealthProfessionalSpecialityRepositorydbV0001.FindAll())
            {
                var healt = new DrPrescription.Domain.Models.HealthProfessionalSpeciality();
                healt.Speciality = trueHealthProfessionalSpeciality.Speciality;

                int idnew = m_HealthProfessionalSpecialityRepository.PersistAddItem(healt);
                HealthProfessionalSpecialityIds[trueHealthProfessionalSpeciality.HealthProfessionalSpecialityId] = idnew;
            }
        }

        /// <summary>
        /// Both lists are loaded once, before the loop, so specialities added during this loop are
        /// not part of existingSpecialities. For example, with old ids 1 and 2 and a current table
        /// holding only id 1, the map ends as {1→1, 2→new key}. Either branch maps every old
        /// speciality id, so each old id is a key afterwards.
        /// </summary>
        public async Task CopyHealthProfessionalSpecialityTable()
        {
            IList<DrPrescription.Domain.Models.dbV0001.HealthProfessionalSpeciality> TemplistoldHealthProfessionalSpecialitys =  await m_iHealthProfessionalSpecialityRepositorydbV0001.FindAllAsync();
            IList<DrPrescription.Domain.Models.HealthProfessionalSpeciality> existingSpecialities = await m_HealthProfessionalSpecialityRepository.FindAllAsync();
            foreach (var tempf in TemplistoldHealthProfessionalSpecialitys)
            {
                var newSpeciality = new DrPrescription.Domain.Models.HealthProfessionalSpeciality();
                newSpeciality.Speciality = tempf.Speciality;

                bool verify = false;

                // This is a linear scan per old row, comparing ids only; the speciality text plays
                // no part in the match.
                foreach (var existing in existingSpecialities )
                {
                    if (existing.HealthProfessionalSpecialityId == tempf.HealthProfessionalSpecialityId)
                    {
                        // The existing row keeps its id and its current text, and nothing is
                        // inserted for it.
                        HealthProfessionalSpecialityIds[tempf.HealthProfessionalSpecialityId] = tempf.HealthProfessionalSpecialityId;
                        verify = true;
                        break;
                    }
                }
                if (!verify)
                {
                    // A new row is added only when no current row shares the old id; the generated
                    // key is what professionals will reference.
                    int idnew = await m_HealthProfessionalSpecialityRepository.PersistAddItemAsync(newSpeciality);
                    HealthProfessionalSpecialityIds[tempf.HealthProfessionalSpecialityId] = idnew;
                }
            }
        }

        /// <summary>
        /// Patients have no parent link in this copy, so every old patient is copied with no
        /// filter, field by field.
        /// </summary>
        public async Task CopyPatientTable()
        {
            var temlistoldPatients = await m_iPatientRepositorydbV0001.FindAllAsync();
            var listoldPatients = new List<DrPrescription.Domain.Models.Patient>();

            foreach (var old in temlistoldPatients)
            {
                var newPatient = new DrPrescription.Domain.Models.Patient();
                newPatient.BirthDate = old.BirthDate;
                newPatient.Apartment = old.Apartment;
                newPatient.City = old.City;
                newPatient.Country = old.Country;
                newPatient.Email = old.Email;
                newPatient.FirstName = old.FirstName;
                newPatient.FullName = old.FullName;
                newPatient.GenderId = old.GenderId;
                newPatient.IsDeleted = old.IsDeleted;
                newPatient.LastName = old.LastName;
                newPatient.MedicalCard = old.MedicalCard;
                newPatient.Note = old.Note;
                newPatient.Phone = old.Phone;
                newPatient.PostalCode = old.PostalCode;
                newPatient.State = old.State;
                newPatient.StreetAddress = old.StreetAddress;
                newPatient.MedicalCard = old.MedicalCard;
                newPatient.MedicalCard = old.MedicalCard;
                newPatient.MedicalCard = old.MedicalCard;
                newPatient.MedicalCard = old.MedicalCard;
                // PersistAddItemAsync returns the new key. PatientIds is then the lookup used by
                // prescriptions and albums, which require this method to have run first.
                int idnew = await m_iPatientRepository.PersistAddItemAsync(newPatient);
                PatientIds[old.PatientId] = idnew;
            }
        }

        /// <summary>
        /// Clinics are copied with no filter, and every old clinic id gets an entry in ClinicIds
        /// for the prescription copy.
        /// </summary>
        public async Task CopyClinicTable()
        {
            var temlistoldClinic = await m_iClinicRepositorydbV0001.FindAllAsync();

            foreach (var old in temlistoldClinic)
            {
                var newClinic = new DrPrescription.Domain.Models.Clinic();
                newClinic.Apartment = old.Apartment;
                newClinic.City = old.City;
                newClinic.Country = old.Country;
                newClinic.Name = old.Name;
                newClinic.Phone = old.Phone;
                newClinic.PostalCode = old.PostalCode;
                newClinic.State = old.State;
                newClinic.StreetAddress = old.StreetAddress;
  
                int idnew = await m_ClinicRepository.PersistAddItemAsync(newClinic);
                ClinicIds[old.ClinicId] = idnew;
            }
        }

        /// <summary>
        /// Runs only after the patient, clinic and health professional copies. A prescription is
        /// copied only when all three of its parents were mapped. For example, a prescription whose
        /// professional was skipped for lack of a speciality is dropped, and its medicines, other
        /// refs, reports and any album linked only through it are dropped with it.
        /// </summary>
        public async Task CopyPrescriptionTable()
        {

            var temlistoldPrescriptions = await m_iPrescriptionRepositorydbV0001.FindAllAsync();
           
            foreach (var tempf in temlistoldPrescriptions)
            {
                if(PatientIds.ContainsKey(tempf.PatientId) && ClinicIds.ContainsKey(tempf.ClinicId) && HealthProfessionalIds.ContainsKey(tempf.HealthProfessionalId))
                {
                    var newPrescription = new DrPrescription.Domain.Models.Prescription();

                    newPrescription.AssignmentDate = tempf.AssignmentDate;
                    // Foreign keys are translated to the new keys, not copied; a guard above
                    // ensures each lookup finds its key.
                    newPrescription.ClinicId = ClinicIds[tempf.ClinicId];
                    newPrescription.HasExpanded = tempf.HasExpanded;
                    newPrescription.HealthProfessionalId = HealthProfessionalIds[tempf.HealthProfessionalId];
                    newPrescription.IsFinished = tempf.IsFinished;

                    newPrescription.Note = tempf.Note;
                    newPrescription.PatientId = PatientIds[tempf.PatientId];

                    newPrescription.Title = tempf.Title;

                    int idnew = await m_iPrescriptionRepository.PersistAddItemAsync(newPrescription);
                    PrescriptionIds[tempf.PrescriptionId] = idnew;
                }
            }
        }

        /// <summary>
        /// Keeps the old AddOnId on the new entity and persists it with PersistUpdateItemAsync
        /// rather than an add. No id map is recorded, and TransfertDataFromDb0001ToDb0002 does not
        /// include this step.
        /// </summary>
        public async Task CopyAdOnTable()
        {
            var temlistoldAddOn =  await m_IAddOnRepositorydbV0001.FindAllAsync();

            foreach (var old in temlistoldAddOn)
            {
                var addOn = new DrPrescription.Domain.Models.AddOn();
                addOn.AddOnId = old.AddOnId;
                addOn.IsPurchased = old.IsPurchased;
                addOn.ProductId = old.ProductId;

                await m_AddOnRepository.PersistUpdateItemAsync(addOn);
            }
        }

        /// <summary>
        /// Must run after the patient and prescription copies, since both maps decide whether an
        /// album is kept.
        /// </summary>
        public async Task CopyAlbumTable()
        {
            var temlistoldAlbums = await m_iAlbumRepositorydbV0001.FindAllAsync();

            foreach (var tempf in temlistoldAlbums)
            {
                // An album is kept when either its patient or its prescription was copied. The
                // mapped link is looked up only when its old id was copied; a link that was not
                // copied is stored as zero, for example old patient 5 skipped while
                // prescription 7 was copied.
                if (PatientIds.ContainsKey(tempf.PatientId) || PrescriptionIds.ContainsKey(tempf.PrescriptionId))
                {
                    var newAlbum = new DrPrescription.Domain.Models.Album();
                    // Zero means no link; an id missing from the map, zero included since zero is
                    // never a key in the maps, is carried over as zero rather than looked up.
                    if (!PatientIds.ContainsKey(tempf.PatientId))
                    {
                        newAlbum.PatientId = 0;
                    }
                    else
                    {
                        newAlbum.PatientId = PatientIds[tempf.PatientId];
                    }
                    if (!PrescriptionIds.ContainsKey(tempf.PrescriptionId))
                    {
                        newAlbum.PrescriptionId = 0;
                    }
                    else
                    {
                        newAlbum.PrescriptionId = PrescriptionIds[tempf.PrescriptionId];
                    }
                    newAlbum.Name = tempf.Name;

                    // The new key goes into AlbumIds, which decides which photos CopyPhotoTable
                    // keeps.
                    int idnew = await m_AlbumRepository.PersistAddItemAsync(newAlbum);
                    AlbumIds[tempf.AlbumId] = idnew;
                }
            }
        }

        /// <summary>
        /// A photo is kept only when its album was copied. Picture data and pixel sizes are carried
        /// over unchanged; only the album link is translated.
        /// </summary>
        public async Task CopyPhotoTable()
        {
            var temlistoldPhotos = await m_iPhotoRepositorydbV0001.FindAllAsync();

            foreach (var tempf in temlistoldPhotos)
            {
                if (AlbumIds.ContainsKey(tempf.AlbumId) )
                {
                    var newphoto = new DrPrescription.Domain.Models.Photo();

                    newphoto.AlbumId = AlbumIds[tempf.AlbumId];
                    newphoto.Name = tempf.Name;
                    newphoto.Picture = tempf.Picture;
                    newphoto.PixelHeight = tempf.PixelHeight;
                    newphoto.PixelWidth = tempf.PixelWidth;

                    int idnew = await m_photoRepository.PersistAddItemAsync(newphoto);
                    photoIds[tempf.PhotoId] = idnew;

                }
            }
        }

        /// <summary>
        /// Must follow the speciality copy. Because that copy maps every old speciality id, a
        /// professional is skipped only when its SpecialityId matches no old speciality row.
        /// </summary>
        public async Task CopyHealthProfessionalTable()
        {
            var temlistoldHealthProfessionals = await m_iHealthProfessionalRepositorydbV0001.FindAllAsync();

            foreach (var tempf in temlistoldHealthProfessionals)
            {
                if( HealthProfessionalSpecialityIds.ContainsKey(tempf.SpecialityId))
                {
                    var healt = new DrPrescription.Domain.Models.HealthProfessional();
                    healt.Name = tempf.Name;
                    healt.Note = tempf.Note;
                    healt.Phone = tempf.Phone;
                    healt.RegistrationNo = tempf.RegistrationNo;
                    healt.SpecialityId = HealthProfessionalSpecialityIds[tempf.SpecialityId];

                    int idnew = await m_HealthProfessionalRepository.PersistAddItemAsync(healt);
                    // HealthProfessionalIds gates prescriptions, so a skipped professional also
                    // removes every prescription that refers to it.
                    HealthProfessionalIds[tempf.HealthProfessionalId] = idnew;
                }
            }
        }

        /// <summary>
        /// An other-ref row survives only if its prescription was copied; its title and instruction
        /// are carried over as they are.
        /// </summary>
        public async Task CopyOtherRefTable()
        {
            var temlistoldOtherRefs = await m_iOtherRefRepositorydbV0001.FindAllAsync();

            foreach (var tempf in temlistoldOtherRefs)
            {
                if( PrescriptionIds.ContainsKey(tempf.PrescriptionId))
                {
                    var newOtherRef = new DrPrescription.Domain.Models.OtherRef();
                    newOtherRef.Instruction = tempf.Instruction;
                    newOtherRef.PrescriptionId = PrescriptionIds[tempf.PrescriptionId];
                    newOtherRef.Title = tempf.Title;

                    int idnew = await m_OtherRefRepository.PersistAddItemAsync(newOtherRef);
                    OtherRefIds[tempf.OtherRefId] = idnew;
                }
            }
        }

        /// <summary>
        /// Needs the medicine type, prescription and medicine data maps to be filled first. For
        /// example, a medicine with data id 4, type id 2 and prescription id 9 is copied only if
        /// all three keys are present. Its data and prescription ids are translated, and its type
        /// id maps to itself.
        /// </summary>
        public async Task CopyMedicineTable()
        {
            var temlistoldMedicines = await m_iMedicineRepositorydbV0001.FindAllAsync();

            foreach (var tempf in temlistoldMedicines)
            {
                if (MedicinesTypeIds.ContainsKey(tempf.MedicineTypeId) && PrescriptionIds.ContainsKey(tempf.PrescriptionId) && MedicinesDataIds.ContainsKey(tempf.MedicineDataId))
                {
                    var newMedicine = new DrPrescription.Domain.Models.Medicine();
                    newMedicine.Dispense = tempf.Dispense;
                    newMedicine.Dose = tempf.Dose;
                    newMedicine.DoseUnit = tempf.DoseUnit;
                    newMedicine.Instruction = tempf.Instruction;
                    newMedicine.IsGenericAllowed = tempf.IsGenericAllowed;

                    newMedicine.MedicineDataId = MedicinesDataIds[tempf.MedicineDataId];
                    newMedicine.MedicineTypeId = MedicinesTypeIds[tempf.MedicineTypeId];
                    newMedicine.Name = tempf.Name;
                    newMedicine.NbrOfRenewTime = tempf.NbrOfRenewTime;

                    newMedicine.PrescriptionId = PrescriptionIds[tempf.PrescriptionId];
                    newMedicine.StartDate = tempf.StartDate;

                    int idnew = await m_iMedicineRepository.PersistAddItemAsync(newMedicine);
                    MedicinesIds[tempf.MedicineId] = idnew;
                }
            }
        }

        /// <summary>
        /// Every old medicine data row is copied without a filter, because nothing it depends on is
        /// checked. New keys go into MedicinesDataIds for the medicine copy.
        /// </summary>
        public async Task CopyMedicineDataTable()
        {
            var temlistoldMedicinesData = await m_iMedicineDataRepositorydbV0001.FindAllAsync();

            foreach (var tempf in temlistoldMedicinesData)
            {
                var newMedicineData = new DrPrescription.Domain.Models.MedicineData();
                newMedicineData.Name = tempf.Name;

                int idnew =  await m_iMedicineDataRepository.PersistAddItemAsync(newMedicineData);
                MedicinesDataIds[tempf.MedicineDataId] = idnew;
            }
        }

        /// <summary>
        /// Inserts nothing. It maps each old type id to itself, so a copied medicine keeps its old
        /// MedicineTypeId, and the map exists only to pass the medicine copy's key check.
        /// </summary>
        public async Task CopyMedicineTypeTable()
        {
            foreach (var tempf in await m_iMedicineTypeRepositorydbV0001.FindAllAsync())
            {
                MedicinesTypeIds[tempf.MedicineTypeId] = tempf.MedicineTypeId;
            }
        }

        /// <summary>
        /// A medicine report is kept only when its prescription was copied; its title and
        /// instruction are carried over with the translated prescription key.
        /// </summary>
        public async Task CopyMedicineReportTable()
        {
            var temlistoldMedicinesReports = await m_iMedicineReportRepositorydbV0001.FindAllAsync();

            foreach (var tempf in temlistoldMedicinesReports)
            {
                if( PrescriptionIds.ContainsKey(tempf.PrescriptionId))
                {
                    var newMedicineReport = new DrPrescription.Domain.Models.MedReport();
                    newMedicineReport.Instruction = tempf.Instruction;
                    newMedicineReport.Title = tempf.Title;
                    newMedicineReport.PrescriptionId = PrescriptionIds[tempf.PrescriptionId];

                    int idnew = await m_iMedicineReportRepository.PersistAddItemAsync(newMedicineReport);
                    MedicinesReportIds[tempf.MedReportId] = idnew;
                }
            }
        }
        #endregion
        #region copieAll
        /// <summary>
        /// Runs the copies in parent-before-child order on this instance's shared maps. It returns
        /// true only when every step finishes. Any exception stops the remaining steps and gives
        /// false. This method does nothing to remove rows that earlier steps already persisted.
        /// </summary>
        public async Task<bool> TransfertDataFromDb0001ToDb0002()
        {
            bool result = false;

            try
            {
                // Clinics and professionals have to be mapped before prescriptions, and
                // professionals in turn need the speciality map.
                await CopyClinicTable();
                await CopyHealthProfessionalSpecialityTable();
                await CopyHealthProfessionalTable();
                await CopyPatientTable();

                // Prescriptions come after clinics, specialities, professionals and patients,
                // because all three of their parent maps must be complete first.
                await CopyPrescriptionTable();
                // Medicine data and types are mapped before medicines, which check both maps and
                // the prescription map.
                await CopyMedicineDataTable();
                await CopyMedicineTypeTable();
                await CopyMedicineTable();
                // Other refs, reports and albums all read PrescriptionIds, so they follow the
                // prescription copy.
                await CopyOtherRefTable();
                await CopyMedicineReportTable();
                await CopyAlbumTable();
                // Photos come last because they depend on AlbumIds.
                await CopyPhotoTable();
                result = true;
            }
            catch (Exception )
            {
                // The exception itself is discarded, so a caller learns only that the transfer did
                // not finish.
                result = false;
            }
            return result;
        }



        #endregion
    }
}
