/*
 * Declares the contract that callers use for every read and write of the health entities:
 * medicines, lab test data, patients, professionals, prescriptions, reports, albums, photos and
 * the measurement classifications. Each entity gets a block of members with one shared shape, so
 * the blocks can be compared side by side and the differences stand out, such as which blocks have
 * an async insert, which have a lookup by name, and where the graph reads sit. Reads come in
 * synchronous and Task-returning pairs keyed by an int id or an SN string. Writes come as void
 * ViaUOW forms and as direct forms that return an int.
 */
using SpeedyData.AutoQueries;
using SpeedyMVP.Infrastructure.Models;
using System.Threading.Tasks;
using System.Collections.Generic;
using DrPrescription.Domain.Models.dbV0000;

namespace DrPrescription.Domain.Models.dbV0000.Services
{
    /// <summary>
    /// Contract for every data operation of the app, one block per entity. Most blocks follow the
    /// same shape: Register, lookup by id and by name, list, and delete, insert and update in two
    /// forms. Methods ending in ViaUOW return nothing, so their outcome can only be seen through
    /// the unit of work. The plain forms return an int directly.
    /// </summary>
    public interface IHealthManagerService : IService
    {
        /// <summary>
        /// The Medicine block is the pattern repeated for each entity through TestResult. Keep new
        /// members in the same order so the blocks stay comparable.
        /// </summary>
        void RegisterMedicine(Medicine Medicine);
        /// <summary>
        /// Ids here are plain int. The repository FindBy overrides in this document take their key
        /// as object and cast it to int, so an int such as this is the only key type those casts
        /// accept; any other boxed type would throw there.
        /// </summary>
        Medicine GetMedicineById(int MedicineId);
        /// <summary>
        /// Async twin of the id lookup. The Task wraps the same entity type, and the signature
        /// alone does not say whether a missing id gives null or a faulted task.
        /// </summary>
        Task<Medicine> GetMedicineByIdAsync(int MedicineId);
        /// <summary>
        /// The lookup takes the SN string as its only key. Nothing in this contract says what
        /// happens when no entity or several entities match.
        /// </summary>
        Medicine GetMedicineByName(string MedicineSN);
        /// <summary>
        /// Uses the same SN string key as the synchronous form, not an id.
        /// </summary>
        Task<Medicine> GetMedicineByNameAsync(string MedicineSN);
        /// <summary>
        /// The whole set comes back as an IList, so a caller can index and count it. The FindAll
        /// overrides in this document build a List and return it, ordered by id for TestResult and
        /// SugarLevelClassification but in database order for WeightClassification.
        /// </summary>
        IList<Medicine> GetMedicines();
        /// <summary>
        /// Same element type and IList wrapper as the synchronous list read, unlike
        /// GetPatientsGraphAsync further down, which returns an ICollection.
        /// </summary>
        Task<IList<Medicine>> GetMedicinesAsync();
        /// <summary>
        /// Delete takes the whole entity, not an id. The repository delete overrides shown here
        /// copy the id from the item into a field and filter on that field, so the item must carry
        /// its stored id.
        /// </summary>
        void DeleteMedicineViaUOW(Medicine Medicine);
        /// <summary>
        /// The int is what a caller checks. In this document TestResultRepository returns 0 without
        /// touching the database when the id is zero or below, while the sugar level and weight
        /// classification repositories send the delete for any id, zero included.
        /// </summary>
        int DeleteMedicine(Medicine Medicine);
        /// <summary>
        /// Unlike InsertMedicine, this form hands nothing back, so any key the insert produces is
        /// not reported through this call.
        /// </summary>
        void InsertMedicineViaUOW(Medicine Medicine);
        /// <summary>
        /// The plural ViaUOW form takes a whole list in one call. No plain int-returning variant
        /// exists for inserting many at once.
        /// </summary>
        void InsertMedicinesViaUOW(IList<Medicine> Medicines);
        /// <summary>
        /// The contract does not say whether this int is a new key or a row count. The repository
        /// insert overrides shown pass the data layer's result through Convert.ToInt32 before
        /// returning it.
        /// </summary>
        int InsertMedicine(Medicine Medicine);
        /// <summary>
        /// Only the entities from Medicine through TestResult have an async insert. Patient and
        /// everything declared after it offer only synchronous inserts.
        /// </summary>
        Task<int> InsertMedicineAsync(Medicine Medicine);
        /// <summary>
        /// Takes the full entity; in the repository update overrides shown, the id it carries is
        /// what selects the row to overwrite.
        /// </summary>
        void UpdateMedicineViaUOW(Medicine Medicine);
        /// <summary>
        /// A 0 result can mean different things per entity. TestResultRepository skips the update
        /// and returns 0 for an id of zero or below, while SugarLevelClassificationRepository and
        /// WeightClassificationRepository issue the update for any id.
        /// </summary>
        int UpdateMedicine(Medicine Medicine);

