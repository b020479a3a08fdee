/*
 * Tests export end to end and piece by piece: the export window against a test database, choosing
 * the media type from the file extension, and DataExporter's counting, error collection,
 * delimiters, encoding, fixed width and picture copying. The helpers build CSV parameters and wrap
 * string arrays as exporter rows. Tests that write files use temporary names or the test database
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Common;
using Xunit;
using static Common.DataSourceProperties;

namespace DataImportExport.Tests
{
    public class ExportTests
    {
        private static ExportParameters CsvParameters(string fileName, string[] fields)
        {
            // DataRowCount is 2 to match the two rows most tests pass. The progress test shows
            // that percentages are computed from it.
            return new ExportParameters { FileName = fileName, SelectedFields = fields, Encoding = Encoding.UTF8, FieldDelimiter = ",", TextDelimiter = "\"", MediaType = MediaType.CSV, DataRowCount = 2 };
        }

        private static IEnumerable<DataExporterRow> Rows(params string[][] rows)
        {
            // Each string array becomes the Fields of one exporter row, and UserData is left
            // unset.
            return rows.Select(fields => new DataExporterRow { Fields = fields });
        }

        private static string[] Lines(string fileName, Encoding encoding)
        {
            return File.ReadAllLines(fileName, encoding);
        }

        [Fact]
        public void ExportWindowWritesTheChosenFieldsAndStampsTheExportDateIntoTheDatabase()
        {
            // The first name holds both a comma and quotes, so that text delimiting and the
            // doubling of quotes are exercised.
            using (TestDatabase database = new TestDatabase("'P1', 'Doe, \"Jo\"', '1999-12-31', 1234.5, NULL", "'P2', 'Bob', '2003-02-01', 7, NULL"))
            {
                database.Settings.ReservedFieldsMappingConfiguration.ExportDateField = "ExportDate";
                database.Settings.ReservedFieldsMappingConfiguration.ExportDateFormat = "yyyy-MM-dd";
                DbDataAdapter adapter = DBHelpers.CreateDataAdapter(database.Settings);
                DataTable table = new DataTable();
                adapter.Fill(table);
                string fileName = Path.Combine(database.Directory, "people.csv");
                ExportOptions options = ExportOptions.CreateDefault(fileName);
                options.FieldsToExport = new List<string> { "PersonId", "Name" };
                options.ExportHeaderRow = true;
                options.TextDelimiter = "\"";
                options.UpdateExportField = true;

                // The first callback supplies the rows and their count. The second writes each
                // exported row back through the adapter, whose command builder updates it by key,
                // and this is how ExportDate reaches the database.
                ExportWindow window = new ExportWindow(fileName, new[] { "PersonId", "Name", "Salary" }, new TBL_ImagePropertiesRow[0], database.Settings,
                    parameters => { parameters.DataRows = table.Rows.Cast<DataRow>().ToArray(); parameters.DataRowCount = table.Rows.Count; },
                    (parameters, row) => adapter.Update(new[] { row }));
                window.SetOptions(options);
                window.IgnoreConfiguration = true;
                // The second lambda closes every OperationFinishedDialog among the forms it is
                // given.
                Modal.Run(() => window.ShowDialog(), forms => forms.OfType<OperationFinishedDialog>().ToList().ForEach(dialog => dialog.Close()));

                // The header comes first and only the two chosen fields are written. Inner quotes
                // are doubled, so Doe, "Jo" becomes "Doe, ""Jo""".
                Assert.Equal(new[] { "\"PersonId\",\"Name\"", "\"P1\",\"Doe, \"\"Jo\"\"\"", "\"P2\",\"Bob\"" }, Lines(fileName, Encoding.UTF8));
                string today = DateTime.Now.ToString("yyyy-MM-dd");
                // Query gives one string per row with the fields joined by "|", and each row must
                // carry today's date in the configured format.
                Assert.Equal(new[] { "P1|" + today, "P2|" + today }, database.Query("PersonId, ExportDate"));
            }
        }

        [Fact]
        public void FileExtensionChoosesTheMediaType()
        {
            // Both .xlsx and .xlsb must map to Excel2007.
            Assert.Equal(new[] { MediaType.CSV, MediaType.Excel2003, MediaType.Excel2007, MediaType.Excel2007, MediaType.Access },
                new[] { "a.csv", "a.xls", "a.xlsx", "a.xlsb", "a.mdb" }.Select(MediaTypeHelpers.GetMediaType).ToArray());
        }

        [Fact]
        public void RowsAreCountedAndReportedAndAFailedRowDoesNotStopTheExport()
        {
            string fileName = Path.GetTempFileName();
            DataExporter exporter = new DataExporter(CsvParameters(fileName, new[] { "Name" }), new TBL_ImagePropertiesRow[0], Rows(new[] { "Ann" }, new[] { "Bob" }));
            List<string> exported = new List<string>();
            List<int> progress = new List<int>();
            // The handler throws for Ann. The assertions require that Bob is still exported, that
            // both rows are counted, and that only the exception message goes into Errors.
            exporter.RowExported += (sender, row) =>
            {
                exported.Add(row.Fields[0]);
                if (row.Fields[0] == "Ann")
                {
                    throw new InvalidOperationException("commit failed");
                }
            };
            exporter.ProgressChanged += percent => progress.Add(percent);

            exporter.Export();

            Assert.Equal(new[] { "Ann", "Bob" }, exported);
            // With DataRowCount 2, row 1 gives 1/2 = 50 and row 2 gives 2/2 = 100.
            Assert.Equal(new[] { 50, 100 }, progress);
            Assert.Equal(2, exporter.ExportedCount);
            Assert.Equal(new[] { "commit failed" }, exporter.Errors);
            File.Delete(fileName);
        }

        [Fact]
        public void CustomDelimiterWithoutTextDelimiterWritesInTheChosenEncoding()
        {
            string fileName = Path.GetTempFileName();
            ExportParameters parameters = CsvParameters(fileName, new[] { "First", "Last" });
            parameters.FieldDelimiter = "||";
            parameters.TextDelimiter = "";
            parameters.Encoding = Encoding.Unicode;

            // There is no text delimiter, so the quotes inside the value are written unchanged
            // between the two-character delimiter.
            new DataExporter(parameters, new TBL_ImagePropertiesRow[0], Rows(new[] { "Jonas", "Jonavičius \"J\"" })).Export();

            Assert.Equal(new[] { "Jonas||Jonavičius \"J\"" }, Lines(fileName, Encoding.Unicode));
            // Encoding.Unicode is UTF-16 little-endian, and its byte order mark is FF FE.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(fileName).Take(2));
            File.Delete(fileName);
        }

        [Fact]
        public void FixedWidthPadsEachColumnToItsWidestValueWithoutDelimiters()
        {
            string fileName = Path.GetTempFileName();
            ExportParameters parameters = CsvParameters(fileName, new[] { "Id", "Name" });
            parameters.FixedWidth = true;
            parameters.FieldDelimiter = null;
            parameters.TextDelimiter = null;
            parameters.ExportHeaderRow = true;

            new DataExporter(parameters, new TBL_ImagePropertiesRow[0], Rows(new[] { "P1", "Ann" }, new[] { "P100", "Bo" })).Export();

            // Each width counts the header too. Id is padded to the 4 characters of "P100" and
            // Name to the 4 characters of "Name", so "Ann" becomes "Ann " and "Bo" becomes "Bo  ".
            Assert.Equal(new[] { "Id  Name", "P1  Ann ", "P100Bo  " }, Lines(fileName, Encoding.UTF8));
            File.Delete(fileName);
        }

        [Fact]
        public void PicturesAreCopiedBesideTheFileAndAMissingOneIsReported()
        {
            using (TestDatabase database = new TestDatabase())
            {
                string photos = Path.Combine(database.Directory, "photos");
                string target = Path.Combine(database.Directory, "export");
                Directory.CreateDirectory(photos);
                Directory.CreateDirectory(target);
                File.WriteAllText(Path.Combine(photos, "p1.png"), "photo 1");
                DataTable table = new DataTable();
                table.Columns.Add("Photo");
                table.Rows.Add("p1.png");
                table.Rows.Add("p2.png");
                // The null photo row becomes "" through ToString, and the assertion on Errors
                // requires that it reports nothing.
                table.Rows.Add(DBNull.Value);
                ExportParameters parameters = CsvParameters(Path.Combine(target, "people.csv"), new[] { "Photo" });
                parameters.ExportPictures = true;
                parameters.DataRowCount = 3;

                DataExporter exporter = new DataExporter(parameters, new[] { ImageExportTests.ImageField(new DataSourceProperties(), photos, "") },
                    table.Rows.Cast<DataRow>().Select(row => new DataExporterRow { Fields = new[] { row["Photo"].ToString() }, UserData = row }));
                exporter.Export();

                Assert.Equal("photo 1", File.ReadAllText(Path.Combine(target, "p1.png")));
                Assert.Equal(new[] { "Picture " + Path.Combine(photos, "p2.png") + " could not be found" }, exporter.Errors);
                // All three rows count as exported, including the row whose picture was missing
                // and the row without a picture.
                Assert.Equal(3, exporter.ExportedCount);
            }
        }
    }
}
