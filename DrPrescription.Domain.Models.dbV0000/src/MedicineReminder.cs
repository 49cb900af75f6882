/*
 * Empty class with no members or mapping attributes; it holds no data.
 */
namespace DrPrescription.Domain.Models.dbV0000
{
    public class MedicineReminder
    {
    }
}
