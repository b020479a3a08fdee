/*
 * Buffers every row of another import source in memory and hands the rows back ordered by the
 * value in one column. Prepare must run before Read. It drains the source, calls the callback with
 * null after each row, and then sorts. Read then walks the sorted list and returns null once past
 * its end.
 */
using BLM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataImportExport
{
    public class ImportSourceSortedAdapter : IImportSource
    {
        private SchemaMapping mapping;
        private IImportSource source;
        private int pkColumnIndex;
        private List<object[]> rows;
        private int readIndex = -1;
        public ImportSourceSortedAdapter(SchemaMapping mapping, IImportSource source, int pkColumnIndex)
        {
            this.mapping = mapping;
            this.source = source;
            this.pkColumnIndex = pkColumnIndex;
            this.rows = new List<object[]>();
        }

        public void Prepare(Action<object> handleAsyncRequest)
        {
            while (true)
            {
                object[] row = source.Read();
                if (row == null)
                {
                    break;
                }
                rows.Add(row);
                handleAsyncRequest(null);
            }
            rows.Sort(delegate(object[] row1, object[] row2)
            {
                // Each key value must implement IComparable. List.Sort is not stable, so rows with
                // equal keys may change their relative order.
                IComparable rowValue1 = (IComparable)row1[pkColumnIndex];
                object rowValue2 = row2[pkColumnIndex];
                return rowValue1.CompareTo(rowValue2);
            });
        }

        public string[] GetColumns()
        {
            return source.GetColumns();
        }

        public object[] Read()
        {
            readIndex++;
            if (readIndex >= rows.Count)
            {
                return null;
            }
            return rows[readIndex];
        }

        public void Dispose()
        {
            source.Dispose();
        }
    }
}
