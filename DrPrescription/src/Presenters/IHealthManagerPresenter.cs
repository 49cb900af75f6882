/*
 * Presenter contract for reading reference and patient data. It returns specialities and medicine
 * types for a language code, the album for a prescription id, patients with their album graph,
 * proposed lab-test fields by field type, and a lab-test reference graph. Several of these lookups
 * have both a synchronous and a Task-returning variant.
 */
using DrPrescription.Domain.Models;
using SpeedyMVP.Infrastructure.Presenters;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrPrescription.Presenters
{
    public interface IHealthManagerPresenter : IPresenter
    {
        IList<HealthProfessionalSpeciality> GetHealthProfessionalSpecialities(int lang);
        Task<IList<HealthProfessionalSpeciality>> GetHealthProfessionalSpecialitiesAsync(int lang);

        IList<MedicineType> GetMedicineTypes(int lang);
        Task<IList<MedicineType>> GetMedicineTypesAsync(int lang);
        Album GetAlbumAssociatedToPrescriptionId(int PrescriptionId);

        IList<Patient> GetPatientsWithPatientAlbumGraph();


        IList<LabTestTypeField> GetProposedFieldsByTypeId(int fieldTypeId);

        //voir des analyses en fct de l'id
        LabTestRef GetLabTestRefsGraph(int labtestrefid);
        Task<LabTestRef> GetLabTestRefsGraphAsync(int labtestrefid);
    }
}
