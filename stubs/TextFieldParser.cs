// Stand-in for Microsoft.VisualBasic.FileIO.TextFieldParser and FieldType: Debian's Mono has no
// Microsoft.VisualBasic.dll. Only the members CSVImportReader, FormImport and ImportExportTestForm call:
// delimited lines (one or more delimiters, fields in double quotes with doubled quotes inside, a quoted
// field may span lines), fixed width fields, blank lines skipped, ReadFields gives null at the end.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.VisualBasic.FileIO
{
    public enum FieldType
    {
        Delimited,
        FixedWidth
    }

    public class TextFieldParser : IDisposable
    {
        private readonly TextReader reader;
        private string pendingLine;

        public TextFieldParser(TextReader reader)
        {
            this.reader = reader;
            this.TextFieldType = FieldType.Delimited;
        }

        public string[] Delimiters { get; set; }

        /// <summary>
        /// This stub leaves the property false by default, while the library's parser starts with
        /// true, so callers that read quoted fields must set it.
        /// </summary>
        public bool HasFieldsEnclosedInQuotes { get; set; }

        public FieldType TextFieldType { get; set; }

        public int[] FieldWidths { get; set; }

        public bool EndOfData
        {
            get { return PeekLine() == null; }
        }

        public string[] ReadFields()
        {
            string line = PeekLine();
            this.pendingLine = null;
            if (line == null)
            {
                return null;
            }
            return this.TextFieldType == FieldType.FixedWidth ? SplitFixedWidth(line) : SplitDelimited(line);
        }

        public void Dispose()
        {
            this.reader.Dispose();
        }

        private string PeekLine()
        {
            while (this.pendingLine == null)
            {
                string line = this.reader.ReadLine();
                if (line == null)
                {
                    return null;
                }
                if (line.Trim().Length > 0)
                {
                    this.pendingLine = line;
                }
            }
            return this.pendingLine;
        }

        private string[] SplitFixedWidth(string line)
        {
            List<string> fields = new List<string>();
            int position = 0;
            foreach (int width in this.FieldWidths)
            {
                int start = Math.Min(position, line.Length);
                int length = width > 0 ? Math.Min(width, line.Length - start) : line.Length - start;
                fields.Add(line.Substring(start, length).Trim());
                position += width;
            }
            return fields.ToArray();
        }

        /// <summary>
        /// Delimited fields come back untrimmed here, while the library trims white space around
        /// them by default because TrimWhiteSpace starts true.
        /// </summary>
        private string[] SplitDelimited(string line)
        {
            List<string> fields = new List<string>();
            int position = 0;
            while (true)
            {
                StringBuilder value = new StringBuilder();
                if (this.HasFieldsEnclosedInQuotes && position < line.Length && line[position] == '"')
                {
                    position++;
                    while (true)
                    {
                        int quote = line.IndexOf('"', position);
                        if (quote < 0)
                        {
                            value.Append(line, position, line.Length - position).Append('\n');
                            line = this.reader.ReadLine();
                            if (line == null)
                            {
                                // The library reports an unclosed quoted field with
                                // MalformedLineException, not InvalidDataException.
                                throw new InvalidDataException("A quoted field is not closed");
                            }
                            position = 0;
                            continue;
                        }
                        value.Append(line, position, quote - position);
                        position = quote + 1;
                        if (position < line.Length && line[position] == '"')
                        {
                            value.Append('"');
                            position++;
                            continue;
                        }
                        break;
                    }
                }
                int delimiterLength;
                int delimiter = FindDelimiter(line, position, out delimiterLength);
                // Text between a closing quote and the next delimiter is appended to the field
                // here, while the library throws MalformedLineException for such a line.
                value.Append(line, position, (delimiter < 0 ? line.Length : delimiter) - position);
                fields.Add(value.ToString());
                if (delimiter < 0)
                {
                    return fields.ToArray();
                }
                position = delimiter + delimiterLength;
            }
        }

        private int FindDelimiter(string line, int start, out int length)
        {
            int found = -1;
            length = 0;
            foreach (string delimiter in this.Delimiters)
            {
                int index = line.IndexOf(delimiter, start, StringComparison.Ordinal);
                if (index >= 0 && (found < 0 || index < found))
                {
                    found = index;
                    length = delimiter.Length;
                }
            }
            return found;
        }
    }
}
