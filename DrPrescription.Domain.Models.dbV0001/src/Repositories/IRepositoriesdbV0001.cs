/*
 * Declares one empty interface per entity of the version 1 database. Each one only fixes the
 * generic IRepository contract to a single entity type and adds no members of its own. Concrete
 * repositories such as PatientRepository implement them, so callers can ask for a version 1
 * repository by interface and still get typed operations.
 */
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001.Repositories
{
    /// <summary>
    /// Repository contracts of the version 1 database. Each name carries the dbV0001 suffix, so it
    /// never clashes with the current generation's interface of the same entity.
    /// </summary>
    public interface IAddOnRepositorydbV0001 : IRepository<AddOn> { }
    public interface IAlbumRepositorydbV0001 : IRepository<Album> { }
    public interface IClinicRepositorydbV0001 : IRepository<Clinic> { }
    public interface IFieldRepositorydbV0001 : IRepository<Field> { }
    public interface IFieldResultRepositorydbV0001 : IRepository<FieldResult> { }
    public interface IHealthProfessionalRepositorydbV0001 : IRepository<HealthProfessional> { }
    public interface IHealthProfessionalSpecialityRepositorydbV0001 : IRepository<HealthProfessionalSpeciality> { }
    public interface IHealthProfessionalSpecialityTranslationRepositorydbV0001 : IRepository<HealthProfessionalSpecialityTranslation> { }
    public interface IMedicineRepositorydbV0001 : IRepository<Medicine> { }
    public interface IMedicineDataRepositorydbV0001 : IRepository<MedicineData> { }
    public interface IMedicineTypeRepositorydbV0001 : IRepository<MedicineType> { }
    public interface IMedReportRepositorydbV0001 : IRepository<MedReport> { }
    public interface IOtherRefRepositorydbV0001 : IRepository<OtherRef> { }
    /// <summary>
    /// PatientRepository implements this contract, and every member it exposes comes from
    /// IRepository&lt;Patient&gt;.
    /// </summary>
    public interface IPatientRepositorydbV0001 : IRepository<Patient> { }
    public interface IPhotoRepositorydbV0001 : IRepository<Photo> { }
    public interface IPrescriptionRepositorydbV0001 : IRepository<Prescription> { }
}
