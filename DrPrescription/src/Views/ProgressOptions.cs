/*
 * Two ways to report progress: as a percentage or in bytes.
 */
namespace DrPrescription.Views
{
    enum ProgressOptions
    {
        Percentage,
        Bytes
    }
}
