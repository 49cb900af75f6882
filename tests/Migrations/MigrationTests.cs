/*
 * Gives each case a private folder with one old-generation file and the current file. It fills the
 * old file with a small linked practice, runs the transfer of that generation, and queries the
 * current file for the rows and their links. OldPractice writes the data and
 * AssertCopiedWithTheirLinks reads it back, so one set of expected strings checks both transfers.
 * Every case awaits its transfer, asserts that it returned true, and disposes its folder before
 * building the next. The Database collection keeps xUnit from running these in parallel with that
 * collection's other tests, since MigrationFiles sets a static root path.
 */
using System;
using System.Threading.Tasks;
using Xunit;

namespace DrPrescription.Tests.Migrations
{
    /// <summary>
    /// The two database migrations of VersionManager: an old file made from its generation's schema, the
    /// current file made from the shipped asset, the transfer run, the rows read back from the
    /// current file.
    /// </summary>
    [Collection("Database")]
    public class MigrationTests
    {
        /// <summary>
        /// Two patients, a clinic, the doctor with a speciality that the current file lacks (and one
        /// it already holds), two prescriptions with a medicine each, a letter, a referral and the
        /// first patient's album with a photo. The old ids differ from the ones the current file
        /// gives, so only intact links make the joins below meet.
        /// </summary>
        private static void OldPractice(MigrationFiles files)
        {
            files.Old("Clinic", new { ClinicId = 5, Name = "Clinique Nord", City = "Lyon" });
            // The doctor is given speciality 40, which the current file lacks, so the joined
            // speciality name proves that it was added and that the doctor's link moved to its new
            // id.
            files.Old("HealthProfessionalSpeciality", new { HealthProfessionalSpecialityId = 6, Speciality = "Cardiologist" });
            files.Old("HealthProfessionalSpeciality", new { HealthProfessionalSpecialityId = 40, Speciality = "Sports medicine" });
            files.Old("HealthProfessional", new { HealthProfessionalId = 3, Name = "Dr Roy", SpecialityId = 40, Phone = "555-0101", RegistrationNo = "R-12" });
            files.Old("Patient", new { PatientId = 7, FirstName = "Ana", LastName = "Lopes", FullName = "Ana Lopes", BirthDate = new DateTime(1980, 5, 17), GenderId = 1, IsDeleted = false });
            files.Old("Patient", new { PatientId = 9, FirstName = "Rui", LastName = "Silva", FullName = "Rui Silva", BirthDate = new DateTime(1975, 2, 1), GenderId = 0, IsDeleted = false });
            files.Old("Prescription", new { PrescriptionId = 11, Title = "Flu", AssignmentDate = new DateTime(2020, 1, 2), IsFinished = true, PatientId = 7, ClinicId = 5, HealthProfessionalId = 3 });
            files.Old("Prescription", new { PrescriptionId = 12, Title = "Knee", AssignmentDate = new DateTime(2020, 3, 4), IsFinished = false, PatientId = 9, ClinicId = 5, HealthProfessionalId = 3 });
            files.Old("MedicineType", new { MedicineTypeId = 2, Type = "Capsule" });
            files.Old("MedicineData", new { MedicineDataId = 4, Name = "Amoxicillin" });
            files.Old("MedicineData", new { MedicineDataId = 5, Name = "Ibuprofen" });
            // Each medicine points at its prescription, type and medicine data by old id. The
            // medicine data name matches the medicine name, so the joined string shows that both
            // links met.
            files.Old("Medicine", new { MedicineId = 20, Name = "Amoxicillin", Dose = 500.0, StartDate = new DateTime(2020, 1, 2), IsGenericAllowed = true, PrescriptionId = 11, MedicineTypeId = 2, MedicineDataId = 4 });
            files.Old("Medicine", new { MedicineId = 21, Name = "Ibuprofen", Dose = 200.0, StartDate = new DateTime(2020, 3, 4), IsGenericAllowed = false, PrescriptionId = 12, MedicineTypeId = 2, MedicineDataId = 5 });
            files.Old("MedReport", new { MedReportId = 2, Title = "Sick leave", Instruction = "Rest", PrescriptionId = 11 });
            files.Old("OtherRef", new { OtherRefId = 3, Title = "Physiotherapy", Instruction = "Ten sessions", PrescriptionId = 12 });
            files.Old("Album", new { AlbumId = 8, Name = "Skin", PatientId = 7, PrescriptionId = 0 });
            // The three picture bytes must come back as 0102FF through SQLite's hex, which checks
            // that the blob is copied byte for byte.
            files.Old("Photo", new { PhotoId = 6, AlbumId = 8, Name = "arm", PixelWidth = 2, PixelHeight = 1, Picture = new byte[] { 1, 2, 255 } });
        }

