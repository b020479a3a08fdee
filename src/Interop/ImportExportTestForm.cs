using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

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
            string input = "150,000";
            // The input value uses the group separator.
            decimal newValue = decimal.Parse(input, nfi);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            List<User> data = new List<User>();
            data.Add(new User { Email = "\"john\"@mail.example", FirstName = "John", LastName = "Doe", Age = 23, BirthDate = DateTime.Now.AddYears(-23) });
            data.Add(new User { Email = "jane@mail.example", FirstName = "Jane", LastName = "Doe", Age = 25, BirthDate = DateTime.Now.AddYears(-25) });
            data.Add(new User { Email = "jonas@mail.example", FirstName = "Jonas", LastName = "Jonavièius", Age = 25, BirthDate = DateTime.Now.AddYears(-25) });
            data.Add(new User { Email = "petras@mail.example", FirstName = "Petrutë", LastName = "Petravièienë", Age = 25, BirthDate = DateTime.Now.AddYears(-25) });
            List<string[]> exportData = new List<string[]>();
            foreach (var item in data)
            {
                string[] itemData = GetData(item);
                exportData.Add(itemData);
            }

            List<string> header = new List<string>();
            header.Add("FirstName");
            header.Add("LastName");
            header.Add("Email");
            header.Add("Age");
            header.Add("BirthDate");
        }

        private string[] GetData(User user)
        {
            string[] data = new string[5];
            data[0] = user.FirstName;
            data[1] = user.LastName;
            data[2] = user.Email;
            data[3] = user.Age.ToString();
            data[4] = user.BirthDate.ToString();

            return data;
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            Dictionary<string, Type> properties = new Dictionary<string, Type>();
            Type type = typeof(User);

            System.Reflection.PropertyInfo[] methodInfos = type.GetProperties();
            foreach (var method in methodInfos)
            {
                properties.Add(method.Name, method.PropertyType);
            }

            var selectedProperties = new List<string>(properties.Keys);
        }
    }
}
