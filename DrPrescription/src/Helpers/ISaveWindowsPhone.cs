/*
 * Windows Phone variant of the save and database-copy contract, in which every member returns a
 * Task. It has no save-and-open member.
 */
using System.IO;
using System.Threading.Tasks;

namespace DrPrescription.Helpers
{
    public interface ISaveWindowsPhone
    {
        Task SaveWithChooseLocation(string filename, string contentType, MemoryStream stream);
        Task Save(string path, string newfilename, MemoryStream stream);
        Task CopyDatabaseFromAssetToDevice(string srcFileNameInTheAsset, string dbDestFolder, string desiredDestFileName);
    }
}
