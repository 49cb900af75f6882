using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;

namespace DrPrescription.Tests.Migrations
{
    /// <summary>
    /// A data folder of the test's own holding an old database file made from a generation's schema
    /// (data/dbV0000 or data/dbV0001) and the current MyHealth0002.db made from the shipped asset,
    /// set as the folder both generations' repositories open.
    /// </summary>
    internal sealed class MigrationFiles : IDisposable
    {
        public MigrationFiles(string oldDbName, string oldSchemaFolder)
        {
            Folder = Path.Combine(Path.GetTempPath(), "drp-migration-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            OldDb = Path.Combine(Folder, oldDbName);
            NewDb = Path.Combine(Folder, DrPrescription.Domain.Models.AppConstants.NewDbName);
            Run(OldDb, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", oldSchemaFolder, "schema.sql")));
            Run(NewDb, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "MyHealth0002.sql")));
            PCLAppConfig.ConfigurationManager.TheRootPath = Folder;
        }

        public string Folder { get; private set; }
        public string OldDb { get; private set; }
        public string NewDb { get; private set; }

        /// <summary>
        /// Writes one row into the old file; the row's property names are the columns.
        /// </summary>
        public void Old(string table, object row)
        {
            PropertyInfo[] columns = row.GetType().GetProperties();
            using (SqliteConnection connection = Open(OldDb))
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = "INSERT INTO [" + table + "] (" + string.Join(", ", columns.Select(c => "[" + c.Name + "]"))
                    + ") VALUES (" + string.Join(", ", columns.Select(c => "$" + c.Name)) + ")";
                foreach (PropertyInfo column in columns)
                {
                    command.Parameters.AddWithValue("$" + column.Name, column.GetValue(row));
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The first value that a query of the test's own gives on the current file.
        /// </summary>
        public object New(string sql)
        {
            using (SqliteConnection connection = Open(NewDb))
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                return command.ExecuteScalar();
            }
        }

        private static void Run(string file, string sql)
        {
            using (SqliteConnection connection = Open(file))
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        private static SqliteConnection Open(string file)
        {
            var connection = new SqliteConnection("Data Source=" + file);
            connection.Open();
            return connection;
        }

        public void Dispose()
        {
            SqliteConnection.ClearAllPools();
            Directory.Delete(Folder, true);
        }
    }
}
