namespace DataImportExport
{
    /// <summary>
    /// Represents a single dynamic data exporter row
    /// </summary>
    public class DataExporterRow
    {
        /// <summary>
        /// Fields holds the row's values as text; UserData travels alongside them.
        /// </summary>
        public string[] Fields;
        public object UserData;

        public DataExporterRow()
        {
        }
    }
}
