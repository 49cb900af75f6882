/*
 * Three ways to handle a name clash: generate a unique name, replace the existing item, or fail.
 */
namespace DrPrescription.Helpers
{
    public enum NameCollisionOption
    {
        GenerateUniqueName, ReplaceExisting, FailIfExists
    }
}
