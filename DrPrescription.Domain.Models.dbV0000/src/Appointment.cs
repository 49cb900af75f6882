/*
 * Declares an empty internal Appointment class with no members or mapping attributes.
 */
namespace DrPrescription.Domain.Models.dbV0000
{
    class Appointment
    {
    }
}
