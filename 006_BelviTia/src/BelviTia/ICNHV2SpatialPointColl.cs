/*
 * Declares an enumerable collection of spatial points that supports counting, two ways of
 * positional lookup, and adding a point built from a latitude and longitude.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BelviTia
{
    public interface ICNHV2SpatialPointColl : IEnumerable
    {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        Int32 Count { get; }

        /// <summary>
        /// Going by the Description attributes, this indexer counts from 1 while Entry counts from
        /// 0.
        /// </summary>
        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2SpatialPoint this[Int32 index] { get; }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2SpatialPoint Entry(Int32 index);

        /// <summary>
        /// The new point is returned through the out parameter rather than as the return value.
        /// </summary>
        [System.ComponentModel.Description("method NewPoint")]
        void NewPoint(double latitude, double longitude, out ICNHV2SpatialPoint point);
    }
}
