/*
 * Gives each test a fresh SQLite database in its own temporary folder, holding one People table.
 * Tests get its connection settings, a place to write input files, and helpers to run SQL and read
 * rows back. Each helper call opens its own connection through the provider factory and disposes
 * it when done. Dispose deletes the whole folder. Test parallelization is turned off for the
 * assembly, so the tests run one after another.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Common;
using Common.Enums;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataImportExport.Tests
{
    /// <summary>
    /// A temporary SQLite project: a People table with a text key, through the provider the configuration names
    /// </summary>
    public sealed class TestDatabase : IDisposable
    {
        public const string ProviderName = "Mono.Data.Sqlite";

        /// <summary>
        /// Each row is a SQL values list inserted as given into the first five columns, e.g. "'P1',
        /// 'Old', '2000-01-01', 1, NULL"; ExportDate stays null.
        /// </summary>
        public TestDatabase(params string[] rows)
        {
            // A GUID folder name keeps each test's database and files apart from every other
            // test's.
            this.Directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(this.Directory);
            this.Settings = new ProjectConnectionSettings
            {
                DBType = DBTypes.SQLite,
                ProviderName = ProviderName,
                ConnectionString = "Data Source=" + Path.Combine(this.Directory, "project.db"),
                QueryStrings = new[] { "SELECT * FROM [People]" }
            };
            Execute("CREATE TABLE People (PersonId TEXT PRIMARY KEY, Name TEXT, BirthDate DATE, Salary DECIMAL, Photo TEXT, ExportDate TEXT)");
            foreach (string row in rows)
            {
                Execute("INSERT INTO People (PersonId, Name, BirthDate, Salary, Photo) VALUES (" + row + ")");
            }
        }

        public string Directory { get; private set; }

        public ProjectConnectionSettings Settings { get; private set; }

        public string WriteFile(string name, string text)
        {
            string path = Path.Combine(this.Directory, name);
            File.WriteAllText(path, text);
            return path;
        }

        public void Execute(string sql)
        {
            using (DbConnection connection = Open())
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The rows ordered by key, each as "column=value|column=value"
        /// </summary>
        public List<string> Query(string columns)
        {
            List<string> rows = new List<string>();
            using (DbConnection connection = Open())
            using (DbCommand command = connection.CreateCommand())
            {
                // Ordering by PersonId gives a fixed row order. Each row comes back as its values
                // only, converted with the invariant culture and joined by '|', e.g.
                // P1|Ann|1234.5.
                command.CommandText = "SELECT " + columns + " FROM People ORDER BY PersonId";
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        List<string> values = new List<string>();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            values.Add(Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture));
                        }
                        rows.Add(String.Join("|", values));
                    }
                }
            }
            return rows;
        }

        public void Dispose()
        {
            // Removes the database file together with every file a test wrote into the folder.
            System.IO.Directory.Delete(this.Directory, true);
        }

        private DbConnection Open()
        {
            // GetFactory throws if no provider with this name is registered in the configuration.
            DbConnection connection = DbProviderFactories.GetFactory(ProviderName).CreateConnection();
            connection.ConnectionString = this.Settings.ConnectionString;
            connection.Open();
            return connection;
        }
    }
}
