using System;
using System.IO;
using Microsoft.Data.Sqlite;

namespace DrPrescription.Tests.Data
{
    /// <summary>
    /// A folder of the test's own holding an empty MyHealth0000.db made from data/dbV0000/schema.sql,
    /// set as the data folder the dbV0000 repositories open.
    /// </summary>
    internal sealed class DbV0000Database : IDisposable
    {
        public DbV0000Database()
        {
            Folder = Path.Combine(Path.GetTempPath(), "drp-dbv0000-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "dbV0000", "schema.sql"));
                command.ExecuteNonQuery();
            }
            PCLAppConfig.ConfigurationManager.TheRootPath = Folder;
        }

        public string Folder { get; private set; }

        /// <summary>
        /// Runs one SQL statement of the test's own and returns the first value it gives.
        /// </summary>
        public object Execute(string sql, params object[] values)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("$p" + i, values[i]);
                return command.ExecuteScalar();
            }
        }

        private SqliteConnection Open()
        {
            var connection = new SqliteConnection("Data Source=" + Path.Combine(Folder, "MyHealth0000.db"));
            connection.Open();
            return connection;
        }

        public long Count(string table)
        {
            return (long)Execute("SELECT COUNT(*) FROM [" + table + "]");
        }

        public void Dispose()
        {
            SqliteConnection.ClearAllPools();
            Directory.Delete(Folder, true);
        }
    }
}
