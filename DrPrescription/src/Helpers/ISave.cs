/*
 * Contract for platform code that writes an in-memory stream to a file. The file can be saved to a
 * picked location, saved to a given path, or saved and then opened. It also copies a database file
 * from the assets to a destination folder.
 */
using System.IO;
using System.Threading.Tasks;

namespace DrPrescription.Helpers
{
    public interface ISave
    {
        void SaveWithChooseLocation(string filename, string contentType, MemoryStream stream);
        Task Save(string path, string newfilename, MemoryStream stream);
        Task SaveAndOpen(string path, string newfilename, MemoryStream stream);
        void CopyDatabaseFromAssetToDevice(string srcFileNameInTheAsset, string dbDestFolder, string desiredDestFileName);

    }
}
