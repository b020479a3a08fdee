/*
 * Reads delimited text rows through a TextFieldParser and exposes them as column names plus one
 * value array per line. The constructor consumes the first line at once. As a header, that line
 * yields unique column names and the field position of each. Otherwise it is held back in
 * firstLine, and the columns are named Column1, Column2 and so on. Read returns that held line
 * first, then one array per parsed line, and null at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic.FileIO;

namespace DataImportExport
{
    public class CSVImportReader : IImportSource
    {
        private TextFieldParser sourceParser = null;
        private string[] sourceColumns;
        private int[] sourceFieldIndexes; // the field of each column in a line
        private bool firstLineIsHeader; // does first line contain columns?
        private string[] firstLine = null; // in case first line is not columns... 
        public CSVImportReader(TextFieldParser sourceParser, bool firstLineIsHeader)
        {
            this.sourceParser = sourceParser;
            this.firstLineIsHeader = firstLineIsHeader;
            if (this.firstLineIsHeader)
            {
                List<string> cols = new List<string>();
                // duplicate column names are kept only once, and so are their fields
                string[] header = this.sourceParser.ReadFields();
                foreach (string col in header)
                {
                    if (!cols.Contains(col))
                    {
                        cols.Add(col);
                    }
                }
                this.sourceColumns = cols.ToArray();
                // Array.IndexOf gives the first position of each name, so for header A,B,A,C the
                // columns are A,B,C with field indexes 0,1,3.
                this.sourceFieldIndexes = cols.Select(col => Array.IndexOf(header, col)).ToArray();
            }
            else
            {
                this.firstLine = this.sourceParser.ReadFields();
                this.sourceColumns = new string[this.firstLine.Length];
                for (int i = 0; i < this.sourceColumns.Length; i++)
                {
                    this.sourceColumns[i] = "Column" + (i + 1);
                }
                this.sourceFieldIndexes = Enumerable.Range(0, this.sourceColumns.Length).ToArray();
            }
        }

        public string[] GetColumns()
        {
            return this.sourceColumns;
        }

        public object[] Read()
        {
            if (this.firstLine == null && this.sourceParser.EndOfData)
            {
                return null;
            }
            List<string> line = new List<string>();
            if (this.firstLine != null)
            {
                // The held-back line is returned whole, because without a header the field indexes
                // are simply 0..n-1 and add nothing.
                line.AddRange(this.firstLine);
                this.firstLine = null;
            }
            else
            {
                string[] fields = this.sourceParser.ReadFields();
                if (fields == null)
                {
                    return null;
                }
                // The loop stops at the first column whose field lies past the line's end. With
                // indexes 0,1,3, a three-field line yields only two values.
                for (int i = 0; i < this.sourceColumns.Length && this.sourceFieldIndexes[i] < fields.Length; i++)
                {
                    line.Add(fields[this.sourceFieldIndexes[i]]);
                }
            }
            return line.ToArray();
        }

        public void Dispose()
        {
            // Disposing this reader also disposes the parser handed to the constructor.
            this.sourceParser.Dispose();
        }
    }
}
