using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Extensions
{
    /// <summary>
    /// IEnumerable related extension methods
    /// </summary>
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// Concats the specified new item to the list
        /// </summary>
        /// <typeparam name="T">Type of items</typeparam>
        /// <param name="items">Existing items</param>
        /// <param name="newItem">New item to add</param>
        /// <returns>IEnumerable containing all the items</returns>
        public static IEnumerable<T> Concat<T>(this IEnumerable<T> items, T newItem)
        {
            // Deferred: items is not enumerated until the result is, so a null source throws then,
            // not at the call.
            foreach (var item in items)
            {
                yield return item;
            }

            yield return newItem;
        }
    }
}
