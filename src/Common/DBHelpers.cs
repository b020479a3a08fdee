/*
 * Builds the ADO.NET objects for the project table from its connection settings through a provider
 * factory, and reads that table's schema with them. GetSchema depends on CreateDataAdapter and
 * disposes the adapter, connection and command that it creates. The two Extract methods are
 * standalone string parsers for a query and a connection string.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace Common
{
    public static class DBHelpers
    {
        public static bool IsPK(DataTable table, DataColumn column)
        {
            // Array.IndexOf compares by DataColumn equality, which is reference identity, so a
            // column with the same name from another table gives false.
            return Array.IndexOf(table.PrimaryKey, column) >= 0;
        }

        /// <summary>
        /// The schema (columns, types, primary key) of the project table
        /// </summary>
        public static DataTable GetSchema(ProjectConnectionSettings settings)
        {
            DataTable table = new DataTable();
            // CreateDataAdapter makes a new connection and command on every call, so all three are
            // disposed here and the caller keeps only the schema.
            using (DbDataAdapter adapter = CreateDataAdapter(settings))
            using (adapter.SelectCommand.Connection)
            using (adapter.SelectCommand)
            {
                // SchemaType.Source keeps the column names and key as the data source reports
                // them, and no rows are loaded.
                adapter.FillSchema(table, SchemaType.Source);
            }
            return table;
        }

        /// <summary>
        /// An adapter over the project table's query, with a command builder for writing rows back by their key
        /// </summary>
        public static DbDataAdapter CreateDataAdapter(ProjectConnectionSettings settings)
        {
            DbFactoryProvider provider = new DbFactoryProvider(settings.ProviderName);
            DbCommand command = provider.GetCommand();
            // Only the first query string is used.
            command.CommandText = settings.QueryStrings[0];
            command.Connection = provider.GetFactory().CreateConnection();
            command.Connection.ConnectionString = settings.ConnectionString;
            DbDataAdapter adapter = provider.GetDataAdapter(command);
            DbCommandBuilder builder = provider.GetCommandBuilder();
            // OverwriteChanges makes the generated UPDATE and DELETE statements find rows by
            // primary key alone, without comparing the other original values.
            builder.ConflictOption = ConflictOption.OverwriteChanges;
            builder.DataAdapter = adapter;
            return adapter;
        }

        public static string ExtractTableNameFromQuery(string query)
        {
            // Takes the first FROM only, with or without brackets: "select * from [My Table] where
            // x" gives "My Table" and "SELECT a FROM People;" gives "People". It returns null when
            // there is no FROM.
            Match match = Regex.Match(query, @"\bFROM\s+(\[(?<name>[^\]]+)\]|(?<name>[^\s;,]+))", RegexOptions.IgnoreCase);
            return match.Success ? match.Groups["name"].Value : null;
        }

        public static string ExtractDatabasePathFromConnectionString(string connStr)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connStr;
            object path;
            // "Data Source=people.mdb;Mode=Share" gives "people.mdb", and a string without that
            // key gives null.
            return builder.TryGetValue("Data Source", out path) ? (string)path : null;
        }
    }
}