        /// <summary>
        /// OtherRef repeats the Medicine block member for member, async insert included.
        /// </summary>
        void RegisterOtherRef(OtherRef OtherRef);
        /// <summary>
        /// Lookup by int id, with the async twin on the next member.
        /// </summary>
        OtherRef GetOtherRefById(int OtherRefId);
        Task<OtherRef> GetOtherRefByIdAsync(int OtherRefId);
        OtherRef GetOtherRefByName(string OtherRefSN);
        Task<OtherRef> GetOtherRefByNameAsync(string OtherRefSN);
        /// <summary>
        /// Returns all OtherRef entities; no filter parameter exists here.
        /// </summary>
        IList<OtherRef> GetOtherRefs();
        Task<IList<OtherRef>> GetOtherRefsAsync();
        void DeleteOtherRefViaUOW(OtherRef OtherRef);
        int DeleteOtherRef(OtherRef OtherRef);
        void InsertOtherRefViaUOW(OtherRef OtherRef);
        void InsertOtherRefsViaUOW(IList<OtherRef> OtherRefs);
        int InsertOtherRef(OtherRef OtherRef);
        Task<int> InsertOtherRefAsync(OtherRef OtherRef);
        void UpdateOtherRefViaUOW(OtherRef OtherRef);
        int UpdateOtherRef(OtherRef OtherRef);

        /// <summary>
        /// MedicineType has the same fifteen members as Medicine, in the same order.
        /// </summary>
        void RegisterMedicineType(MedicineType MedicineType);
        MedicineType GetMedicineTypeById(int MedicineTypeId);
        Task<MedicineType> GetMedicineTypeByIdAsync(int MedicineTypeId);
        /// <summary>
        /// Name lookups take an SN string, the same key style as every other by-name member.
        /// </summary>
        MedicineType GetMedicineTypeByName(string MedicineTypeSN);
        Task<MedicineType> GetMedicineTypeByNameAsync(string MedicineTypeSN);
        IList<MedicineType> GetMedicineTypes();
        Task<IList<MedicineType>> GetMedicineTypesAsync();
        void DeleteMedicineTypeViaUOW(MedicineType MedicineType);
        int DeleteMedicineType(MedicineType MedicineType);
        void InsertMedicineTypeViaUOW(MedicineType MedicineType);
        void InsertMedicineTypesViaUOW(IList<MedicineType> MedicineTypes);
        int InsertMedicineType(MedicineType MedicineType);
        Task<int> InsertMedicineTypeAsync(MedicineType MedicineType);
        void UpdateMedicineTypeViaUOW(MedicineType MedicineType);
        int UpdateMedicineType(MedicineType MedicineType);

        /// <summary>
        /// MedicineData keeps the fifteen-member shape. Its plurals add a plain s to the entity
        /// name, as in GetMedicineDatas, and an implementation must use these exact names.
        /// </summary>
        void RegisterMedicineData(MedicineData MedicineData);
        MedicineData GetMedicineDataById(int MedicineDataId);
        Task<MedicineData> GetMedicineDataByIdAsync(int MedicineDataId);
        MedicineData GetMedicineDataByName(string MedicineDataSN);
        Task<MedicineData> GetMedicineDataByNameAsync(string MedicineDataSN);
        IList<MedicineData> GetMedicineDatas();
        Task<IList<MedicineData>> GetMedicineDatasAsync();
        void DeleteMedicineDataViaUOW(MedicineData MedicineData);
        int DeleteMedicineData(MedicineData MedicineData);
        void InsertMedicineDataViaUOW(MedicineData MedicineData);
        /// <summary>
        /// The list insert exists only in the ViaUOW form, as in every block.
        /// </summary>
        void InsertMedicineDatasViaUOW(IList<MedicineData> MedicineDatas);
        int InsertMedicineData(MedicineData MedicineData);
        Task<int> InsertMedicineDataAsync(MedicineData MedicineData);
        void UpdateMedicineDataViaUOW(MedicineData MedicineData);
        int UpdateMedicineData(MedicineData MedicineData);

