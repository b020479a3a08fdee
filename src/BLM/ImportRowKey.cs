/*
 * Wraps a row's primary key values so equal values compare as equal keys. Equals compares the
 * arrays element by element in order, and GetHashCode combines the element hashes, with null as 0,
 * so equal keys hash alike.
 */
using System.Linq;

namespace BLM
{
    /// <summary>
    /// The primary key values of a row; equal values make equal keys
    /// </summary>
    public class ImportRowKey
    {
        public ImportRowKey(object[] values)
        {
            this.Values = values;
        }

        public object[] Values { get; private set; }

        public override bool Equals(object obj)
        {
            ImportRowKey other = obj as ImportRowKey;
            return other != null && this.Values.SequenceEqual(other.Values);
        }

        public override int GetHashCode()
        {
            int hash = 17;
            foreach (object value in this.Values)
            {
                hash = hash * 31 + (value == null ? 0 : value.GetHashCode());
            }
            return hash;
        }
    }
}
