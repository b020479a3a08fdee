/*
 * Holds the settings for one export as settable properties: the target file and its encoding,
 * delimiters or fixed width, which rows and fields to write, image copying between directories,
 * and an export-date field to stamp. It has no logic of its own.
 */
using System.Data;
using System.Collections.Generic;
using System.Text;

namespace DataImportExport
{
    public class ExportParameters
    {
        public string FileName { get; set; }
        public bool ExportHeaderRow { get; set; }
        public string[] SelectedFields { get; set; }
        public Encoding Encoding { get; set; }
        public string FieldDelimiter { get; set; }
        public string TextDelimiter { get; set; }
        public MediaType MediaType { get; set; }
        public bool FixedWidth { get; set; }
        public IEnumerable<DataRow> DataRows { get; set; }
            
        /// <summary>
        /// Set separately from DataRows, so nothing here keeps the count in step with the rows.
        /// </summary>
        public int DataRowCount {get; set;}

        public List<string> FieldsToExport { get; set; }
        public bool ExportSelectedRowsOnly { get; set; }
        public string ImageExportNamesColumn { get; set; }
        public string ImageOriginalNamesColumn { get; set; }
        public string ImageOriginalDir { get; set; }
        public string ImageTargetDir { get; set; }
        public bool ExportPictures { get; set; }
        public bool UpdateExportField { get; set; }
        public string ExportDateField { get; set; }
        public string ExportDateFormat { get; set; }

        /// <summary>
        /// Only UpdateExportField is assigned, so every other property keeps its type default (null
        /// or false) until set.
        /// </summary>
        public ExportParameters()
        {
            UpdateExportField = false;
        }

    }

}