        private static void AssertCopiedWithTheirLinks(MigrationFiles files)
        {
            // group_concat over the ordered ids gives "1,2", so the two patients arrive under ids
            // 1 and 2 instead of the old 7 and 9.
            Assert.Equal("1,2", files.New("SELECT group_concat(PatientId) FROM (SELECT PatientId FROM Patient ORDER BY PatientId)"));
            // Every part of the joined string needs its join to meet. One broken link yields no
            // row, New returns null and the equality fails, so each expected string checks a whole
            // chain of links at once. The last part expects the medicine's type id in the current
            // file to be 2.
            const string prescription = "SELECT pa.FullName || '/' || c.Name || '/' || h.Name || '/' || s.Speciality || '/' || m.Name || '/' || d.Name || '/' || m.MedicineTypeId"
                + " FROM Prescription pr JOIN Patient pa ON pa.PatientId = pr.PatientId JOIN Clinic c ON c.ClinicId = pr.ClinicId"
                + " JOIN HealthProfessional h ON h.HealthProfessionalId = pr.HealthProfessionalId"
                + " JOIN HealthProfessionalSpeciality s ON s.HealthProfessionalSpecialityId = h.SpecialityId"
                + " JOIN Medicine m ON m.PrescriptionId = pr.PrescriptionId JOIN MedicineData d ON d.MedicineDataId = m.MedicineDataId WHERE pr.Title = ";
            Assert.Equal("Ana Lopes/Clinique Nord/Dr Roy/Sports medicine/Amoxicillin/Amoxicillin/2", files.New(prescription + "'Flu'"));
            Assert.Equal("Rui Silva/Clinique Nord/Dr Roy/Sports medicine/Ibuprofen/Ibuprofen/2", files.New(prescription + "'Knee'"));
            // The letter and the referral must each find the prescription their old row pointed
            // to: Sick leave went with Flu (11), and Physiotherapy went with Knee (12).
            Assert.Equal("Flu", files.New("SELECT pr.Title FROM MedReport r JOIN Prescription pr ON pr.PrescriptionId = r.PrescriptionId WHERE r.Title = 'Sick leave'"));
            Assert.Equal("Knee", files.New("SELECT pr.Title FROM OtherRef o JOIN Prescription pr ON pr.PrescriptionId = o.PrescriptionId WHERE o.Title = 'Physiotherapy'"));
            Assert.Equal("Ana Lopes/Skin/arm/0102FF", files.New("SELECT pa.FullName || '/' || a.Name || '/' || ph.Name || '/' || hex(ph.Picture)"
                + " FROM Photo ph JOIN Album a ON a.AlbumId = ph.AlbumId JOIN Patient pa ON pa.PatientId = a.PatientId"));
            // The old speciality 6 is one the current file already holds: mapped, not added again.
            Assert.Equal(24L, files.New("SELECT COUNT(*) FROM HealthProfessionalSpeciality"));
        }

        [Fact]
        public async Task V0001ToV0002_copies_the_version_1_rows_with_their_links_under_the_new_ids()
        {
            using (var files = new MigrationFiles("MyHealth0001.db", "dbV0001"))
            {
                OldPractice(files);

                bool result = await new VersionManager.V0001ToV0002.TablesUpdateService().TransfertDataFromDb0001ToDb0002();

                Assert.True(result);
                AssertCopiedWithTheirLinks(files);
                // Only this transfer is checked for the doctor's phone and registration number.
                Assert.Equal("555-0101/R-12", files.New("SELECT Phone || '/' || RegistrationNo FROM HealthProfessional"));
            }
        }

        [Fact]
        public async Task V0000ToV0001_copies_the_version_0_rows_with_their_links_under_the_new_ids()
        {
            using (var files = new MigrationFiles("MyHealth0000.db", "dbV0000"))
            {
                OldPractice(files);

                bool result = await new VersionManager.V0000ToV0001.TablesUpdateService().TransfertDataFromDb0000ToDb0001();

                Assert.True(result);
                AssertCopiedWithTheirLinks(files);
            }
        }

        /// <summary>
        /// An album of a copied prescription whose patient was never in the old file is copied
        /// with no patient, linked to its prescription, in either transfer, and the transfer goes
        /// on to the end.
        /// </summary>
        [Fact]
        public async Task An_album_whose_patient_was_not_copied_keeps_its_prescription_and_the_transfer_ends()
        {
            // Puts the album's patient id and its prescription's title in one string: "0/Flu"
            // means the patient link became 0 while the prescription link reached Flu.
            const string orphan = "SELECT a.PatientId || '/' || pr.Title FROM Album a JOIN Prescription pr ON pr.PrescriptionId = a.PrescriptionId WHERE a.Name = 'Orphan'";
            using (var files = new MigrationFiles("MyHealth0001.db", "dbV0001"))
            {
                OldPractice(files);
                // Patient 99 is in neither file, so this album has no copied patient to link to;
                // it still points at prescription 11, Flu.
                files.Old("Album", new { AlbumId = 9, Name = "Orphan", PatientId = 99, PrescriptionId = 11 });

                Assert.True(await new VersionManager.V0001ToV0002.TablesUpdateService().TransfertDataFromDb0001ToDb0002());
                Assert.Equal("0/Flu", files.New(orphan));
                // The photo count stays 1, so the orphan album, which has no photos, adds none,
                // and the first album's photo is copied only once.
                Assert.Equal(1L, files.New("SELECT COUNT(*) FROM Photo"));
            }
            // A fresh folder repeats the case for the older transfer, and MigrationFiles points
            // the root path at that new folder.
            using (var files = new MigrationFiles("MyHealth0000.db", "dbV0000"))
            {
                OldPractice(files);
                files.Old("Album", new { AlbumId = 9, Name = "Orphan", PatientId = 99, PrescriptionId = 11 });

                Assert.True(await new VersionManager.V0000ToV0001.TablesUpdateService().TransfertDataFromDb0000ToDb0001());
                Assert.Equal("0/Flu", files.New(orphan));
                Assert.Equal(1L, files.New("SELECT COUNT(*) FROM Photo"));
            }
        }
    }
}
