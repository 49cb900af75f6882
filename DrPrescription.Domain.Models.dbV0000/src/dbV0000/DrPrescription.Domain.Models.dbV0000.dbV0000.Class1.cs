/*
 * Declares an empty public class, Class1, with no fields or methods.
 */
namespace DrPrescription.Domain.Models.dbV0000.dbV0000
{
    public class Class1
    {
    }
}
