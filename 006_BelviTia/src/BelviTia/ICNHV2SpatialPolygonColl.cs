/*
 * Declares an enumerable collection of polygons with a count and two ways of positional lookup.
 */
using System;
using System.Collections;

namespace BelviTia
{
    [System.ComponentModel.Description("CNHV2SpatialPolygonColl Class - Collection of Polygons")]
    public interface ICNHV2SpatialPolygonColl : IEnumerable
    {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        Int32 Count { get; }

        /// <summary>
        /// Going by the Description attributes, this indexer counts from 1 while Entry counts from
        /// 0, so the first polygon is this[1] or Entry(0).
        /// </summary>
        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2SpatialPolygon this[Int32 index] { get; }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2SpatialPolygon Entry(Int32 index);
    }
}
