using System;
using System.Data;

namespace Common
{
    /// <summary>
    /// The project's image fields: one TBL_ImageProperties row per column that holds a photo's file name
    /// </summary>
    public class DataSourceProperties : DataSet
    {
        public DataSourceProperties()
        {
            this.DataSetName = "DataSourceProperties";
            this.Tables.Add(new TBL_ImagePropertiesDataTable());
        }

        public TBL_ImagePropertiesDataTable TBL_ImageProperties
        {
            get { return (TBL_ImagePropertiesDataTable)this.Tables["TBL_ImageProperties"]; }
        }

        public class TBL_ImagePropertiesDataTable : DataTable
        {
            public TBL_ImagePropertiesDataTable()
                : base("TBL_ImageProperties")
            {
                this.Columns.Add("DS_COLUMN_NAME");
                this.Columns.Add("DS_INIT_PATH");
                this.Columns.Add("DS_EXPORT_NAME_COLUMNS");
            }

            protected override Type GetRowType()
            {
                return typeof(TBL_ImagePropertiesRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TBL_ImagePropertiesRow(builder);
            }
        }

        public class TBL_ImagePropertiesRow : DataRow
        {
            internal TBL_ImagePropertiesRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// The column holding the photo's file name
            /// </summary>
            public string DS_COLUMN_NAME
            {
                get { return this["DS_COLUMN_NAME"] as string; }
            }

            /// <summary>
            /// The folder of the photos
            /// </summary>
            public string DS_INIT_PATH
            {
                get { return this["DS_INIT_PATH"] as string; }
            }

            /// <summary>
            /// The columns, separated by commas, whose values make an exported photo's name
            /// </summary>
            public string DS_EXPORT_NAME_COLUMNS
            {
                get { return this["DS_EXPORT_NAME_COLUMNS"] as string; }
            }
        }
    }
}
