using SpeedyMVP.Infrastructure.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrPrescription.Domain.Models.Repositories
{
    /// <summary>
    /// Repository contracts of the current database. The service and the migrations get each one
    /// from RepositoryFactory by interface and entity type; those with no extra member only name
    /// the entity.
    /// </summary>
    public interface IAddOnRepository : IRepository<AddOn>
    {
    }

    public interface IAlbumRepository : IRepository<Album>
    {
    }

    public interface IPhotoRepository : IRepository<Photo>
    {
    }

    public interface IClinicRepository : IRepository<Clinic>
    {
    }

    public interface IFieldRepository : IRepository<Field>
    {
    }

    public interface IFieldResultRepository : IRepository<FieldResult>
    {
    }

    public interface ITestResultRepository : IRepository<TestResult>
    {
    }

    public interface IHealthProfessionalRepository : IRepository<HealthProfessional>
    {
    }

    /// <summary>
    /// Speciality repository; the language forms return the specialities that have a name in that
    /// language, each with its HealthProfessionalSpecialityTranslation filled in.
    /// </summary>
    public interface IHealthProfessionalSpecialityRepository : IRepository<HealthProfessionalSpeciality>
    {
        IList<HealthProfessionalSpeciality> FindAllByLang(int langid);
        Task<IList<HealthProfessionalSpeciality>> FindAllByLangAsync(int langid);
    }

    public interface IHealthProfessionalSpecialityTrRepository : IRepository<HealthProfessionalSpecialityTranslation>
    {
    }

    public interface ILabTestTypeRepository : IRepository<LabTestType>
    {
    }

    public interface ILabTestTypeFieldRepository : IRepository<LabTestTypeField>
    {
    }

    /// <summary>
    /// Lab test reference repository with graph loaders keyed by the reference id.
    /// </summary>
    public interface ILabTestRefRepository : IRepository<LabTestRef>
    {
        LabTestRef GetLabTestRefsGraph(int labtestrefid);
        Task<LabTestRef> GetLabTestRefsGraphAsync(int labtestrefid);
    }

    public interface IMedicineRepository : IRepository<Medicine>
    {
    }

    public interface IMedicineDataRepository : IRepository<MedicineData>
    {
    }

    /// <summary>
    /// Medicine type repository; the language forms return the types that have a name in that
    /// language, each with its MedicineTypeTranslation filled in.
    /// </summary>
    public interface IMedicineTypeRepository : IRepository<MedicineType>
    {
        IList<MedicineType> FindAllByLang(int langid);
        Task<IList<MedicineType>> FindAllByLangAsync(int langid);
    }

    public interface IMedReportRepository : IRepository<MedReport>
    {
        Album GetAlbumAssociatedToMedReportId(int MedReportId);
    }

    public interface IOtherRefRepository : IRepository<OtherRef>
    {
    }

    /// <summary>
    /// Patient repository with loaders that bring in related records.
    /// </summary>
    public interface IPatientRepository : IRepository<Patient>
    {
        IList<Patient> GetPatientsGraph();
        Task<ICollection<Patient>> GetPatientsGraphAsync();
        IList<Patient> GetPatientsWithPatientAlbumGraph();
        /// <summary>
        /// Each of these three returns one patient with prescriptions of the named kind, or null.
        /// </summary>
        Patient GetPrescriptionsForRefByPatientId(int patientId);
        Patient GetPrescriptionsForLetterByPatientId(int patientId);
        Patient GetPrescriptionsForMedicinesByPatientId(int patientId);
    }

    public interface IPrescriptionRepository : IRepository<Prescription>
    {
        Album GetAlbumAssociatedToPrescriptionId(int PrescriptionId);
    }

    public interface IWeightClassificationRepository : IRepository<WeightClassification>
    {
        IList<WeightClassification> GetAllWeightAndHeightClassifications();
    }

    public interface IHeightClassificationRepository : IRepository<HeightClassification>
    {
    }

    public interface ISugarLevelClassificationRepository : IRepository<SugarLevelClassification>
    {
    }

    public interface IBloodPressureClassificationRepository : IRepository<BloodPressureClassification>
    {
    }
}
