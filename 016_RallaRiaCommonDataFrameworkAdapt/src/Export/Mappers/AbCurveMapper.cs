/*
 * Converts RallaRia curved guidance data into ADAPT AbCurve patterns and adds each one to the
 * catalog. One Map overload takes an AB curve and reuses a catalog pattern with the same RallaRia
 * id if there is one. Otherwise it builds a shape running from the A point through every geometry
 * in the curve's collection to the B point, split into one line string per geometry. The two
 * overloads for a curved tracked line skip that lookup and build a single line string, either from
 * a multipoint's points or from the line's reference latitude and longitude. All overloads share
 * the GPS source, shift conversion and unique-id steps.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Converters;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Enums;
using LineString = AgGateway.ADAPT.ApplicationDataModel.Shapes.LineString;
using Point = AgGateway.ADAPT.ApplicationDataModel.Shapes.Point;
using MultiPoint = RallaRia.CommonDataFramework.ObjectModel.Setup.MultiPoint;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class AbCurveMapper : IAbCurveMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IGpsSourceTypeConverter _gpsSourceTypeConverter;
        private readonly IBoundingPolygonMapper _boundingPolygonMapper;

        /// <summary>
        /// Default wiring with concrete mapper and converter; the second constructor accepts
        /// substitutes.
        /// </summary>
        public AbCurveMapper()
            : this(new UniqueIdMapper(), new GpsSourceTypeConverter(), new BoundingPolygonMapper())
        {
        }

        public AbCurveMapper(IUniqueIdMapper uniqueIdMapper, IGpsSourceTypeConverter gpsSourceTypeConverter, IBoundingPolygonMapper boundingPolygonMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _gpsSourceTypeConverter = gpsSourceTypeConverter;
            _boundingPolygonMapper = boundingPolygonMapper;
        }

        public AbCurve Map(ABCurve cdfCurve, Catalog catalog)
        {
            // A pattern already in the catalog with the same RallaRia id is returned as is, so
            // mapping the same curve twice never adds a duplicate.
            var existingPattern = catalog.FindBy(
                (List<GuidancePattern> patterns) => patterns.FirstOrDefault(p => p.Id.FindRallaRiaId() == cdfCurve.Id));

            if (existingPattern != null)
            {
                // A matching pattern of another type, such as an AbLine, makes the as-cast return
                // null.
                return existingPattern as AbCurve;
            }

            // The first line string starts with only the A point; geometries are appended after
            // it, and B is added to the last line string afterwards. Swath counts come from the
            // numbers of left and right projections.
            var adaptCurve = new AbCurve
                                 {
                                     BoundingPolygon = _boundingPolygonMapper.MapMultiPolygon(cdfCurve.Mbr),
                                     Description = cdfCurve.Name,
                                     EastShiftComponent = GetShiftSourceValueOrNull(cdfCurve.EastShiftComponent),
                                     Extension = GuidanceExtensionEnum.None,
                                     GpsSource = CreateGpsSource(cdfCurve.SignalType),
                                     GuidancePatternType = GuidancePatternTypeEnum.AB_CURVE,
                                     Heading = GetSourceValueOrNull(cdfCurve.Heading),
                                     NorthShiftComponent = GetShiftSourceValueOrNull(cdfCurve.NorthShiftComponent),
                                     NumbersOfSwathsLeft = cdfCurve.GetLeftProjections().Count,
                                     NumbersOfSwathsRight = cdfCurve.GetRightProjections().Count,
                                     NumberOfSegments = (int)cdfCurve.NumberOfSegments,
                                     OriginalEpsgCode = "WGS84",
                                     PropagationDirection = PropagationDirectionEnum.None,
                                     Shape = new List<LineString> { new LineString { Points = new List<Point> { cdfCurve.APoint.ToAdaptPoint() } } }
                                 };

            // Without a geometry collection the shape is one line string holding just A and B.
            if (cdfCurve.GeometryCollection != null)
            {
                MapShapeLayerIntoAdapt(adaptCurve.Shape, cdfCurve.GeometryCollection);
            }

            // B goes on whichever line string is last once the geometries are laid out. For
            // example, A followed by geometries of 3 and 2 points gives Shape[0] = A plus 3 points
            // and Shape[1] = 2 points plus B.
            adaptCurve.Shape.Last().Points.Add(cdfCurve.BPoint.ToAdaptPoint());
            adaptCurve.Id.UniqueIds.Add(_uniqueIdMapper.Map(cdfCurve.Id));

            catalog.AddToCollection<GuidancePattern>(adaptCurve);
            return adaptCurve;
        }

        /// <summary>
        /// Builds a curve from an explicit multipoint without checking the catalog, so two calls
        /// with the same line add two patterns. Bounding polygon and heading stay unset here.
        /// </summary>
        public AbCurve Map(MultiPoint multiPoint, CurvedTrackedLine cdfCurvedTrackedLine, Catalog catalog)
        {
            var adaptCurve = new AbCurve
            {
                Description = cdfCurvedTrackedLine.Name,
                NorthShiftComponent = GetShiftSourceValueOrNull(cdfCurvedTrackedLine.NorthShiftComponent),
                EastShiftComponent = GetShiftSourceValueOrNull(cdfCurvedTrackedLine.EastShiftComponent),
                GpsSource = CreateGpsSource(cdfCurvedTrackedLine.SignalType),
                GuidancePatternType = GuidancePatternTypeEnum.AB_CURVE,
                Shape = new List<LineString> { new LineString { Points = new List<Point>() } }
            };

            GetPoints(multiPoint, adaptCurve);

            adaptCurve.OriginalEpsgCode = "WGS84";
            // Segments are the gaps between consecutive points: 5 points give 4, and an empty
            // multipoint gives -1.
            adaptCurve.NumberOfSegments = multiPoint.Points.Count - 1;
            adaptCurve.Id.UniqueIds.Add(_uniqueIdMapper.Map(cdfCurvedTrackedLine.Id));

            catalog.AddToCollection<GuidancePattern>(adaptCurve);
            return adaptCurve;
        }

        /// <summary>
        /// Builds a curve from the line's reference position only. The shape holds one point when
        /// both latitude and longitude are present and no points otherwise, and NumberOfSegments is
        /// 0. Like the multipoint overload, it does no catalog lookup.
        /// </summary>
        public AbCurve Map(CurvedTrackedLine cdfCurvedTrackedLine, Catalog catalog)
        {
            var points = new List<Point>();

            if (cdfCurvedTrackedLine.ReferenceLatitude != null && cdfCurvedTrackedLine.ReferenceLongitude != null)
            {
                points.Add(new Point
                               {
                                   Y = cdfCurvedTrackedLine.ReferenceLatitude.TargetValue,
                                   X = cdfCurvedTrackedLine.ReferenceLongitude.TargetValue
                               });
            }

            var adaptCurve = new AbCurve
            {
                Description = cdfCurvedTrackedLine.Name,
                NorthShiftComponent = GetShiftSourceValueOrNull(cdfCurvedTrackedLine.NorthShiftComponent),
                EastShiftComponent = GetShiftSourceValueOrNull(cdfCurvedTrackedLine.EastShiftComponent),
                GpsSource = CreateGpsSource(cdfCurvedTrackedLine.SignalType),
                GuidancePatternType = GuidancePatternTypeEnum.AB_CURVE,
                Shape = new List<LineString> { new LineString { Points = points } },
                OriginalEpsgCode = "WGS84",
                NumberOfSegments = 0
            };

            adaptCurve.Id.UniqueIds.Add(_uniqueIdMapper.Map(cdfCurvedTrackedLine.Id));

            catalog.AddToCollection<GuidancePattern>(adaptCurve);
            return adaptCurve;
        }

        /// <summary>
        /// Copies every point into the first line string and gives that line string the
        /// multipoint's id, or the id type's default when it has none.
        /// </summary>
        private void GetPoints(MultiPoint multiPoint, AbCurve adaptCurve)
        {
            foreach (var point in multiPoint.Points)
            {
                adaptCurve.Shape[0].Points.Add(point.ToAdaptPoint());
            }

            adaptCurve.Shape[0].Id = multiPoint.Id.GetValueOrDefault();
        }

        /// <summary>
        /// Appends each geometry's points to the current last line string and opens a new empty one
        /// between geometries but not after the final one, so the caller can still add B to the
        /// last string. Each shape must be a MultiPoint; any other shape makes the cast throw
        /// InvalidCastException.
        /// </summary>
        private void MapShapeLayerIntoAdapt(List<LineString> adaptShape, List<Geometry> geometryCollection)
        {
            for (var i = 0; i < geometryCollection.Count; i++)
            {
                var multiPoint = (MultiPoint)geometryCollection[i].Shape;
                adaptShape.Last().Points.AddRange(multiPoint.Points.Select(p => p.ToAdaptPoint()));
                adaptShape.Last().Id = multiPoint.Id.GetValueOrDefault();
                
                if (i + 1 < geometryCollection.Count)
                {
                    adaptShape.Add(new LineString { Points = new List<Point>() });
                }
            }
        }

        /// <summary>
        /// Heading here is read from SourceValue rather than TargetValue; null gives null.
        /// </summary>
        private double? GetSourceValueOrNull(global::RallaRia.Representation.RepresentationSystem.VariableNumber value)
        {
            return value == null 
                ? (double?) null 
                : value.SourceValue;
        }

        private GpsSource CreateGpsSource(global::RallaRia.Representation.RepresentationSystem.DefinedTypeValue signalType)
        {
            return new GpsSource
            {
                SourceType = _gpsSourceTypeConverter.Convert(signalType)
            };
        }

        /// <summary>
        /// Sets the value's target unit to metres on the passed object and returns the converted
        /// number; null gives null.
        /// </summary>
        private double? GetShiftSourceValueOrNull(global::RallaRia.Representation.RepresentationSystem.VariableNumber value)
        {
            if (value == null)
            {
                return null;
            }

            value.SetTarget(global::RallaRia.Representation.UnitSystem.UnitSystemManager.Instance.UnitOfMeasures["m"]);
            return value.TargetValue;
        }
    }
}
