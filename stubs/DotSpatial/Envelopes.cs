// Stand-in for DotSpatial (not served), for 040 (MELROVAN): envelopes and extents, a feature's area, envelope and
// containment, the features of a set whose envelopes meet an extent, a buffered copy of a feature set, and a buffer
// with a number of segments a quadrant. NetTopologySuite does the geometry.
using System.Collections.Generic;
using System.Linq;
using DotSpatial.Topology;
using N = NetTopologySuite.Geometries;

namespace DotSpatial.Topology
{
    public interface IEnvelope
    {
        double MinX { get; }
        double MinY { get; }
        double MaxX { get; }
        double MaxY { get; }
        bool Intersects(IEnvelope other);
    }

    public class Envelope : IEnvelope
    {
        public Envelope(double x1, double x2, double y1, double y2)
        { MinX = System.Math.Min(x1, x2); MaxX = System.Math.Max(x1, x2); MinY = System.Math.Min(y1, y2); MaxY = System.Math.Max(y1, y2); }
        public double MinX { get; }
        public double MinY { get; }
        public double MaxX { get; }
        public double MaxY { get; }
        public bool Intersects(IEnvelope other) => other.MinX <= MaxX && other.MaxX >= MinX && other.MinY <= MaxY && other.MaxY >= MinY;
    }

    public partial interface IBasicGeometry
    {
        IList<Coordinate> Coordinates { get; }
        IEnvelope Envelope { get; }
    }

    public abstract partial class Geometry
    {
        public IEnvelope Envelope => new Envelope(Nts.EnvelopeInternal.MinX, Nts.EnvelopeInternal.MaxX, Nts.EnvelopeInternal.MinY, Nts.EnvelopeInternal.MaxY);
        /// <summary>The buffer, arcs drawn with <paramref name="quadrantSegments"/> segments a quadrant.</summary>
        public IGeometry Buffer(double distance, int quadrantSegments, BufferStyle endCapStyle) =>
            Wrap(Nts.Buffer(distance, quadrantSegments, NetTopologySuite.Operation.Buffer.EndCapStyle.Square));
    }
}

namespace DotSpatial.Data
{
    public class Extent
    {
        public Extent(double minX, double minY, double maxX, double maxY) { MinX = minX; MinY = minY; MaxX = maxX; MaxY = maxY; }
        public double MinX { get; }
        public double MinY { get; }
        public double MaxX { get; }
        public double MaxY { get; }
        public bool Intersects(IEnvelope envelope) => envelope.MinX <= MaxX && envelope.MaxX >= MinX && envelope.MinY <= MaxY && envelope.MaxY >= MinY;
    }

    public static class EnvelopeExt
    {
        public static Extent ToExtent(this IEnvelope self) => new Extent(self.MinX, self.MinY, self.MaxX, self.MaxY);
    }

    public partial interface IFeature
    {
        IEnvelope Envelope { get; }
    }

    public partial class Feature
    {
        public IEnvelope Envelope => BasicGeometry.Envelope;
    }

    public static class FeatureExt
    {
        public static double Area(this IFeature self) => ((Geometry)self.BasicGeometry).Area;
        public static bool Contains(this IFeature self, IFeature other) => Geometry.Of(self.BasicGeometry).Contains(Geometry.Of(other.BasicGeometry));
    }

    public static class FeatureSetExt
    {
        /// <summary>The features whose envelopes meet the extent, in their order.</summary>
        public static List<IFeature> Select(this IFeatureSet self, Extent region) => self.Features.Where(f => region.Intersects(f.Envelope)).ToList();

        /// <summary>A polygon set of each feature buffered by the distance (with its attributes when asked).</summary>
        public static IFeatureSet Buffer(this IFeatureSet self, double distance, bool copyAttributes)
        {
            var result = new FeatureSet(FeatureType.Polygon) { Projection = self.Projection };
            if (copyAttributes) result.CopyTableSchema(self);
            foreach (var f in self.Features)
            {
                var added = result.AddFeature(((Geometry)f.BasicGeometry).Buffer(distance));
                if (copyAttributes) added.CopyAttributes(f);
            }
            return result;
        }
    }
}
