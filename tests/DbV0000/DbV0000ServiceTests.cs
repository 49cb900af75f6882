/*
 * Tests the dbV0000 service and repositories against a fresh database for each test. xUnit builds
 * a new class instance per test, so each test gets its own DbV0000Database and
 * HealthManagerService, and Dispose removes the database afterwards. Rows go in through the
 * service or the repositories. They are checked either through service queries or through m_db's
 * raw SQL helpers, so the tests rely on both reaching the same file. The "Database" collection
 * keeps this class from running in parallel with other classes in that collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DrPrescription.Domain.Models.dbV0000;
using DrPrescription.Domain.Models.dbV0000.Repositories;
using DrPrescription.Domain.Models.dbV0000.Services;
using SpeedyMVP.Infrastructure.Models;
using Xunit;

namespace DrPrescription.Tests.Data
{
    /// <summary>
    /// The dbV0000 model on a SQLite file made from its schema: the service and repositories
    /// the V0000 to V0001 migration reads through, over the SpeedyData stand-in.
    /// </summary>
    [Collection("Database")]
    public class DbV0000ServiceTests : IDisposable
    {
        /// <summary>
        /// Field initializers run in textual order, so the database is created before the service.
        /// </summary>
        private readonly DbV0000Database m_db = new DbV0000Database();
        private readonly HealthManagerService m_service = new HealthManagerService();

        public void Dispose()
        {
            m_db.Dispose();
        }

        private Patient NewPatient(string lastName)
        {
            // IsDeleted is true and BirthDate carries a time of day so that a read-back proves
            // both survive storage; "Lopes" gives MedicalCard "MC-Lopes".
            return new Patient { FirstName = "Ana", LastName = lastName, FullName = "Ana " + lastName, BirthDate = new DateTime(1980, 5, 17, 8, 30, 0), IsDeleted = true, MedicalCard = "MC-" + lastName };
        }

        /// <summary>
        /// A patient with a prescription of two medicines and a prescription without any.
        /// </summary>
        private int PatientWithPrescriptions(string lastName)
        {
            int patientId = m_service.InsertPatient(NewPatient(lastName));
            // Only this prescription sets a date, signature bytes and IsFinished; the second keeps
            // its defaults and gets no medicines.
            int withMedicines = m_service.InsertPrescription(new Prescription { PatientId = patientId, Title = "Flu", AssignmentDate = new DateTime(2020, 1, 2), SignatureBytes = new byte[] { 1, 2, 255 }, IsFinished = true });
            m_service.InsertPrescription(new Prescription { PatientId = patientId, Title = "Empty" });
            m_service.InsertMedicine(new Medicine { PrescriptionId = withMedicines, Name = "Aspirin", Dose = 2.5 });
            m_service.InsertMedicine(new Medicine { PrescriptionId = withMedicines, Name = "Ibuprofen", Dose = 0.75 });
            // Returns the patient id so callers can attach more rows or query by it.
            return patientId;
        }

        [Fact]
        public async Task Insert_returns_the_new_id_and_the_row_reads_back()
        {
            Patient first = NewPatient("Lopes");
            int firstId = m_service.InsertPatient(first);
            int secondId = m_service.InsertPatient(NewPatient("Silva"));

            Assert.True(firstId > 0);
            Assert.NotEqual(firstId, secondId);
            // Insert also writes the generated id back into the entity that was passed in.
            Assert.Equal(firstId, first.PatientId);
            // Reads back through the async query to check the full name, the time part of the
            // birth date and the true IsDeleted flag.
            Patient read = (await m_service.GetPatientsAsync()).Single(p => p.PatientId == firstId);
            Assert.Equal("Ana Lopes", read.FullName);
            Assert.Equal(new DateTime(1980, 5, 17, 8, 30, 0), read.BirthDate);
            Assert.True(read.IsDeleted);
        }

        [Fact]
        public void A_prescription_with_its_medicines_comes_back_as_one_graph()
        {
            // A second patient with the same layout makes sure each query keeps to the patient
            // asked for.
            int patientId = PatientWithPrescriptions("Lopes");
            PatientWithPrescriptions("Silva");
            // Only Lopes gets a UnitsInfo row; $p0 binds patientId, and 2 is the HeightUnitId
            // checked below.
            m_db.Execute("INSERT INTO UnitsInfo (PatientId, WeightUnitId, HeightUnitId, PulseUnitId) VALUES ($p0, 1, 2, 3)", patientId);

            // Hand-written SQL with its Type[]: only prescriptions that have medicines.
            Patient bySql = m_service.GetPrescriptionsForMedicinesByPatientId(patientId);
            Prescription prescription = Assert.Single(bySql.Prescriptions);
            Assert.Equal("Flu", prescription.Title);
            Assert.Equal(new DateTime(2020, 1, 2), prescription.AssignmentDate);
            Assert.Equal(new byte[] { 1, 2, 255 }, prescription.SignatureBytes);
            // Sorting makes the check independent of row order: doses 2.5 and 0.75 sort to 0.75,
            // 2.5.
            Assert.Equal(new[] { 0.75, 2.5 }, prescription.Medicines.Select(m => m.Dose).OrderBy(d => d));

            // Builder joins: left joins keep the empty prescription, the right join to UnitsInfo
            // keeps only the patient that has units info.
            Patient byBuilder = Assert.Single(m_service.GetPatientsGraph());
            Assert.Equal(patientId, byBuilder.PatientId);
            Assert.Equal(2, byBuilder.Prescriptions.Count);
            Assert.Equal(new[] { "Aspirin", "Ibuprofen" }, byBuilder.Prescriptions.Single(p => p.Title == "Flu").Medicines.Select(m => m.Name).OrderBy(n => n));
            // A prescription with no matching medicines gets a null list, not an empty one.
            Assert.Null(byBuilder.Prescriptions.Single(p => p.Title == "Empty").Medicines);
            Assert.Equal(2, byBuilder.TheUnitsInfo.HeightUnitId);

            // An id with no patient yields null rather than an empty patient.
            Assert.Null(m_service.GetPrescriptionsForMedicinesByPatientId(patientId + 1000));
        }

        [Fact]
        public void The_lab_test_graph_holds_only_the_asked_reference()
        {
            // Two references get one test result each; only the Blood result gets field results.
            int refId = m_service.InsertLabTestRef(new LabTestRef { Title = "Blood" });
            int otherRefId = m_service.InsertLabTestRef(new LabTestRef { Title = "Urine" });
            int resultId = m_service.InsertTestResult(new TestResult { LabTestRefId = refId, CreationDate = new DateTime(2021, 3, 4) });
            m_service.InsertTestResult(new TestResult { LabTestRefId = otherRefId });
            m_service.InsertFieldResult(new FieldResult { TestResultId = resultId, Value = "5.1" });
            m_service.InsertFieldResult(new FieldResult { TestResultId = resultId, Value = "140" });

            LabTestRef graph = m_service.GetLabTestRefsGraph(refId);

            Assert.Equal("Blood", graph.Title);
            TestResult result = Assert.Single(graph.TestResults);
            // The values are strings, so ordinal sorting puts "140" before "5.1" because '1'
            // precedes '5'.
            Assert.Equal(new[] { "140", "5.1" }, result.FieldResults.Select(f => f.Value).OrderBy(v => v));
            // A reference id one past the last one inserted gives null.
            Assert.Null(m_service.GetLabTestRefsGraph(otherRefId + 1));
        }

        [Fact]
        public void Update_and_delete_touch_only_the_matching_rows()
        {
            Patient lopes = NewPatient("Lopes");
            m_service.InsertPatient(lopes);
            m_service.InsertPatient(NewPatient("Silva"));

            lopes.LastName = "Costa";
            // Update returns the number of rows changed, 1 for the saved Lopes.
            Assert.Equal(1, m_service.UpdatePatient(lopes));
            // The expected order follows insertion, so the renamed first patient comes first.
            Assert.Equal(new[] { "Costa", "Silva" }, m_service.GetPatients().Select(p => p.LastName));

            // An unsaved patient (id 0) is neither updated nor deleted.
            Assert.Equal(0, m_service.UpdatePatient(NewPatient("Nobody")));
            Assert.Equal(0, m_service.DeletePatient(NewPatient("Nobody")));

            // Deleting by the saved entity removes only that row, leaving Silva.
            Assert.Equal(1, m_service.DeletePatient(lopes));
            Assert.Equal("Silva", Assert.Single(m_service.GetPatients()).LastName);
        }

        [Fact]
        public void A_unit_of_work_writes_nothing_before_its_commit()
        {
            // Both repositories share one unit of work, so a commit on either flushes what both
            // registered.
            IUnitOfWork unitOfWork = new UnitOfWork();
            var patients = new PatientRepository(unitOfWork);
            var medicineData = new MedicineDataRepository(unitOfWork);

            patients.AddViaUOW(NewPatient("Lopes"));
            // Index 0 is a key no saved row has, so this registers a second new patient rather
            // than a change.
            patients[0] = NewPatient("Silva");
            medicineData.AddViaUOW(new MedicineData { Name = "Aspirin" });
            // Nothing reaches the file before a commit.
            Assert.Equal(0, m_db.Count("Patient"));
            Assert.Equal(0, m_db.Count("MedicineData"));

            // One repository's commit runs the whole unit, each entity on its own repository.
            patients.CommitForUOW();
            // Lopes and Silva are both written, and so is the MedicineData added through the other
            // repository.
            Assert.Equal(2, m_db.Count("Patient"));
            Assert.Equal("Aspirin", Assert.Single(medicineData.FindAll()).Name);

            // Assigning an existing key registers a change, not a second row.
            Patient silva = patients.FindAll().Single(p => p.LastName == "Silva");
            silva.FirstName = "Rita";
            // Assigning under the patient's own id registers an update.
            patients[silva.PatientId] = silva;
            // Committing through the unit itself flushes the same way as committing through a
            // repository.
            unitOfWork.Commit();
            Assert.Equal(2, m_db.Count("Patient"));
            Assert.Equal("Rita", patients.FindBy(silva.PatientId).FirstName);
        }

        [Fact]
        public void Lookups_by_blank_name_or_id_0_give_null()
        {
            int id = m_service.InsertPatient(NewPatient("Lopes"));

            // Id 0 and a whitespace-only name give null, as does a name with no match.
            Assert.Null(m_service.GetPatientById(0));
            Assert.Null(m_service.GetPatientByName(" "));
            Assert.Null(m_service.GetPatientByName("Nobody"));
            // The name lookup matches on the last name.
            Assert.Equal(id, m_service.GetPatientByName("Lopes").PatientId);
            Assert.Equal("Lopes", m_service.GetPatientById(id).LastName);
        }
    }
}
