/*
 * Converts GeoJSON.Net features and positions into the Teltano field and geometry model, and
 * converts Teltano field-data objects back into GeoJSON features. Incoming data goes through
 * ToFeatureset, which uses GetGeoType to pick the featureset's geometry type. ToFeatureset then
 * calls To_Teltano_Feature, or To_Teltano_MultiFeature for MultiLineString; both use
 * ToTeltanoPoint for coordinates and copy GeoJSON properties as string attributes. The 2D flag
 * that those converters return through an out parameter decides whether a featureset stays Graus
 * or becomes Geodesica. Outgoing data goes through ToGeoJsonFeature, which dispatches on the
 * runtime class name and builds positions with ToGeoJsonPoint, always without altitude. The class
 * holds no state, so each call works only on its arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using GeoJSON.Net;
using Teltano.FieldData;
using Teltano.GeoAPI;
using Point = Teltano.FieldData.Point;
using Attribute = Teltano.GeoAPI.Attribute;

namespace GEOJSON_CORE
{
    /// <summary>
    /// Extension methods that convert between GeoJSON.Net geometries and the Teltano field and
    /// geometry model, in both directions.
    /// </summary>
    public static class TeltanoExtensions
    {
        /// <summary>
        /// Uses the two-argument Point constructor when the position has no altitude and the
        /// three-argument one otherwise, passing longitude before latitude; a position at latitude
        /// 10, longitude -47 with no altitude becomes Point(-47, 10).
        /// </summary>
        public static Point ToTeltanoPoint(this GeoJSON.Net.Geometry.IPosition json_point)
        {
            Point teltano_point = new Point();

            if (json_point.Altitude == null)
            {
                teltano_point = new Point(json_point.Longitude, json_point.Latitude);
            }
            else
            {
                teltano_point = new Point(json_point.Longitude, json_point.Latitude, json_point.Altitude);
            }

            return teltano_point;
        }

        /// <summary>
        /// Converts each position in turn, so the result keeps the input's count and order; an
        /// empty collection yields an empty list, not null.
        /// </summary>
        public static List<Point> ToTeltanoPoint(this System.Collections.ObjectModel.ReadOnlyCollection<GeoJSON.Net.Geometry.IPosition> json_points)
        {
            List<Point> teltano_points = new List<Point>();

            foreach (var json_point in json_points)
            {
                teltano_points.Add(json_point.ToTeltanoPoint());
            }

            return teltano_points;
        }

        /// <summary>
        /// Converts one GeoJSON feature into a single Teltano feature. is2D is read from the first
        /// coordinate only; later coordinates are assumed to match it. A Polygon feature is wrapped
        /// in a one-polygon MultiPolygon, so both polygon types produce the same model type. Any
        /// geometry type not handled here, MultiLineString included, returns null.
        /// </summary>
        public static Teltano.GeoAPI.Feature To_Teltano_Feature(this GeoJSON.Net.Feature.Feature geo_feature, out bool is2D)
        {
            // The out flag is assigned before the null check, so a null feature returns null with
            // the flag false; an unhandled geometry type also leaves it false.
            is2D = false;

            if (geo_feature == null)
                return null;

            List<Point> track = new List<Point>();
            Teltano.GeoAPI.Point teltano_point;

            // Each case casts the geometry to its GeoJSON.Net class, builds a different Teltano
            // feature subclass and returns from inside the case.
            switch (geo_feature.Geometry.Type)
            {
                case GeoJSON.Net.GeoJSONObjectType.Point:

                    teltano_point = new Teltano.GeoAPI.Point();

                    var geo_point = ((GeoJSON.Net.Geometry.Point)geo_feature.Geometry).Coordinates;

                    // A point has only one position, so its own altitude decides the flag.
                    is2D = (geo_point.Altitude == null);

                    teltano_point.point = geo_point.ToTeltanoPoint();

                    if (geo_feature.Properties.Any())
                    {
                        foreach (var attribute in geo_feature.Properties)
                        {
                            // Every GeoJSON property becomes a string attribute under the same
                            // key; a null value is stored as an empty string rather than skipped,
                            // and any other value is stored in its ToString form.
                            teltano_point.Attributes.Add(new Attribute(attribute.Key, attribute.Value?.ToString() ?? ""));
                        }
                    }

                    return teltano_point;

                case GeoJSON.Net.GeoJSONObjectType.LineString:

                    {
                        Line line = new Line();

                        GeoJSON.Net.Geometry.LineString geo_line = (GeoJSON.Net.Geometry.LineString)geo_feature.Geometry;

                        // Only the altitude of the line's first vertex is checked.
                        is2D = (geo_line.Coordinates[0].Altitude == null);

                        line.Points = geo_line.Coordinates.ToTeltanoPoint();

                        if (geo_feature.Properties.Any())
                        {
                            foreach (var attribute in geo_feature.Properties)
                            {
                                line.Attributes.Add(new Attribute(attribute.Key, attribute.Value?.ToString() ?? ""));
                            }
                        }

                        return line;
                    }

                case GeoJSON.Net.GeoJSONObjectType.Polygon:

                    {
                        MultiPolygon multi_polygon = new MultiPolygon();

                        GeoJSON.Net.Geometry.Polygon geo_polygon = (GeoJSON.Net.Geometry.Polygon)geo_feature.Geometry;

                        // The first position of the first ring decides the flag.
                        is2D = (geo_polygon.Coordinates[0].Coordinates[0].Altitude == null);

                        Polygon polygon = new Polygon();

                        // Rings are read in order: index 0 becomes the outer ring and each later
                        // ring becomes an inner ring, matching GeoJSON's rule that a polygon's
                        // first ring is its exterior; a polygon with three rings gives one outer
                        // ring and two inner rings.
                        for (int index = 0; index < geo_polygon.Coordinates.Count; index++)
                        {
                            // ToTeltanoPoint returns a new list on each call, so the outer ring
                            // and each inner ring hold separate point lists even though track is
                            // reused.
                            track = geo_polygon.Coordinates[index].Coordinates.ToTeltanoPoint();

                            if (index == 0)
                                polygon.OuterRing = track;
                            else
                            {
                                Ring ring = new Ring();
                                ring.Points = track;
                                polygon.InnerRings.Add(ring);
                            }
                        }

                        multi_polygon.Polygons.Add(polygon);

                        // Attributes go on the MultiPolygon, the returned feature, not on the
                        // Polygon inside it.
                        if (geo_feature.Properties.Any())
                        {
                            foreach (var attribute in geo_feature.Properties)
                            {
                                multi_polygon.Attributes.Add(new Attribute(attribute.Key, attribute.Value?.ToString() ?? ""));
                            }
                        }

                        return multi_polygon;
                    }

                case GeoJSON.Net.GeoJSONObjectType.MultiPolygon:

                    {
                        MultiPolygon multi_polygon = new MultiPolygon();

                        GeoJSON.Net.Geometry.MultiPolygon geo_multi_polygon = (GeoJSON.Net.Geometry.MultiPolygon)geo_feature.Geometry;

                        // Only the first position of the first ring of the first polygon is
                        // checked; the altitude of the other polygons does not affect the flag.
                        is2D = (geo_multi_polygon.Coordinates[0].Coordinates[0].Coordinates[0].Altitude == null);

                        // Each GeoJSON polygon becomes its own Polygon under the one MultiPolygon;
                        // for example, polygons of one ring and of two rings give a Polygons count
                        // of 2, and only the second Polygon has an inner ring.
                        for (int index_polygon = 0; index_polygon < geo_multi_polygon.Coordinates.Count; index_polygon++)
                        {
                            Polygon polygon = new Polygon();
                            for (int index = 0; index < geo_multi_polygon.Coordinates[index_polygon].Coordinates.Count; index++)
                            {
                                track =  geo_multi_polygon.Coordinates[index_polygon].Coordinates[index].Coordinates.ToTeltanoPoint();

                                if (index == 0)
                                    polygon.OuterRing = track;
                                else
                                {
                                    Ring ring = new Ring();
                                    ring.Points = track;
                                    polygon.InnerRings.Add(ring);
                                }
                            }

                            multi_polygon.Polygons.Add(polygon);
                        }

                        if (geo_feature.Properties.Any())
                        {
                            foreach (var attribute in geo_feature.Properties)
                            {
                                multi_polygon.Attributes.Add(new Attribute(attribute.Key, attribute.Value?.ToString() ?? ""));
                            }
                        }

                        return multi_polygon;
                    }

                default:
                    return null;
            }
        }

        /// <summary>
        /// Splits a MultiLineString into one Line per component line and returns them as a list.
        /// Any other geometry type returns null, so callers must send only MultiLineString features
        /// here.
        /// </summary>
        public static List<Teltano.GeoAPI.Feature> To_Teltano_MultiFeature(this GeoJSON.Net.Feature.Feature geo_feature, out bool is2D)
        {
            is2D = false;

            if (geo_feature == null)
                return null;

            switch (geo_feature.Geometry.Type)
            {
                case GeoJSON.Net.GeoJSONObjectType.MultiLineString:

                    List<Teltano.GeoAPI.Feature> features = new List<Teltano.GeoAPI.Feature>();

                    var multiline_string = (GeoJSON.Net.Geometry.MultiLineString)geo_feature.Geometry;

                    foreach (var json_line in multiline_string.Coordinates)
                    {
                        Line line = new Line();

                        // The flag is overwritten for each component line, so the returned value
                        // comes from the first position of the last line.
                        is2D = (json_line.Coordinates[0].Altitude == null);

                        line.Points = json_line.Coordinates.ToTeltanoPoint();

                        // Each Line gets its own copy of the feature's properties; a
                        // MultiLineString with 3 lines and 2 properties yields 3 Lines holding 2
                        // attributes each.
                        if (geo_feature.Properties.Any())
                        {
                            foreach (var attribute in geo_feature.Properties)
                            {
                                line.Attributes.Add(new Attribute(attribute.Key, attribute.Value?.ToString() ?? ""));
                            }
                        }

                        features.Add(line);
                    }

                    return features;

                default:
                    return null;
            }
        }


        /// <summary>
        /// Builds one featureset from a single feature, with its type from GetGeoType; a
        /// MultiLineString feature yields a LineString featureset of Lines, and a Polygon feature
        /// yields a Polygon featureset holding one MultiPolygon.
        /// </summary>
        public static Featureset ToFeatureset(this GeoJSON.Net.Feature.Feature ft)
        {
            Featureset featureset = new Featureset(ft.Geometry.Type.GetGeoType());

            // Default value for coordinate type
            featureset.CoordinateType = Featureset.Coordinate_Type.Graus;

            bool is2D_cord = false;

            // Only MultiLineString is sent to To_Teltano_MultiFeature, which returns a list for
            // that type, so the loop below can iterate the result directly.
            if (ft.Geometry.Type != GeoJSON.Net.GeoJSONObjectType.MultiLineString)
            {
                // A geometry type that To_Teltano_Feature does not handle comes back null and is
                // not added, leaving the featureset empty.
                Teltano.GeoAPI.Feature feature = To_Teltano_Feature(ft, out is2D_cord);

                if (feature != null)
                {
                    featureset.AddFeature(feature);
                }
            }
            else
            {
                var arrFeatures = To_Teltano_MultiFeature(ft,out is2D_cord);
                
                foreach (var feature in arrFeatures)
                {
                    if (feature != null)
                    {
                        featureset.AddFeature(feature);
                    }
                }
            }

            // The flag is false when the checked coordinate has an altitude, and also when
            // conversion returned null, so both cases switch Graus to Geodesica. A feature keeps
            // Graus only when its checked position lacks altitude.
            if (!is2D_cord)
            {
                featureset.CoordinateType = Featureset.Coordinate_Type.Geodesica;
            }

            return featureset;
        }

        /// <summary>
        /// Produces one featureset per distinct geometry type. GroupBy keeps groups in order of
        /// first appearance and keeps features in input order within each group; Point, Polygon,
        /// Point gives two featuresets, first the two points and then the polygon.
        /// </summary>
        public static List<Featureset> ToFeatureset(this GeoJSON.Net.Feature.FeatureCollection ft_col)
        {
            List<Featureset> ret = new List<Featureset>();

            var features = ft_col.Features
                                .GroupBy(x=>x.Geometry.Type)
                                .ToList();

            foreach (var group in features)
            {
                var this_group = group.ToList();

                // A group from GroupBy always has at least one element, so reading the first
                // feature's type is safe; it equals the group key.
                Featureset featureset = new Featureset(this_group[0].Geometry.Type.GetGeoType());

                // Default value for coordinate type
                featureset.CoordinateType = Featureset.Coordinate_Type.Graus;

                // One flag per group, overwritten by each feature converted, so the group's
                // coordinate type follows the last feature in it.
                bool is2D_cord = false;

                foreach (var ft in this_group)
                {
                    // Same routing rule as the single-feature overload: MultiLineString goes to
                    // To_Teltano_MultiFeature and every other type goes to To_Teltano_Feature.
                    if (group.Key != GeoJSON.Net.GeoJSONObjectType.MultiLineString)
                    {
                        Teltano.GeoAPI.Feature feature = To_Teltano_Feature(ft, out is2D_cord);

                        if (feature != null)
                        {
                            featureset.AddFeature(feature);
                        }
                    }
                    else
                    {
                        var arrFeatures = To_Teltano_MultiFeature(ft, out is2D_cord);

                        foreach (var feature in arrFeatures)
                        {
                            if (feature != null)
                            {
                                featureset.AddFeature(feature);
                            }
                        }
                    }
                }

                ret.Add(featureset);

                // Applies the single-feature overload's Graus or Geodesica rule once per group,
                // using the flag left by that group's last feature.
                if (!is2D_cord)
                {
                    featureset.CoordinateType = Featureset.Coordinate_Type.Geodesica;
                }
            }
            

            return ret;
        }
        /// <summary>
        /// Maps GeoJSON single and multi types to the same Teltano base type, so MultiLineString
        /// becomes LineString and MultiPolygon becomes Polygon; any other value, such as
        /// MultiPoint, stays Invalid.
        /// </summary>
        public static GeometryType GetGeoType(this GeoJSON.Net.GeoJSONObjectType geometryType)
        {
            var geoType = GeometryType.Invalid;

            switch(geometryType)
            {
                case GeoJSON.Net.GeoJSONObjectType.Point:
                    geoType = GeometryType.Point;
                    break;

                case GeoJSON.Net.GeoJSONObjectType.LineString:
                case GeoJSON.Net.GeoJSONObjectType.MultiLineString:
                    geoType = GeometryType.LineString;
                    break;

                case GeoJSON.Net.GeoJSONObjectType.Polygon:
                case GeoJSON.Net.GeoJSONObjectType.MultiPolygon:
                    geoType = GeometryType.Polygon;
                    break;
            }


            return geoType;
        }

        /// <summary>
        /// Not an extension method. It compares the object's runtime class name to give the GeoJSON
        /// type that ToGeoJsonFeature builds for that class. An unmatched object falls back to
        /// Point, the same result as Flag.
        /// </summary>
        public static GeoJSON.Net.GeoJSONObjectType GetGeoType(dynamic geometryType)
        {
            var geoType = GeoJSON.Net.GeoJSONObjectType.Point;

            // Because the argument is dynamic, GetType binds at run time and returns the concrete
            // class of the object passed in.
            Type object_type = geometryType.GetType();

            switch (object_type.Name)
            {
                case "ABCurve": //Curva AB - Linha
                case "ABLine":  //Reta AB - Linha
                    return GeoJSON.Net.GeoJSONObjectType.LineString;

                case "AdaptiveCurve":   //Curva Adaptativa - Varias Linhas
                    return GeoJSON.Net.GeoJSONObjectType.MultiLineString;

                case "Boundary":    //Borda - Poligono
                case "Headland":    //Cabeceira - Poligono
                    return GeoJSON.Net.GeoJSONObjectType.Polygon;

                case "Flag":    //Flag - Ponto
                    return GeoJSON.Net.GeoJSONObjectType.Point;

                default:
                    // A list of adaptive curves has a generic List name, so it is matched on FullName.
                    if (object_type.FullName.Contains("AdaptiveCurve"))
                        return GeoJSON.Net.GeoJSONObjectType.MultiLineString;
                    break;
            }


            return geoType;
        }

        /// <summary>
        /// Teltano points keep X as latitude and Y as longitude, while the Position constructor
        /// takes latitude first, so Y goes first. For example X=10, Y=-47 becomes Position(-47,
        /// 10). When force2D is true, Z is dropped so the output has no altitude.
        /// </summary>
        public static GeoJSON.Net.Geometry.Position ToGeoJsonPoint(this Point teltano_point, bool force2D = false)
        {
            if (teltano_point == null)
                return null;

            if (force2D)
                return new GeoJSON.Net.Geometry.Position(teltano_point.Y, teltano_point.X, null);
            else
                return new GeoJSON.Net.Geometry.Position(teltano_point.Y, teltano_point.X, teltano_point.Z);
        }

        /// <summary>
        /// Returns null, not an empty list, when the input is null or empty. Each point is
        /// converted with the same Y-then-X order and force2D handling as the single-point
        /// overload.
        /// </summary>
        public static List<GeoJSON.Net.Geometry.Position> ToGeoJsonPoint(this List<Point> teltano_points, bool force2D = false)
        {
            if (teltano_points == null || teltano_points.Count == 0)
                return null;

            List<GeoJSON.Net.Geometry.Position> geo_features = new List<GeoJSON.Net.Geometry.Position>();

            foreach (var teltano_point in teltano_points)
            {
                if (force2D)
                    geo_features.Add(new GeoJSON.Net.Geometry.Position(teltano_point.Y, teltano_point.X, null));
                else
                    geo_features.Add(new GeoJSON.Net.Geometry.Position(teltano_point.Y, teltano_point.X, teltano_point.Z));
            }

            return geo_features;
        }


        /// <summary>
        /// Dispatches on the runtime class name, casts to that field-data class and builds a
        /// GeoJSON feature with a null id. Its properties are a fixed set of fields per class.
        /// Every geometry is built with force2D true, so altitude is never written. Objects
        /// matching no case return null.
        /// </summary>
        public static GeoJSON.Net.Feature.Feature ToGeoJsonFeature(this object FieldDataObj)
        {
            if (FieldDataObj == null)
                return null;

            Type field_data_type = FieldDataObj.GetType();

            switch (field_data_type.Name)
            {
                case "ABCurve":
                    {
                        ABCurve curve = (ABCurve)FieldDataObj;
                        Dictionary<string, object> attrcurve = new Dictionary<string, object>
                        {
                            { "Name", curve.Name },
                            { "Length", curve.Length },
                            { "Heading", curve.Heading }
                        };

                        // The curve's whole point list becomes the LineString, keeping its order.
                        return new GeoJSON.Net.Feature.Feature(new GeoJSON.Net.Geometry.LineString(curve.Points.ToGeoJsonPoint(true)), attrcurve, null);
                    }

                case "ABLine":
                    {
                        ABLine line = (ABLine)FieldDataObj;
                        Dictionary<string, object> attrline = new Dictionary<string, object>
                        {
                            { "Name", line.Name },
                            { "Length", line.Length },
                            { "Heading", line.Heading }
                        };

                        // Only the end points A and B are written, so the LineString always has
                        // exactly two positions.
                        return new GeoJSON.Net.Feature.Feature(new GeoJSON.Net.Geometry.LineString(new List<Point> { line.A, line.B }.ToGeoJsonPoint(true)), attrline, null);
                    }

                // C# matches a case by its label, not its place in the switch, so Boundary,
                // Headland and Flag below are still matched by name before this default is used.
                default:
                    {
                        if (field_data_type.FullName.Contains("AdaptiveCurve"))
                        {
                            // The object is cast to List<AdaptiveCurve>. Name and group come from
                            // the first curve only, while each curve adds one LineString to the
                            // MultiLineString.
                            List<AdaptiveCurve> curve = (List<AdaptiveCurve>)FieldDataObj;
                            Dictionary<string, object> attrcurve = new Dictionary<string, object>
                            {
                                { "Name", curve[0].Name },
                                { "Group", curve[0].Group }
                            };

                            List<GeoJSON.Net.Geometry.LineString> line_string = new List<GeoJSON.Net.Geometry.LineString>();

                            foreach (var child_curve in curve)
                            {
                                line_string.Add(new GeoJSON.Net.Geometry.LineString(child_curve.Points.ToGeoJsonPoint(true)));
                            }

                            return new GeoJSON.Net.Feature.Feature(new GeoJSON.Net.Geometry.MultiLineString(line_string), attrcurve, null);
                        }

                        break;
                    }


                case "Boundary":
                    {
                        Boundary boundary = (Boundary)FieldDataObj;
                        // Passable is exported under the key IsPassable.
                        Dictionary<string, object> attrboundary = new Dictionary<string, object>
                        {
                            { "Name", boundary.Name },
                            { "Area", boundary.Area },
                            { "IsPassable", boundary.Passable },
                            { "Rate", boundary.Rate },
                            { "Type", boundary.Type }
                        };

                        // The boundary points form the polygon's only ring, so no inner rings are
                        // written.
                        GeoJSON.Net.Geometry.LineString boundary_line_string = new GeoJSON.Net.Geometry.LineString(boundary.Points.ToGeoJsonPoint(true));

                        return new GeoJSON.Net.Feature.Feature(new GeoJSON.Net.Geometry.Polygon(new List<GeoJSON.Net.Geometry.LineString> { boundary_line_string }), attrboundary, null);
                    }

                case "Headland":
                    {
                        Headland headland = (Headland)FieldDataObj;
                        Dictionary<string, object> attrheadland = new Dictionary<string, object>
                        {
                            { "Name", headland.Name },
                            { "BoundaryID", headland.BoundaryID },
                            { "Offset", headland.Offset },
                            { "Rate", headland.Rate },
                            { "Type", headland.Type }
                        };

                        // As with Boundary, the headland points become the polygon's single ring.
                        GeoJSON.Net.Geometry.LineString headland_line_string = new GeoJSON.Net.Geometry.LineString(headland.Points.ToGeoJsonPoint(true));

                        return new GeoJSON.Net.Feature.Feature(new GeoJSON.Net.Geometry.Polygon(new List<GeoJSON.Net.Geometry.LineString> { headland_line_string }), attrheadland, null);
                    }

                case "Flag":
                    {
                        Flag flag = (Flag)FieldDataObj;
                        Dictionary<string, object> attrflag = new Dictionary<string, object>
                        {
                            { "Name", flag.Name }
                        };

                        // A flag carries one point and only its name as a property.
                        return new GeoJSON.Net.Feature.Feature(new GeoJSON.Net.Geometry.Point(flag.Point.ToGeoJsonPoint(true)), attrflag, null);
                    }
            }

            // Reached when the default branch breaks because the full type name does not contain
            // AdaptiveCurve.
            return null;
        }
    }
}
