/*
 * Two generic sequence helpers: a test that treats null and empty alike, and a lazy filter that
 * keeps the first element seen for each key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions
{
    public static class EnumerableExtensions
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
			if (source == null)
			{
				return true;
			}

            // Any stops at the first element, so a lazy source is started but not walked to its
            // end.
            return !source.Any();
        }

        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(
            this IEnumerable<TSource> source,
            Func<TSource, TKey> propertyPath)
        {
            var distinctKeys = new HashSet<TKey>();

            foreach (var element in source)
            {
                // Null elements skip the key selector and share the default(TKey) key, so only the
                // first null is yielded, and it also collides with a real key equal to the
                // default, such as 0 for int.
                if (element == null)
                {
                    if (distinctKeys.Add(default(TKey)))
                    {
                        yield return element;
                    }
                    continue;
                }

                // Add returns false for a key already seen; for keys 3, 5, 3 only the first two
                // elements come out.
                if (distinctKeys.Add(propertyPath(element)))
                {
                    yield return element;
                }
            }
        }
    }
}
