/*
 * Holds the import window's settings as public read/write properties for XML serialization. The
 * constructor sets the defaults: the first line is a header, UTF-8, insert and update,
 * comma-separated options, a preview of 10 lines and an empty mapping, which is saved as
 * source/target column name pairs.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BLM
{
    public enum ImportType
    {
        InsertOnly,
        UpdateOnly,
        InsertAndUpdate
    }

    /// <summary>
    /// The import window's settings, kept between runs (XmlSerializer)
    /// </summary>
    public class ImportSettingsXml
    {
        private int previewLineCount;

        /// <summary>
        /// XmlSerializer creates the object with this constructor, so a setting absent from a saved
        /// file keeps its default.
        /// </summary>
        public ImportSettingsXml()
        {
            this.FirstLineIsHeader = true;
            this.CharacterSet = DataImportExport.Common.EncodingData.GetDisplayName(Encoding.UTF8);
            this.ImportType = ImportType.InsertAndUpdate;
            this.SeparatorOptions = new SeparatorOptions();
            this.PreviewEnabled = true;
            this.PreviewLineCount = 10;
            this.Mapping = new SchemaMappingXml();
        }

        public string FilePath { get; set; }
        public bool FirstLineIsHeader { get; set; }
        public string CharacterSet { get; set; }
        public ImportType ImportType { get; set; }
        public bool EnableMSAccessOptimization { get; set; }
        public SeparatorOptions SeparatorOptions { get; set; }
        public bool PreviewEnabled { get; set; }

        /// <summary>
        /// Between 1 and 10000, as the window allows
        /// </summary>
        public int PreviewLineCount
        {
            get { return this.previewLineCount; }
            // Clamped into range: 0 becomes 1 and 50000 becomes 10000.
            set { this.previewLineCount = Math.Max(1, Math.Min(10000, value)); }
        }

        public SchemaMappingXml Mapping { get; set; }
    }

    public class SchemaMappingXml
    {
        public SchemaMappingXml()
        {
            this.Entries = new List<SchemaMappingItemXml>();
        }

        public List<SchemaMappingItemXml> Entries { get; set; }
    }

    public class SchemaMappingItemXml
    {
        public string SourceColumn { get; set; }
        public string TargetColumn { get; set; }
    }
}
