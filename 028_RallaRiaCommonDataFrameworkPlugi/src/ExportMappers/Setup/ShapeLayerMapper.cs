/*
 * Builds an arc-degree spatial shape layer from a list of source geometries, and the flag type
 * decides the layout. Point flags give one single-point shape per coordinate. Line flags give one
 * shape with a part per geometry. Area polygons are collapsed into centerlines by pairing opposite
 * ring points. Map dispatches to one private builder, which also adds a width spatial value to the
 * layer, stores it on the passed flag-session layer and assigns its Value. The injected point
 * mapper supplies longitude and latitude for the point and line paths, while the area path
 * computes its midpoints directly.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class ShapeLayerMapper : IShapeLayerMapper
    {
        private readonly IRcdModelFactory _factory;
        /// <summary>
        /// Turns each source point into longitude/latitude for MakePoints and MakeLinesAndAreas;
        /// the area path does not use it.
        /// </summary>
        private readonly IPointMapper _pointMapper;

        /// <summary>
        /// Supplies a default PointMapper built from the same factory.
        /// </summary>
        public ShapeLayerMapper(IRcdModelFactory factory) : this(factory, new PointMapper(factory))
        {
        }

        public ShapeLayerMapper(IRcdModelFactory factory, IPointMapper pointMapper)
        {
            _factory = factory;
            _pointMapper = pointMapper;
        }

        /// <summary>
        /// Unrecognised flag types fall back to the point layout. eicFlagSession must be non-null
        /// whenever width is non-null, and always for Area, because its Width is assigned.
        /// </summary>
        public ISpatialShapeLayer Map(List<Geometry> geometyCollection, FlagType flagType, VariableNumber width, IFlagSessionLayer eicFlagSession)
        {
            switch (flagType)
            {
                case FlagType.Point:
                    return MakePoints(geometyCollection, width, eicFlagSession);
                case FlagType.Line:
                    return MakeLinesAndAreas(geometyCollection, width, eicFlagSession);
                case FlagType.Area:
                    return MakeAreaOnePolygon(geometyCollection, width, eicFlagSession);
                default:
                    return MakePoints(geometyCollection, width, eicFlagSession);
            }
        }

        private ISpatialShapeLayer MakePoints(List<Geometry> geometyCollection, VariableNumber width, IFlagSessionLayer eicFlagSession)
        {
            var unitManager = UnitSystemManager.Instance;
            var arcdegUnitOfMeasure = unitManager.UnitOfMeasures["arcdeg"];
            // Both axes use arc-degrees because X receives longitude and Y receives latitude.
            var mLayer = new DefPointShapeLayer(arcdegUnitOfMeasure, arcdegUnitOfMeasure);

            if (width != null)
            {
                // The spatial value created on the layer is kept on the session, so the loop below
                // can set its Value.
                eicFlagSession.Width = mLayer.AddSpatialValue(width.SourceUnitOfMeasure, width.TargetUnitOfMeasure);
            }

            foreach (Geometry geometry in geometyCollection)
            {
                MultiPoint multiPoint = geometry.Shape as MultiPoint;

                foreach (Point point in multiPoint.Points)
                {
                    // Each point gets its own shape holding one part with one point, so a
                    // MultiPoint of three points yields three shapes.
                    IPoint mapPoint = mLayer.NewShape().NewPart().NewPoint();

                    RCD.SpatialTools.Common.IPoint pointMapper = _pointMapper.MapPoint(point);
                    mapPoint.SetXY(pointMapper.Longitude, pointMapper.Latitude);

                    if (width != null)
                    {
                        // The width is rebuilt from its source unit and value with a metre target
                        // on every point, and each pass assigns the same result.
                        BaseNumber baseNumberWidth = new BaseNumber(width.SourceUnitOfMeasure, width.SourceValue);
                        baseNumberWidth.SetTarget(unitManager.UnitOfMeasures["m"]);
                        eicFlagSession.Width.Value = baseNumberWidth;
                    }
                }
            }
            return mLayer;
        }

        private ISpatialShapeLayer MakeLinesAndAreas(List<Geometry> geometyCollection, VariableNumber width, IFlagSessionLayer eicFlagSession)
        {
            var unitManager = UnitSystemManager.Instance;
            var arcdegUnitOfMeasure = unitManager.UnitOfMeasures["arcdeg"];
            var mLayer = new DefLineShapeLayer(arcdegUnitOfMeasure, arcdegUnitOfMeasure);

            if (width != null)
            {
                eicFlagSession.Width = mLayer.AddSpatialValue(width.SourceUnitOfMeasure, width.TargetUnitOfMeasure);
            }

            // One shape is shared by all geometries and each geometry adds a part, so three lines
            // give one shape with three parts.
            IShape shape = mLayer.NewShape();

            foreach (Geometry geometry in geometyCollection)
            {
                // A shape that is neither MultiPoint nor MultiPointLine yields an empty list and
                // therefore an empty part.
                List<RallaRia.CommonDataFramework.ObjectModel.Setup.Point> points = GetPoints(geometry);

                IPart part = shape.NewPart();
                foreach (RallaRia.CommonDataFramework.ObjectModel.Setup.Point point in points)
                {
                    IPoint mapPoint = part.NewPoint();

                    RCD.SpatialTools.Common.IPoint pointMapper = _pointMapper.MapPoint(point);
                    mapPoint.SetXY(pointMapper.Longitude, pointMapper.Latitude);

                    if (width != null)
                    {
                        BaseNumber baseNumberWidth = new BaseNumber(width.SourceUnitOfMeasure, width.SourceValue);
                        baseNumberWidth.SetTarget(unitManager.UnitOfMeasures["m"]);
                        eicFlagSession.Width.Value = baseNumberWidth;
                    }
                }
            }
            return mLayer;
        }

        /// <summary>
        /// Reads the point list from a MultiPoint or a MultiPointLine. Any other shape type returns
        /// a new empty list.
        /// </summary>
        private static List<RallaRia.CommonDataFramework.ObjectModel.Setup.Point> GetPoints(Geometry geometry)
        {
            List<RallaRia.CommonDataFramework.ObjectModel.Setup.Point> points = new List<RallaRia.CommonDataFramework.ObjectModel.Setup.Point>();
            if (geometry.Shape is MultiPoint)
            {
                points = (geometry.Shape as MultiPoint).Points;
            }
            else if (geometry.Shape is MultiPointLine)
            {
                points = (geometry.Shape as MultiPointLine).Points;
            }
            return points;
        }

        /// <summary>
        /// CDF to RCD One Polygon mapping with exterior
        /// </summary>
        private ISpatialShapeLayer MakeAreaOnePolygon(List<Geometry> geometyCollection, VariableNumber width, IFlagSessionLayer eicFlagSession)
        {
            var unitManager = UnitSystemManager.Instance;
            var arcdegUnitOfMeasure = unitManager.UnitOfMeasures["arcdeg"];
            DefLineShapeLayer mLayer = new DefLineShapeLayer(arcdegUnitOfMeasure, arcdegUnitOfMeasure);

            if (width != null)
            {
                eicFlagSession.Width = mLayer.AddSpatialValue(width.SourceUnitOfMeasure, width.TargetUnitOfMeasure);
            }
            else
            {
                // Area layers always get a width value. Without a supplied width it is
                // metre-to-metre so it can hold the distance computed below.
                eicFlagSession.Width = mLayer.AddSpatialValue(unitManager.UnitOfMeasures["m"], unitManager.UnitOfMeasures["m"]);
            }

            foreach (Geometry geometry in geometyCollection)
            {
                // Each polygon becomes its own shape, and each of its exterior rings becomes a
                // part of that shape.
                IShape shape = mLayer.NewShape();

                foreach (MultiPoint multiPointExterior in (geometry.Shape as Polygon).Exteriors)
                {
                    // The ring arrives without its repeated closing point, so both halves pair
                    // real vertices.
                    List<Point> points = GetPoints(multiPointExterior);

                    // The ring is treated as a strip outline: the first half runs along one side
                    // and the reversed second half runs back along the other. With six points
                    // p0..p5, rightLine is p0,p1,p2 and leftLine becomes p5,p4,p3.
                    List<Point> rightLine = points.Take(points.Count / 2).ToList();
                    List<Point> leftLine = points.Skip(points.Count / 2).ToList();
                    leftLine.Reverse();

                    IPart part = shape.NewPart();

                    if (width != null)
                    {
                        BaseNumber baseNumberWidth = new BaseNumber(width.SourceUnitOfMeasure, width.SourceValue);
                        baseNumberWidth.SetTarget(unitManager.UnitOfMeasures["m"]);
                        eicFlagSession.Width.Value = baseNumberWidth;
                    }
                    else
                    {
                        // With no width supplied, the width is the planar UTM distance between the
                        // ring's first and last points, which face each other across the strip's
                        // start.
                        double length = GetDistance(rightLine[0], leftLine[0]);
                        BaseNumber baseNumberWidth = new BaseNumber(unitManager.UnitOfMeasures["m"], length);
                        baseNumberWidth.SetTarget(unitManager.UnitOfMeasures["m"]);
                        eicFlagSession.Width.Value = baseNumberWidth;
                    }

                    // The loop runs over rightLine only. With an odd count such as five, rightLine
                    // is p0,p1 and leftLine is p4,p3,p2, so p2 gets no partner and is left out.
                    for (int i = 0; i < rightLine.Count(); i++)
                    {
                        IPoint mapPoint = part.NewPoint();

                        // Pairing opposite vertices gives the centerline; with six points the part
                        // holds mid(p0,p5), mid(p1,p4) and mid(p2,p3).
                        Point midPoint = GetMidPoint(rightLine[i], leftLine[i]);

                        mapPoint.SetXY(midPoint.Longitude, midPoint.Latitude);
                    }
                }
            }
            return mLayer;
        }

        //wrapper to check exterior/interior multipoint type null
        private static List<RallaRia.CommonDataFramework.ObjectModel.Setup.Point> GetPoints(MultiPoint multiPointExterior)
        {
            var points = multiPointExterior?.Points ?? new List<RallaRia.CommonDataFramework.ObjectModel.Setup.Point>();
            return IsClosedMultiPoint(points) ? points.Take(points.Count - 1).ToList() : points;
        }

        /// <summary>
        /// A ring counts as closed only when it has at least two points and its first point equals
        /// its last.
        /// </summary>
        private static bool IsClosedMultiPoint(List<Point> points) => points.Any() && points.Count > 1 && points.First().Equals(points.Last());

        /// <summary>
        /// Projects both points to UTM and returns the straight-line easting/northing distance,
        /// which the caller stores in metres.
        /// </summary>
        private double GetDistance(RallaRia.CommonDataFramework.ObjectModel.Setup.Point right, RallaRia.CommonDataFramework.ObjectModel.Setup.Point left)
        {
            var rightUtm = right.ToUtmPoint();
            var leftUtm = left.ToUtmPoint();

            double dx = rightUtm.Easting - leftUtm.Easting;
            double dy = rightUtm.Northing - leftUtm.Northing;
            return Math.Sqrt((dx * dx) + (dy * dy));
        }

        private RallaRia.CommonDataFramework.ObjectModel.Setup.Point GetMidPoint(RallaRia.CommonDataFramework.ObjectModel.Setup.Point right, RallaRia.CommonDataFramework.ObjectModel.Setup.Point left)
        {
            // Takes the arithmetic mean of each coordinate; note that the constructor takes
            // longitude first and then latitude.
            var latitude = (right.Latitude + left.Latitude) / 2;
            return new RallaRia.CommonDataFramework.ObjectModel.Setup.Point((right.Longitude + left.Longitude) / 2, latitude);
        }
    }
}
