/*
 * Export chooses a writer by MediaType, either a CSV text file or an OLE DB table, and both pass
 * their rows through ExportRows. ExportRows writes each row, counts it, optionally copies its
 * pictures and raises RowExported and ProgressChanged. An exception from any of these is caught
 * and its message is kept in Errors, so one bad row does not stop the rest. Errors and
 * ExportedCount are set up only in the constructor, so a second Export call adds to the first
 * call's totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using static Common.DataSourceProperties;

namespace DataImportExport
{
    /// <summary>
    /// Writes rows to a CSV file, or through OLE DB to an Excel or Access file, and copies their pictures
    /// </summary>
    public class DataExporter
    {
        private readonly TBL_ImagePropertiesRow[] imageFields;
        private readonly IEnumerable<DataExporterRow> rows;

        public event RowExportedEventHandler RowExported;
        public event Action<int> ProgressChanged;

        public DataExporter(ExportParameters parameters, TBL_ImagePropertiesRow[] imageFields, IEnumerable<DataExporterRow> rows)
        {
            this.Parameters = parameters;
            this.imageFields = imageFields;
            this.rows = rows;
            this.Errors = new List<string>();
        }

        public ExportParameters Parameters { get; private set; }
        public DateTime StartTime { get; private set; }
        public List<string> Errors { get; private set; }
        public int ExportedCount { get; private set; }

        public void Export()
        {
            this.StartTime = DateTime.Now;
            if (this.Parameters.MediaType == MediaType.CSV)
            {
                ExportCsv();
            }
            else
            {
                ExportOleDb();
            }
        }

        private void ExportCsv()
        {
            // Materialized once because fixed widths need a full pass over every row before the
            // first line is written.
            List<DataExporterRow> rowList = this.rows.ToList();
            int[] widths = new int[this.Parameters.SelectedFields.Length];
            if (this.Parameters.FixedWidth)
            {
                // Header names take part so no column is narrower than its title; e.g. values "ab"
                // and "abcd" under "Name" give width 4. Only the first SelectedFields.Length
                // entries of each row are read.
                foreach (string[] fields in rowList.Select(row => row.Fields).Concat(new[] { this.Parameters.SelectedFields }))
                {
                    for (int i = 0; i < widths.Length; i++)
                    {
                        widths[i] = Math.Max(widths[i], fields[i].Length);
                    }
                }
            }

            // The false argument overwrites any existing file instead of appending to it.
            using (StreamWriter writer = new StreamWriter(this.Parameters.FileName, false, this.Parameters.Encoding))
            {
                if (this.Parameters.ExportHeaderRow)
                {
                    writer.WriteLine(FormatLine(this.Parameters.SelectedFields, widths));
                }
                ExportRows(rowList, row => writer.WriteLine(FormatLine(row.Fields, widths)));
            }
        }

        private string FormatLine(string[] fields, int[] widths)
        {
            if (this.Parameters.FixedWidth)
            {
                // Fixed width pads each field with spaces to its column width and adds no
                // delimiter; e.g. width 5 turns "ab" into "ab   ".
                return String.Concat(fields.Select((field, i) => field.PadRight(widths[i])));
            }
            string textDelimiter = this.Parameters.TextDelimiter;
            if (!String.IsNullOrEmpty(textDelimiter))
            {
                // A delimiter inside a field is doubled, then the field is wrapped; with a quote
                // as delimiter, a"b becomes "a""b".
                fields = fields.Select(field => textDelimiter + field.Replace(textDelimiter, textDelimiter + textDelimiter) + textDelimiter).ToArray();
            }
            return String.Join(this.Parameters.FieldDelimiter, fields);
        }

        private void ExportOleDb()
        {
            // The Excel types pass their engine version plus HDR=YES, so the first sheet row holds
            // column names; other types add no extended properties.
            string extendedProperties = this.Parameters.MediaType == MediaType.Excel2003 ? "Extended Properties=\"Excel 8.0;HDR=YES\";"
                                      : this.Parameters.MediaType == MediaType.Excel2007 ? "Extended Properties=\"Excel 12.0;HDR=YES\";"
                                      : "";
            string connString = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"{0}\";{1}", this.Parameters.FileName, extendedProperties);
            // Names are bracketed and any ] inside them is doubled, so names with spaces or
            // brackets stay valid identifiers.
            string[] columns = this.Parameters.SelectedFields.Select(field => "[" + field.Replace("]", "]]") + "]").ToArray();
            using (OleDbConnection conn = new OleDbConnection(connString))
            {
                conn.Open();
                // Every column is created as MEMO, so text values are not limited to a short
                // length.
                using (OleDbCommand create = new OleDbCommand("CREATE TABLE [Export] (" + String.Join(", ", columns.Select(column => column + " MEMO")) + ")", conn))
                {
                    create.ExecuteNonQuery();
                }
                // One command is reused for every row. OLE DB binds ? placeholders by position, so
                // parameter i matches column i.
                using (OleDbCommand insert = new OleDbCommand("INSERT INTO [Export] (" + String.Join(", ", columns) + ") VALUES (" + String.Join(", ", columns.Select(column => "?")) + ")", conn))
                {
                    foreach (string column in columns)
                    {
                        insert.Parameters.Add(new OleDbParameter());
                    }
                    ExportRows(this.rows, row =>
                    {
                        for (int i = 0; i < columns.Length; i++)
                        {
                            insert.Parameters[i].Value = row.Fields[i];
                        }
                        insert.ExecuteNonQuery();
                    });
                }
            }
        }

        private void ExportRows(IEnumerable<DataExporterRow> rowsToExport, Action<DataExporterRow> write)
        {
            int processed = 0;
            foreach (DataExporterRow row in rowsToExport)
            {
                try
                {
                    write(row);
                    // Counted before the pictures are copied, so a row whose picture copy throws
                    // is still counted and also gets an entry in Errors.
                    this.ExportedCount++;
                    if (this.Parameters.ExportPictures)
                    {
                        ExportPictures(row);
                    }
                    this.RowExported?.Invoke(this, row);
                }
                catch (Exception ex)
                {
                    this.Errors.Add(ex.Message);
                }
                processed++;
                // Failed rows count as processed too; e.g. 3 of 8 gives 37 through integer
                // division. A zero DataRowCount reports 100 instead of dividing by zero.
                this.ProgressChanged?.Invoke(this.Parameters.DataRowCount == 0 ? 100 : processed * 100 / this.Parameters.DataRowCount);
            }
        }

        /// <summary>
        /// Copies the row's photos beside the export file
        /// </summary>
        private void ExportPictures(DataExporterRow row)
        {
            // The cast needs UserData to be a DataRow; if it is not, the exception lands in Errors
            // through ExportRows.
            DataRow dataRow = (DataRow)row.UserData;
            foreach (TBL_ImagePropertiesRow imageField in this.imageFields)
            {
                string photo = dataRow[imageField.DS_COLUMN_NAME].ToString();
                if (photo.Length == 0)
                {
                    continue;
                }
                // A relative name is resolved against the field's initial path, or against the
                // working directory when that path is null.
                string source = Path.IsPathRooted(photo) ? photo : Path.Combine(imageField.DS_INIT_PATH ?? "", photo);
                if (!File.Exists(source))
                {
                    this.Errors.Add("Picture " + source + " could not be found");
                    continue;
                }
                // The copy goes into the export file's folder under the photo's own file name,
                // replacing any file of that name.
                File.Copy(source, Path.Combine(Path.GetDirectoryName(Path.GetFullPath(this.Parameters.FileName)), Path.GetFileName(photo)), true);
            }
        }
    }
}
