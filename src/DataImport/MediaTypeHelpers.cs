/*
 * Maps a file name's extension, compared in upper case, to the MediaType used for import or
 * export.
 */
using System.IO;

namespace DataImportExport
{
    public static class MediaTypeHelpers
    {
        public static MediaType GetMediaType(string fileName)
        {
            MediaType mediaType;
            // .xlsx and .XLSB both reach the same case, and any unlisted extension, or none, falls
            // through to CSV.
            switch (Path.GetExtension(fileName).ToUpper())
            {
                case ".XLS":
                    mediaType = MediaType.Excel2003;
                    break;
                case ".XLSX":
                case ".XLSB":
                    mediaType = MediaType.Excel2007;
                    break;
                case ".MDB":
                    mediaType = MediaType.Access;
                    break;
                default:
                    mediaType = MediaType.CSV;
                    break;
            }
            return mediaType;
        }
    }
}
