using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using Polygon = RallaRia.CommonDataFramework.ObjectModel.Setup.Polygon;
using FlagType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.FlagType;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    /// <summary>
    /// Class SpatialShapeLayerMapper.
    /// </summary>
    public class SpatialShapeLayerMapper : ISpatialShapeLayerMapper
    {
        /// <summary>
        /// The _point mapper
        /// </summary>
        private readonly IPointMapper _pointMapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="SpatialShapeLayerMapper"/> class.
        /// </summary>
        public SpatialShapeLayerMapper()
            : this(new PointMapper())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpatialShapeLayerMapper" /> class.
        /// </summary>
        /// <param name="pointMapper">The point mapper.</param>
        public SpatialShapeLayerMapper(IPointMapper pointMapper)
        {
            _pointMapper = pointMapper;
        }

        /// <summary>
        /// Maps the specified spatial layer to a list of Geometry
        /// </summary>
        /// <param name="spatialLayer">The spatial layer.</param>
        /// <param name="flagType">The flag type.</param>
        /// <param name="sourceFlagSessionLayer">The source flag session layer.</param>
        /// <returns>List&lt;Geometry&gt;.</returns>
        public List<Geometry> Map(ISpatialShapeLayer spatialLayer, FlagType flagType, IFlagSessionLayer sourceFlagSessionLayer)
        {
            // Each flag type picks its own output shape: lines become width-buffered strips, AB
            // flags become one point path per part, and any other type becomes a single point set
            // from all parts together.
            var geometryList = new List<Geometry>();

            if (flagType == FlagType.Line)
            {
                foreach (var eicShape in spatialLayer.GetShapes())
                {
                    foreach (var eicpart in GetParts(eicShape))
                    {
                        // A line part with no session width gives no geometry at all, so lines are
                        // dropped rather than emitted without a strip.
                        if (sourceFlagSessionLayer.Width != null)
                        {
                            BaseNumber temp = sourceFlagSessionLayer.Width.Value;
                            var width = new VariableNumber(RepresentationInstanceList.vrEquipmentWidth, sourceFlagSessionLayer.Width.TargetUnitOfMeasure, temp.TargetValue);
                            var multipoint = CreateMultiPointShape(eicpart, width);
                            // A null strip means the part had one point or fewer, and that part is
                            // skipped instead of added as an empty polygon.
                            if (multipoint != null)
                            {
                                var polygon = new Polygon {Exteriors = new List<MultiPoint> {multipoint}};
                                geometryList.Add(polygon.ToGeometry());
                            }
                        }
                    }
                }
            }
            else if (flagType == FlagType.AB)
            {
                foreach (var eicShape in spatialLayer.GetShapes())
                {
                    foreach (var eicpart in GetParts(eicShape))
                    {
                        // Unlike the line case, a part with zero or one point still gives a
                        // MultiPoint here, holding zero or one point.
                        geometryList.Add(CreateMultiPointShape(eicpart).ToGeometry());
                    }
                }
            }
            else
            {
                foreach (var eicShape in spatialLayer.GetShapes())
                {
                    // All parts of the shape are flattened into one point list, so the boundaries
                    // between parts are lost for these flag types.
                    geometryList.Add(CreateMultiPointShape(eicShape).ToGeometry());
                }
            }

            return geometryList;
        }

        /// <summary>
        /// Creates the multi point shape.
        /// </summary>
        /// <param name="part">The part.</param>
        /// <returns>Shape.</returns>
        private Shape CreateMultiPointShape(IPart part)
        {
            // Builds an unbuffered point path from a single part, with points kept in source
            // order.
            var cdfPoints = new List<Point>();
            foreach (var eicPoint in GetPoints(part))
            {
                cdfPoints.Add(_pointMapper.Map(eicPoint));
            }

            return new MultiPoint
            {
                Id = 0,
                IdSpecified = true,
                Points = cdfPoints
            };
        }

        /// <summary>
        /// Creates the multi point shape.
        /// </summary>
        /// <param name="eicShape">The eic shape.</param>
        /// <returns>Shape.</returns>
        private Shape CreateMultiPointShape(IShape eicShape)
        {
            // Same as the part overload, but it joins every part of the shape in part order.
            var cdfPoints = new List<Point>();
            foreach (var eicPoint in GetAllPoints(eicShape))
            {
                cdfPoints.Add(_pointMapper.Map(eicPoint));
            }

            return new MultiPoint
            {
                Id = 0,
                IdSpecified = true,
                Points = cdfPoints
            };
        }

        /// <summary>
        /// Creates the multi point shape.
        /// </summary>
        /// <param name="eicpart">The eicpart.</param>
        /// <param name="width">The width.</param>
        /// <returns>
        /// Shape.
        /// </returns>
        private MultiPoint CreateMultiPointShape(IPart eicpart, VariableNumber width)
        {
            // Offsets each vertex by half the width, at right angles to the segment that ends
            // there, and joins the two sides into one closed ring. Example: a 4 m width along a
            // line due north (deltaX 0, deltaY 10) gives deltaWidth -2 and deltaHeight 0, so one
            // side sits 2 m east of the line and the other 2 m west.
            var cdfPoints = new List<UtmPoint>();
            var test = GetPoints(eicpart);

            // Count() enumerates the part once here and again in the loop below, so GetPoints must
            // return the same points each time it is read.
            if (test.Count() <= 1 || width == null)
            {
                return null; //can't create a polygon with that
            }

            foreach (var eicPoint in test)
            {
                cdfPoints.Add(_pointMapper.Map(eicPoint).ToUtmPoint());
            }

            var interiorPoints = new List<Point>();
            var exteriorPoints = new List<Point>();
            // find the slope of the line
            double deltaX = cdfPoints[1].Easting - cdfPoints[0].Easting;
            double deltaY = cdfPoints[1].Northing - cdfPoints[0].Northing;
            double length = System.Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
            double deltaWidth = 0;
            double deltaHeight = 0;

            // Two identical points in a row have zero length; dividing by zero would give NaN, so
            // the offset is held at zero (first segment) or kept from the previous segment.
            if (length != 0)
            {
                // The offsets are added to UTM easting and northing, which are metres, so the
                // width must be in metres first.
                width.SetTarget(UnitSystemManager.Instance.UnitOfMeasures["m"]);
                // The unit perpendicular of (dx, dy) is (-dy, dx) / length; scaling it by half the
                // width puts each side half the width from the centre line.
                deltaWidth = width.TargetValue / 2 * (-deltaY / length);
                deltaHeight = width.TargetValue / 2 * (deltaX / length);
            }

            // create the points at the start of the line
            interiorPoints.Add(new UtmPoint(cdfPoints[0].Easting - deltaWidth, cdfPoints[0].Northing - deltaHeight, cdfPoints[0].Zone).ToPoint());
            exteriorPoints.Add(new UtmPoint(cdfPoints[0].Easting + deltaWidth, cdfPoints[0].Northing + deltaHeight, cdfPoints[0].Zone).ToPoint());

            // create the interior and exterior points for the remaining points
            for (int i = 1; i < cdfPoints.Count; i++)
            {
                // find the slope of the line
                deltaX = cdfPoints[i].Easting - cdfPoints[i - 1].Easting;
                deltaY = cdfPoints[i].Northing - cdfPoints[i - 1].Northing;
                length = System.Math.Sqrt(deltaX * deltaX + deltaY * deltaY);

                if (length != 0)
                {
                    // Each vertex after the first uses the direction of the segment ending at it,
                    // so at bends the strip edge follows the incoming segment and no corner is
                    // mitred.
                    width.SetTarget(UnitSystemManager.Instance.UnitOfMeasures["m"]);
                    deltaWidth = width.TargetValue / 2 * (-deltaY / length);
                    deltaHeight = width.TargetValue / 2 * (deltaX / length);
                }

                // Every output point uses the first point's zone, so a line that crosses a zone
                // boundary is projected as if it were all in one zone.
                interiorPoints.Add(new UtmPoint(cdfPoints[i].Easting - deltaWidth, cdfPoints[i].Northing - deltaHeight, cdfPoints[0].Zone).ToPoint());
                exteriorPoints.Add(new UtmPoint(cdfPoints[i].Easting + deltaWidth, cdfPoints[i].Northing + deltaHeight, cdfPoints[0].Zone).ToPoint());
            }

            var polyPoints = new List<Point>();
            polyPoints.AddRange(interiorPoints);
            // Reversing one side makes the ring go up one edge and back down the other, so the
            // outline does not cross itself.
            exteriorPoints.Reverse();
            polyPoints.AddRange(exteriorPoints); // points must be in a sequence to make a valid polygon shape

            return new MultiPoint
            {
                Points = polyPoints
            };
        }

        /// <summary>
        /// Gets the points.
        /// </summary>
        /// <param name="eicpart">The eicpart.</param>
        /// <returns>
        /// IEnumerable&lt;Point&gt;.
        /// </returns>
        IEnumerable<IPoint> GetPoints(IPart eicpart)
        {
            return eicpart.GetPoints();
        }

        /// <summary>
        /// Gets the parts.
        /// </summary>
        /// <param name="eicShape">The eic shape.</param>
        /// <returns>
        /// IEnumerable&lt;IPart&gt;.
        /// </returns>
        IEnumerable<IPart> GetParts(IShape eicShape)
        {
            return eicShape.GetParts();
        }

        /// <summary>
        /// Gets all points.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <returns>
        /// IEnumerable&lt;Point&gt;.
        /// </returns>
        private static IEnumerable<IPoint> GetAllPoints(IShape shape)
        {
            return shape.GetParts().SelectMany(part => part.GetPoints());
        }
    }
}
