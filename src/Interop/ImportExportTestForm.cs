/*
 * A test form that runs a round trip through DataExporter and ImportSourceAdapter using the User
 * type. Export writes fixed sample users to a chosen file, using the delimiters typed in the form
 * and a media type picked from the file extension. Import reads a delimited file, maps each header
 * that matches a User property name, and fills new User objects through reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BLM;
using Microsoft.VisualBasic.FileIO;
using static Common.DataSourceProperties;

namespace DataImportExport
{
    public partial class ImportExportTestForm : Form
    {
        public ImportExportTestForm()
        {
            InitializeComponent();

            CultureInfo currentCI = CultureInfo.InstalledUICulture;
            NumberFormatInfo nfi = (NumberFormatInfo)currentCI.NumberFormat.Clone();
            nfi.NumberDecimalSeparator = ".";
            nfi.NumberGroupSeparator = ",";
            string input = "150,000";
            // The input value uses the group separator.
            decimal newValue = decimal.Parse(input, nfi);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    DataExporter exporter = ExportUsers(dialog.FileName);
                    // Shows the exported row count only when no errors were collected; otherwise
                    // it shows the errors, one per line.
                    MessageBox.Show(this, exporter.Errors.Count == 0 ? exporter.ExportedCount + " rows exported" : String.Join(Environment.NewLine, exporter.Errors), "Export");
                }
            }
        }

        public DataExporter ExportUsers(string fileName)
        {
            List<User> data = new List<User>();
            // The first email contains double quotes, the same character as the default text
            // delimiter.
            data.Add(new User { Email = "\"john\"@mail.example", FirstName = "John", LastName = "Doe", Age = 23, BirthDate = DateTime.Now.AddYears(-23) });
            data.Add(new User { Email = "jane@mail.example", FirstName = "Jane", LastName = "Doe", Age = 25, BirthDate = DateTime.Now.AddYears(-25) });
            data.Add(new User { Email = "jonas@mail.example", FirstName = "Jonas", LastName = "Jonavièius", Age = 25, BirthDate = DateTime.Now.AddYears(-25) });
            data.Add(new User { Email = "petras@mail.example", FirstName = "Petrutë", LastName = "Petravièienë", Age = 25, BirthDate = DateTime.Now.AddYears(-25) });
            List<string[]> exportData = new List<string[]>();
            foreach (var item in data)
            {
                exportData.Add(GetData(item));
            }

            // The header order must match the array order built by GetData.
            List<string> header = new List<string>();
            header.Add("FirstName");
            header.Add("LastName");
            header.Add("Email");
            header.Add("Age");
            header.Add("BirthDate");

            // The field and text delimiters come directly from the text boxes, and the media type
            // follows the extension, so a name ending in .xlsx is not written as CSV.
            ExportParameters parameters = new ExportParameters { FileName = fileName, ExportHeaderRow = true, SelectedFields = header.ToArray(), FieldDelimiter = txtFieldDelimiter.Text, TextDelimiter = txtTextDelimiter.Text, MediaType = MediaTypeHelpers.GetMediaType(fileName), Encoding = Encoding.UTF8, DataRowCount = exportData.Count };
            DataExporter exporter = new DataExporter(parameters, new TBL_ImagePropertiesRow[0], exportData.Select(fields => new DataExporterRow { Fields = fields }));
            exporter.Export();
            return exporter;
        }

        private string[] GetData(User user)
        {
            string[] data = new string[5];
            data[0] = user.FirstName;
            data[1] = user.LastName;
            data[2] = user.Email;
            data[3] = user.Age.ToString();
            // Uses the current culture's default date format, so the text written varies with
            // machine settings.
            data[4] = user.BirthDate.ToString();

            return data;
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    List<User> users = ImportUsers(dialog.FileName);
                    MessageBox.Show(this, users.Count + " users read: " + String.Join(", ", users.Select(user => user.FirstName + " " + user.LastName)), "Import");
                }
            }
        }

        public List<User> ImportUsers(string fileName)
        {
            Dictionary<string, Type> properties = new Dictionary<string, Type>();
            Type type = typeof(User);

            System.Reflection.PropertyInfo[] propertyInfos = type.GetProperties();
            foreach (var propertyInfo in propertyInfos)
            {
                // Maps each public property name of User to its type. Only these names can be
                // matched to file columns.
                properties.Add(propertyInfo.Name, propertyInfo.PropertyType);
            }

            var selectedProperties = new List<string>(properties.Keys);

            SchemaMapping mapping = new SchemaMapping();
            // TextFieldParser only takes an on/off quoting flag, so any non-empty text delimiter
            // turns quoting on and the character itself is not passed to the parser.
            ImportSourceAdapter source = new ImportSourceAdapter(() => new CSVImportReader(new TextFieldParser(new StreamReader(fileName)) { Delimiters = new[] { txtFieldDelimiter.Text }, HasFieldsEnclosedInQuotes = txtTextDelimiter.Text.Length > 0 }, true), mapping, null, null);
            string[] columns = source.GetColumns();
            // Only properties whose name exactly matches a header are mapped, each to that
            // header's position. Unmatched properties keep their default values on every User.
            foreach (string property in selectedProperties.Where(columns.Contains))
            {
                mapping.Add(property, Array.IndexOf(columns, property), new DataColumn(property, properties[property]), false);
            }

            List<User> users = new List<User>();
            using (source)
            {
                // Read returns null once the file is exhausted, which ends the loop. The using
                // block then disposes the adapter.
                for (object[] row = source.Read(); row != null; row = source.Read())
                {
                    User user = new User();
                    foreach (SchemaMappingItem item in mapping.Items)
                    {
                        // Each value is assigned to the User property named by the item's
                        // SourceColumn, so that name must match a User property.
                        type.GetProperty(item.SourceColumn).SetValue(user, item.GetValueFromSourceRow(row));
                    }
                    users.Add(user);
                }
            }
            return users;
        }
    }
}
