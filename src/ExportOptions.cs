/*
 * Holds the serializable settings for one export and builds a default set from an optional file
 * path; the target image directory is not stored but read from and written into FileName.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DataImportExport

{
   [Serializable]
    public class ExportOptions
    {
       public int SaveAsFileType { get; set; }
       public bool ExportHeaderRow { get; set; }
       public string CharacterSet { get; set; }
       public string FieldDelimiter { get; set; }
       public string TextDelimiter { get; set; }
       public bool FixedWidth { get; set; }
       public bool ExportSelectedRowsOnly { get; set; }
       public List<string> FieldsToExport { get; set; }
       public string FileName { get; set; }
       public bool ExportPictures { get; set; }
       public bool UpdateExportField { get; set; }
       public string TargetImgDir
       {
           // The directory of FileName, e.g. "C:\out\data.csv" gives "C:\out".
           get { return System.IO.Path.GetDirectoryName(FileName); }
           set
           {
               // Either null leaves FileName unchanged; otherwise the file name moves to the new
               // folder, e.g. "D:\img" turns "C:\out\data.csv" into "D:\img\data.csv".
               if (value == null || FileName == null)
                   return;
               FileName = System.IO.Path.Combine(value, System.IO.Path.GetFileName(FileName));
           }
       }
       public string ImageExportColumnName { get; set; }
       public string ImageOriginalColumnName { get; set; }
       public string OriginalImgDir { get; set; }
       public string CustomFieldDelimiter { get; set; }

       public static ExportOptions CreateDefault()
       {

           // With null, FileName and both image directories stay null.
           return CreateDefault(null);
       }
        public static ExportOptions CreateDefault(string filePath)
        {
            ExportOptions eo = new ExportOptions();
            eo.CharacterSet = Common.EncodingData.GetDisplayName(Encoding.Default);
            eo.FieldDelimiter = ",";
            eo.TextDelimiter = "";
            eo.FieldsToExport = new List<string>();
            eo.FileName = filePath;
            eo.ImageExportColumnName = "Ext";
            eo.OriginalImgDir = System.IO.Path.GetDirectoryName(filePath);
            // Must follow the FileName assignment, since the setter rebuilds FileName and does
            // nothing while it is null.
            eo.TargetImgDir = System.IO.Path.GetDirectoryName(filePath);

            return eo;
        }
    }
}
