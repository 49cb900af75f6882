/*
 * Contract for looking up a string resource by its key.
 */
namespace DrPrescription.Utils
{
    public interface IResourceContainer
    {
        string GetString(string key);
    }
}
