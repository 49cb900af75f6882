/*
 * Drives HealthManagerPresenter directly, as the views call it. It runs on a database that
 * DomainDatabase builds in a temporary folder from the shipped MyHealth0002.sql and sets as
 * PCLAppConfig's root path. After each test, Dispose clears the SQLite pools and deletes that
 * folder. Tests save entities and read them back, and query prescriptions by the kind of detail
 * row attached to them: medicines, a medical report or another reference. They also read the
 * translated lookup tables and add-ons that the asset seeds, and check the guards on id 0, blank
 * names and null arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DrPrescription.Domain.Models;
using DrPrescription.Presenters;
using Xunit;

namespace DrPrescription.Tests.Domain
{
    /// <summary>
    /// The presenter, as the views call it, over the current generation's service on a database
    /// made from the shipped asset.
    /// </summary>
    [Collection("Database")]
    public class HealthManagerPresenterTests : IDisposable
    {
        /// <summary>
        /// Initialized before the presenter, so the root path already points at the test's folder
        /// when the presenter is constructed.
        /// </summary>
        private readonly DomainDatabase m_db = new DomainDatabase();
        /// <summary>
        /// Named m_service but holds the presenter, built with a null argument; the tests call only
        /// its data methods.
        /// </summary>
        private readonly HealthManagerPresenter m_service = new HealthManagerPresenter(null);

        public void Dispose()
        {
            m_db.Dispose();
        }

        private int NewPatient()
        {
            // Returns the generated patient id.
            return m_service.InsertPatient(new Patient { FirstName = "Ana", LastName = "Lopes", FullName = "Ana Lopes", BirthDate = new DateTime(1980, 5, 17), GenderId = 1, MedicalCard = "MC-1" });
        }

        private int NewPrescription(int patientId, string title)
        {
            // The clinic and health professional ids are fixed at 1; only the prescription's own
            // fields are checked later.
            return m_service.InsertPrescription(new Prescription { PatientId = patientId, ClinicId = 1, HealthProfessionalId = 1, Title = title, AssignmentDate = new DateTime(2024, 3, 1), SignatureBytes = new byte[] { 1, 2, 3 } });
        }

        [Fact]
        public void PatientClinicAndDoctor_AreSavedAndReadBack()
        {
            int patientId = NewPatient();
            int clinicId = m_service.InsertClinic(new Clinic { Name = "Central", City = "Lund", Phone = "555" });
            // Speciality 6 is the one the asset names Cardiologist in English.
            int doctorId = m_service.InsertHealthProfessional(new HealthProfessional { Name = "Dr. Berg", SpecialityId = 6, RegistrationNo = "R-77" });

            Patient patient = m_service.GetPatientById(patientId);
            Assert.Equal("Ana Lopes", patient.FullName);
            Assert.Equal(new DateTime(1980, 5, 17), patient.BirthDate);
            Assert.Equal(1, patient.GenderId);
            Assert.Equal("Lund", m_service.GetClinics().Single(c => c.ClinicId == clinicId).City);
            HealthProfessional doctor = m_service.GetHealthProfessionalById(doctorId);
            Assert.Equal("R-77", doctor.RegistrationNo);
            Assert.Equal(6, doctor.SpecialityId);

            // Changing one field must report one affected row, and a lookup by last name then sees
            // the new phone.
            patient.Phone = "0701";
            Assert.Equal(1, m_service.UpdatePatient(patient));
            Assert.Equal("0701", m_service.GetPatientByName("Lopes").Phone);
        }

        [Fact]
        public void DrugPrescriptionWithTwoMedicines_IsReturnedByGetPrescriptionsForMedicinesByPatientId()
        {
            int patientId = NewPatient();
            int prescriptionId = NewPrescription(patientId, "Flu");
            // This prescription gets no medicines, so the medicines lookup must leave it out.
            NewPrescription(patientId, "No drugs");
            // Both medicines go in through one unit-of-work call.
            m_service.InsertMedicinesViaUOW(new List<Medicine>
            {
                new Medicine { PrescriptionId = prescriptionId, Name = "Paracetamol", Dose = 500, DoseUnit = "mg", MedicineTypeId = 1, Dispense = 20 },
                new Medicine { PrescriptionId = prescriptionId, Name = "Ibuprofen", Dose = 200, DoseUnit = "mg", MedicineTypeId = 2, Dispense = 10 },
            });

            Patient patient = m_service.GetPrescriptionsForMedicinesByPatientId(patientId);

            Prescription prescription = Assert.Single(patient.Prescriptions);
            Assert.Equal("Flu", prescription.Title);
            Assert.Equal(new byte[] { 1, 2, 3 }, prescription.SignatureBytes);
            // Sorted so the check ignores row order.
            Assert.Equal(new[] { "Ibuprofen", "Paracetamol" }, prescription.Medicines.Select(m => m.Name).OrderBy(n => n));
        }

        [Fact]
        public void LetterAndReferral_AreReturnedByTheirLookups()
        {
            int patientId = NewPatient();
            int letterPrescriptionId = NewPrescription(patientId, "Letter");
            int referralPrescriptionId = NewPrescription(patientId, "Referral");
            // A MedReport marks the letter prescription and an OtherRef marks the referral; each
            // lookup returns only the prescription carrying its own kind of row.
            m_service.InsertMedReport(new MedReport { PrescriptionId = letterPrescriptionId, Title = "To whom it may concern", Instruction = "Rest" });
            m_service.InsertOtherRef(new OtherRef { PrescriptionId = referralPrescriptionId, Title = "Physiotherapy", Instruction = "Twice a week" });

            Prescription letter = Assert.Single(m_service.GetPrescriptionsForLetterByPatientId(patientId).Prescriptions);
            Assert.Equal(letterPrescriptionId, letter.PrescriptionId);
            Prescription referral = Assert.Single(m_service.GetPrescriptionsForRefByPatientId(patientId).Prescriptions);
            Assert.Equal(referralPrescriptionId, referral.PrescriptionId);
            // The referral's reference collection holds exactly one item, and it is an OtherRef.
            OtherRef other = Assert.IsType<OtherRef>(Assert.Single(referral.ThePrescriptionReference));
            Assert.Equal("Physiotherapy", other.Title);
        }

        [Fact]
        public void SpecialitiesAndMedicineTypes_ComeInTheAskedLanguage()
        {
            // Language 1 gives English names and language 2 Spanish, as the Cardiologist and
            // Cardiólogo checks show.
            IList<HealthProfessionalSpeciality> english = m_service.GetHealthProfessionalSpecialities(1);
            IList<HealthProfessionalSpeciality> spanish = m_service.GetHealthProfessionalSpecialities(2);
            // The asset seeds specialities 1 to 23, read back in id order.
            Assert.Equal(Enumerable.Range(1, 23), english.Select(s => s.HealthProfessionalSpecialityId));
            Assert.Equal("Cardiologist", english.Single(s => s.HealthProfessionalSpecialityId == 6).HealthProfessionalSpecialityTranslation.Speciality);
            Assert.Equal("Cardiólogo", spanish.Single(s => s.HealthProfessionalSpecialityId == 6).HealthProfessionalSpecialityTranslation.Speciality);

            Assert.Equal("Tablet", m_service.GetMedicineTypeById(1).Type);
            // Language 5 gives French names.
            Assert.Equal("Comprimé", m_service.GetMedicineTypes(5).Single(t => t.MedicineTypeId == 1).MedicineTypeTranslation.Type);
            // Language 3 returns as many medicine types as the call without a language.
            Assert.Equal(m_service.GetMedicineTypes().Count, m_service.GetMedicineTypes(3).Count);

            // A speciality added with a name per language, as AddHealthProfSpecialityPopupPage does.
            int id = m_service.InsertHealthProfessionalSpeciality(new HealthProfessionalSpeciality { Speciality = "GERIATRICIAN" });
            m_service.InsertHealthProfessionalSpecialitysTranslationViaUOW(Enumerable.Range(1, 5)
                .Select(lang => new HealthProfessionalSpecialityTranslation { HealthProfessionalSpecialityId = id, LanguageId = lang, Speciality = "GERIATRICIAN" }).ToList());
            // The new speciality takes id 24, right after the 23 seeded, and gets one translation
            // for each of languages 1 to 5.
            Assert.Equal(24, id);
            // Last() relies on id order, so the newest speciality comes last in the language 4
            // list.
            Assert.Equal("GERIATRICIAN", m_service.GetHealthProfessionalSpecialities(4).Last().HealthProfessionalSpecialityTranslation.Speciality);
        }

        [Fact]
        public async Task AddOnPurchase_IsPurchasedPeriodAndStartDate_AreSavedAndReadBack()
        {
            // The asset seeds this product as not purchased.
            AddOn addOn = (await m_service.GetAddOnsAsync()).Single(a => a.ProductId == "drprescription.sub.threemonths");
            Assert.False(addOn.IsPurchased);
            // The noon time checks that the time part of StartDate is kept.
            DateTime end = new DateTime(2030, 1, 31, 12, 0, 0);

            // A fresh AddOn carrying the existing AddOnId updates that row.
            m_service.UpdateAddOn(new AddOn { AddOnId = addOn.AddOnId, IsPurchased = true, ProductId = addOn.ProductId, StartDate = end, Period = 3 });

            AddOn stored = m_service.GetAddOnByProductId("drprescription.sub.threemonths");
            Assert.True(stored.IsPurchased);
            Assert.Equal(3, stored.Period);
            Assert.Equal(end, stored.StartDate);
            // There are still seven add-ons, so the update added no row.
            Assert.Equal(7, m_service.GetAddOns().Count);
        }

        [Fact]
        public void Guards_IdZeroBlankNameAndNullEntity()
        {
            NewPatient();
            // Id 0 and blank names or product ids give null.
            Assert.Null(m_service.GetPatientById(0));
            Assert.Null(m_service.GetAddOnById(0));
            Assert.Null(m_service.GetClinicByName(" "));
            Assert.Null(m_service.GetAddOnByProductId(""));
            // A null entity or list throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => m_service.InsertPatient(null));
            Assert.Throws<ArgumentNullException>(() => m_service.UpdateAddOn(null));
            Assert.Throws<ArgumentNullException>(() => m_service.InsertMedicinesViaUOW(null));
            // An entity never saved (id 0) updates and deletes nothing.
            Assert.Equal(0, m_service.UpdatePatient(new Patient { FirstName = "Ghost" }));
            Assert.Equal(0, m_service.DeletePatient(new Patient()));
            // The patient saved at the start is still the only one.
            Assert.Single(m_service.GetPatients());
        }
    }
}
