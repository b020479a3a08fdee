/*
 * Tests DataImporter and its parts against a temporary SQLite project. It covers CSV reading and
 * conversion, automatic mapping, insert and update limits, counts, logged errors, the row order a
 * sorting target sees, cancellation, source failure, and the mapping's XML round trip.
 * CreateSource builds the source the way the import window does, and AutoMap maps each CSV column
 * whose name the People table has. CreateImporter joins these with a database target from
 * ImportTargetFactory. Run starts the import on a background thread, records each event as it is
 * raised, and blocks until Stopped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using BLM;
using Common;
using Microsoft.VisualBasic.FileIO;
using Xunit;

namespace DataImportExport.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// P1's name holds a comma and doubled quotes, and its salary uses a group separator, so
        /// both fields are quoted. Dates are month first, matching AutoMap's default pattern.
        /// </summary>
        private const string Csv =
            "PersonId,Name,BirthDate,Salary\n" +
            "P1,\"Doe, \"\"Jo\"\"\",12/31/1999,\"1,234.5\"\n" +
            "P2,Bob,02/01/2003,7\n";

        private class ListLogger : ILogger
        {
            /// <summary>
            /// Lines are added from the importer's thread, so each add locks the list; tests read
            /// it only after Run has returned.
            /// </summary>
            public readonly List<string> Lines = new List<string>();

            public void LogMessage(string message)
            {
                lock (this.Lines)
                {
                    this.Lines.Add(message);
                }
            }
        }

        /// <summary>
        /// A target that wants its source sorted (as the MS Access target does) and keeps the rows it is given
        /// </summary>
        private class SortedTarget : IImportTarget
        {
            public readonly List<string> Imported = new List<string>();
            public readonly List<string> Delayed = new List<string>();
            /// <summary>
            /// Sorted is what RequiresSourceToBeSorted reports, letting a test choose whether the
            /// importer sorts the source by key first.
            /// </summary>
            public bool Sorted = true;

            public IEnumerable<string> ValidateSchema() { return new string[0]; }
            public void LoadSchema() { }
            public void PreImport() { }
            public void PostImport() { }
            public bool RequiresSourceToBeSorted { get { return this.Sorted; } }
            public string[] GetPKColumns() { return new[] { "PersonId" }; }

            /// <summary>
            /// row[1] is the Name value. Names starting with N are delayed and all others report an
            /// update, so Imported and Delayed show both the order and the delayed pass.
            /// </summary>
            public ImportRowAction ImportRow(object[] row)
            {
                this.Imported.Add((string)row[1]);
                return ((string)row[1]).StartsWith("N") ? ImportRowAction.Delay : ImportRowAction.Update;
            }

            public ImportRowAction ImportDelayedRow(object[] row)
            {
                this.Delayed.Add((string)row[1]);
                return ImportRowAction.Insert;
            }
        }

        private class FailingSource : IImportSource
        {
            public bool Disposed;

            public string[] GetColumns() { return new[] { "PersonId" }; }
            /// <summary>
            /// Every read throws, so the importer fails on its first row; Disposed shows whether
            /// the source was still released.
            /// </summary>
            public object[] Read() { throw new IOException("disk gone"); }
            public void Dispose() { this.Disposed = true; }
        }

        /// <summary>
        /// The source as FormImport makes it: a TextFieldParser in a CSVImportReader, converted by ImportSourceAdapter
        /// </summary>
        private static ImportSourceAdapter CreateSource(string path, SchemaMapping mapping, string delimiter, string decimalSeparator, string thousandsSeparator, string datePattern)
        {
            // The adapter is given a factory rather than a reader, and each call opens the file
            // again through a new parser.
            ImportSourceFactory factory = () =>
            {
                TextFieldParser parser = new TextFieldParser(new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read), Encoding.UTF8));
                parser.HasFieldsEnclosedInQuotes = true;
                parser.Delimiters = new[] { delimiter };
                parser.TextFieldType = FieldType.Delimited;
                return new CSVImportReader(parser, true);
            };
            // Clones of the installed culture's formats are changed, so the chosen separators and
            // pattern apply only to this source. With ',' as decimal and '.' as group separator,
            // "1.234,5" parses to 1234.5.
            NumberFormatInfo numberFormat = (NumberFormatInfo)CultureInfo.InstalledUICulture.NumberFormat.Clone();
            numberFormat.NumberDecimalSeparator = decimalSeparator;
            numberFormat.NumberGroupSeparator = thousandsSeparator;
            DateTimeFormatInfo dateTimeFormat = (DateTimeFormatInfo)CultureInfo.InstalledUICulture.DateTimeFormat.Clone();
            dateTimeFormat.ShortDatePattern = datePattern;
            return new ImportSourceAdapter(factory, mapping, numberFormat, dateTimeFormat);
        }

        /// <summary>
        /// Auto maps the source columns that the project table has, as FormImport's Auto Map does for equal names
        /// </summary>
        private static SchemaMapping AutoMap(TestDatabase database, string path, out ImportSourceAdapter source, string delimiter = ",", string decimalSeparator = ".", string thousandsSeparator = ",", string datePattern = "MM/dd/yyyy")
        {
            DataTable schema = DBHelpers.GetSchema(database.Settings);
            SchemaMapping mapping = new SchemaMapping();
            source = CreateSource(path, mapping, delimiter, decimalSeparator, thousandsSeparator, datePattern);
            string[] columns = source.GetColumns();
            // The loop index is the column's position in the source row and is stored with the
            // mapping. Columns the schema lacks stay unmapped, and the key flag comes from the
            // schema.
            for (int i = 0; i < columns.Length; i++)
            {
                DataColumn column = schema.Columns[columns[i]];
                if (column != null)
                {
                    mapping.Add(columns[i], i, column, DBHelpers.IsPK(schema, column));
                }
            }
            return mapping;
        }

        private static DataImporter CreateImporter(TestDatabase database, string csv, DataImporterActions actions, ListLogger logger)
        {
            ImportSourceAdapter source;
            SchemaMapping mapping = AutoMap(database, database.WriteFile("people.csv", csv), out source);
            // The table name is taken from the project's first query, here People from SELECT *
            // FROM [People].
            string table = DBHelpers.ExtractTableNameFromQuery(database.Settings.QueryStrings[0]);
            IImportTarget target = ImportTargetFactory.Create(database.Settings.DBType, database.Settings.ProviderName, database.Settings.ConnectionString, table, mapping, actions, false, logger);
            DataImporter importer = new DataImporter(mapping, source, target, actions);
            importer.Logger = logger;
            return importer;
        }

        private static List<string> Run(DataImporter importer)
        {
            List<string> events = new List<string>();
            // Stopped comes after Completed, Cancelled or Failed, so the wait ends only when the
            // import is done. The 20-second limit turns a hang into a failed assert.
            ManualResetEvent stopped = new ManualResetEvent(false);
            importer.Completed += (o, e) => events.Add("Completed");
            importer.Cancelled += (o, e) => events.Add("Cancelled");
            importer.Failed += (o, e) => events.Add("Failed: " + e.Message);
            importer.InternalError += (o, e) => events.Add("InternalError: " + e.Message);
            importer.Stopped += (o, e) => { events.Add("Stopped"); stopped.Set(); };
            importer.StartAsync();
            Assert.True(stopped.WaitOne(20000));
            Assert.False(importer.IsRunning);
            return events;
        }

        [Theory]
        [InlineData(DataImporterActions.InsertOnly, "P1|Old", 1, 0)]
        [InlineData(DataImporterActions.UpdateOnly, "P1|Doe, \"Jo\"", 0, 1)]
        public void RestrictedImportSkipsTheRowsItMayNotWrite(DataImporterActions actions, string firstRow, int inserted, int updated)
        {
            // P1 already exists, so the CSV's P1 is an update and P2 an insert. The restricted
            // mode writes one of them and skips the other, logging that it is not allowed. For
            // example, InsertOnly adds P2 and leaves P1 as Old.
            using (TestDatabase database = new TestDatabase("'P1', 'Old', '2000-01-01', 1, NULL"))
            {
                ListLogger logger = new ListLogger();
                DataImporter importer = CreateImporter(database, Csv, actions, logger);
                importer.ValidateSchema();
                Run(importer);

                Assert.Equal(new[] { inserted, updated, 1 }, new[] { importer.InsertCount, importer.UpdateCount, importer.SkipCount });
                Assert.Equal(firstRow, database.Query("PersonId, Name")[0]);
                Assert.Equal(1 + inserted, database.Query("PersonId").Count);
                Assert.Contains(logger.Lines, line => line.Contains("is not allowed"));
            }
        }

        [Fact]
        public void RowWithEmptyKeyIsCountedAsErrorAndLoggedWhileTheImportGoesOn()
        {
            using (TestDatabase database = new TestDatabase())
            {
                ListLogger logger = new ListLogger();
                // The first data row has no PersonId, so it is logged as row 1 with an invalid key
                // and counted as an error. P3 is still inserted, and ImportCount counts both rows.
                DataImporter importer = CreateImporter(database, "PersonId,Name\n,Nobody\nP3,Cy\n", DataImporterActions.InsertAndUpdate, logger);
                importer.ValidateSchema();

                Assert.Equal(new[] { "Completed", "Stopped" }, Run(importer));
                Assert.Equal(new[] { 2, 1, 1 }, new[] { importer.ImportCount, importer.InsertCount, importer.ErrorCount });
                Assert.Contains(logger.Lines, line => line.StartsWith("Row 1 ") && line.Contains("Invalid row key"));
                Assert.Equal(new[] { "P3|Cy" }, database.Query("PersonId, Name"));
            }
        }

        [Fact]
        public void ValidateSchemaNamesTheUnmappedPrimaryKey()
        {
            using (TestDatabase database = new TestDatabase())
            {
                DataImporter importer = CreateImporter(database, "Name\nAnn\n", DataImporterActions.InsertAndUpdate, new ListLogger());

                // With only Name mapped, the schema check names the table's key column that has no
                // mapping.
                Assert.Equal(new[] { "A required primary key column PersonId is missing" }, importer.ValidateSchema().ToArray());
            }
        }

        private static DataImporter CreateImporter(TestDatabase database, string csv, SortedTarget target)
        {
            ImportSourceAdapter source;
            SchemaMapping mapping = AutoMap(database, database.WriteFile("people.csv", csv), out source);
            return new DataImporter(mapping, source, target, DataImporterActions.InsertAndUpdate);
        }

        [Fact]
        public void SortedTargetGetsTheRowsInKeyOrderAndTheDelayedRowsAfterThePass()
        {
            using (TestDatabase database = new TestDatabase())
            {
                SortedTarget target = new SortedTarget();
                // Rows arrive as P3, P1, P2, and the target gets them sorted by PersonId: New Ann,
                // Bob, Cy. New Ann is delayed and handed back once after the pass, where its
                // Insert is counted beside the two updates.
                DataImporter importer = CreateImporter(database, "PersonId,Name\nP3,Cy\nP1,New Ann\nP2,Bob\n", target);

                Assert.Equal(new[] { "Completed", "Stopped" }, Run(importer));
                Assert.Equal(new[] { "New Ann", "Bob", "Cy" }, target.Imported);
                Assert.Equal(new[] { "New Ann" }, target.Delayed);
                Assert.Equal(new[] { 3, 1, 2 }, new[] { importer.ImportCount, importer.InsertCount, importer.UpdateCount });
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CancelEndsTheImportAsCancelledWhileSortingOrReadingRows(bool sorted)
        {
            using (TestDatabase database = new TestDatabase())
            {
                SortedTarget target = new SortedTarget { Sorted = sorted };
                DataImporter importer = CreateImporter(database, "PersonId,Name\nP3,Cy\nP1,Ann\n", target);
                // Cancel is called before StartAsync, so the import ends as cancelled before any
                // row reaches the target, in both sort modes.
                importer.Cancel();

                Assert.Equal(new[] { "Cancelled", "Stopped" }, Run(importer));
                Assert.Empty(target.Imported);
            }
        }

        [Fact]
        public void SourceFailureFailsTheImportAndDisposesTheSource()
        {
            FailingSource source = new FailingSource();
            ListLogger logger = new ListLogger();
            // No database is needed here: the importer gets an empty mapping, the failing source
            // and an unsorted target.
            DataImporter importer = new DataImporter(new SchemaMapping(), source, new SortedTarget { Sorted = false }, DataImporterActions.InsertAndUpdate);
            importer.Logger = logger;

            // The failure message is the source exception's message prefixed with "Import failed:
            // ".
            Assert.Equal(new[] { "Failed: Import failed: disk gone", "Stopped" }, Run(importer));
            Assert.True(source.Disposed);
            Assert.Contains(logger.Lines, line => line.Contains("disk gone"));
        }

        [Fact]
        public void SourceConvertsNumbersAndDatesWithTheChosenSeparatorsAndPatternAndKeepsTheFirstOfARepeatedColumn()
        {
            using (TestDatabase database = new TestDatabase())
            {
                ImportSourceAdapter source;
                // Name appears twice. The mapping keeps the first Name column, whose value is
                // empty, not the later Ann.
                string path = database.WriteFile("people.csv", "PersonId;Name;Salary;Name;BirthDate\nP1;;1.234,5;Ann;31/12/1999\n");
                SchemaMapping mapping = AutoMap(database, path, out source, ";", ",", ".", "dd/MM/yyyy");
                using (source)
                {
                    object[] row = source.Read();

                    Assert.Equal(1234.5m, mapping.FindMappingBySourceColumn("Salary").GetValueFromSourceRow(row));
                    Assert.Equal(new DateTime(1999, 12, 31), mapping.FindMappingBySourceColumn("BirthDate").GetValueFromSourceRow(row));
                    Assert.Equal("", mapping.FindMappingBySourceColumn("Name").GetValueFromSourceRow(row));
                    // Read returns null once the single data row has been read.
                    Assert.Null(source.Read());
                }
            }
        }

        [Fact]
        public void MappingSurvivesTheSettingsFileAndRemovalReindexesTheRest()
        {
            // The schema is built by hand, so this test needs no database.
            DataTable schema = new DataTable();
            schema.Columns.Add("PersonId");
            schema.Columns.Add("Name");
            schema.Columns.Add("Salary", typeof(decimal));
            SchemaMapping mapping = new SchemaMapping();
            mapping.Add("Id", 0, schema.Columns["PersonId"], true);
            mapping.Add("Full name", 2, schema.Columns["Name"], false);
            SchemaMappingItem salary = mapping.Add("Pay", 1, schema.Columns["Salary"], false);

            ImportSettingsXml settings = new ImportSettingsXml();
            settings.Mapping = mapping.ToXML();
            XmlSerializer serializer = new XmlSerializer(typeof(ImportSettingsXml));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, settings);
            // The mapping goes through XmlSerializer as a settings file would, and the entries
            // come back in the order they were added.
            ImportSettingsXml read = (ImportSettingsXml)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(new[] { "Id>PersonId", "Full name>Name", "Pay>Salary" }, read.Mapping.Entries.Select(entry => entry.SourceColumn + ">" + entry.TargetColumn));
            // Index is the item's position among the mapping's entries, not the source position
            // passed to Add. Pay is third, so 2; removing Full name moves it to 1, the slot
            // GetValueFromSourceRow then reads.
            Assert.Equal(2, salary.Index);
            mapping.RemoveBySourceColumn("Full name");
            Assert.Equal(1, salary.Index);
            Assert.Equal(7m, salary.GetValueFromSourceRow(new object[] { "P1", 7m }));
            Assert.Null(mapping.FindMappingBySourceColumn("Full name"));
            Assert.False(mapping.ContainsTargetColumn("Name"));
        }
    }
}
