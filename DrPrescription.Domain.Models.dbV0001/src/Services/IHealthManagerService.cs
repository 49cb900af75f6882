/*
 * Sets out the data service contract for the prescription app's entities and extends the
 * framework's IService. The members are grouped into regions, one per entity. Every entity gets a
 * Register method, an int lookup by id, a list, and Delete, Insert and Update in both void ViaUOW
 * and int-returning forms, plus a batch insert. Most entities also get a string lookup by name. A
 * few members outside this shape load graphs, albums tied to a record, or language-filtered lists,
 * and the async forms differ from one region to the next.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace DrPrescription.Domain.Models.dbV0001.Services
{
	/// <summary>
	/// Contract for the data service. Each entity section follows the same shape: Register, lookups
	/// by id and by name, a full list, then Delete, Insert and Update. Most lookups and lists come
	/// in a synchronous and an async form.
	/// </summary>
	public interface IHealthManagerService : SpeedyMVP.Infrastructure.Models.IService
	{

		#region Medicine
		/// <summary>
		/// Register is a separate entry point from Insert. It returns nothing, so a caller that
		/// needs an int result must use InsertMedicine instead.
		/// </summary>
		void RegisterMedicine(Medicine  Medicine);
		
		/// <summary>
		/// Every by-id lookup in this contract takes an int id and returns one entity, and its
		/// Async twin wraps the same type in a Task.
		/// </summary>
		Medicine GetMedicineById(int MedicineId);
		Task<Medicine> GetMedicineByIdAsync(int MedicineId);
		
		/// <summary>
		/// Lookups by name take a string with the SN suffix instead of the int id. The contract
		/// says nothing about which property it is matched against.
		/// </summary>
		Medicine GetMedicineByName(string MedicineSN);
		Task<Medicine> GetMedicineByNameAsync(string MedicineSN);

		/// <summary>
		/// The list methods return IList, so callers can index into them. The async twin wraps the
		/// same IList type in a Task.
		/// </summary>
		IList<Medicine> GetMedicines();
		Task<IList<Medicine>> GetMedicinesAsync();
		
		/// <summary>
		/// The ViaUOW forms return void and take part in a unit of work. The plain forms return an
		/// int straight to the caller. Don't swap one for the other without checking what the
		/// caller does with the int.
		/// </summary>
		void DeleteMedicineViaUOW(Medicine Medicine);
		/// <summary>
		/// Only this form hands a result back to the caller, as an int.
		/// </summary>
		int DeleteMedicine(Medicine Medicine);
		
		/// <summary>
		/// Single-item insert inside a unit of work. Its int-returning counterpart is
		/// InsertMedicine below.
		/// </summary>
		void InsertMedicineViaUOW(Medicine Medicine);
		/// <summary>
		/// The batch insert exists only as a ViaUOW form, so a list of medicines has no
		/// int-returning counterpart.
		/// </summary>
		void InsertMedicinesViaUOW(IList<Medicine> Medicines);
		/// <summary>
		/// Synchronous insert that returns an int directly. The Task&lt;int&gt; form below is the
		/// async counterpart.
		/// </summary>
		int InsertMedicine(Medicine Medicine);
		/// <summary>
		/// Only some entities get an async insert: Medicine, OtherRef, MedicineType, MedicineData,
		/// Field, FieldResult and TestResult. The rest have synchronous inserts only.
		/// </summary>
		Task<int> InsertMedicineAsync(Medicine Medicine);
		
		/// <summary>
		/// The update pair has no async form in any region. Only inserts, lookups and lists have
		/// Task-returning versions.
		/// </summary>
		void UpdateMedicineViaUOW(Medicine Medicine);
		int UpdateMedicine(Medicine Medicine);
		#endregion
		
		#region OtherRef
		/// <summary>
		/// The OtherRef section matches the Medicine section member for member, including the batch
		/// insert and the async insert.
		/// </summary>
		void RegisterOtherRef(OtherRef  OtherRef);
		
		OtherRef GetOtherRefById(int OtherRefId);
		Task<OtherRef> GetOtherRefByIdAsync(int OtherRefId);
		
		/// <summary>
		/// As with Medicine, the name lookup here is a string parameter with the SN suffix.
		/// </summary>
		OtherRef GetOtherRefByName(string OtherRefSN);
		Task<OtherRef> GetOtherRefByNameAsync(string OtherRefSN);

		IList<OtherRef> GetOtherRefs();
		Task<IList<OtherRef>> GetOtherRefsAsync();
		
		/// <summary>
		/// Delete comes as a void ViaUOW form and an int form, the same as in every other region.
		/// </summary>
		void DeleteOtherRefViaUOW(OtherRef OtherRef);
		int DeleteOtherRef(OtherRef OtherRef);
		
		void InsertOtherRefViaUOW(OtherRef OtherRef);
		void InsertOtherRefsViaUOW(IList<OtherRef> OtherRefs);
		int InsertOtherRef(OtherRef OtherRef);
		Task<int> InsertOtherRefAsync(OtherRef OtherRef);
		
		void UpdateOtherRefViaUOW(OtherRef OtherRef);
		int UpdateOtherRef(OtherRef OtherRef);
		#endregion
		
		#region MedicineType
		/// <summary>
		/// MedicineType has the same members as Medicine, plus a pair of list overloads that take
		/// an int language.
		/// </summary>
		void RegisterMedicineType(MedicineType  MedicineType);
		
		MedicineType GetMedicineTypeById(int MedicineTypeId);
		Task<MedicineType> GetMedicineTypeByIdAsync(int MedicineTypeId);
		
		MedicineType GetMedicineTypeByName(string MedicineTypeSN);
		Task<MedicineType> GetMedicineTypeByNameAsync(string MedicineTypeSN);

		IList<MedicineType> GetMedicineTypes();
		/// <summary>
		/// This parameterless async list sits next to the language-taking async overload below, and
		/// the argument list decides which one is called.
		/// </summary>
		Task<IList<MedicineType>> GetMedicineTypesAsync();
		//bringing all MedicineTypes by language
		IList<MedicineType> GetMedicineTypes(int lang);
		/// <summary>
		/// This is the async counterpart of the language-filtered list, and it takes the same int
		/// lang.
		/// </summary>
		Task<IList<MedicineType>> GetMedicineTypesAsync(int lang);
		
		void DeleteMedicineTypeViaUOW(MedicineType MedicineType);
		int DeleteMedicineType(MedicineType MedicineType);
		
		void InsertMedicineTypeViaUOW(MedicineType MedicineType);
		void InsertMedicineTypesViaUOW(IList<MedicineType> MedicineTypes);
		int InsertMedicineType(MedicineType MedicineType);
		Task<int> InsertMedicineTypeAsync(MedicineType MedicineType);
		
		void UpdateMedicineTypeViaUOW(MedicineType MedicineType);
		int UpdateMedicineType(MedicineType MedicineType);
		#endregion
		
		#region MedicineData
		/// <summary>
		/// MedicineData keeps "Data" singular in its type but uses the plural "Datas" in the list
		/// and batch-insert names.
		/// </summary>
		void RegisterMedicineData(MedicineData  MedicineData);
		
		MedicineData GetMedicineDataById(int MedicineDataId);
		Task<MedicineData> GetMedicineDataByIdAsync(int MedicineDataId);
		
		MedicineData GetMedicineDataByName(string MedicineDataSN);
		Task<MedicineData> GetMedicineDataByNameAsync(string MedicineDataSN);

		/// <summary>
		/// GetMedicineDatas and GetMedicineDatasAsync are the list names callers must use for this
		/// entity.
		/// </summary>
		IList<MedicineData> GetMedicineDatas();
		Task<IList<MedicineData>> GetMedicineDatasAsync();
		
		void DeleteMedicineDataViaUOW(MedicineData MedicineData);
		int DeleteMedicineData(MedicineData MedicineData);
		
		void InsertMedicineDataViaUOW(MedicineData MedicineData);
		/// <summary>
		/// Batch insert for MedicineData, again with the "Datas" plural.
		/// </summary>
		void InsertMedicineDatasViaUOW(IList<MedicineData> MedicineDatas);
		int InsertMedicineData(MedicineData MedicineData);
		Task<int> InsertMedicineDataAsync(MedicineData MedicineData);
		
		void UpdateMedicineDataViaUOW(MedicineData MedicineData);
		int UpdateMedicineData(MedicineData MedicineData);
		#endregion
		
		#region Field
		/// <summary>
		/// The Field section follows the full Medicine shape, including an async insert.
		/// </summary>
		void RegisterField(Field  Field);
		
		Field GetFieldById(int FieldId);
		Task<Field> GetFieldByIdAsync(int FieldId);
		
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
		#endregion
		
		#region FieldResult
		/// <summary>
		/// FieldResult has the same members as Field, async insert included.
		/// </summary>
		void RegisterFieldResult(FieldResult  FieldResult);
		
		FieldResult GetFieldResultById(int FieldResultId);
		Task<FieldResult> GetFieldResultByIdAsync(int FieldResultId);
		
		FieldResult GetFieldResultByName(string FieldResultSN);
		Task<FieldResult> GetFieldResultByNameAsync(string FieldResultSN);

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
		#endregion
		
		#region TestResult
		/// <summary>
		/// TestResult is the last region in declaration order to carry an async insert. The regions
		/// after it declare inserts only as void or int.
		/// </summary>
		void RegisterTestResult(TestResult  TestResult);
		
		TestResult GetTestResultById(int TestResultId);
		Task<TestResult> GetTestResultByIdAsync(int TestResultId);
		
		TestResult GetTestResultByName(string TestResultSN);
		Task<TestResult> GetTestResultByNameAsync(string TestResultSN);

		IList<TestResult> GetTestResults();
		Task<IList<TestResult>> GetTestResultsAsync();
		
		void DeleteTestResultViaUOW(TestResult TestResult);
		int DeleteTestResult(TestResult TestResult);
		
		void InsertTestResultViaUOW(TestResult TestResult);
		void InsertTestResultsViaUOW(IList<TestResult> TestResults);
		int InsertTestResult(TestResult TestResult);
		Task<int> InsertTestResultAsync(TestResult TestResult);
		
		void UpdateTestResultViaUOW(TestResult TestResult);
		int UpdateTestResult(TestResult TestResult);
		#endregion
		
		#region Patient
		/// <summary>
		/// The sync form returns IList while the async form returns ICollection. Callers that index
		/// into the result can only rely on IList from the synchronous method.
		/// </summary>
		IList<Patient> GetPatientsGraph();
		Task<ICollection<Patient>> GetPatientsGraphAsync();
		
		/// <summary>
		/// Patient keeps Register, the by-id and by-name lookups and their async forms, like the
		/// earlier regions.
		/// </summary>
		void RegisterPatient(Patient  Patient);
		
		Patient GetPatientById(int PatientId);
		Task<Patient> GetPatientByIdAsync(int PatientId);
		
		/// <summary>
		/// The name lookup for Patient also takes a string with the SN suffix.
		/// </summary>
		Patient GetPatientByName(string PatientSN);
		Task<Patient> GetPatientByNameAsync(string PatientSN);
		
		/// <summary>
		/// These three methods take a patient id but return a single Patient, not a list of
		/// prescriptions. Callers get the prescriptions through the returned Patient.
		/// </summary>
		Patient GetPrescriptionsForRefByPatientId(int patientId);
		/// <summary>
		/// This shares the exact signature of the Ref and Medicines variants, so only the method
		/// name picks which one runs.
		/// </summary>
		Patient GetPrescriptionsForLetterByPatientId(int patientId);
		Patient GetPrescriptionsForMedicinesByPatientId(int patientId);

		/// <summary>
		/// This is the plain patient list. The album-graph list below has a different name and no
		/// async twin.
		/// </summary>
		IList<Patient> GetPatients();
		/// <summary>
		/// A separate list method from GetPatients, named for the album graph. Pick it only when
		/// that graph is needed.
		/// </summary>
		IList<Patient> GetPatientsWithPatientAlbumGraph();
		/// <summary>
		/// Patient has no async form of GetPatientsWithPatientAlbumGraph and no async insert.
		/// </summary>
		Task<IList<Patient>> GetPatientsAsync();
		
		void DeletePatientViaUOW(Patient Patient);
		/// <summary>
		/// Returns an int directly. DeletePatientViaUOW is the void form.
		/// </summary>
		int DeletePatient(Patient Patient);
		
		void InsertPatientViaUOW(Patient Patient);
		void InsertPatientsViaUOW(IList<Patient> Patients);
		/// <summary>
		/// Patient's only int-returning insert. There is no Task form for it.
		/// </summary>
		int InsertPatient(Patient Patient);
		
		void UpdatePatientViaUOW(Patient Patient);
		int UpdatePatient(Patient Patient);
		#endregion
	
		#region HealthProfessional
		/// <summary>
		/// HealthProfessional has async lookups and lists, but like Patient it has only synchronous
		/// inserts.
		/// </summary>
		void RegisterHealthProfessional(HealthProfessional  HealthProfessional);
		
		HealthProfessional GetHealthProfessionalById(int HealthProfessionalId);
		Task<HealthProfessional> GetHealthProfessionalByIdAsync(int HealthProfessionalId);
		
		HealthProfessional GetHealthProfessionalByName(string HealthProfessionalSN);
		Task<HealthProfessional> GetHealthProfessionalByNameAsync(string HealthProfessionalSN);

		IList<HealthProfessional> GetHealthProfessionals();
		Task<IList<HealthProfessional>> GetHealthProfessionalsAsync();
		
		void DeleteHealthProfessionalViaUOW(HealthProfessional HealthProfessional);
		int DeleteHealthProfessional(HealthProfessional HealthProfessional);
		
		void InsertHealthProfessionalViaUOW(HealthProfessional HealthProfessional);
		void InsertHealthProfessionalsViaUOW(IList<HealthProfessional> HealthProfessionals);
		/// <summary>
		/// The int-returning insert for HealthProfessional has no async twin.
		/// </summary>
		int InsertHealthProfessional(HealthProfessional HealthProfessional);
		
		void UpdateHealthProfessionalViaUOW(HealthProfessional HealthProfessional);
		int UpdateHealthProfessional(HealthProfessional HealthProfessional);
		#endregion
		
		#region Clinic
		/// <summary>
		/// The Clinic section has the same members as HealthProfessional, with an async lookup and
		/// list but a synchronous-only insert.
		/// </summary>
		void RegisterClinic(Clinic  Clinic);
		
		Clinic GetClinicById(int ClinicId);
		Task<Clinic> GetClinicByIdAsync(int ClinicId);
		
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
		#endregion
		
		#region HealthProfessionalSpeciality
		/// <summary>
		/// HealthProfessionalSpeciality adds language-filtered list overloads to the usual members,
		/// and those overloads use a different spelling.
		/// </summary>
		void RegisterHealthProfessionalSpeciality(HealthProfessionalSpeciality  HealthProfessionalSpeciality);
		
		HealthProfessionalSpeciality GetHealthProfessionalSpecialityById(int HealthProfessionalSpecialityId);
		Task<HealthProfessionalSpeciality> GetHealthProfessionalSpecialityByIdAsync(int HealthProfessionalSpecialityId);
		
		HealthProfessionalSpeciality GetHealthProfessionalSpecialityByName(string HealthProfessionalSpecialitySN);
		Task<HealthProfessionalSpeciality> GetHealthProfessionalSpecialityByNameAsync(string HealthProfessionalSpecialitySN);

		/// <summary>
		/// The parameterless list keeps the "Specialitys" spelling, while the language overload
		/// below uses "Specialities". Both names are part of the contract, so renaming either
		/// breaks implementers and callers.
		/// </summary>
		IList<HealthProfessionalSpeciality> GetHealthProfessionalSpecialitys();
		/// <summary>
		/// The async parameterless list keeps the same "Specialitys" spelling as its synchronous
		/// twin.
		/// </summary>
		Task<IList<HealthProfessionalSpeciality>> GetHealthProfessionalSpecialitysAsync();

		/// <summary>
		/// Language-filtered list. The int lang parameter is the only filter this overload takes.
		/// </summary>
		IList<HealthProfessionalSpeciality> GetHealthProfessionalSpecialities(int lang);
		/// <summary>
		/// The async language list uses "Specialities" and the same int lang parameter as the
		/// synchronous one.
		/// </summary>
		Task<IList<HealthProfessionalSpeciality>> GetHealthProfessionalSpecialitiesAsync(int lang);

		void DeleteHealthProfessionalSpecialityViaUOW(HealthProfessionalSpeciality HealthProfessionalSpeciality);
		int DeleteHealthProfessionalSpeciality(HealthProfessionalSpeciality HealthProfessionalSpeciality);
		
		void InsertHealthProfessionalSpecialityViaUOW(HealthProfessionalSpeciality HealthProfessionalSpeciality);
		/// <summary>
		/// The batch insert keeps the "Specialitys" spelling, like the parameterless list.
		/// </summary>
		void InsertHealthProfessionalSpecialitysViaUOW(IList<HealthProfessionalSpeciality> HealthProfessionalSpecialitys);
		int InsertHealthProfessionalSpeciality(HealthProfessionalSpeciality HealthProfessionalSpeciality);
		
		void UpdateHealthProfessionalSpecialityViaUOW(HealthProfessionalSpeciality HealthProfessionalSpeciality);
		int UpdateHealthProfessionalSpeciality(HealthProfessionalSpeciality HealthProfessionalSpeciality);
		#endregion
		
		#region HealthProfessionalSpecialityTranslation
		/// <summary>
		/// Register for the translation entity takes the full
		/// HealthProfessionalSpecialityTranslation type.
		/// </summary>
		void RegisterHealthProfessionalSpecialityTranslation(HealthProfessionalSpecialityTranslation  HealthProfessionalSpecialityTranslation);
		
		/// <summary>
		/// The id parameter here is named with the shortened "Tr" form, while the type keeps the
		/// full Translation name.
		/// </summary>
		HealthProfessionalSpecialityTranslation GetHealthProfessionalSpecialityTranslationById(int HealthProfessionalSpecialityTrId);
		/// <summary>
		/// The async by-id lookup also names its parameter with the shortened "Tr" form.
		/// </summary>
		Task<HealthProfessionalSpecialityTranslation> GetHealthProfessionalSpecialityTranslationByIdAsync(int HealthProfessionalSpecialityTrId);
		
		/// <summary>
		/// The name lookup uses the "Tr" parameter form too, with the SN suffix.
		/// </summary>
		HealthProfessionalSpecialityTranslation GetHealthProfessionalSpecialityTranslationByName(string HealthProfessionalSpecialityTrSN);
		Task<HealthProfessionalSpecialityTranslation> GetHealthProfessionalSpecialityTranslationByNameAsync(string HealthProfessionalSpecialityTrSN);

		/// <summary>
		/// Parameterless list of all translations. The overload below narrows the result by
		/// language.
		/// </summary>
		IList<HealthProfessionalSpecialityTranslation> GetHealthProfessionalSpecialitysTranslation();
		/// <summary>
		/// The async parameterless translation list keeps the "Specialitys" spelling.
		/// </summary>
		Task<IList<HealthProfessionalSpecialityTranslation>> GetHealthProfessionalSpecialitysTranslationAsync();
		
		/// <summary>
		/// Spelled "Specialities" like the language overload on HealthProfessionalSpeciality. The
		/// parameterless form above keeps "Specialitys".
		/// </summary>
		IList<HealthProfessionalSpecialityTranslation> GetHealthProfessionalSpecialitiesTranslation(int lang);
		/// <summary>
		/// The async language overload uses the same "Specialities" spelling and int lang as the
		/// synchronous one.
		/// </summary>
		Task<IList<HealthProfessionalSpecialityTranslation>> GetHealthProfessionalSpecialitiesTranslationAsync(int lang);
		
		void DeleteHealthProfessionalSpecialityTranslationViaUOW(HealthProfessionalSpecialityTranslation HealthProfessionalSpecialityTranslation);
		int DeleteHealthProfessionalSpecialityTranslation(HealthProfessionalSpecialityTranslation HealthProfessionalSpecialityTranslation);
		
		void InsertHealthProfessionalSpecialityTranslationViaUOW(HealthProfessionalSpecialityTranslation HealthProfessionalSpecialityTranslation);
		/// <summary>
		/// The batch insert spells "SpecialitysTranslation" with "Translation" at the end, not
		/// after "Speciality".
		/// </summary>
		void InsertHealthProfessionalSpecialitysTranslationViaUOW(IList<HealthProfessionalSpecialityTranslation> HealthProfessionalSpecialitysTranslation);
		int InsertHealthProfessionalSpecialityTranslation(HealthProfessionalSpecialityTranslation HealthProfessionalSpecialityTranslation);
		
		void UpdateHealthProfessionalSpecialityTranslationViaUOW(HealthProfessionalSpecialityTranslation HealthProfessionalSpecialityTranslation);
		int UpdateHealthProfessionalSpecialityTranslation(HealthProfessionalSpecialityTranslation HealthProfessionalSpecialityTranslation);
		#endregion
		
		#region LabTestType
		/// <summary>
		/// LabTestType follows the same shape as the later LabTestTypeField and LabTestRef
		/// sections: async lookups and lists, but synchronous inserts only.
		/// </summary>
		void RegisterLabTestType(LabTestType  LabTestType);
		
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
		#endregion
		
		#region LabTestTypeField
		/// <summary>
		/// LabTestTypeField has the same set of members as LabTestType.
		/// </summary>
		void RegisterLabTestTypeField(LabTestTypeField  LabTestTypeField);
		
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
		#endregion
		
		#region LabTestRef
		/// <summary>
		/// LabTestRef keeps the standard members. The graph lookup for it is declared after this
		/// region.
		/// </summary>
		void RegisterLabTestRef(LabTestRef  LabTestRef);
		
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
		int UpdateLabTestRef(LabTestRef LabTestRef);
		#endregion

		/// <summary>
		/// Declared outside the LabTestRef region. Unlike the by-id lookups, it takes a single
		/// lowercase id and returns one LabTestRef for that id.
		/// </summary>
		LabTestRef GetLabTestRefsGraph(int labtestrefid);
		/// <summary>
		/// The async graph lookup takes the same lowercase int id and returns a single LabTestRef
		/// in a Task.
		/// </summary>
		Task<LabTestRef> GetLabTestRefsGraphAsync(int labtestrefid);
		
		#region Prescription
		/// <summary>
		/// Prescription has the standard members, plus an album lookup keyed by the prescription
		/// id.
		/// </summary>
		void RegisterPrescription(Prescription  Prescription);
		
		Prescription GetPrescriptionById(int PrescriptionId);
		Task<Prescription> GetPrescriptionByIdAsync(int PrescriptionId);
		
		Prescription GetPrescriptionByName(string PrescriptionSN);
		Task<Prescription> GetPrescriptionByNameAsync(string PrescriptionSN);

		IList<Prescription> GetPrescriptions();
		/// <summary>
		/// The async list returns the same IList shape as GetPrescriptions, wrapped in a Task.
		/// </summary>
		Task<IList<Prescription>> GetPrescriptionsAsync();

		/// <summary>
		/// Looks up the Album tied to a prescription by the prescription's id, not by the album's
		/// own id.
		/// </summary>
		Album GetAlbumAssociatedToPrescriptionId(int PrescriptionId);
		
		/// <summary>
		/// Delete in both forms takes the whole Prescription object, not its id.
		/// </summary>
		void DeletePrescriptionViaUOW(Prescription Prescription);
		int DeletePrescription(Prescription Prescription);
		
		void InsertPrescriptionViaUOW(Prescription Prescription);
		void InsertPrescriptionsViaUOW(IList<Prescription> Prescriptions);
		/// <summary>
		/// Prescription's int insert has no async counterpart.
		/// </summary>
		int InsertPrescription(Prescription Prescription);
		
		void UpdatePrescriptionViaUOW(Prescription Prescription);
		int UpdatePrescription(Prescription Prescription);
		#endregion
		
		#region MedReport
		/// <summary>
		/// MedReport has the same members as Prescription, including an album lookup keyed by its
		/// own id.
		/// </summary>
		void RegisterMedReport(MedReport  MedReport);
		
		MedReport GetMedReportById(int MedReportId);
		Task<MedReport> GetMedReportByIdAsync(int MedReportId);
		
		MedReport GetMedReportByName(string MedReportSN);
		Task<MedReport> GetMedReportByNameAsync(string MedReportSN);

		IList<MedReport> GetMedReports();
		Task<IList<MedReport>> GetMedReportsAsync();

		/// <summary>
		/// Same pattern as GetAlbumAssociatedToPrescriptionId, keyed by the MedReport id.
		/// </summary>
		Album GetAlbumAssociatedToMedReportId(int MedReportId);
		
		/// <summary>
		/// The void ViaUOW delete and the int delete both take the full MedReport.
		/// </summary>
		void DeleteMedReportViaUOW(MedReport MedReport);
		int DeleteMedReport(MedReport MedReport);
		
		void InsertMedReportViaUOW(MedReport MedReport);
		void InsertMedReportsViaUOW(IList<MedReport> MedReports);
		int InsertMedReport(MedReport MedReport);
		
		void UpdateMedReportViaUOW(MedReport MedReport);
		int UpdateMedReport(MedReport MedReport);
		#endregion
		
		#region Album
		/// <summary>
		/// The Album section has no lookup by prescription or MedReport. Those lookups live in the
		/// Prescription and MedReport regions.
		/// </summary>
		void RegisterAlbum(Album  Album);
		
		/// <summary>
		/// This looks up an album by its own id, unlike GetAlbumAssociatedToPrescriptionId and
		/// GetAlbumAssociatedToMedReportId.
		/// </summary>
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

		#endregion
		
		#region Photo
		/// <summary>
		/// Photo has the standard members with async lookups and lists and synchronous-only
		/// inserts.
		/// </summary>
		void RegisterPhoto(Photo  Photo);
		
		/// <summary>
		/// The id lookup takes an int PhotoId.
		/// </summary>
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
		#endregion
		
		#region AddOns
		/// <summary>
		/// The region is named AddOns, while the entity type and the member names use the singular
		/// AddOn.
		/// </summary>
		void RegisterAddOn(AddOn AddOn);

		AddOn GetAddOnById(int AddOnId);
		Task<AddOn> GetAddOnByIdAsync(int AddOnId);

		AddOn GetAddOnByName(string AddOnSN);
		Task<AddOn> GetAddOnByNameAsync(string AddOnSN);

		/// <summary>
		/// Looks up by product id. The parameter keeps the AddOnSN name used by the by-name lookup,
		/// so go by the method name, not the parameter name, when calling it.
		/// </summary>
		AddOn GetAddOnByProductId(string AddOnSN);
		/// <summary>
		/// The async product-id lookup also names its string parameter AddOnSN.
		/// </summary>
		Task<AddOn> GetAddOnByProductIdAsync(string AddOnSN);

		/// <summary>
		/// The AddOn list methods use the plural AddOns.
		/// </summary>
		IList<AddOn> GetAddOns();
		Task<IList<AddOn>> GetAddOnsAsync();

		void DeleteAddOnViaUOW(AddOn AddOn);
		int DeleteAddOn(AddOn AddOn);

		void InsertAddOnViaUOW(AddOn AddOn);
		void InsertAddOnsViaUOW(IList<AddOn> AddOns);
		int InsertAddOn(AddOn AddOn);

		/// <summary>
		/// The void ViaUOW update names its parameter AddOn, unlike the int form below.
		/// </summary>
		void UpdateAddOnViaUOW(AddOn AddOn);
		/// <summary>
		/// The parameter is named Album, but its type is AddOn.
		/// </summary>
		int UpdateAddOn(AddOn Album);
		#endregion


		#region HeightClassification 
		/// <summary>
		/// The classification sections (height, weight, sugar level, blood pressure) have no
		/// by-name lookup and no async insert, unlike the medicine sections.
		/// </summary>
		void RegisterHeightClassification(HeightClassification HeightClassification);

		/// <summary>
		/// The classification by-id lookups take an int id. There is no string form for these
		/// sections.
		/// </summary>
		HeightClassification GetHeightClassificationById(int HeightClassificationId);
		Task<HeightClassification> GetHeightClassificationByIdAsync(int HeightClassificationId);


		IList<HeightClassification> GetHeightClassifications();
		/// <summary>
		/// The async list wraps the same IList shape as the synchronous one.
		/// </summary>
		Task<IList<HeightClassification>> GetHeightClassificationsAsync();

		void DeleteHeightClassificationViaUOW(HeightClassification HeightClassification);
		int DeleteHeightClassification(HeightClassification HeightClassification);

		void InsertHeightClassificationViaUOW(HeightClassification HeightClassification);
		/// <summary>
		/// Batch insert for height classifications. Like every batch insert here, it exists only as
		/// a void ViaUOW form.
		/// </summary>
		void InsertHeightClassificationsViaUOW(IList<HeightClassification> HeightClassifications);
		int InsertHeightClassification(HeightClassification HeightClassification);

		void UpdateHeightClassificationViaUOW(HeightClassification HeightClassification);
		int UpdateHeightClassification(HeightClassification HeightClassification);

		#endregion

		#region WeightClassification 
		/// <summary>
		/// WeightClassification has the same set of members as HeightClassification.
		/// </summary>
		void RegisterWeightClassification(WeightClassification WeightClassification);

		WeightClassification GetWeightClassificationById(int WeightClassificationId);
		Task<WeightClassification> GetWeightClassificationByIdAsync(int WeightClassificationId);


		/// <summary>
		/// This lists weight classifications only. The combined method at the end of the interface
		/// also returns WeightClassification items.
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

		#endregion

		#region SugarLevelClassification 
		/// <summary>
		/// SugarLevelClassification repeats the height and weight shape: by-id, list, and Delete,
		/// Insert and Update pairs.
		/// </summary>
		void RegisterSugarLevelClassification(SugarLevelClassification SugarLevelClassification);

		SugarLevelClassification GetSugarLevelClassificationById(int SugarLevelClassificationId);
		Task<SugarLevelClassification> GetSugarLevelClassificationByIdAsync(int SugarLevelClassificationId);


		IList<SugarLevelClassification> GetSugarLevelClassifications();
		Task<IList<SugarLevelClassification>> GetSugarLevelClassificationsAsync();

		void DeleteSugarLevelClassificationViaUOW(SugarLevelClassification SugarLevelClassification);
		int DeleteSugarLevelClassification(SugarLevelClassification SugarLevelClassification);

		void InsertSugarLevelClassificationViaUOW(SugarLevelClassification SugarLevelClassification);
		void InsertSugarLevelClassificationsViaUOW(IList<SugarLevelClassification> SugarLevelClassifications);
		int InsertSugarLevelClassification(SugarLevelClassification SugarLevelClassification);

		void UpdateSugarLevelClassificationViaUOW(SugarLevelClassification SugarLevelClassification);
		int UpdateSugarLevelClassification(SugarLevelClassification SugarLevelClassification);

		#endregion

		#region BloodPressureClassification 
		/// <summary>
		/// BloodPressureClassification is the last region, with the same members as the other
		/// classification sections.
		/// </summary>
		void RegisterBloodPressureClassification(BloodPressureClassification BloodPressureClassification);

		BloodPressureClassification GetBloodPressureClassificationById(int BloodPressureClassificationId);
		Task<BloodPressureClassification> GetBloodPressureClassificationByIdAsync(int BloodPressureClassificationId);


		IList<BloodPressureClassification> GetBloodPressureClassifications();
		Task<IList<BloodPressureClassification>> GetBloodPressureClassificationsAsync();

		void DeleteBloodPressureClassificationViaUOW(BloodPressureClassification BloodPressureClassification);
		int DeleteBloodPressureClassification(BloodPressureClassification BloodPressureClassification);

		void InsertBloodPressureClassificationViaUOW(BloodPressureClassification BloodPressureClassification);
		void InsertBloodPressureClassificationsViaUOW(IList<BloodPressureClassification> BloodPressureClassifications);
		/// <summary>
		/// The int insert for blood pressure classifications, with no async form, like the other
		/// classification sections.
		/// </summary>
		int InsertBloodPressureClassification(BloodPressureClassification BloodPressureClassification);

		void UpdateBloodPressureClassificationViaUOW(BloodPressureClassification BloodPressureClassification);
		int UpdateBloodPressureClassification(BloodPressureClassification BloodPressureClassification);
		#endregion

		/// <summary>
		/// Declared outside every region. It returns an IList of WeightClassification even though
		/// its name covers height as well.
		/// </summary>
		IList<WeightClassification> GetAllWeightAndHeightClassifications();
	}
}
