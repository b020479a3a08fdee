using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Common
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Enumerates the items, or nothing when there are none
        /// </summary>
        public static IEnumerable<T> Wrap<T>(this IEnumerable<T> items)
        {
            return items ?? Enumerable.Empty<T>();
        }

        public static IEnumerable<DataColumn> Wrap(this DataColumnCollection columns)
        {
            return columns == null ? Enumerable.Empty<DataColumn>() : columns.Cast<DataColumn>();
        }
    }
}
