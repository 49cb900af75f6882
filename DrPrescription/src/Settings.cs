/*
 * Exposes the app's persisted preferences as static typed properties: patient, clinic and language
 * selections, login fields, installed database details, and purchase and subscription flags. Each
 * property pairs a private key string with a default, and forwards its getter to GetValueOrDefault
 * and its setter to AddOrUpdateValue on the shared AppSettings instance. Nothing is cached here,
 * so every read queries the settings store and every assignment writes straight through. No call
 * order is needed: a property read before any write returns its default.
 */
using System;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace DrPrescription
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// The key string is what identifies the stored value, so changing it leaves anything saved
        /// under the old key unreachable, and reads fall back to the default.
        /// </summary>
        private const string SelecteddateindextempKey = "selecteddateindextemp_key";
        private static readonly int SelecteddateindextempDefault = 0;
        /// <summary>
        /// Reads return 0 until the value is first set, so callers cannot tell a stored 0 from a
        /// value that was never written.
        /// </summary>
        public static int Selecteddateindextemp
        {
            get => AppSettings.GetValueOrDefault(SelecteddateindextempKey, SelecteddateindextempDefault);
            set => AppSettings.AddOrUpdateValue(SelecteddateindextempKey, value);
        }

        /// <summary>
        /// PatientId and PatientIndex are stored under separate keys, so assigning one leaves the
        /// other unchanged; callers that use both must keep them consistent themselves.
        /// </summary>
        private const string PatientIdKey = "patientid_key";
        private static readonly int PatientIdDefault = 0;
        public static int PatientId
        {
            get => AppSettings.GetValueOrDefault(PatientIdKey, PatientIdDefault);
            set => AppSettings.AddOrUpdateValue(PatientIdKey, value);
        }

        private const string PatientIndexKey = "patientIndex_key";
        private static readonly int PatientIndexDefault = 0;
        public static int PatientIndex
        {
            get => AppSettings.GetValueOrDefault(PatientIndexKey, PatientIndexDefault);
            set => AppSettings.AddOrUpdateValue(PatientIndexKey, value);
        }

        /// <summary>
        /// ClinicId and ClinicIndex are independent in the same way as the patient pair, and each
        /// reads 0 until it is assigned.
        /// </summary>
        private const string ClinicIdKey = "clinicid_key";
        private static readonly int ClinicIdDefault = 0;
        public static int ClinicId
        {
            get => AppSettings.GetValueOrDefault(ClinicIdKey, ClinicIdDefault);
            set => AppSettings.AddOrUpdateValue(ClinicIdKey, value);
        }

        private const string ClinicIndexKey = "clinicIndex_key";
        private static readonly int ClinicIndexDefault = 0;
        public static int ClinicIndex
        {
            get => AppSettings.GetValueOrDefault(ClinicIndexKey, ClinicIndexDefault);
            set => AppSettings.AddOrUpdateValue(ClinicIndexKey, value);
        }

        /// <summary>
        /// String settings default to string.Empty, so a key that has never been written reads as
        /// an empty string rather than null.
        /// </summary>
        private const string UserNameKey = "username_key";
        private static readonly string UserNameDefault = string.Empty;
        public static string UserName
        {
            get => AppSettings.GetValueOrDefault(UserNameKey, UserNameDefault);
            set => AppSettings.AddOrUpdateValue(UserNameKey, value);
        }

        /// <summary>
        /// Written through the same AddOrUpdateValue call as every other string, and this class
        /// applies no transformation to the value before storing it.
        /// </summary>
        private const string UserPasswordKey = "userpassword_key";
        private static readonly string UserPasswordDefault = string.Empty;
        public static string UserPassword
        {
            get => AppSettings.GetValueOrDefault(UserPasswordKey, UserPasswordDefault);
            set => AppSettings.AddOrUpdateValue(UserPasswordKey, value);
        }

        private const string HasSubsIdKey = "hassubs_key";
        private static readonly bool HasSubsIdDefault = false;
        public static bool HasSubsId
        {
            get => AppSettings.GetValueOrDefault(HasSubsIdKey, HasSubsIdDefault);
            set => AppSettings.AddOrUpdateValue(HasSubsIdKey, value);
        }

        private const string HasConsomableIdKey = "hasconsomable_key";
        private static readonly bool HasConsomableIdDefault = false;
        public static bool HasConsomableId
        {
            get => AppSettings.GetValueOrDefault(HasConsomableIdKey, HasConsomableIdDefault);
            set => AppSettings.AddOrUpdateValue(HasConsomableIdKey, value);
        }

        /// <summary>
        /// The property name and its key string differ. The stored value is found by the key
        /// exactly as written here, so that key must stay unchanged for existing installs to keep
        /// their flag.
        /// </summary>
        private const string AuthoriseFullVerIdKey = "hasconsomableauthorisefullver_key";
        private static readonly bool AuthoriseFullVerIdDefault = false;
        public static bool AuthoriseFullVerId
        {
            get => AppSettings.GetValueOrDefault(AuthoriseFullVerIdKey, AuthoriseFullVerIdDefault);
            set => AppSettings.AddOrUpdateValue(AuthoriseFullVerIdKey, value);
        }

        private const string LanguageIdKey = "languageid_key";
        private static readonly int LanguageIdDefault = 0;
        public static int LanguageId
        {
            get => AppSettings.GetValueOrDefault(LanguageIdKey, LanguageIdDefault);
            set => AppSettings.AddOrUpdateValue(LanguageIdKey, value);
        }

        private const string InstalleddbNameKey = "InstalleddbName_key";
        private static readonly string InstalleddbNameDefault = string.Empty;
        public static string InstalledDbName
        {
            get => AppSettings.GetValueOrDefault(InstalleddbNameKey, InstalleddbNameDefault);
            set => AppSettings.AddOrUpdateValue(InstalleddbNameKey, value);
        }

        /// <summary>
        /// Reads 0 when nothing has been stored, so any comparison against a positive stored
        /// version treats a fresh install as older.
        /// </summary>
        private const string InstalleddbversionKey = "Installedbversion_key";
        private static readonly int InstalledVersionDefault = 0;
        public static int InstalledDbVersion
        {
            get => AppSettings.GetValueOrDefault(InstalleddbversionKey, InstalledVersionDefault);
            set => AppSettings.AddOrUpdateValue(InstalleddbversionKey, value);
        }

        private const string LastPurchaseCheckDateKey = "lastpurchasecheckdate_key";
        /// <summary>
        /// This default is evaluated once, when the class is first initialised, not on each read.
        /// For example, if the class is first touched at time T and nothing has been stored, a read
        /// hours later still returns T. A new process gets a new default.
        /// </summary>
        private static readonly DateTime LastPurchaseCheckDateDefault = DateTime.UtcNow;
        public static DateTime LastPurchaseCheckDate
        {
            get => AppSettings.GetValueOrDefault(LastPurchaseCheckDateKey, LastPurchaseCheckDateDefault);
            set => AppSettings.AddOrUpdateValue(LastPurchaseCheckDateKey, value);
        }
        /// <summary>
        /// The four subscription-length flags are independent booleans stored under their own keys,
        /// and nothing in this class keeps only one of them true at a time.
        /// </summary>
        private const string HasPaidForSub1MonthKey = "haspaidforsubonemonth_key";
        private static readonly bool Sub1MonthDefault = false;
        public static bool HasPaidForSub1Month
        {
            get => AppSettings.GetValueOrDefault(HasPaidForSub1MonthKey, Sub1MonthDefault);
            set => AppSettings.AddOrUpdateValue(HasPaidForSub1MonthKey, value);
        }

        private const string HasPaidForSub3MonthsKey = "haspaidforsubthreemonths_key";
        private static readonly bool Sub3MonthsDefault = false;
        public static bool HasPaidForSub3Months
        {
            get => AppSettings.GetValueOrDefault(HasPaidForSub3MonthsKey, Sub3MonthsDefault);
            set => AppSettings.AddOrUpdateValue(HasPaidForSub3MonthsKey, value);
        }

        private const string HasPaidForSub6MonthsKey = "haspaidforsubsixmonths_key";
        private static readonly bool Sub6MonthsDefault = false;
        public static bool HasPaidForSub6Months
        {
            get => AppSettings.GetValueOrDefault(HasPaidForSub6MonthsKey, Sub6MonthsDefault);
            set => AppSettings.AddOrUpdateValue(HasPaidForSub6MonthsKey, value);
        }

        private const string HasPaidForSubOneYearKey = "haspaidforsuboneyear_key";
        private static readonly bool SubOneYearDefault = false;
        public static bool HasPaidForSubOneYear
        {
            get => AppSettings.GetValueOrDefault(HasPaidForSubOneYearKey, SubOneYearDefault);
            set => AppSettings.AddOrUpdateValue(HasPaidForSubOneYearKey, value);
        }

        /// <summary>
        /// Add-in purchase flags default to false, so a fresh install reads as not purchased until
        /// a setter stores true.
        /// </summary>
        private const string HasPaidForFullAddInKey = "haspaidforFulladdin_key";
        private static readonly bool FullAddInDefault = false;
        public static bool HasPaidForFullAddIn
        {
            get => AppSettings.GetValueOrDefault(HasPaidForFullAddInKey, FullAddInDefault);
            set => AppSettings.AddOrUpdateValue(HasPaidForFullAddInKey, value);
        }

        private const string HasPaidForDownloadAddInKey = "haspaidfordownloadaddin_key";
        private static readonly bool DownloadAddInDefault = false;
        public static bool HasPaidForDownloadAddIn
        {
            get => AppSettings.GetValueOrDefault(HasPaidForDownloadAddInKey, DownloadAddInDefault);
            set => AppSettings.AddOrUpdateValue(HasPaidForDownloadAddInKey, value);
        }
        /// <summary>
        /// Like the other purchase flags, this changes only when a caller assigns it; this class
        /// never resets it.
        /// </summary>
        private const string HasPaidForAdKey = "haspaidforad_key";
        private static readonly bool HasPaidForAdDefault = false;
        public static bool HasPaidForAd
        {
            get => AppSettings.GetValueOrDefault(HasPaidForAdKey, HasPaidForAdDefault);
            set => AppSettings.AddOrUpdateValue(HasPaidForAdKey, value);
        }

        /// <summary>
        /// This property is expression-bodied, so CrossSettings.Current is fetched on every access
        /// instead of being captured once. Every getter and setter above goes through it.
        /// </summary>
        private static ISettings AppSettings => CrossSettings.Current;
    }
}