        /// <summary>
        /// Field follows the same fifteen-member shape with an async insert.
        /// </summary>
        void RegisterField(Field Field);
        Field GetFieldById(int FieldId);
        Task<Field> GetFieldByIdAsync(int FieldId);
        /// <summary>
        /// Same SN string key style as the other by-name lookups.
        /// </summary>
        Field GetFieldByName(string FieldSN);
        Task<Field> GetFieldByNameAsync(string FieldSN);
        IList<Field> GetFields();
        Task<IList<Field>> GetFieldsAsync();
        void DeleteFieldViaUOW(Field Field);
        int DeleteField(Field Field);
        void InsertFieldViaUOW(Field Field);
        void InsertFieldsViaUOW(IList<Field> Fields);
        int InsertField(Field Field);
        Task<int> InsertFieldAsync(Field Field);
        void UpdateFieldViaUOW(Field Field);
        int UpdateField(Field Field);

        /// <summary>
        /// FieldResult follows the same shape, including the async insert.
        /// </summary>
        void RegisterFieldResult(FieldResult FieldResult);
        FieldResult GetFieldResultById(int FieldResultId);
        Task<FieldResult> GetFieldResultByIdAsync(int FieldResultId);
        FieldResult GetFieldResultByName(string FieldResultSN);
        Task<FieldResult> GetFieldResultByNameAsync(string FieldResultSN);
        /// <summary>
        /// Full list of FieldResult entities, with no filter by field or test.
        /// </summary>
        IList<FieldResult> GetFieldResults();
        Task<IList<FieldResult>> GetFieldResultsAsync();
        void DeleteFieldResultViaUOW(FieldResult FieldResult);
        int DeleteFieldResult(FieldResult FieldResult);
        void InsertFieldResultViaUOW(FieldResult FieldResult);
        void InsertFieldResultsViaUOW(IList<FieldResult> FieldResults);
        int InsertFieldResult(FieldResult FieldResult);
        Task<int> InsertFieldResultAsync(FieldResult FieldResult);
        void UpdateFieldResultViaUOW(FieldResult FieldResult);
        int UpdateFieldResult(FieldResult FieldResult);

        /// <summary>
        /// TestResult is the last block with an async insert. TestResultRepository is the one
        /// repository in this document with async overrides for insert, update and reads.
        /// </summary>
        void RegisterTestResult(TestResult TestResult);
        /// <summary>
        /// TestResultRepository.FindBy loads every row through FindAll and filters in memory, so
        /// each id lookup there reads the whole table.
        /// </summary>
        TestResult GetTestResultById(int TestResultId);
        Task<TestResult> GetTestResultByIdAsync(int TestResultId);
        TestResult GetTestResultByName(string TestResultSN);
        Task<TestResult> GetTestResultByNameAsync(string TestResultSN);
        IList<TestResult> GetTestResults();
        /// <summary>
        /// TestResultRepository.FindAllAsync builds the same id-ordered query as FindAll and copies
        /// the awaited result into a new list with ToList.
        /// </summary>
        Task<IList<TestResult>> GetTestResultsAsync();
        void DeleteTestResultViaUOW(TestResult TestResult);
        int DeleteTestResult(TestResult TestResult);
        void InsertTestResultViaUOW(TestResult TestResult);
        void InsertTestResultsViaUOW(IList<TestResult> TestResults);
        int InsertTestResult(TestResult TestResult);
        /// <summary>
        /// TestResultRepository.PersistNewItemAsync awaits InsertAsync and converts the result with
        /// Convert.ToInt32, matching the synchronous insert.
        /// </summary>
        Task<int> InsertTestResultAsync(TestResult TestResult);
        void UpdateTestResultViaUOW(TestResult TestResult);
        /// <summary>
        /// TestResultRepository returns 0 from both its synchronous and async update when the id is
        /// zero or below, without issuing a statement.
        /// </summary>
        int UpdateTestResult(TestResult TestResult);

        /// <summary>
        /// Objeto complexo
        /// </summary>
        IList<Patient> GetPatientsGraph();
        /// <summary>
        /// Objeto complexo
        /// </summary>
        Task<ICollection<Patient>> GetPatientsGraphAsync();

