/*
 * Converts GeoJSON-shaped guidance and boundary data into setup-model Geometry lists. Each public
 * Map overload handles one source shape. AB curve features and adaptive curve coordinates become
 * MultiPoint shapes tagged with a shape id. Boundary features become a single multipolygon, and
 * flag geometries are dispatched on their type string. Every position is converted by the injected
 * IPointMapper, the only state the class holds. Missing features or coordinates yield an empty
 * list, except in the boundary overload, which returns null.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class GeometryMapper : IGeometryMapper
    {
        /// <summary>
        /// Turns one coordinate array into a Point; shared by every overload and helper below.
        /// </summary>
        private readonly IPointMapper _pointMapper;

        /// <summary>
        /// Parameterless constructor wires the default PointMapper; the other constructor lets a
        /// different point mapper be supplied.
        /// </summary>
        public GeometryMapper() : this(new PointMapper())
        {

        }

        public GeometryMapper(IPointMapper pointMapper)
        {
            _pointMapper = pointMapper;
        }

        /// <summary>
        /// A null curve or null feature list gives an empty list. Null features are skipped, and
        /// each remaining feature expands to zero or more geometries through GetAbCurveGeometry;
        /// ToList forces that lazy iterator to run here.
        /// </summary>
        public List<Geometry> Map(GeoJsonABCurve geoJsonAbCurve)
        {
            return geoJsonAbCurve?.features
                       ?.Where(x => x != null)
                       .SelectMany(GetAbCurveGeometry)
                       .ToList()
                   ?? new List<Geometry>();
        }

        /// <summary>
        /// Each non-null coordinate list of the single geometry becomes its own Geometry whose
        /// MultiPoint shape carries id 0; GeometryType is left unset. Null input at any level gives
        /// an empty list.
        /// </summary>
        public List<Geometry> Map(GeoJsonAdaptiveCurve geoJsonAdaptiveCurve)
        {
            return geoJsonAdaptiveCurve?.geometry?.coordinates?
                       .Where(x => x != null).Select(coordinate => new Geometry
                       {
                           Shape = CreateShape(0, coordinate) as Shape
                       }).ToList()
                   ?? new List<Geometry>();
        }

        public List<Geometry> Map(GeoJsonBoundary geoJsonBoundary)
        {
            // Unlike the other overloads, a missing boundary or feature list returns null rather
            // than an empty list.
            if (geoJsonBoundary?.features == null)
            {
                return null;
            }

            var features = geoJsonBoundary.features.Where(x => x != null).ToList();

            // Features are split by their own flags, so a feature flagged neither way adds no
            // rings, and one flagged both ways would appear in both lists.
            var exteriors = features.Where(x => x.IsExterior);
            var interiors = features.Where(x => x.IsInterior);

            //Boundary can have only one geometry.
            return new List<Geometry>
            {
                new Geometry
                {
                    // All exterior and interior rings from every feature go into one Polygon
                    // shape; the polygon's own id is marked unspecified while each ring keeps its
                    // feature id.
                    GeometryType = GeometryType.MultiPolygon,
                    Shape = new Polygon
                    {
                        Exteriors = MapPolygonMultiPoints(exteriors),
                        Interiors = MapPolygonMultiPoints(interiors),
                        IdSpecified = false
                    }
                }
            };
        }

        /// <summary>
        /// Returns an empty list, never null, when the geometry is missing; shapes whose type
        /// MapGeometry does not recognise are dropped.
        /// </summary>
        public List<Geometry> Map<T>(GeoJsonFlag<T> geoJsonFlag)
        {
            var geometries = new List<Geometry>();
            // Geometry is either a list of shapes or a single shape. Anything else casts to null,
            // and a null shape gives no geometry.
            if (geoJsonFlag.geometry is List<FlagShape> flagShapes)
            {
                geometries.AddRange(flagShapes.Where(x => x != null).Select(MapGeometry).Where(mapGeometry => mapGeometry != null));
            }
            else
            {
                var flagShape = geoJsonFlag.geometry as FlagShape;
                var mapGeometry = flagShape == null ? null : MapGeometry(flagShape);
                if (mapGeometry != null)
                {
                    geometries.Add(mapGeometry);
                }
            }

            return geometries;
        }

        /// <summary>
        /// Dispatches on the GeoJSON type string with an exact, case-sensitive match; coordinates
        /// arrive as untyped objects and are cast per type. An unrecognised type returns null,
        /// which Map&lt;T&gt; filters out.
        /// </summary>
        private Geometry MapGeometry(FlagShape flagShape)
        {
            var coordinates = flagShape.coordinates;
            switch (flagShape.type)
            {
                // A Point becomes a MultiPoint with one point, or with none if the coordinates are
                // null.
                case "Point":
                    var flagPoint = CreatePoint(coordinates);
                    return new MultiPoint
                    {
                        Points = flagPoint != null ? new List<Point> {flagPoint} : new List<Point>()
                    }.ToGeometry();
                // A LineString is an array of positions; null positions are skipped, and a value
                // that is not an array yields a line with no points.
                case "LineString":
                    var lineCoordinates = coordinates as object[];
                    var multipoints = lineCoordinates?.Where(x => x != null)
                        .Select(CreatePoint)
                        .ToList();

                    return new MultiPointLine
                    {
                        Points = multipoints ?? new List<Point>()
                    }.ToGeometry();
                // A Polygon is an array of rings; each ring becomes an exterior MultiPoint and no
                // interiors are set.
                case "Polygon":
                    var polygonCoordinates = coordinates as object[];
                    var exteriors = GenerateExteriorsForFlag(polygonCoordinates);
                    return new Polygon
                    {
                        Exteriors = exteriors
                    }.ToGeometry();

                default:
                    return null;
            }
        }

        /// <summary>
        /// Null coordinates give null without calling the point mapper; a value that is not an
        /// object[] reaches the mapper as null.
        /// </summary>
        private Point CreatePoint(object geometryCoordinates)
        {
            if (geometryCoordinates == null)
            {
                return null;
            }

            var pointcoordinates = geometryCoordinates as object[];
            return _pointMapper.Map(pointcoordinates);
        }

        /// <summary>
        /// A null ring array gives an empty list. Otherwise each ring becomes one MultiPoint with
        /// no id.
        /// </summary>
        private List<MultiPoint> GenerateExteriorsForFlag(object[] polygonCoordinates)
        {
            var exteriors = new List<MultiPoint>();

            if (polygonCoordinates == null)
            {
                return exteriors;
            }

            foreach (var coordinates in polygonCoordinates)
            {
                exteriors.Add(new MultiPoint
                {
                    IdSpecified = false,
                    Points = CreateMultipoints(coordinates as object[])
                });
            }

            return exteriors;
        }

        /// <summary>
        /// Null positions are kept as null entries, so the point list stays as long as the ring,
        /// unlike the LineString case, which filters them out.
        /// </summary>
        private List<Point> CreateMultipoints(object[] coordinates)
        {
            var multipoints = new List<Point>();
            foreach (var coordinate in coordinates)
            {
                multipoints.Add(CreatePoint(coordinate));
            }

            return multipoints;
        }

        /// <summary>
        /// Flattens the rings of all given features into one list; each ring stays tagged with its
        /// own feature's id.
        /// </summary>
        private List<MultiPoint> MapPolygonMultiPoints(IEnumerable<Feature> features)
        {
            // ReSharper disable once ConvertClosureToMethodGroup
            return features.SelectMany(feature => MapPolygonMultiPoints(feature)).ToList();
        }


        /// <summary>
        /// Each coordinate ring of the feature becomes a MultiPoint carrying the feature id and its
        /// signaltype property, wrapped as a defined type value under the signal type domain tag.
        /// Missing geometry or coordinates gives an empty list.
        /// </summary>
        private List<MultiPoint> MapPolygonMultiPoints(Feature feature)
        {
            return feature.geometry?.coordinates?.Select(c => new MultiPoint
                {
                    Id = feature.id,
                    Points = c.Select(x => _pointMapper.Map(x)).ToList(),
                    IdSpecified = true,
                    SignalType = new Representation.RepresentationSystem.DefinedTypeValue(
                        Representation.RepresentationSystem.RepresentationInstanceList.dtSignalType.DomainTag,
                        feature.properties.signaltype)
                }).ToList()
                   ?? new List<MultiPoint>();
        }

        /// <summary>
        /// Lazy iterator that yields nothing unless the feature has a non-empty curvetype,
        /// coordinates, and a curvetype GetShapeId recognises. Otherwise each non-null coordinate
        /// list yields one Geometry; for example, a RightProjections feature with two lists yields
        /// two geometries, both with the RightBoundary shape id.
        /// </summary>
        private IEnumerable<Geometry> GetAbCurveGeometry(ABCurveFeature abCurveFeature)
        {
            if (abCurveFeature.properties != null && !string.IsNullOrEmpty(abCurveFeature.properties.curvetype))
            {
                if (abCurveFeature.geometry?.coordinates == null)
                {
                    yield break;
                }

                var shapeId = GetShapeId(abCurveFeature.properties.curvetype);
                if (shapeId == null)
                {
                    yield break;
                }

                //Track0 coordinates look like MultiPoint coordinates so we need to builld a list from the outer lists.
                foreach (var coordinate in abCurveFeature.geometry.coordinates.Where(x => x != null))
                {
                    var geometry = new Geometry
                    {
                        Shape = CreateShape(shapeId.Value, coordinate) as Shape
                    };

                    yield return geometry;
                }
            }
        }

        /// <summary>
        /// Each inner list is one position passed to the point mapper; IdSpecified is set even when
        /// the id is 0, as it is for adaptive curves.
        /// </summary>
        private MultiPoint CreateShape(int shapeId, List<List<double>> geometryCoordinate)
        {
            return new MultiPoint
            {
                Id = shapeId,
                Points = geometryCoordinate.Select(x => _pointMapper.Map(x)).ToList(),
                IdSpecified = true
            };
        }

        /// <summary>
        /// Three curve type names are matched exactly; any other value returns null, which makes
        /// GetAbCurveGeometry yield nothing for that feature.
        /// </summary>
        private int? GetShapeId(string curvedType)
        {
            switch (curvedType)
            {
                case "Track0":
                    return (int) ShapeIdType.Centerline;

                case "RightProjections":
                    return (int) ShapeIdType.RightBoundary;

                case "LeftProjections":
                    return (int) ShapeIdType.LeftBoundary;
            }

            return null;
        }
    }
}
