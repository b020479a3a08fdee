/*
 * Opens the main window on the sample project and checks that it lists the project's rows and that
 * the sample import settings read back as expected. Sample finds the shared sample folder for all
 * the test classes by walking up from the test's base directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using BLM;
using Common;
using Xunit;

namespace DataImportExport.Tests
{
    public class StartTests
    {
        internal static string Sample(string name)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // Each step moves to the parent folder. If no ancestor holds a sample folder, folder
            // becomes null above the root and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(folder, "sample")))
            {
                folder = Path.GetDirectoryName(folder);
            }
            return Path.Combine(folder, "sample", name);
        }

        [Fact]
        public void MainWindowShowsTheSampleProjectsRows()
        {
            using (TestDatabase database = new TestDatabase())
            {
                database.Execute(File.ReadAllText(Sample("project.sql")));
                DataSourceProperties properties = new DataSourceProperties();
                properties.ReadXml(Sample("DataSourceProperties.xml"));
                ImportSettingsXml importSettings = (ImportSettingsXml)new XmlSerializer(typeof(ImportSettingsXml)).Deserialize(new StreamReader(Sample("ImportSettings.xml")));

                using (MainForm form = new MainForm(database.Settings, new ProjectSettings(), properties, importSettings, Path.Combine(database.Directory, "ImportSettings.xml")))
                {
                    form.Show();
                    DataGridView grid = form.Controls.OfType<DataGridView>().Single();

                    Assert.Equal(new[] { "P001", "P002", "P003", "P004" }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["PersonId"].Value));
                    Assert.Equal("sample/people.csv", importSettings.FilePath);
                    // CharacterSet holds an encoding's display name; the test looks that name up
                    // among the installed encodings and expects UTF-8's code page.
                    Assert.Equal(Encoding.UTF8.CodePage, Encoding.GetEncodings().Single(encoding => encoding.DisplayName == importSettings.CharacterSet).CodePage);
                }
            }
        }
    }
}