        /// <summary>
        /// From here on the blocks have no InsertAsync. The graph members marked as complex objects
        /// sit between the plain members.
        /// </summary>
        void RegisterPatient(Patient Patient);
        /// <summary>
        /// Plain patient lookup by id; the graph reads that return a Patient take a patientId of
        /// the same int type.
        /// </summary>
        Patient GetPatientById(int PatientId);
        Task<Patient> GetPatientByIdAsync(int PatientId);
        Patient GetPatientByName(string PatientSN);
        /// <summary>
        /// By-name lookups exist for Patient but not for EventMeasurment or the classification
        /// entities further down.
        /// </summary>
        Task<Patient> GetPatientByNameAsync(string PatientSN);

        /// <summary>
        /// Objeto complexo
        /// </summary>
        Patient GetPrescriptionsForRefByPatientId(int patientId);
        /// <summary>
        /// Objeto complexo
        /// </summary>
        Patient GetPrescriptionsForLetterByPatientId(int patientId);
        /// <summary>
        /// Objeto complexo
        /// </summary>
        Patient GetPrescriptionsForMedicinesByPatientId(int patientId);

        /// <summary>
        /// Flat patient list, as opposed to the two graph reads declared near it.
        /// </summary>
        IList<Patient> GetPatients();
        /// <summary>
        /// Objeto complexo
        /// </summary>
        IList<Patient> GetPatientsWithPatientAlbumGraph();
        /// <summary>
        /// This is the async form of GetPatients, not of either graph method.
        /// </summary>
        Task<IList<Patient>> GetPatientsAsync();
        /// <summary>
        /// Patient writes keep the ViaUOW and direct pairs but, as noted above, stop short of an
        /// async insert.
        /// </summary>
        void DeletePatientViaUOW(Patient Patient);
        int DeletePatient(Patient Patient);
        void InsertPatientViaUOW(Patient Patient);
        void InsertPatientsViaUOW(IList<Patient> Patients);
        /// <summary>
        /// Only a synchronous direct insert exists for Patient; its int result carries the same
        /// unstated meaning as in the other blocks.
        /// </summary>
        int InsertPatient(Patient Patient);
        void UpdatePatientViaUOW(Patient Patient);
        int UpdatePatient(Patient Patient);

        /// <summary>
        /// HealthProfessional, Clinic, speciality, lab test type, field and ref blocks all follow
        /// the patient-style shape without InsertAsync.
        /// </summary>
        void RegisterHealthProfessional(HealthProfessional HealthProfessional);
        /// <summary>
        /// Lookup by int id with an async twin, as in the earlier blocks.
        /// </summary>
        HealthProfessional GetHealthProfessionalById(int HealthProfessionalId);
        Task<HealthProfessional> GetHealthProfessionalByIdAsync(int HealthProfessionalId);
        HealthProfessional GetHealthProfessionalByName(string HealthProfessionalSN);
        Task<HealthProfessional> GetHealthProfessionalByNameAsync(string HealthProfessionalSN);
        /// <summary>
        /// Returns every HealthProfessional; nothing here filters by clinic or speciality.
        /// </summary>
        IList<HealthProfessional> GetHealthProfessionals();
        Task<IList<HealthProfessional>> GetHealthProfessionalsAsync();
        void DeleteHealthProfessionalViaUOW(HealthProfessional HealthProfessional);
        int DeleteHealthProfessional(HealthProfessional HealthProfessional);
        void InsertHealthProfessionalViaUOW(HealthProfessional HealthProfessional);
        void InsertHealthProfessionalsViaUOW(IList<HealthProfessional> HealthProfessionals);
        int InsertHealthProfessional(HealthProfessional HealthProfessional);
        void UpdateHealthProfessionalViaUOW(HealthProfessional HealthProfessional);
        int UpdateHealthProfessional(HealthProfessional HealthProfessional);

        /// <summary>
        /// Clinic has the fourteen-member shape without an async insert.
        /// </summary>
        void RegisterClinic(Clinic Clinic);
        Clinic GetClinicById(int ClinicId);
        Task<Clinic> GetClinicByIdAsync(int ClinicId);
        /// <summary>
        /// By-name lookup keyed by an SN string.
        /// </summary>
        Clinic GetClinicByName(string ClinicSN);
        Task<Clinic> GetClinicByNameAsync(string ClinicSN);
        IList<Clinic> GetClinics();
        Task<IList<Clinic>> GetClinicsAsync();
        void DeleteClinicViaUOW(Clinic Clinic);
        int DeleteClinic(Clinic Clinic);
        void InsertClinicViaUOW(Clinic Clinic);
        void InsertClinicsViaUOW(IList<Clinic> Clinics);
        int InsertClinic(Clinic Clinic);
        void UpdateClinicViaUOW(Clinic Clinic);
        int UpdateClinic(Clinic Clinic);

