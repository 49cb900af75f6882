/*
 * Menu entry kinds, numbered Home 0 through Review 11. Clinics and DownloadAddIn reuse the values
 * of MedCenters and BackupRestore, so each pair compares equal.
 */
namespace DrPrescription.Models
{
    public enum MenuItemType
    {
        Home,
        Settings,
        ProVersion,
        RateUs,
        BackupRestore,
        FAQs,
        Feedback,
        About,
        RestorePurchases,
        MedCenters,
        Patients,
        Review,
        Clinics = MedCenters,
        DownloadAddIn = BackupRestore
    }
}
