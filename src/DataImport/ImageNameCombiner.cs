using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Common;
using static Common.DataSourceProperties;

namespace DataImportExport
{
    public static class ImageNameCombiner
    {
        /// <summary>
        /// Names an exported photo after the row's values in the image field's name columns, joined with '_',
        /// with the original photo's extension; false when one of those values is empty. An image field that
        /// names no columns gives a new GUID as the name.
        /// </summary>
        public static bool CreateAutoImageName(out string imageName, DataGridViewRow row, DataSourceProperties dataSourceProperties, TBL_ImagePropertiesRow imageField, out string guid)
        {
            imageName = null;
            guid = null;
            string extension = Path.GetExtension(Convert.ToString(row.Cells[imageField.DS_COLUMN_NAME].Value));
            string[] columns = (imageField.DS_EXPORT_NAME_COLUMNS ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (columns.Length == 0)
            {
                guid = Guid.NewGuid().ToString();
                imageName = guid + extension;
                return true;
            }

            List<string> values = new List<string>();
            foreach (string column in columns)
            {
                string value = Convert.ToString(row.Cells[column.Trim()].Value).Trim();
                if (value.Length == 0)
                {
                    return false;
                }
                values.Add(value);
            }
            imageName = String.Join("_", values) + extension;
            return true;
        }
    }
}