        /// <summary>
        /// HealthProfessionalSpeciality members form the plural by appending s, as in
        /// GetHealthProfessionalSpecialitys, and an implementation must match these exact names.
        /// </summary>
        void RegisterHealthProfessionalSpeciality(HealthProfessionalSpeciality HealthProfessionalSpeciality);
        HealthProfessionalSpeciality GetHealthProfessionalSpecialityById(int HealthProfessionalSpecialityId);
        Task<HealthProfessionalSpeciality> GetHealthProfessionalSpecialityByIdAsync(int HealthProfessionalSpecialityId);
        HealthProfessionalSpeciality GetHealthProfessionalSpecialityByName(string HealthProfessionalSpecialitySN);
        Task<HealthProfessionalSpeciality> GetHealthProfessionalSpecialityByNameAsync(string HealthProfessionalSpecialitySN);
        IList<HealthProfessionalSpeciality> GetHealthProfessionalSpecialitys();
        Task<IList<HealthProfessionalSpeciality>> GetHealthProfessionalSpecialitysAsync();
        void DeleteHealthProfessionalSpecialityViaUOW(HealthProfessionalSpeciality HealthProfessionalSpeciality);
        int DeleteHealthProfessionalSpeciality(HealthProfessionalSpeciality HealthProfessionalSpeciality);
        void InsertHealthProfessionalSpecialityViaUOW(HealthProfessionalSpeciality HealthProfessionalSpeciality);
        void InsertHealthProfessionalSpecialitysViaUOW(IList<HealthProfessionalSpeciality> HealthProfessionalSpecialitys);
        int InsertHealthProfessionalSpeciality(HealthProfessionalSpeciality HealthProfessionalSpeciality);
        void UpdateHealthProfessionalSpecialityViaUOW(HealthProfessionalSpeciality HealthProfessionalSpeciality);
        int UpdateHealthProfessionalSpeciality(HealthProfessionalSpeciality HealthProfessionalSpeciality);

        /// <summary>
        /// LabTestType has the fourteen-member shape.
        /// </summary>
        void RegisterLabTestType(LabTestType LabTestType);
        LabTestType GetLabTestTypeById(int LabTestTypeId);
        Task<LabTestType> GetLabTestTypeByIdAsync(int LabTestTypeId);
        LabTestType GetLabTestTypeByName(string LabTestTypeSN);
        Task<LabTestType> GetLabTestTypeByNameAsync(string LabTestTypeSN);
        IList<LabTestType> GetLabTestTypes();
        Task<IList<LabTestType>> GetLabTestTypesAsync();
        void DeleteLabTestTypeViaUOW(LabTestType LabTestType);
        int DeleteLabTestType(LabTestType LabTestType);
        void InsertLabTestTypeViaUOW(LabTestType LabTestType);
        void InsertLabTestTypesViaUOW(IList<LabTestType> LabTestTypes);
        int InsertLabTestType(LabTestType LabTestType);
        void UpdateLabTestTypeViaUOW(LabTestType LabTestType);
        int UpdateLabTestType(LabTestType LabTestType);

        /// <summary>
        /// LabTestTypeField has the same shape; there is no member here that lists fields for one
        /// lab test type.
        /// </summary>
        void RegisterLabTestTypeField(LabTestTypeField LabTestTypeField);
        LabTestTypeField GetLabTestTypeFieldById(int LabTestTypeFieldId);
        Task<LabTestTypeField> GetLabTestTypeFieldByIdAsync(int LabTestTypeFieldId);
        LabTestTypeField GetLabTestTypeFieldByName(string LabTestTypeFieldSN);
        Task<LabTestTypeField> GetLabTestTypeFieldByNameAsync(string LabTestTypeFieldSN);
        IList<LabTestTypeField> GetLabTestTypeFields();
        Task<IList<LabTestTypeField>> GetLabTestTypeFieldsAsync();
        void DeleteLabTestTypeFieldViaUOW(LabTestTypeField LabTestTypeField);
        int DeleteLabTestTypeField(LabTestTypeField LabTestTypeField);
        void InsertLabTestTypeFieldViaUOW(LabTestTypeField LabTestTypeField);
        void InsertLabTestTypeFieldsViaUOW(IList<LabTestTypeField> LabTestTypeFields);
        int InsertLabTestTypeField(LabTestTypeField LabTestTypeField);
        void UpdateLabTestTypeFieldViaUOW(LabTestTypeField LabTestTypeField);
        int UpdateLabTestTypeField(LabTestTypeField LabTestTypeField);

