/*
 * Describes a polygon as a type together with the ordered collection of points that form it.
 */
using System;

namespace BelviTia
{
    public interface ICNHV2SpatialPolygon
    {
        [System.ComponentModel.Description("property Type")]
        CNHV2PolygonType Type { get; }
 
        [System.ComponentModel.Description("property SpatialPointCollection")]
        ICNHV2SpatialPointColl SpatialPointCollection { get; }
    }
}
