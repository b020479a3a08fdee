/*
 * Gathers what is needed to reach the project database: its type, provider, connection string,
 * queries, and the column and format used for an export date.
 */
using Common.Enums;

namespace Common
{
    public class ProjectConnectionSettings
    {
        public ProjectConnectionSettings()
        {
            // Created here so callers such as Main can set its fields straight after construction
            // without a null check.
            this.ReservedFieldsMappingConfiguration = new ReservedFieldsMappingConfiguration();
        }

        public DBTypes DBType { get; set; }
        public string ProviderName { get; set; }
        public string ConnectionString { get; set; }
        public string[] QueryStrings { get; set; }
        public ReservedFieldsMappingConfiguration ReservedFieldsMappingConfiguration { get; set; }
    }

    public class ReservedFieldsMappingConfiguration
    {
        public string ExportDateField { get; set; }
        public string ExportDateFormat { get; set; }
    }
}