        /// <summary>
        /// LabTestRef has the plain block, followed by two graph reads keyed by a lower-case
        /// labtestrefid.
        /// </summary>
        void RegisterLabTestRef(LabTestRef LabTestRef);
        LabTestRef GetLabTestRefById(int LabTestRefId);
        Task<LabTestRef> GetLabTestRefByIdAsync(int LabTestRefId);
        LabTestRef GetLabTestRefByName(string LabTestRefSN);
        Task<LabTestRef> GetLabTestRefByNameAsync(string LabTestRefSN);
        IList<LabTestRef> GetLabTestRefs();
        Task<IList<LabTestRef>> GetLabTestRefsAsync();
        void DeleteLabTestRefViaUOW(LabTestRef LabTestRef);
        int DeleteLabTestRef(LabTestRef LabTestRef);
        void InsertLabTestRefViaUOW(LabTestRef LabTestRef);
        void InsertLabTestRefsViaUOW(IList<LabTestRef> LabTestRefs);
        int InsertLabTestRef(LabTestRef LabTestRef);
        void UpdateLabTestRefViaUOW(LabTestRef LabTestRef);
        /// <summary>
        /// The graph reads come after this update, so the plain block stays contiguous.
        /// </summary>
        int UpdateLabTestRef(LabTestRef LabTestRef);
        /// <summary>
        /// Objeto complexo
        /// </summary>
        LabTestRef GetLabTestRefsGraph(int labtestrefid);
        /// <summary>
        /// Objeto complexo
        /// </summary>
        Task<LabTestRef> GetLabTestRefsGraphAsync(int labtestrefid);

        /// <summary>
        /// Prescription adds GetAlbumAssociatedToPrescriptionId between the list reads and the
        /// writes; otherwise it has the fourteen-member shape.
        /// </summary>
        void RegisterPrescription(Prescription Prescription);
        /// <summary>
        /// Plain prescription read by id; the patient-keyed prescription reads above return a
        /// Patient instead.
        /// </summary>
        Prescription GetPrescriptionById(int PrescriptionId);
        Task<Prescription> GetPrescriptionByIdAsync(int PrescriptionId);
        Prescription GetPrescriptionByName(string PrescriptionSN);
        Task<Prescription> GetPrescriptionByNameAsync(string PrescriptionSN);
        IList<Prescription> GetPrescriptions();
        Task<IList<Prescription>> GetPrescriptionsAsync();
        /// <summary>
        /// Objeto complexo
        /// </summary>
        Album GetAlbumAssociatedToPrescriptionId(int PrescriptionId);
        void DeletePrescriptionViaUOW(Prescription Prescription);
        int DeletePrescription(Prescription Prescription);
        void InsertPrescriptionViaUOW(Prescription Prescription);
        void InsertPrescriptionsViaUOW(IList<Prescription> Prescriptions);
        int InsertPrescription(Prescription Prescription);
        void UpdatePrescriptionViaUOW(Prescription Prescription);
        int UpdatePrescription(Prescription Prescription);

        /// <summary>
        /// MedReport mirrors Prescription, including an album lookup keyed by the report id.
        /// </summary>
        void RegisterMedReport(MedReport MedReport);
        MedReport GetMedReportById(int MedReportId);
        Task<MedReport> GetMedReportByIdAsync(int MedReportId);
        MedReport GetMedReportByName(string MedReportSN);
        Task<MedReport> GetMedReportByNameAsync(string MedReportSN);
        IList<MedReport> GetMedReports();
        Task<IList<MedReport>> GetMedReportsAsync();
        /// <summary>
        /// Complex object
        /// </summary>
        Album GetAlbumAssociatedToMedReportId(int MedReportId);
        void DeleteMedReportViaUOW(MedReport MedReport);
        int DeleteMedReport(MedReport MedReport);
        void InsertMedReportViaUOW(MedReport MedReport);
        void InsertMedReportsViaUOW(IList<MedReport> MedReports);
        int InsertMedReport(MedReport MedReport);
        void UpdateMedReportViaUOW(MedReport MedReport);
        int UpdateMedReport(MedReport MedReport);

