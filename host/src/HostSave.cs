// Part of the host: a stand-in for the phone platform head (headless Xamarin.Forms) that starts the app here.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using DrPrescription.Helpers;
using Microsoft.Data.Sqlite;
using Xamarin.Forms;

[assembly: Dependency(typeof(DrPrescription.Host.HostSave))]

namespace DrPrescription.Host
{
    /// <summary>
    /// The platform's file saving for the app (ISave): files go into the data folder. The
    /// database asset ships in the app assembly as the SQL text of the database; copying it to
    /// the device makes a new SQLite file from that text.
    /// </summary>
    public class HostSave : ISave
    {
        /// <summary>
        /// There is no location chooser on the host: the file goes into the data folder.
        /// </summary>
        public void SaveWithChooseLocation(string filename, string contentType, MemoryStream stream)
        {
            Write(HostPlatform.DataFolder, filename, stream);
        }

        public Task Save(string path, string newfilename, MemoryStream stream)
        {
            Write(path, newfilename, stream);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Saves the file and opens it, as a phone opens it in the viewer for its type; the host
        /// notes the opened file in HostPlatform.OpenedFiles.
        /// </summary>
        public Task SaveAndOpen(string path, string newfilename, MemoryStream stream)
        {
            string file = Write(path, newfilename, stream);
            HostPlatform.OpenedFiles.Add(file);
            return Task.CompletedTask;
        }

        public void CopyDatabaseFromAssetToDevice(string srcFileNameInTheAsset, string dbDestFolder, string desiredDestFileName)
        {
            string sql = ReadAsset(srcFileNameInTheAsset);
            Directory.CreateDirectory(dbDestFolder);
            string destination = Path.Combine(dbDestFolder, desiredDestFileName);
            if (File.Exists(destination))
            {
                SqliteConnection.ClearAllPools();
                File.Delete(destination);
            }

            var builder = new SqliteConnectionStringBuilder { DataSource = destination, Pooling = false };
            using (var connection = new SqliteConnection(builder.ToString()))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                using (var command = connection.CreateCommand())
                {
                    command.Transaction = transaction;
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// A relative path is taken inside the data folder.
        /// </summary>
        static string Write(string path, string newfilename, MemoryStream stream)
        {
            string folder = Path.Combine(HostPlatform.DataFolder, path ?? string.Empty);
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, newfilename);
            File.WriteAllBytes(file, stream.ToArray());
            return file;
        }

        /// <summary>
        /// The asset of a database "X.db" is the embedded resource "….X.sql" of the app's
        /// assembly.
        /// </summary>
        static string ReadAsset(string srcFileNameInTheAsset)
        {
            Assembly assembly = Application.Current.GetType().Assembly;
            string suffix = "." + Path.GetFileNameWithoutExtension(srcFileNameInTheAsset) + ".sql";
            string name = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(suffix, StringComparison.OrdinalIgnoreCase));
            if (name == null)
            {
                throw new FileNotFoundException("The app ships no asset for " + srcFileNameInTheAsset + ".");
            }
            using (var reader = new StreamReader(assembly.GetManifestResourceStream(name)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
