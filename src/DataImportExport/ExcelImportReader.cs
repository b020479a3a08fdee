/*
 * Reads rows from the first table of an Excel workbook through the ACE OLE DB provider. The
 * constructor opens nothing. The first GetColumns or Read call opens the connection, runs SELECT *
 * on that table and keeps the data reader open, so later Read calls step through the same result
 * set. HDR=YES makes the sheet's first row supply the column names. Each row comes back as the
 * string form of its values in column order.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace DataImportExport
{
    public class ExcelImportReader : IImportSource
    {
        private string filePath;
        private OleDbConnection conn;
        private OleDbCommand command;
        private OleDbDataReader reader;
        private List<string> columns;
        public ExcelImportReader(string filePath)
        {
            this.filePath = filePath;
            conn = null;
            command = null;
            reader = null;
            columns = null;
        }

        public string[] GetColumns()
        {
            EnsureConnected();
            return columns.ToArray();
        }

        public object[] Read()
        {
            EnsureConnected();
            if (!reader.Read())
            {
                return null;
            }
            List<object> list = new List<object>();
            foreach (string column in columns)
            {
                // Values are looked up by column name and converted with ToString, so every
                // element of the returned array is a string.
                list.Add(reader[column].ToString());
            }
            return list.ToArray();
        }

        public void Dispose()
        {
            // Releases resources in reverse order of creation and clears each field, so a second
            // Dispose call does nothing more.
            if (reader != null)
            {
                reader.Dispose();
                reader = null;
            }
            if (command != null)
            {
                command.Dispose();
                command = null;
            }
            if (conn != null)
            {
                conn.Dispose();
                conn = null;
            }
        }

        private void EnsureConnected()
        {
            if (conn == null)
            {
                string connString = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"{0}\";Extended Properties=\"Excel 12.0 Xml;HDR=YES\";", filePath);
                this.conn = new OleDbConnection(connString);
                conn.Open();
                DataTable dtExcelSchema = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                // Only the first table reported by the schema query is read; any other sheets are
                // ignored.
                string sheetName = (string)dtExcelSchema.Rows[0]["TABLE_NAME"];
                command = new OleDbCommand("SELECT * FROM [" + sheetName + "]");
                command.Connection = conn;
                reader = command.ExecuteReader();
                DataTable cols = reader.GetSchemaTable();
                List<string> columns = new List<string>();
                foreach (DataRow row in cols.Rows)
                {
                    columns.Add((string)row["ColumnName"]);
                }
                this.columns = columns;
            }
        }
    }
}