        /// <summary>
        /// Album has the plain block only; the album reads keyed by a prescription or report id are
        /// declared in those blocks.
        /// </summary>
        void RegisterAlbum(Album Album);
        Album GetAlbumById(int AlbumId);
        Task<Album> GetAlbumByIdAsync(int AlbumId);
        Album GetAlbumByName(string AlbumSN);
        Task<Album> GetAlbumByNameAsync(string AlbumSN);
        IList<Album> GetAlbums();
        Task<IList<Album>> GetAlbumsAsync();
        void DeleteAlbumViaUOW(Album Album);
        int DeleteAlbum(Album Album);
        void InsertAlbumViaUOW(Album Album);
        void InsertAlbumsViaUOW(IList<Album> Albums);
        int InsertAlbum(Album Album);
        void UpdateAlbumViaUOW(Album Album);
        int UpdateAlbum(Album Album);

        /// <summary>
        /// Photo has the fourteen-member shape with no graph read.
        /// </summary>
        void RegisterPhoto(Photo Photo);
        Photo GetPhotoById(int PhotoId);
        Task<Photo> GetPhotoByIdAsync(int PhotoId);
        Photo GetPhotoByName(string PhotoSN);
        Task<Photo> GetPhotoByNameAsync(string PhotoSN);
        IList<Photo> GetPhotos();
        Task<IList<Photo>> GetPhotosAsync();
        void DeletePhotoViaUOW(Photo Photo);
        int DeletePhoto(Photo Photo);
        void InsertPhotoViaUOW(Photo Photo);
        void InsertPhotosViaUOW(IList<Photo> Photos);
        int InsertPhoto(Photo Photo);
        void UpdatePhotoViaUOW(Photo Photo);
        int UpdatePhoto(Photo Photo);

        /// <summary>
        /// EventMeasurment and the four classification blocks have no lookup by name. Id and full
        /// list are the only read paths.
        /// </summary>
        void RegisterEventMeasurment(EventMeasurment EventMeasurment);
        /// <summary>
        /// Lookup by int id is one of the only two read paths for this entity.
        /// </summary>
        EventMeasurment GetEventMeasurmentById(int EventMeasurmentId);
        Task<EventMeasurment> GetEventMeasurmentByIdAsync(int EventMeasurmentId);
        /// <summary>
        /// Full list read; with no name lookup, callers find a specific measurement either by id or
        /// by filtering this list.
        /// </summary>
        IList<EventMeasurment> GetEventMeasurments();
        Task<IList<EventMeasurment>> GetEventMeasurmentsAsync();
        void DeleteEventMeasurmentViaUOW(EventMeasurment EventMeasurment);
        int DeleteEventMeasurment(EventMeasurment EventMeasurment);
        void InsertEventMeasurmentViaUOW(EventMeasurment EventMeasurment);
        void InsertEventMeasurmentsViaUOW(IList<EventMeasurment> EventMeasurments);
        int InsertEventMeasurment(EventMeasurment EventMeasurment);
        void UpdateEventMeasurmentViaUOW(EventMeasurment EventMeasurment);
        int UpdateEventMeasurment(EventMeasurment EventMeasurment);

        /// <summary>
        /// The height, weight, sugar level and blood pressure classification blocks are identical
        /// apart from the entity type.
        /// </summary>
        void RegisterHeightClassification(HeightClassification HeightClassification);
        /// <summary>
        /// HeightClassification starts the four classification blocks, each with twelve members.
        /// </summary>
        HeightClassification GetHeightClassificationById(int HeightClassificationId);
        Task<HeightClassification> GetHeightClassificationByIdAsync(int HeightClassificationId);
        IList<HeightClassification> GetHeightClassifications();
        Task<IList<HeightClassification>> GetHeightClassificationsAsync();
        void DeleteHeightClassificationViaUOW(HeightClassification HeightClassification);
        int DeleteHeightClassification(HeightClassification HeightClassification);
        void InsertHeightClassificationViaUOW(HeightClassification HeightClassification);
        void InsertHeightClassificationsViaUOW(IList<HeightClassification> HeightClassifications);
        int InsertHeightClassification(HeightClassification HeightClassification);
        void UpdateHeightClassificationViaUOW(HeightClassification HeightClassification);
        int UpdateHeightClassification(HeightClassification HeightClassification);

