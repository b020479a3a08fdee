/*
 * Tests the image export in two ways: a full run through the main window's export dialog, and the
 * naming rule of ImageNameCombiner.CreateAutoImageName. Both tests use ImageField, which builds a
 * one-row image property table from XML. That XML names the Photo column, the folder photos are
 * read from, and the columns export names are made of. The dialog test runs under Modal.Run, whose
 * ticks start the export once, close the finished dialog and read the missing-photo count. It then
 * checks the copied files, the row errors, the thread that changed the table, and the names
 * written back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common;
using Xunit;
using static Common.DataSourceProperties;

namespace DataImportExport.Tests
{
    public class ImageExportTests
    {
        private static DataGridView ShowGrid(Form host, DataTable table)
        {
            DataGridView grid = new DataGridView { DataSource = table, Dock = DockStyle.Fill };
            host.Controls.Add(grid);
            host.Show();
            return grid;
        }

        internal static TBL_ImagePropertiesRow ImageField(DataSourceProperties properties, string initPath, string nameColumns)
        {
            // initPath and nameColumns are placed into the XML text as given, so they must not
            // contain XML markup characters; Rows[0] is the row this XML adds when properties held
            // no image row before.
            properties.ReadXml(new StringReader("<DataSourceProperties><TBL_ImageProperties><DS_COLUMN_NAME>Photo</DS_COLUMN_NAME><DS_INIT_PATH>" + initPath +
                "</DS_INIT_PATH><DS_EXPORT_NAME_COLUMNS>" + nameColumns + "</DS_EXPORT_NAME_COLUMNS></TBL_ImageProperties></DataSourceProperties>"));
            return (TBL_ImagePropertiesRow)properties.TBL_ImageProperties.Rows[0];
        }

        private static DataTable People()
        {
            // Rows give three values for four columns, so Ext stays empty. The third row's
            // LastName is a single space, which the naming test uses as a missing name part.
            DataTable table = new DataTable();
            table.Columns.Add("Photo");
            table.Columns.Add("LastName");
            table.Columns.Add("FirstName");
            table.Columns.Add("Ext");
            table.Rows.Add("p1.png", "Doe", "John");
            table.Rows.Add("p2.png", "Roe", "Jane");
            table.Rows.Add("p3.jpg", " ", "Dana");
            return table;
        }

        [Fact]
        public void ImageExportCopiesEachPhotoUnderItsNewNameAndWritesTheNamesIntoTheDatabase()
        {
            using (TestDatabase database = new TestDatabase())
            {
                database.Execute(File.ReadAllText(StartTests.Sample("project.sql")));
                string target = Path.Combine(database.Directory, "export");
                Directory.CreateDirectory(target);
                DataSourceProperties properties = new DataSourceProperties();
                ImageField(properties, StartTests.Sample("photos"), "LastName,FirstName");
                using (MainForm form = new MainForm(database.Settings, new ProjectSettings(), properties, new BLM.ImportSettingsXml(), Path.Combine(database.Directory, "ImportSettings.xml")))
                {
                    form.Show();
                    DataGridView grid = form.Controls.OfType<DataGridView>().Single();
                    bool started = false;
                    bool finished = false;
                    string missing = null;
                    // Records the thread of every change to the grid's table, so the test can
                    // check that export results are written on the test's own thread.
                    List<int> writingThreads = new List<int>();
                    ((DataTable)grid.DataSource).ColumnChanged += (o, e) => writingThreads.Add(Thread.CurrentThread.ManagedThreadId);

                    // The export button sits in the form's only FlowLayoutPanel; the dialog it
                    // opens is driven from the timer callback.
                    Modal.Run(() => form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(button => button.Text == "Export images...").PerformClick(), forms =>
                    {
                        dlgImageExport dialog = forms.OfType<dlgImageExport>().FirstOrDefault();
                        foreach (OperationFinishedDialog finishedDialog in forms.OfType<OperationFinishedDialog>())
                        {
                            finishedDialog.Close();
                            finished = true;
                        }
                        // started limits the Start click to the first tick that sees the dialog.
                        // After the finished dialog has been closed, a later tick reads the
                        // dialog's missing count and closes it.
                        if (dialog != null && !started)
                        {
                            started = true;
                            // TargetImageDir is set in code so the export writes into the test's
                            // own export folder.
                            dialog.TargetImageDir = target;
                            dialog.Controls.OfType<Button>().Single(button => button.Text == "Start").PerformClick();
                        }
                        else if (dialog != null && finished)
                        {
                            missing = dialog.Controls.Cast<Control>().Single(control => control.Text.StartsWith("Missing photos")).Text;
                            dialog.Close();
                        }
                    });

                    // Only two files are written. Each name joins LastName and FirstName with an
                    // underscore and keeps the photo's extension, e.g. Doe + John + .png gives
                    // Doe_John.png.
                    Assert.Equal(new[] { "Doe_John.png", "Roe_Jane.png" }, Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(name => name));
                    Assert.Equal(File.ReadAllBytes(Path.Combine(StartTests.Sample("photos"), "p001.png")), File.ReadAllBytes(Path.Combine(target, "Doe_John.png")));
                    // Grid rows 2 and 3 are the sample rows that failed, one for an empty name
                    // part and one for a photo file that is not there. Their Ext values stay empty
                    // in the database.
                    Assert.Equal("Failed to export Image. Values for file name are missing", grid.Rows[2].ErrorText);
                    Assert.Equal("Failed to export Image. File could not be found", grid.Rows[3].ErrorText);
                    Assert.Equal("Missing photos: 1", missing);
                    // Every recorded change came from the test thread, the thread that created the
                    // grid.
                    Assert.Equal(new[] { Thread.CurrentThread.ManagedThreadId }, writingThreads.Distinct());
                    Assert.Equal(new[] { "P001|Doe_John.png", "P002|Roe_Jane.png", "P003|", "P004|" }, database.Query("PersonId, Ext"));
                }
            }
        }

        [Fact]
        public void NameIsMadeOfTheNamedColumnsOrIsANewGuid()
        {
            using (Form host = new Form())
            {
                DataGridView grid = ShowGrid(host, People());
                string name;
                string guid;

                // "LastName, FirstName" with a space after the comma still gives Doe_John.png, and
                // no guid is returned.
                Assert.True(ImageNameCombiner.CreateAutoImageName(out name, grid.Rows[0], null, ImageField(new DataSourceProperties(), "", "LastName, FirstName"), out guid));
                Assert.Equal("Doe_John.png", name);
                Assert.Null(guid);

                // Row 2 has a blank LastName, so no name is made and the call returns false.
                Assert.False(ImageNameCombiner.CreateAutoImageName(out name, grid.Rows[2], null, ImageField(new DataSourceProperties(), "", "LastName,FirstName"), out guid));

                // With no name columns a new GUID is made and returned through guid. It is used as
                // the name with the photo's extension, here .jpg from p3.jpg.
                Assert.True(ImageNameCombiner.CreateAutoImageName(out name, grid.Rows[2], null, ImageField(new DataSourceProperties(), "", ""), out guid));
                Assert.Equal(guid + ".jpg", name);
                Assert.True(Guid.TryParse(guid, out Guid parsed));
            }
        }
    }
}
