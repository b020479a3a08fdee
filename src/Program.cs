/*
 * Builds the project's connection settings from the Project connection string and the app
 * settings. It loads the data source properties from their XML file, and it reads saved import
 * settings when their file exists. It then runs MainForm with all of these. MainForm writes the
 * import settings back to the same file after each import dialog.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using BLM;
using Common;
using Common.Enums;

namespace DataImportExport
{
    static class Program
    {
        /// <summary>
        /// Opens the project that the configuration names: its connection, table query, reserved fields,
        /// image fields and import settings
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ConnectionStringSettings connection = ConfigurationManager.ConnectionStrings["Project"];
            NameValueCollection settings = ConfigurationManager.AppSettings;
            ProjectConnectionSettings project = new ProjectConnectionSettings();
            // The DBType text must match a DBTypes member name, or Enum.Parse throws.
            project.DBType = (DBTypes)Enum.Parse(typeof(DBTypes), settings["DBType"]);
            project.ProviderName = connection.ProviderName;
            project.ConnectionString = connection.ConnectionString;
            // The table query is the only query; MainForm's adapter is built from these settings.
            project.QueryStrings = new string[] { settings["TableQuery"] };
            project.ReservedFieldsMappingConfiguration.ExportDateField = settings["ExportDateField"];
            project.ReservedFieldsMappingConfiguration.ExportDateFormat = settings["ExportDateFormat"];

            DataSourceProperties dataSourceProperties = new DataSourceProperties();
            dataSourceProperties.ReadXml(settings["DataSourcePropertiesFile"]);

            string importSettingsFile = settings["ImportSettingsFile"];
            ImportSettingsXml importSettings = new ImportSettingsXml();
            // Without the file a new ImportSettingsXml is used; MainForm creates the file later
            // when it saves.
            if (File.Exists(importSettingsFile))
            {
                using (StreamReader reader = new StreamReader(importSettingsFile))
                {
                    importSettings = (ImportSettingsXml)new XmlSerializer(typeof(ImportSettingsXml)).Deserialize(reader);
                }
            }

            // A new ProjectSettings each run leaves the import directory unset, so it falls back
            // to Documents.
            Application.Run(new MainForm(project, new ProjectSettings(), dataSourceProperties, importSettings, importSettingsFile));
        }
    }
}
