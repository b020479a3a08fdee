/*
 * Lists the runtime's available encodings sorted by display name, and finds an Encoding's display
 * name by matching its code page.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DataImportExport.Common
{
    public class EncodingInfoByDisplayNameComparer
        : IComparer<EncodingInfo>
    {
        public int Compare(EncodingInfo enc1, EncodingInfo enc2)
        {
            // string.CompareTo compares using the current culture, so the sort order can vary
            // between cultures.
            return enc1.DisplayName.CompareTo(enc2.DisplayName);
        }
    }
    public class EncodingData
    {
        public static List<EncodingInfo> GetEncodings()
        {
            var result = new List<EncodingInfo>();
            result.AddRange(Encoding.GetEncodings());
            result.Sort(new EncodingInfoByDisplayNameComparer());
            return result;
        }

        /// <summary>
        /// The name that GetEncodings gives the encoding (Mono's differs from Encoding.EncodingName)
        /// </summary>
        public static string GetDisplayName(Encoding encoding)
        {
            // Only the code page is matched. If no listed encoding has that code page, Find
            // returns null and reading DisplayName throws a NullReferenceException.
            return Array.Find(Encoding.GetEncodings(), info => info.CodePage == encoding.CodePage).DisplayName;
        }
    }
}
