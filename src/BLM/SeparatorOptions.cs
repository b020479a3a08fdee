/*
 * Describes how a text file's fields are split and how its numbers and dates are written. The
 * separator flags are independent booleans, so several can be on at once, with OtherSeparator as a
 * custom one, and FixedWidth is a separate flag. Defaults are comma-separated, "." decimal, ","
 * thousands and a double-quote text delimiter.
 */
namespace BLM
{
    /// <summary>
    /// How the fields of a text file are separated, and how its numbers and dates are written
    /// </summary>
    public class SeparatorOptions
    {
        public SeparatorOptions()
        {
            this.SeparatedByComma = true;
            this.OtherSeparator = "";
            this.DecimalSeparator = ".";
            this.ThousandsSeparator = ",";
            this.TextDelimiter = "\"";
        }

        public bool SeparatedByTab { get; set; }
        public bool SeparatedBySemicolon { get; set; }
        public bool SeparatedByComma { get; set; }
        public bool SeparatedBySpace { get; set; }
        public bool SeparatedByOther { get; set; }
        public bool TrimWhiteSpaces { get; set; }
        public string OtherSeparator { get; set; }
        public bool FixedWidth { get; set; }
        public string DecimalSeparator { get; set; }
        public string ThousandsSeparator { get; set; }
        /// <summary>
        /// Null unless set, since the constructor leaves it out.
        /// </summary>
        public string DateFormat { get; set; }
        public string TextDelimiter { get; set; }

        /// <summary>
        /// Copies each of the twelve properties from options into this instance, so code holding
        /// this instance sees the new values; options must not be null.
        /// </summary>
        public void Set(SeparatorOptions options)
        {
            this.SeparatedByTab = options.SeparatedByTab;
            this.SeparatedBySemicolon = options.SeparatedBySemicolon;
            this.SeparatedByComma = options.SeparatedByComma;
            this.SeparatedBySpace = options.SeparatedBySpace;
            this.SeparatedByOther = options.SeparatedByOther;
            this.TrimWhiteSpaces = options.TrimWhiteSpaces;
            this.OtherSeparator = options.OtherSeparator;
            this.FixedWidth = options.FixedWidth;
            this.DecimalSeparator = options.DecimalSeparator;
            this.ThousandsSeparator = options.ThousandsSeparator;
            this.DateFormat = options.DateFormat;
            this.TextDelimiter = options.TextDelimiter;
        }
    }
}