        /// <summary>
        /// WeightClassification has the same twelve members; the joined read at the end of the
        /// interface returns this same entity type.
        /// </summary>
        void RegisterWeightClassification(WeightClassification WeightClassification);
        WeightClassification GetWeightClassificationById(int WeightClassificationId);
        Task<WeightClassification> GetWeightClassificationByIdAsync(int WeightClassificationId);
        /// <summary>
        /// WeightClassificationRepository.FindAll has no OrderBy, so its list comes back in the
        /// order the database returns.
        /// </summary>
        IList<WeightClassification> GetWeightClassifications();
        Task<IList<WeightClassification>> GetWeightClassificationsAsync();
        void DeleteWeightClassificationViaUOW(WeightClassification WeightClassification);
        int DeleteWeightClassification(WeightClassification WeightClassification);
        void InsertWeightClassificationViaUOW(WeightClassification WeightClassification);
        void InsertWeightClassificationsViaUOW(IList<WeightClassification> WeightClassifications);
        int InsertWeightClassification(WeightClassification WeightClassification);
        void UpdateWeightClassificationViaUOW(WeightClassification WeightClassification);
        int UpdateWeightClassification(WeightClassification WeightClassification);

        /// <summary>
        /// SugarLevelClassification has the twelve-member classification shape.
        /// </summary>
        void RegisterSugarLevelClassification(SugarLevelClassification SugarLevelClassification);
        /// <summary>
        /// SugarLevelClassificationRepository.FindBy walks the full id-ordered list and returns
        /// null when no row matches.
        /// </summary>
        SugarLevelClassification GetSugarLevelClassificationById(int SugarLevelClassificationId);
        Task<SugarLevelClassification> GetSugarLevelClassificationByIdAsync(int SugarLevelClassificationId);
        IList<SugarLevelClassification> GetSugarLevelClassifications();
        Task<IList<SugarLevelClassification>> GetSugarLevelClassificationsAsync();
        void DeleteSugarLevelClassificationViaUOW(SugarLevelClassification SugarLevelClassification);
        /// <summary>
        /// SugarLevelClassificationRepository deletes by whatever id the item carries, with no
        /// check that it is positive.
        /// </summary>
        int DeleteSugarLevelClassification(SugarLevelClassification SugarLevelClassification);
        void InsertSugarLevelClassificationViaUOW(SugarLevelClassification SugarLevelClassification);
        void InsertSugarLevelClassificationsViaUOW(IList<SugarLevelClassification> SugarLevelClassifications);
        int InsertSugarLevelClassification(SugarLevelClassification SugarLevelClassification);
        void UpdateSugarLevelClassificationViaUOW(SugarLevelClassification SugarLevelClassification);
        int UpdateSugarLevelClassification(SugarLevelClassification SugarLevelClassification);

        /// <summary>
        /// BloodPressureClassification closes the per-entity blocks with the same twelve members.
        /// </summary>
        void RegisterBloodPressureClassification(BloodPressureClassification BloodPressureClassification);
        BloodPressureClassification GetBloodPressureClassificationById(int BloodPressureClassificationId);
        Task<BloodPressureClassification> GetBloodPressureClassificationByIdAsync(int BloodPressureClassificationId);
        /// <summary>
        /// Full list of blood pressure classifications; no name lookup exists for this entity.
        /// </summary>
        IList<BloodPressureClassification> GetBloodPressureClassifications();
        Task<IList<BloodPressureClassification>> GetBloodPressureClassificationsAsync();
        void DeleteBloodPressureClassificationViaUOW(BloodPressureClassification BloodPressureClassification);
        int DeleteBloodPressureClassification(BloodPressureClassification BloodPressureClassification);
        void InsertBloodPressureClassificationViaUOW(BloodPressureClassification BloodPressureClassification);
        void InsertBloodPressureClassificationsViaUOW(IList<BloodPressureClassification> BloodPressureClassifications);
        int InsertBloodPressureClassification(BloodPressureClassification BloodPressureClassification);
        void UpdateBloodPressureClassificationViaUOW(BloodPressureClassification BloodPressureClassification);
        int UpdateBloodPressureClassification(BloodPressureClassification BloodPressureClassification);

        /// <summary>
        /// Busca de classificações de peso e altura (objeto complexo)
        /// </summary>
        IList<WeightClassification> GetAllWeightAndHeightClassifications();


    }
}
