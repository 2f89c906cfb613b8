// Stand-in: the helper extensions of the RallaRia object model setup (RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions).
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions
{
    public static class SetupExtensions
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source) => source == null || !source.Any();

        /// <summary>The first item of each key, in order.</summary>
        public static IEnumerable<T> CDFDistinctBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            var seen = new HashSet<TKey>();
            return source.Where(item => seen.Add(keySelector(item)));
        }

        /// <summary>The name without surrounding white space and control characters.</summary>
        public static string Clean(this string name) => name == null ? null : new string(name.Where(c => !char.IsControl(c)).ToArray()).Trim();
    }
}
