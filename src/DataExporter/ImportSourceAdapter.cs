/*
 * Wraps an import source that a factory creates on demand, and turns each raw row into typed
 * values laid out by a schema mapping. GetColumns opens its own short-lived reader only to read
 * and cache the header names. Read creates one lasting reader on its first call and keeps it until
 * Dispose. Each converted row holds one value per mapping item, in mapping order, whatever the
 * order of the source columns.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using BLM;

namespace DataImportExport
{
    public class ImportSourceAdapter : IImportSource
    {
        private ImportSourceFactory readerFactory;
        private IImportSource reader;
        private SchemaMapping mapping;
        private string[] sourceColumns;
        private Dictionary<string, int> sourceColumnToIndex;
        
        private NumberFormatInfo numberFormatInfo;
        private DateTimeFormatInfo dateTimeFormatInfo;

        /// <summary>
        /// Taken once at construction, so every row read through this adapter gets the same import
        /// timestamp.
        /// </summary>
        private DateTime date;

        public ImportSourceAdapter(ImportSourceFactory readerFactory, SchemaMapping mapping, NumberFormatInfo numberFormatInfo, DateTimeFormatInfo dateTimeFormatInfo)
        {
            this.readerFactory = readerFactory;
            this.reader = null;
            this.mapping = mapping;
            this.numberFormatInfo = numberFormatInfo;
            this.dateTimeFormatInfo = dateTimeFormatInfo;

            this.sourceColumns = null;
            this.sourceColumnToIndex = null;
            this.date = DateTime.Now;
        }

        public string[] GetColumns()
        {
            if (sourceColumns == null)
            {
                // This reader is separate from the one Read uses and is disposed right after the
                // headers are read, so calling GetColumns does not advance Read's position.
                using (IImportSource sourceReader = readerFactory())
                {
                    List<string> columns = new List<string>();
                    foreach (string column in sourceReader.GetColumns())
                    {
                        // Blank or whitespace-only headers are dropped. The cached array's indices
                        // can therefore differ from raw column positions, e.g. headers "A", " ",
                        // "B" give B index 1.
                        if (!String.IsNullOrEmpty(column.Trim())) 
                            columns.Add(column);
                    }
                    sourceColumns = columns.ToArray();
                    sourceColumnToIndex = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
                    for (int i = 0; i < sourceColumns.Length; i++)
                    {
                        // Keys ignore case, so headers "Id" and "ID" make Add throw an
                        // ArgumentException.
                        sourceColumnToIndex.Add(sourceColumns[i], i);
                    }
                }
            }
            return sourceColumns;
        }

        public object[] Read()
        {
            if (reader == null)
            {
                reader = readerFactory();
            }
            // Returns null once the underlying reader returns null, which ends the import.
            return ConvertFields(reader.Read());
        }

        private object[] ConvertFields(object[] fields)
        {
            if (fields == null)
            {
                return null;
            }
            else
            {
                List<object> list = new List<object>();
                // Fields are looked up by item.SourceIndex, not through sourceColumnToIndex.
                foreach (SchemaMappingItem item in this.mapping.Items)
                {
                    object value;
                    if (item.SourceColumn == "[ImportDate]")
                    {
                        value = date;
                    }
                    else if (item.SourceIndex < fields.Length) 
                    {
                        object currentValue = fields[item.SourceIndex];
                        // Null or "" becomes DBNull only for nullable value types. Otherwise it
                        // goes to Convert.ChangeType, where "" to int throws a FormatException.
                        if ((currentValue == null || currentValue.Equals("")) && item.DataType.IsValueType && item.Nullable)
                        {
                            value = DBNull.Value;
                        }
                        else
                        {
                            if (IsNumeric(item.DataType) && this.numberFormatInfo != null)
                            {
                                // The supplied format decides separators. For example, with a
                                // decimal separator of ",", "1,5" converts to 1.5.
                                value = Convert.ChangeType(currentValue, item.DataType, this.numberFormatInfo);
                            }
                            else if (item.DataType == typeof(DateTime) && this.dateTimeFormatInfo != null)
                            {
                                value = Convert.ChangeType(currentValue, item.DataType, this.dateTimeFormatInfo);
                            }
							else
							{
								// Types outside IsNumeric, such as byte, use the current culture
								// here.
								value = Convert.ChangeType(currentValue, item.DataType);
							}
                        }
                    } else {
                        // A mapping index past the end of a short row yields null rather than
                        // throwing.
                        value = null;
                    }
                    
					list.Add(value);
                }
                return list.ToArray();
            }
        }

        private bool IsNumeric(Type type)
        {
            return
                type == typeof(int)         || 
                type == typeof(decimal)     || 
                type == typeof(double)      || 
                type == typeof(short)       || 
                type == typeof(long)        || 
                type == typeof(float)       || 
                type == typeof(uint)        || 
                type == typeof(ushort)      ||
                type == typeof(ulong);
        }

        public void Dispose()
        {
            // Only the reader created by Read needs disposing here.
            if (this.reader != null) this.reader.Dispose();
        }

        public SchemaMapping Mapping {
            get {
                return mapping;
            }
        }
    }
}
