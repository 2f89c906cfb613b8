// Stand-in for DotSpatial.Data (not served): the union of a feature set's shapes (008's UneLimites), through NetTopologySuite.
using System.Collections.Generic;
using System.Linq;
using DotSpatial.Topology;
using N = NetTopologySuite.Geometries;

namespace DotSpatial.Data
{
    /// <summary>Which shapes UnionShapes merges: those that intersect one another.</summary>
    public enum ShapeRelateType { Intersecting }

    public static class FeatureSetUnion
    {
        /// <summary>A new set of the same kind, one feature for each group of shapes that intersect one another (their union).</summary>
        public static IFeatureSet UnionShapes(this IFeatureSet set, ShapeRelateType relation)
        {
            var groups = new List<N.Geometry>();
            foreach (var feature in set.Features)
            {
                var shape = Geometry.Of(feature.BasicGeometry);
                var touched = groups.Where(g => g.Intersects(shape)).ToList();
                foreach (var g in touched) { groups.Remove(g); shape = shape.Union(g); }
                groups.Add(shape);
            }
            var result = new FeatureSet(set.FeatureType) { Projection = set.Projection };
            foreach (var g in groups) result.AddFeature(Geometry.Wrap(g));
            return result;
        }
    }
}
