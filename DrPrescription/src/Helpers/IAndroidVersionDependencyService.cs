/*
 * Contract for a platform service that reports the Android version as an integer.
 */
namespace DrPrescription.Helpers
{
    public interface IAndroidVersionDependencyService
    {
        int GetAndroidVersion();
    }
}
