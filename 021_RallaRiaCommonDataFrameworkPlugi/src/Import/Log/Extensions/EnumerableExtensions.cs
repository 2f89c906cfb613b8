/*
 * Lazily yields each element whose key, from the given selector, has not appeared earlier in the
 * sequence, so the first element for each key wins and input order is kept.
 */
using System.Collections.Generic;
using System.Collections;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Extensions
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<T> DistinctBy<T>(this IEnumerable<T> source, System.Func<T, object> property)
        {
            Hashtable hashTable = new Hashtable();

            foreach (T row in source)
            {
                // The selector runs twice for each new key, and Hashtable throws
                // ArgumentNullException on a null key, so the selector must not return null.
                if (!hashTable.ContainsKey(property.Invoke(row)))
                {
                    hashTable.Add(property.Invoke(row), row);
                    yield return row;
                }
            }
        }
    }
}
