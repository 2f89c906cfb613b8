/*
 * Lazily yields the first element for each distinct key that a selector produces.
 */
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<TSource> CDFDistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector)
        {
            // A fresh set is made for each enumeration and uses the key type's default equality. A
            // later element with a seen key is skipped, so source order decides which element
            // survives.
            HashSet<TKey> seenKeys = new HashSet<TKey>();
            foreach (TSource element in source)
            {
                if (seenKeys.Add(selector(element)))
                {
                    yield return element;
                }
            }
        }
    }
}
