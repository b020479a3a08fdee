/*
 * Checks two things about ImportExportTestForm. First, its user export writes a quoted UTF-8 CSV
 * file that its import reads back to the same users. Second, the window can be created under a
 * culture whose number group separator is a dot. The culture test sets German locale variables
 * only while a new AppDomain is created. It then runs the window's creation inside that domain and
 * unloads it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace DataImportExport.Tests
{
    public class ImportExportTestFormTests
    {
        [Fact]
        public void UsersExportedByTheTestWindowAreReadBack()
        {
            string fileName = Path.GetTempFileName() + ".csv";
            using (ImportExportTestForm form = new ImportExportTestForm())
            {
                DataExporter exporter = form.ExportUsers(fileName);

                Assert.Empty(exporter.Errors);
                string[] lines = File.ReadAllLines(fileName, Encoding.UTF8);
                Assert.Equal("\"FirstName\",\"LastName\",\"Email\",\"Age\",\"BirthDate\"", lines[0]);
                // Fields are quoted and any quote inside a value is doubled, so an email address
                // holding quotes comes back unchanged after import.
                Assert.StartsWith("\"John\",\"Doe\",\"\"\"john\"\"@mail.example\",\"23\",", lines[1]);
                Assert.StartsWith("\"Petrutë\",\"Petravièienë\",", lines[4]);

                List<User> users = form.ImportUsers(fileName);

                Assert.Equal(new[] { "\"john\"@mail.example", "jane@mail.example", "jonas@mail.example", "petras@mail.example" }, users.Select(user => user.Email));
                Assert.Equal(new[] { "Jonavièius", "Petravièienë" }, users.Skip(2).Select(user => user.LastName));
                Assert.Equal(new[] { 23, 25, 25, 25 }, users.Select(user => user.Age));
                // BirthDate is compared with now minus the age, within a minute, because the value
                // depends on the current time.
                Assert.True((DateTime.Now.AddYears(-23) - users[0].BirthDate).Duration() < TimeSpan.FromMinutes(1));
            }
            File.Delete(fileName);
        }

        [Fact]
        public void TestWindowOpensWhereTheGroupSeparatorIsADot()
        {
            string lang = Environment.GetEnvironmentVariable("LANG");
            string lcAll = Environment.GetEnvironmentVariable("LC_ALL");
            Environment.SetEnvironmentVariable("LANG", "de_DE.UTF-8");
            Environment.SetEnvironmentVariable("LC_ALL", "de_DE.UTF-8");
            // Mono takes the installed culture from the environment when a domain starts
            AppDomain domain = AppDomain.CreateDomain("de-DE", null, AppDomain.CurrentDomain.SetupInformation);
            // The old values are restored as soon as the domain exists, so the rest of the process
            // keeps its environment; a null old value removes the variable.
            Environment.SetEnvironmentVariable("LANG", lang);
            Environment.SetEnvironmentVariable("LC_ALL", lcAll);
            try
            {
                domain.DoCallBack(CreateTestWindow);
            }
            finally
            {
                // Unloading in finally drops the domain even when the assert inside it fails.
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Runs inside the German domain. It first confirms that the installed culture really
        /// groups digits with a dot, then creates and disposes the window.
        /// </summary>
        private static void CreateTestWindow()
        {
            Assert.Equal(".", CultureInfo.InstalledUICulture.NumberFormat.NumberGroupSeparator);
            new ImportExportTestForm().Dispose();
        }
    }
}
