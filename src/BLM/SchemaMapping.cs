/*
 * Maps source columns to columns of a target table. Each item copies the target column's name,
 * type, nullability and auto-increment flag when it is added. Its Index, its position in the list,
 * is where its value sits in a converted row. Lookups are linear and ordinal by name and return
 * the first match or null; ToXML keeps only the source/target name pairs.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace BLM
{
    /// <summary>
    /// Which source column goes into which column of the target table. The items' order is the order of
    /// the values in a row that ImportSourceAdapter returns.
    /// </summary>
    public class SchemaMapping
    {
        private readonly List<SchemaMappingItem> items = new List<SchemaMappingItem>();

        public List<SchemaMappingItem> Items
        {
            get { return this.items; }
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public bool IsEmpty
        {
            get { return this.items.Count == 0; }
        }

        /// <summary>
        /// The widths of the mapped source columns, in source order
        /// </summary>
        public int[] FieldWidths
        {
            // Ordered by source position, not mapping order: items added with SourceIndex 2 (width
            // 5) and then 0 (width 3) give [3, 5].
            get { return this.items.OrderBy(item => item.SourceIndex).Select(item => item.FieldWidth).ToArray(); }
        }

        /// <summary>
        /// Appends without checking for duplicates, so the new item's Index is Count - 1.
        /// </summary>
        public SchemaMappingItem Add(string sourceColumn, int sourceIndex, DataColumn targetColumn, bool isPK)
        {
            SchemaMappingItem item = new SchemaMappingItem(this, sourceColumn, sourceIndex, targetColumn, isPK);
            this.items.Add(item);
            return item;
        }

        public void RemoveBySourceColumn(string sourceColumn)
        {
            // Removes every item with that source name; items after them get a lower Index.
            this.items.RemoveAll(item => item.SourceColumn == sourceColumn);
        }

        public SchemaMappingItem FindMappingBySourceColumn(string sourceColumn)
        {
            return this.items.Find(item => item.SourceColumn == sourceColumn);
        }

        public SchemaMappingItem GetMappingByTargetColumn(string targetColumn)
        {
            return this.items.Find(item => item.TargetColumn == targetColumn);
        }

        public bool ContainsTargetColumn(string targetColumn)
        {
            return GetMappingByTargetColumn(targetColumn) != null;
        }

        public SchemaMappingXml ToXML()
        {
            SchemaMappingXml xml = new SchemaMappingXml();
            foreach (SchemaMappingItem item in this.items)
            {
                xml.Entries.Add(new SchemaMappingItemXml { SourceColumn = item.SourceColumn, TargetColumn = item.TargetColumn });
            }
            return xml;
        }
    }

    public class SchemaMappingItem
    {
        private readonly SchemaMapping mapping;

        public SchemaMappingItem(SchemaMapping mapping, string sourceColumn, int sourceIndex, DataColumn targetColumn, bool isPK)
        {
            this.mapping = mapping;
            this.SourceColumn = sourceColumn;
            this.SourceIndex = sourceIndex;
            this.TargetColumn = targetColumn.ColumnName;
            this.DataType = targetColumn.DataType;
            this.Nullable = targetColumn.AllowDBNull;
            this.IsTargetColumnAutoIncrement = targetColumn.AutoIncrement;
            this.IsPK = isPK;
        }

        public string SourceColumn { get; private set; }
        public int SourceIndex { get; private set; }
        public string TargetColumn { get; private set; }
        public System.Type DataType { get; private set; }
        public bool Nullable { get; private set; }
        public bool IsPK { get; private set; }
        public bool IsTargetColumnAutoIncrement { get; private set; }
        /// <summary>
        /// Settable after creation; FieldWidths reads it.
        /// </summary>
        public int FieldWidth { get; set; }

        /// <summary>
        /// The position of this item in the mapping, which is the index of its value in a converted row
        /// </summary>
        public int Index
        {
            // Found by reference with a linear search; an item no longer in the list gives -1.
            get { return this.mapping.Items.IndexOf(this); }
        }

        /// <summary>
        /// The target column's name made safe for a command parameter
        /// </summary>
        public string LogicalColumnName
        {
            // Each non-word character becomes an underscore: "Unit-Price ($)" gives
            // "Unit_Price____". Different names can give the same result, as "a b" and "a-b" do.
            get { return Regex.Replace(this.TargetColumn, @"\W", "_"); }
        }

        public object GetValueFromSourceRow(object[] row)
        {
            // The row must be in mapping order, as a converted row is, not in source column order.
            return row[this.Index];
        }
    }
}
