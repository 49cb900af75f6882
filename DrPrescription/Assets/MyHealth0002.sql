-- Database of the current generation (AppConstants.NewDbName = "MyHealth0002.db", version 2).
-- The schema follows the [Table]/[Column] attributes of DrPrescription.Domain.Models (003),
-- the rows are those the app reads before any input: the add-ons of the store products, the
-- health professional specialities 1 to 23 and the medicine types, each with its name in the
-- languages 1 to 5 (en, es, pt, sv, fr). The host runs the statements in order into a new file.

CREATE TABLE [AddOn] (
    [AddOnId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Type] TEXT,
    [ProductId] TEXT,
    [Period] INTEGER,
    [StartDate] TEXT,
    [IsPurchased] INTEGER
);

CREATE TABLE [Album] (
    [AlbumId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] TEXT,
    [PrescriptionId] INTEGER,
    [PatientId] INTEGER,
    [MedReportId] INTEGER,
    [EventId] INTEGER
);

CREATE TABLE [BloodPressureClassification] (
    [BloodPressureClassificationId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [SystolicValue] INTEGER,
    [DiastolicValue] INTEGER,
    [WhoStateId] INTEGER,
    [MeasurmentDate] TEXT,
    [MeasurmentUnit] TEXT,
    [PatientId] INTEGER
);

CREATE TABLE [Clinic] (
    [ClinicId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] TEXT,
    [Country] TEXT,
    [State] TEXT,
    [City] TEXT,
    [StreetAddress] TEXT,
    [Apartment] TEXT,
    [PostalCode] TEXT,
    [Phone] TEXT
);

CREATE TABLE [Field] (
    [FieldId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] TEXT,
    [Description] TEXT,
    [MinValue] TEXT,
    [MaxValue] TEXT,
    [Unit] TEXT,
    [Note] TEXT
);

CREATE TABLE [FieldResult] (
    [FieldResultId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [FieldId] INTEGER,
    [Value] TEXT,
    [Flag] TEXT,
    [TestResultId] INTEGER
);

CREATE TABLE [HealthProfessional] (
    [HealthProfessionalId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] TEXT,
    [Note] TEXT,
    [SpecialityId] INTEGER,
    [Phone] TEXT,
    [RegistrationNo] TEXT
);

CREATE TABLE [HealthProfessionalSpeciality] (
    [HealthProfessionalSpecialityId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Speciality] TEXT
);

CREATE TABLE [HealthProfessionalSpecialityTranslation] (
    [HealthProfessionalSpecialityTrId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [HealthProfessionalSpecialityId] INTEGER,
    [LanguageId] INTEGER,
    [Speciality] TEXT
);

CREATE TABLE [HeightAndWeight] (
    [HeightAndWeightId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [WeightClassificationId] INTEGER,
    [HeightClassificationId] INTEGER
);

CREATE TABLE [HeightClassification] (
    [HeightClassificationId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [MeasurmentValue] REAL,
    [MeasurmentDate] TEXT,
    [MeasurmentUnit] TEXT,
    [PatientId] INTEGER
);

CREATE TABLE [LabTestRef] (
    [LabTestRefId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Summary] TEXT,
    [Title] TEXT,
    [Instruction] TEXT,
    [PrescriptionId] INTEGER
);

CREATE TABLE [LabTestType] (
    [LabTestTypeId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] TEXT,
    [Symbol] TEXT,
    [Description] TEXT
);

CREATE TABLE [LabTestTypeField] (
    [LabTestTypeFieldId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [LabTestTypeId] INTEGER,
    [FieldId] INTEGER
);

CREATE TABLE [MeasurmentClassification] (
    [MeasurmentDate] TEXT,
    [MeasurmentUnit] TEXT,
    [PatientId] INTEGER
);

CREATE TABLE [Medicine] (
    [MedicineId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Dose] REAL,
    [DoseUnit] TEXT,
    [NbrOfRenewTime] INTEGER,
    [Name] TEXT,
    [StartDate] TEXT,
    [Instruction] TEXT,
    [IsGenericAllowed] INTEGER,
    [Dispense] INTEGER,
    [HowMuchToTakeId] INTEGER,
    [HowOftenToTakeId] INTEGER,
    [HowToUseId] INTEGER,
    [WhenToTakeId] INTEGER,
    [PrescriptionId] INTEGER,
    [MedicineTypeId] INTEGER,
    [MedicineDataId] INTEGER
);

CREATE TABLE [MedicineData] (
    [MedicineDataId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] TEXT
);

CREATE TABLE [MedicineType] (
    [MedicineTypeId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Type] TEXT
);

CREATE TABLE [MedicineTypeTranslation] (
    [MedicineTypeTrId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [MedicineTypeId] INTEGER,
    [LanguageId] INTEGER,
    [Type] TEXT
);

CREATE TABLE [MedReport] (
    [MedReportId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Title] TEXT,
    [Instruction] TEXT,
    [PrescriptionId] INTEGER
);

CREATE TABLE [OtherRef] (
    [OtherRefId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Title] TEXT,
    [Instruction] TEXT,
    [PrescriptionId] INTEGER
);

CREATE TABLE [Patient] (
    [PatientId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [FirstName] TEXT,
    [LastName] TEXT,
    [FullName] TEXT,
    [Country] TEXT,
    [State] TEXT,
    [MedicalCard] TEXT,
    [City] TEXT,
    [StreetAddress] TEXT,
    [Apartment] TEXT,
    [PostalCode] TEXT,
    [BirthDate] TEXT,
    [Phone] TEXT,
    [Email] TEXT,
    [IsDeleted] INTEGER,
    [Note] TEXT,
    [GenderId] INTEGER
);

CREATE TABLE [Photo] (
    [PhotoId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AlbumId] INTEGER,
    [Name] TEXT,
    [PixelWidth] INTEGER,
    [PixelHeight] INTEGER,
    [Picture] BLOB
);

CREATE TABLE [Prescription] (
    [PrescriptionId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Title] TEXT,
    [AssignmentDate] TEXT,
    [SignatureBytes] BLOB,
    [IsFinished] INTEGER,
    [Signature] TEXT,
    [Note] TEXT,
    [HealthProfessionalId] INTEGER,
    [ClinicId] INTEGER,
    [PatientId] INTEGER
);

CREATE TABLE [SugarLevelClassification] (
    [SugarLevelClassificationId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [MeasurmentValue] REAL,
    [MeasurmentDate] TEXT,
    [MeasurmentUnit] TEXT,
    [PatientId] INTEGER
);

CREATE TABLE [TestResult] (
    [TestResultId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [CreationDate] TEXT,
    [LabTestTypeId] INTEGER,
    [LabTestRefId] INTEGER
);

CREATE TABLE [WeightClassification] (
    [WeightClassificationId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [MeasurmentValue] REAL,
    [MeasurmentDate] TEXT,
    [MeasurmentUnit] TEXT,
    [PatientId] INTEGER
);

INSERT INTO [AddOn] ([AddOnId], [Type], [ProductId], [Period], [StartDate], [IsPurchased]) VALUES (1, 'InAppPurchase', 'drprescription.restoredata', 0, '0001-01-01 00:00:00', 0);
INSERT INTO [AddOn] ([AddOnId], [Type], [ProductId], [Period], [StartDate], [IsPurchased]) VALUES (2, 'InAppPurchase', 'drprescription.removeads', 0, '0001-01-01 00:00:00', 0);
INSERT INTO [AddOn] ([AddOnId], [Type], [ProductId], [Period], [StartDate], [IsPurchased]) VALUES (3, 'InAppPurchase', 'drprescription.fullversion', 0, '0001-01-01 00:00:00', 0);
INSERT INTO [AddOn] ([AddOnId], [Type], [ProductId], [Period], [StartDate], [IsPurchased]) VALUES (4, 'Subscription', 'drprescription.sub.onemonth', 0, '0001-01-01 00:00:00', 0);
INSERT INTO [AddOn] ([AddOnId], [Type], [ProductId], [Period], [StartDate], [IsPurchased]) VALUES (5, 'Subscription', 'drprescription.sub.threemonths', 0, '0001-01-01 00:00:00', 0);
INSERT INTO [AddOn] ([AddOnId], [Type], [ProductId], [Period], [StartDate], [IsPurchased]) VALUES (6, 'Subscription', 'drprescription.sub.sixmonths', 0, '0001-01-01 00:00:00', 0);
INSERT INTO [AddOn] ([AddOnId], [Type], [ProductId], [Period], [StartDate], [IsPurchased]) VALUES (7, 'Subscription', 'drprescription.sub.oneyear', 0, '0001-01-01 00:00:00', 0);

INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (1, 'General Practitioner');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (2, 'Pediatrician');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (3, 'Dermatologist');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (4, 'Radiologist');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (5, 'Gastroenterologist');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (6, 'Cardiologist');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (7, 'Orthopedist');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (8, 'Anesthesiologist');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (9, 'Otolaryngologist');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (10, 'Urologist');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (11, 'Oncologist');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (12, 'Ophthalmologist');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (13, 'Emergency Physician');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (14, 'Surgeon');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (15, 'Pulmonologist');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (16, 'OB/GYN');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (17, 'Nephrologist');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (18, 'Psychiatrist');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (19, 'Allergist/Immunologist');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (20, 'Rheumatologist');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (21, 'Neurologist');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (22, 'Endocrinologist');
INSERT INTO [HealthProfessionalSpeciality] ([HealthProfessionalSpecialityId], [Speciality]) VALUES (23, 'Podiatrist');

INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (1, 1, 1, 'General Practitioner');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (2, 1, 2, 'Médico general');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (3, 1, 3, 'Clínico geral');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (4, 1, 4, 'Allmänläkare');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (5, 1, 5, 'Médecin généraliste');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (6, 2, 1, 'Pediatrician');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (7, 2, 2, 'Pediatra');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (8, 2, 3, 'Pediatra');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (9, 2, 4, 'Barnläkare');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (10, 2, 5, 'Pédiatre');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (11, 3, 1, 'Dermatologist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (12, 3, 2, 'Dermatólogo');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (13, 3, 3, 'Dermatologista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (14, 3, 4, 'Hudläkare');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (15, 3, 5, 'Dermatologue');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (16, 4, 1, 'Radiologist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (17, 4, 2, 'Radiólogo');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (18, 4, 3, 'Radiologista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (19, 4, 4, 'Röntgenläkare');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (20, 4, 5, 'Radiologue');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (21, 5, 1, 'Gastroenterologist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (22, 5, 2, 'Gastroenterólogo');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (23, 5, 3, 'Gastroenterologista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (24, 5, 4, 'Gastroenterolog');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (25, 5, 5, 'Gastro-entérologue');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (26, 6, 1, 'Cardiologist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (27, 6, 2, 'Cardiólogo');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (28, 6, 3, 'Cardiologista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (29, 6, 4, 'Kardiolog');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (30, 6, 5, 'Cardiologue');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (31, 7, 1, 'Orthopedist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (32, 7, 2, 'Ortopedista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (33, 7, 3, 'Ortopedista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (34, 7, 4, 'Ortoped');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (35, 7, 5, 'Orthopédiste');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (36, 8, 1, 'Anesthesiologist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (37, 8, 2, 'Anestesiólogo');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (38, 8, 3, 'Anestesiologista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (39, 8, 4, 'Narkosläkare');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (40, 8, 5, 'Anesthésiste');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (41, 9, 1, 'Otolaryngologist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (42, 9, 2, 'Otorrinolaringólogo');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (43, 9, 3, 'Otorrinolaringologista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (44, 9, 4, 'Öron-näsa-halsläkare');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (45, 9, 5, 'Oto-rhino-laryngologiste');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (46, 10, 1, 'Urologist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (47, 10, 2, 'Urólogo');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (48, 10, 3, 'Urologista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (49, 10, 4, 'Urolog');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (50, 10, 5, 'Urologue');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (51, 11, 1, 'Oncologist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (52, 11, 2, 'Oncólogo');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (53, 11, 3, 'Oncologista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (54, 11, 4, 'Onkolog');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (55, 11, 5, 'Oncologue');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (56, 12, 1, 'Ophthalmologist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (57, 12, 2, 'Oftalmólogo');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (58, 12, 3, 'Oftalmologista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (59, 12, 4, 'Ögonläkare');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (60, 12, 5, 'Ophtalmologue');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (61, 13, 1, 'Emergency Physician');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (62, 13, 2, 'Médico de urgencias');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (63, 13, 3, 'Médico emergencista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (64, 13, 4, 'Akutläkare');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (65, 13, 5, 'Médecin urgentiste');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (66, 14, 1, 'Surgeon');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (67, 14, 2, 'Cirujano');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (68, 14, 3, 'Cirurgião');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (69, 14, 4, 'Kirurg');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (70, 14, 5, 'Chirurgien');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (71, 15, 1, 'Pulmonologist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (72, 15, 2, 'Neumólogo');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (73, 15, 3, 'Pneumologista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (74, 15, 4, 'Lungläkare');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (75, 15, 5, 'Pneumologue');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (76, 16, 1, 'OB/GYN');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (77, 16, 2, 'Ginecólogo obstetra');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (78, 16, 3, 'Ginecologista obstetra');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (79, 16, 4, 'Gynekolog/obstetriker');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (80, 16, 5, 'Gynécologue obstétricien');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (81, 17, 1, 'Nephrologist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (82, 17, 2, 'Nefrólogo');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (83, 17, 3, 'Nefrologista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (84, 17, 4, 'Njurläkare');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (85, 17, 5, 'Néphrologue');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (86, 18, 1, 'Psychiatrist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (87, 18, 2, 'Psiquiatra');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (88, 18, 3, 'Psiquiatra');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (89, 18, 4, 'Psykiater');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (90, 18, 5, 'Psychiatre');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (91, 19, 1, 'Allergist/Immunologist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (92, 19, 2, 'Alergólogo/Inmunólogo');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (93, 19, 3, 'Alergista/Imunologista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (94, 19, 4, 'Allergolog/Immunolog');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (95, 19, 5, 'Allergologue/Immunologue');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (96, 20, 1, 'Rheumatologist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (97, 20, 2, 'Reumatólogo');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (98, 20, 3, 'Reumatologista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (99, 20, 4, 'Reumatolog');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (100, 20, 5, 'Rhumatologue');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (101, 21, 1, 'Neurologist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (102, 21, 2, 'Neurólogo');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (103, 21, 3, 'Neurologista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (104, 21, 4, 'Neurolog');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (105, 21, 5, 'Neurologue');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (106, 22, 1, 'Endocrinologist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (107, 22, 2, 'Endocrinólogo');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (108, 22, 3, 'Endocrinologista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (109, 22, 4, 'Endokrinolog');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (110, 22, 5, 'Endocrinologue');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (111, 23, 1, 'Podiatrist');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (112, 23, 2, 'Podólogo');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (113, 23, 3, 'Podologista');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (114, 23, 4, 'Fotterapeut');
INSERT INTO [HealthProfessionalSpecialityTranslation] ([HealthProfessionalSpecialityTrId], [HealthProfessionalSpecialityId], [LanguageId], [Speciality]) VALUES (115, 23, 5, 'Podologue');

INSERT INTO [MedicineType] ([MedicineTypeId], [Type]) VALUES (1, 'Tablet');
INSERT INTO [MedicineType] ([MedicineTypeId], [Type]) VALUES (2, 'Capsule');
INSERT INTO [MedicineType] ([MedicineTypeId], [Type]) VALUES (3, 'Syrup');
INSERT INTO [MedicineType] ([MedicineTypeId], [Type]) VALUES (4, 'Suspension');
INSERT INTO [MedicineType] ([MedicineTypeId], [Type]) VALUES (5, 'Solution');
INSERT INTO [MedicineType] ([MedicineTypeId], [Type]) VALUES (6, 'Drops');
INSERT INTO [MedicineType] ([MedicineTypeId], [Type]) VALUES (7, 'Injection');
INSERT INTO [MedicineType] ([MedicineTypeId], [Type]) VALUES (8, 'Cream');
INSERT INTO [MedicineType] ([MedicineTypeId], [Type]) VALUES (9, 'Ointment');
INSERT INTO [MedicineType] ([MedicineTypeId], [Type]) VALUES (10, 'Gel');
INSERT INTO [MedicineType] ([MedicineTypeId], [Type]) VALUES (11, 'Inhaler');
INSERT INTO [MedicineType] ([MedicineTypeId], [Type]) VALUES (12, 'Spray');
INSERT INTO [MedicineType] ([MedicineTypeId], [Type]) VALUES (13, 'Suppository');
INSERT INTO [MedicineType] ([MedicineTypeId], [Type]) VALUES (14, 'Patch');
INSERT INTO [MedicineType] ([MedicineTypeId], [Type]) VALUES (15, 'Powder');
INSERT INTO [MedicineType] ([MedicineTypeId], [Type]) VALUES (16, 'Lozenge');

INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (1, 1, 1, 'Tablet');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (2, 1, 2, 'Comprimido');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (3, 1, 3, 'Comprimido');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (4, 1, 4, 'Tablett');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (5, 1, 5, 'Comprimé');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (6, 2, 1, 'Capsule');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (7, 2, 2, 'Cápsula');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (8, 2, 3, 'Cápsula');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (9, 2, 4, 'Kapsel');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (10, 2, 5, 'Gélule');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (11, 3, 1, 'Syrup');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (12, 3, 2, 'Jarabe');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (13, 3, 3, 'Xarope');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (14, 3, 4, 'Mixtur');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (15, 3, 5, 'Sirop');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (16, 4, 1, 'Suspension');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (17, 4, 2, 'Suspensión');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (18, 4, 3, 'Suspensão');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (19, 4, 4, 'Suspension');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (20, 4, 5, 'Suspension');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (21, 5, 1, 'Solution');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (22, 5, 2, 'Solución');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (23, 5, 3, 'Solução');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (24, 5, 4, 'Lösning');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (25, 5, 5, 'Solution');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (26, 6, 1, 'Drops');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (27, 6, 2, 'Gotas');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (28, 6, 3, 'Gotas');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (29, 6, 4, 'Droppar');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (30, 6, 5, 'Gouttes');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (31, 7, 1, 'Injection');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (32, 7, 2, 'Inyección');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (33, 7, 3, 'Injeção');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (34, 7, 4, 'Injektion');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (35, 7, 5, 'Injection');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (36, 8, 1, 'Cream');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (37, 8, 2, 'Crema');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (38, 8, 3, 'Creme');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (39, 8, 4, 'Kräm');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (40, 8, 5, 'Crème');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (41, 9, 1, 'Ointment');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (42, 9, 2, 'Pomada');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (43, 9, 3, 'Pomada');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (44, 9, 4, 'Salva');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (45, 9, 5, 'Pommade');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (46, 10, 1, 'Gel');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (47, 10, 2, 'Gel');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (48, 10, 3, 'Gel');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (49, 10, 4, 'Gel');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (50, 10, 5, 'Gel');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (51, 11, 1, 'Inhaler');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (52, 11, 2, 'Inhalador');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (53, 11, 3, 'Inalador');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (54, 11, 4, 'Inhalator');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (55, 11, 5, 'Inhalateur');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (56, 12, 1, 'Spray');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (57, 12, 2, 'Espray');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (58, 12, 3, 'Spray');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (59, 12, 4, 'Spray');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (60, 12, 5, 'Spray');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (61, 13, 1, 'Suppository');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (62, 13, 2, 'Supositorio');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (63, 13, 3, 'Supositório');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (64, 13, 4, 'Stolpiller');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (65, 13, 5, 'Suppositoire');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (66, 14, 1, 'Patch');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (67, 14, 2, 'Parche');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (68, 14, 3, 'Adesivo');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (69, 14, 4, 'Plåster');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (70, 14, 5, 'Patch');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (71, 15, 1, 'Powder');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (72, 15, 2, 'Polvo');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (73, 15, 3, 'Pó');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (74, 15, 4, 'Pulver');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (75, 15, 5, 'Poudre');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (76, 16, 1, 'Lozenge');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (77, 16, 2, 'Pastilla');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (78, 16, 3, 'Pastilha');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (79, 16, 4, 'Sugtablett');
INSERT INTO [MedicineTypeTranslation] ([MedicineTypeTrId], [MedicineTypeId], [LanguageId], [Type]) VALUES (80, 16, 5, 'Pastille');
