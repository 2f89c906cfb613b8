/*
 * Converts setup-model geometry, GPS datum and guidance objects into the card model's
 * GeoJSON-style and setup types for export. GeometryMapper either groups geometries by shape id
 * into a FeatureCollection of curve features or merges them into one MultiLineString feature. It
 * also builds point, line and polygon flag shapes, handing each point to an injected point mapper
 * for its coordinate list. GpsDatumMapper copies datum fields through injected representation and
 * 3D-point mappers, and GpsDatumReferenceMapper applies it to a list. Parameterless constructors
 * wire default implementations, and the other constructors accept substitutes.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class GeometryMapper : IGeometryMapper
    {
	    /// <summary>
	    /// Turns a single point into its coordinate list; every coordinate tuple built by
	    /// GeometryMapper goes through it.
	    /// </summary>
	    private IPointMapper _pointMapper;
	
	    public GeometryMapper()
	        : this(new PointMapper())
        { }

	    public GeometryMapper(IPointMapper pointMapper)
	    {
	        _pointMapper = pointMapper;
	    }

        public GeoJsonABCurve Map(List<Geometry> geometrys)
        {
	        // An empty list also returns null, because All is true for an empty sequence.
	        if (geometrys == null || geometrys.All(x => x.Shape == null)) { return null; }
            // Each distinct shape id becomes at most one feature. For example, shapes with ids 1,
            // 1 and 2 give two candidate features, for ids 1 and 2. Geometries whose shape has no
            // id are ignored here.
            var ids = geometrys.Where(x => x?.Shape?.Id != null).Select(x => x.Shape.Id.Value).Distinct();	    
	    	// Ids whose geometries carry no points make Map return null and are filtered out, so
	    	// the collection can end up with an empty feature list.
	    	return new GeoJsonABCurve
	    	{
	    		type = "FeatureCollection",
	    		features = ids.Select(id => Map(geometrys, id)).Where(x => x != null).ToList()

	    	};
    	}

        public GeoJsonAdaptiveCurve MapAdaptiveCurve(List<Geometry> geometrys)
        {
            if (geometrys == null || geometrys.All(x => x.Shape == null)) { return null; }

            // Unlike Map, shape ids are ignored here: every MultiPoint geometry becomes one line
            // of a single MultiLineString.
            return new GeoJsonAdaptiveCurve
            {
                type = "Feature",
                geometry = MapGeometry(geometrys)
            };
        }

        public GeoJsonFlag<FlagShape> MapGeoJsonFlag(Geometry geometry)
	    {
	    	// A null geometry or an unsupported geometry type leaves the feature's geometry null.
	    	var geoJsonFlag = new GeoJsonFlag<FlagShape>
	    	{
	            type = "Feature",
	    		geometry = MapFlagShape(geometry)
	    	};
	        
	    	return geoJsonFlag;
	    }

	    public GeoJsonFlag<List<FlagShape>> MapGeoJsonFlag(List<Geometry> geometries)
	    {
	    	// A null list gives an empty shape list, and entries that map to null are dropped
	    	// rather than kept as nulls.
	    	var geoJsonFlag = new GeoJsonFlag<List<FlagShape>>
	    	{
	            type = "Feature",
	    		geometry = geometries?.Select(MapFlagShape).Where(g => g != null).ToList() ?? new List<FlagShape>()
	    	};
	        
	    	return geoJsonFlag;
	    }

	    private FlagShape MapFlagShape(Geometry geometry)
		{
            // A null geometry gives a null type, which matches no case and falls through to return
            // null.
            switch (geometry?.GeometryType)
            {
                case GeometryType.Point:
                    return CreateFlagShapeForPoint(geometry);
                case GeometryType.Line:
                    return CreateFlagShapeForLines(geometry);
                case GeometryType.Polygon:
                    return CreateFlagShapeForPolygon(geometry);
            }
            return null;
	    }

        private FlagShape CreateFlagShapeForPoint(Geometry geometry)
        {
		    var multi = geometry.Shape as MultiPoint;
		    return new FlagShape
		    {
    		    type = "Point",
    		    coordinates = multi?.Points != null && multi.Points.Any() ? _pointMapper.MapPoint(multi.Points.Single()) : new List<double>()
		    };
		}

        private FlagShape CreateFlagShapeForLines(Geometry geometry)
        {
            // If the shape is not a MultiPointLine, the cast yields null and the coordinates end
            // up null rather than empty.
            var shapeAsMultipoint = geometry.Shape as MultiPointLine;
            return new FlagShape
            {
                type = "LineString",
                coordinates = CreateLineShapeCoordinates(shapeAsMultipoint?.Points)
            };
        }

        private List<List<double>> CreateLineShapeCoordinates(List<Point> points)
        {
	        // Null is passed through, so a LineString can carry null coordinates.
	        if (points == null) { return null; }
            return points.Select(x => _pointMapper.MapPoint(x)).ToList();
        }

        private FlagShape CreateFlagShapeForPolygon(Geometry geometry)
        {
            var shapeAsMultipoint = geometry.Shape as Polygon;
            return new FlagShape
		    {
    		    type = "Polygon",
    		    coordinates = CreatePolygonCoordinates(shapeAsMultipoint)
		    };
		}

        /// <summary>
        /// Each exterior becomes one ring of coordinate lists, keeping point order.
        /// </summary>
        private List<List<List<double>>> CreatePolygonCoordinates(Polygon geometryShape)
        {
            var latlongs = new List<List<List<double>>>();
            foreach (var exterior in geometryShape.Exteriors)
            {
                var polygons = new List<List<double>>();
                foreach ( var point in exterior.Points)
	            {
    			    var coordinates = _pointMapper.MapPoint(point);
    			    polygons.Add(coordinates);
	            }
                latlongs.Add(polygons);
            }
		    return latlongs;
		}

        private ABCurveFeature Map(List<Geometry> geometries, int shapeId)
	    {
	        // Keeps only geometries with this shape id whose shape is a MultiPoint with at least
	        // one point, so the feature never holds an empty line.
	        var matchingGeometries = geometries.Where(g => g?.Shape?.Id == shapeId && (g.Shape as MultiPoint)?.Points?.Any() == true).ToList();
	        // Returning null lets the caller drop this id from the FeatureCollection.
	        if (!matchingGeometries.Any()) { return null; }
	    	return new ABCurveFeature
	    	{
	            type = "Feature",
	            properties = GetCurveType(shapeId),
	            geometry = MapGeometry(matchingGeometries)
	    	};
	    }

	    /// <summary>
	    /// Shapes that are not MultiPoint are skipped. A MultiPoint with an empty point list still
	    /// adds an empty line.
	    /// </summary>
	    private GuidanceMultilineString MapGeometry(IEnumerable<Geometry> geometrys)
	    {
	        var mlS = new GuidanceMultilineString
	        {
	            type = "MultiLineString",
	            coordinates  = new List<List<List<double>>>()
	        };

	        foreach (var geometry in geometrys)
	        {

	            var latlongs = new List<List<double>>();
		        var shape = geometry.Shape as MultiPoint;
	            if (shape?.Points != null)
	            {
	                foreach(var point in shape.Points)
	                {
	                    // Uses the elevation-and-slope variant of the point mapper, unlike the
	                    // flag shapes, which use MapPoint.
	                    var coordinates = _pointMapper.MapPointWithDefaultElevationAndSlope(point);
	                    latlongs.Add(coordinates);
	                }
	                mlS.coordinates.Add(latlongs);
	            }
	        }

	        return mlS;
	    }

	    /// <summary>
	    /// Ids 0, 1 and 2 map to curve type names. Any other id returns a Property whose curvetype
	    /// is never assigned.
	    /// </summary>
	    private Property GetCurveType(int? shapeId)
	    {
	    	var properties = new Property();
	    	if(shapeId == 2)
	    	{
	    	 	properties.curvetype = "Track0";
	    	}

	    	if(shapeId == 1)
	    	{
	    	 	properties.curvetype = "RightProjections";
	    	}

	    	if(shapeId == 0)
	    	{
	    	 	properties.curvetype = "LeftProjections";
	    	}
	    	return properties;
	    }
    }

    public class GpsDatumMapper : IGpsDatumMapper
    {
	    private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
	    private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
	    private readonly IThreeDPointMapper _threeDPointMapper;

	    public GpsDatumMapper()
	        : this(new DefinedValueRepresentationMapper(), new VariableNumberRepresentationMapper(), new ThreeDPointMapper())
	    { }
	
        /// <summary>
        /// The three mappers are shared across every Map call, and each handles one kind of datum
        /// field.
        /// </summary>
        public GpsDatumMapper(IDefinedValueRepresentationMapper definedValueRepresentationMapper, 
			IVariableNumberRepresentationMapper variableNumberRepresentationMapper, 
			IThreeDPointMapper threeDPoint)
	    {
	        _definedValueRepresentationMapper = definedValueRepresentationMapper;
	        _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
	        _threeDPointMapper = threeDPoint;
	    }

        public CardModel.SetupModel.GPSDatum Map(RallaRia.CommonDataFramework.ObjectModel.Setup.GPSDatum comGpsDatum)
        {
            var gpsDatum = new CardModel.SetupModel.GPSDatum
            {
                _CurrentActiveDatum = _definedValueRepresentationMapper.Map(comGpsDatum.CurrentActiveDatum),
                _CurrentActiveEpochTime = _variableNumberRepresentationMapper.Map(comGpsDatum.CurrentActiveEpochTime),
                BaseLocation = _threeDPointMapper.Map(comGpsDatum.BaseLocation),
                _Status = _definedValueRepresentationMapper.Map(comGpsDatum.Status),
                _ReferenceDatum = _definedValueRepresentationMapper.Map(comGpsDatum.ReferenceDatum),
                _ReferenceEpochTime = _variableNumberRepresentationMapper.Map(comGpsDatum.ReferenceEpochTime),
                ReferencePositionOffsets = _threeDPointMapper.Map(comGpsDatum.ReferencePositionOffsets),
                _DatumCreationTime = _variableNumberRepresentationMapper.Map(comGpsDatum.DatumCreationTime),
                DatumUuid = comGpsDatum.DatumUuid,
                SerialNumber = comGpsDatum.SerialNumber
            };
            // Each uncertainty pairs its value with a Specified flag. When the source is null, the
            // numeric field keeps its default and the flag marks it absent.
            if (comGpsDatum.HorizontalUncertaintyMM.HasValue)
            {
                gpsDatum.HorizontalUncertainty_mm = comGpsDatum.HorizontalUncertaintyMM.GetValueOrDefault();
                gpsDatum.HorizontalUncertainty_mmSpecified = true;
            }
            else
            {
                gpsDatum.HorizontalUncertainty_mmSpecified = false;
            }
            if (comGpsDatum.VerticalUncertaintyMM.HasValue)
            {
                gpsDatum.VerticalUncertainty_mm = comGpsDatum.VerticalUncertaintyMM.GetValueOrDefault();
                gpsDatum.VerticalUncertainty_mmSpecified = true;
            }
            else
            {
                gpsDatum.VerticalUncertainty_mmSpecified = false;
            }
            return gpsDatum;
        }
    }

    public class GpsDatumReferenceMapper : IGpsDatumReferenceMapper
    {
	    private readonly IGpsDatumMapper _gpsDatumMapper;

	    public GpsDatumReferenceMapper()
	        : this(new GpsDatumMapper())
        { }

        public GpsDatumReferenceMapper(IGpsDatumMapper gpsDatumMapper)
        {
	        _gpsDatumMapper = gpsDatumMapper;
	    }

	    public List<CardModel.SetupModel.GPSDatumReference> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.GPSDatumReference> comGpsDatumReference)
	    {
	        // A null or empty input yields an empty list, never null, so callers can enumerate the
	        // result directly.
	        return comGpsDatumReference.IsNullOrEmpty() ? new List<CardModel.SetupModel.GPSDatumReference>() : comGpsDatumReference.Select(Map).ToList();
        }

        private CardModel.SetupModel.GPSDatumReference Map(RallaRia.CommonDataFramework.ObjectModel.Setup.GPSDatumReference gpsDatumReference)
        {
            // The nested datum is mapped through the shared GpsDatumMapper, and the id is copied
            // unchanged.
            return new CardModel.SetupModel.GPSDatumReference
            {
                GPSDatum = _gpsDatumMapper.Map(gpsDatumReference.GPSDatum),
                DatumId = gpsDatumReference.DatumId
            };
        }
    }

    public class GuidanceMultilineStringMapper : IGuidanceMultilineStringMapper
    {
        public GuidanceMultilineString Map(MultiPoint multiPoint)
        {
            // The type is "Polygon", but the coordinates hold a single ring built from the
            // MultiPoint's points in order.
            return new GuidanceMultilineString
            {
                type = "Polygon",
                coordinates = MapCoordinates(multiPoint)
            };
            
        }

        private static List<List<List<double>>> MapCoordinates(MultiPoint multiPoint)
        {
            // A null MultiPoint or null point list gives an empty coordinate list instead of null.
            return multiPoint?.Points == null 
                ? new List<List<List<double>>>()
                : new List<List<List<double>>> { multiPoint.Points.Select(Map).ToList() };
        }

        private static List<double> Map(Point point)
        {
            // Longitude comes before latitude, as in GeoJSON.
            var coordinate = new List<double> { point.Longitude, point.Latitude };
            // Elevation and slope are appended only when both are present and both are flagged as
            // specified. For example, longitude 10, latitude 50 and elevation 120 with no slope
            // give [10, 50].
            if (point.Elevation.HasValue && point.ElevationSpecified && point.Slope.HasValue && point.SlopeSpecified)
            {
                coordinate.Add(point.Elevation.GetValueOrDefault());
                coordinate.Add(point.Slope.GetValueOrDefault());
            }
            return coordinate;
        }
    }

    public class GuidanceUseMapper : IGuidanceUseMapper
    {
        public CardModel.SetupModel.GuidanceUse Map(RallaRia.CommonDataFramework.ObjectModel.Setup.GuidanceUse comGuidanceUse)
        {
            // A null input maps to null rather than to an empty GuidanceUse.
            if(comGuidanceUse == null) { return null; }
            return new CardModel.SetupModel.GuidanceUse
            {
                TrackRef = comGuidanceUse.Tracks,
                TrackSet = comGuidanceUse.TrackSets
            };
        }
    }
}
