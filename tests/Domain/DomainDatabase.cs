using System;
using System.IO;
using Microsoft.Data.Sqlite;

namespace DrPrescription.Tests.Domain
{
    /// <summary>
    /// A folder of the test's own holding MyHealth0002.db made from the shipped asset (the SQL text
    /// in DrPrescription/Assets, copied to data/), set as the data folder the repositories open.
    /// </summary>
    internal sealed class DomainDatabase : IDisposable
    {
        public DomainDatabase()
        {
            Folder = Path.Combine(Path.GetTempPath(), "drp-domain-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            string sql = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "MyHealth0002.sql"));
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(Folder, DrPrescription.Domain.Models.AppConstants.NewDbName)))
            {
                connection.Open();
                foreach (string statement in sql.Split(';'))
                {
                    if (statement.Trim().Length == 0)
                    {
                        continue;
                    }
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = statement;
                        command.ExecuteNonQuery();
                    }
                }
            }
            PCLAppConfig.ConfigurationManager.TheRootPath = Folder;
        }

        public string Folder { get; private set; }

        public void Dispose()
        {
            SqliteConnection.ClearAllPools();
            Directory.Delete(Folder, true);
        }
    }
}
