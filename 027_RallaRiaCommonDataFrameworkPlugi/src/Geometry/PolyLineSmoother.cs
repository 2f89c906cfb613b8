/*
 * The contract Smooth relies on: set Vertices, call Smooth, then read SmoothedVertices. The
 * members are internal to this assembly.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry
{
    public abstract class PolyLineSmoother
    {
        internal abstract void Smooth();
        internal abstract List<MyPoint> Vertices { get; set; }
        internal abstract List<MyPoint> SmoothedVertices { get; }
    }
}
