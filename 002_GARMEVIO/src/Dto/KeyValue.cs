/*
 * Pairs a string Key with a Guid Value and supplies two nested comparers. One orders pairs by Key.
 * The other treats pairs as equal whenever their Value matches, whatever their Key.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Dto
{
    public class KeyValue
    {
        public string Key { get; set; }
        public Guid Value { get; set; }

        public KeyValue() { }

        public KeyValue(string key, Guid value)
        {
            Key = key;
            Value = value;
        }
        public override string ToString()
        {
            return Key;
        }

        public class LexographicSorter : IComparer<KeyValue>
        {
            int IComparer<KeyValue>.Compare(KeyValue x, KeyValue y)
            {
                // Compare is implemented explicitly, so it is reached only through
                // IComparer<KeyValue>, for example when an instance is passed to List.Sort.
                // string.CompareTo orders culture-sensitively.
                return x.Key.CompareTo(y.Key);
            }
        }
        public class ValueEqualityComparer : IEqualityComparer<KeyValue>
        {
            bool IEqualityComparer<KeyValue>.Equals(KeyValue x, KeyValue y)
            {
                // Key is ignored here: {"a", g} and {"b", g} count as equal, so Distinct with this
                // comparer keeps only the first of them.
                return x.Value == y.Value;
            }

            int IEqualityComparer<KeyValue>.GetHashCode(KeyValue obj)
            {
                return obj.Value.GetHashCode();
            }
        }
    }
}
