/*
 * Turns a GeoJSON string into three Featureset layers, one each for points, lines and polygons.
 * Deserialize first reads the text as a feature collection through NetTopologySuite's
 * GeoJsonReader. If no feature list comes back, it reads the text again as a single feature and
 * wraps it in a one-item collection. Each feature's properties then become an attribute list with
 * repeated names dropped, and its geometry type decides whether a Point, Line or Polygon is built
 * and which layer receives it. Once a layer has received a point with a usable third value, it is
 * marked XYZ, and AddMissingFields runs on every layer before the tuple is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Teltano.GeoAPI;
using NetTopologySuite.Features;
using NetTopologySuite.IO;
using GeometryType = Teltano.GeoAPI.GeometryType;


namespace AGInterfaces.Models
{
    /// <summary>
    /// Holds the plain shapes the GeoJSON reader maps onto, plus the Deserialize entry point that
    /// converts them into layers.
    /// </summary>
    class GeoJson
    {
        /// <summary>
        /// Only the features array is mapped. A null Features list is how Deserialize recognises
        /// text that is not a collection.
        /// </summary>
        public class FeatureCollection
        {
            [JsonProperty("features")]
            public List<Feature> Features { get; set; }
        }


        /// <summary>
        /// Properties is dynamic and holds whatever token the reader produced; Deserialize reparses
        /// its text to walk the members.
        /// </summary>
        public class Feature
        {
            [JsonProperty("type")]
            public string Type { get; set; }

            [JsonProperty("geometry")]
            public Geometry Geometry { get; set; }

            [JsonProperty("id")]
            public int Id { get; set; }

            [JsonProperty("properties")]
            public dynamic Properties { get; set; }

        }
        /// <summary>
        /// Coordinates is dynamic because its nesting depth depends on Type: one array level for
        /// Point, two for LineString, three for MultiLineString and Polygon. Deserialize rereads it
        /// at the matching depth.
        /// </summary>
        public class Geometry
        {
            [JsonProperty("type")]
            public string Type { get; set; }

            [JsonProperty("coordinates")]
            public dynamic Coordinates { get; set; }
        }
        public class Property
        {
            public string Name { get; set; }

            public string Value { get; set; }
        }

        /// <summary>
        /// Returns the layers in the order point, line, polygon. All three are null when no feature
        /// list can be obtained; otherwise each is a Featureset, possibly empty. Reader exceptions
        /// reach the caller.
        /// </summary>
        public static (Featureset, Featureset, Featureset) Deserialize(string json)
        {
            // Initializing all the layers
            Featureset pointLayer = new Featureset(GeometryType.Point);
            Featureset lineLayer = new Featureset(GeometryType.Line);
            Featureset polygonLayer = new Featureset(GeometryType.Polygon);

            GeoJsonReader reader = new GeoJsonReader();
            var featureCollection = new FeatureCollection();

            // Converting the GeoJson String to a GeoJson object
            try
            {
                // A lone Feature object read this way leaves Features null, which triggers the
                // second read below.
                featureCollection = reader.Read<FeatureCollection>(json);
                if (featureCollection == null || featureCollection.Features == null)
                {
                    try // A single feature without a collection
                    {
                        // The single-feature result is adopted only when it has a geometry.
                        // Otherwise featureCollection keeps its null list and the method returns
                        // three nulls.
                        Feature feature = reader.Read<Feature>(json);
                        if (feature != null && feature.Geometry != null)
                        {
                            featureCollection = new FeatureCollection { Features = new List<Feature> { feature } };
                        }
                    }
                    catch (Exception exc)
                    {
                        throw exc;
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }

            if(featureCollection == null || featureCollection.Features == null)
            {
                return (null, null, null);
            }

            // Run trough all the features in the collection, and store the feature in the 
            // respective layer by the geometry type
            foreach (var feature in featureCollection.Features)
            {
                // Upper-casing makes "Point" and "POINT" match. A missing geometry or type yields
                // null, which falls into the default case, so the feature is dropped.
                var featureType = feature.Geometry?.Type?.ToUpperInvariant();

                List<Teltano.GeoAPI.Attribute> attributes = new List<Teltano.GeoAPI.Attribute>();
                if (feature.Properties != null)
                {
                    // Records names already taken, so only the first occurrence of a property name
                    // becomes an attribute.
                    List<string> valuesSoFar = new List<string>();
                    
                    // Reparsing the properties text yields a JSON object whose members can be
                    // enumerated with Name and Value.
                    var properties = JsonConvert.DeserializeObject(feature.Properties.ToString());
                    foreach (var property in properties)
                    {
                        object propType = property.Value.Type;
                        switch (propType)
                        {
                            // Array-valued properties produce no attribute at all.
                            case JTokenType.Array:
                                break;
                            case JTokenType.Boolean:
                                if (!valuesSoFar.Contains(property.Name))
                                {
                                    valuesSoFar.Add(property.Name);
                                    // A boolean is stored as its ToString text, "True" or "False".
                                    attributes.Add(new Teltano.GeoAPI.Attribute(property.Name, property.Value.Value.ToString()));
                                }
                                break;
                            case JTokenType.Null:
                                if (!valuesSoFar.Contains(property.Name))
                                {
                                    valuesSoFar.Add(property.Name);
                                    // A null value still creates the attribute, with an empty
                                    // string, so the name is kept.
                                    attributes.Add(new Teltano.GeoAPI.Attribute(property.Name, ""));
                                }
                                break;
                            default:
                                if (!valuesSoFar.Contains(property.Name))
                                {
                                    valuesSoFar.Add(property.Name);
                                    // Any other token type passes its underlying value object
                                    // unchanged, without converting it to a string.
                                    attributes.Add(new Teltano.GeoAPI.Attribute(property.Name, property.Value.Value));
                                }
                                break;
                        }
                    }
                }


                switch (featureType)
                {
                    case "POINT":
                        // Nullable doubles let JSON nulls survive parsing so each value can be
                        // checked below.
                        List<double?> geometryCoordinates = JsonConvert.DeserializeObject<List<double?>>(feature.Geometry.Coordinates.ToString());
                        // A position with fewer than two values drops the whole point feature.
                        if (geometryCoordinates.Count < 2)
                        {
                            break;
                        }

                        Point pointFeature = new Point();
                        if (!geometryCoordinates[0].HasValue || !geometryCoordinates[1].HasValue)
                            break;
                        // Exactly two values give a 2D point, for example [5.1, 52.3]. For [5.1,
                        // 52.3, 12], the point is 3D with z 12.
                        if (geometryCoordinates.Count == 2)
                        {
                            pointFeature.point = new Teltano.FieldData.Point((double)geometryCoordinates[0], (double)geometryCoordinates[1]);
                        }
                        else if (geometryCoordinates[2].HasValue)
                        {
                            // The flag is set on the layer and is never cleared, so one 3D point
                            // makes the whole point layer XYZ.
                            pointLayer.CoordinateType = Featureset.Coordinate_Type.XYZ;
                            pointFeature.point = new Teltano.FieldData.Point((double)geometryCoordinates[0], (double)geometryCoordinates[1], geometryCoordinates[2]);
                        }
                        // Attributes are assigned only when at least one exists; otherwise the
                        // feature keeps its own default.
                        if (attributes.Count > 0)
                        {
                            pointFeature.Attributes = attributes;
                        }

                        pointLayer.AddFeature(pointFeature);

                        break;

                    case "LINESTRING":

                        // A LineString is one array of positions, and each position becomes one
                        // vertex.
                        List<List<double?>> lines = JsonConvert.DeserializeObject<List<List<double?>>>(feature.Geometry.Coordinates.ToString());
                        // The feature is skipped when it has no positions or its first position
                        // has fewer than two values.
                        if (lines?.Count == 0 || lines[0].Count < 2)
                            break;
                        Line mline = new Line();
                        foreach (var coord in lines)
                        {
                            // A position with a null x or y is left out, and the rest of the line
                            // is still built.
                            if (!coord[0].HasValue || !coord[1].HasValue)
                                continue;

                            if (coord.Count == 2)
                            {
                                mline.Points.Add(new Teltano.FieldData.Point((double)coord[0], (double)coord[1]));
                            }
                            else if (coord[2].HasValue)
                            {
                                // A four-value position whose third value is exactly -7000000 is
                                // stored as 2D and leaves the layer's coordinate type unchanged.
                                // For example, [4, 51, -7000000, 0] gives the point (4, 51).
                                if (coord.Count == 4 && (coord[2].Value == -7000000))
                                {
                                    mline.Points.Add(new Teltano.FieldData.Point((double)coord[0], (double)coord[1]));
                                    continue;
                                }
                                lineLayer.CoordinateType = Featureset.Coordinate_Type.XYZ;
                                mline.Points.Add(new Teltano.FieldData.Point((double)coord[0], (double)coord[1], coord[2]));
                            }

                        }
                        if (attributes.Count > 0)
                        {
                            mline.Attributes = attributes;
                        }
                        lineLayer.AddFeature(mline);

                        break;

                    case "MULTILINESTRING":
                        // A MultiLineString is an array of linestrings. Each part becomes its own
                        // Line feature in the line layer.
                        List<List<List<double?>>> multiLines = JsonConvert.DeserializeObject<List<List<List<double?>>>>(feature.Geometry.Coordinates.ToString());
                        // Skips the feature when there are no parts, the first part is empty, or
                        // the second position of the first part has fewer than two values.
                        if (multiLines?.Count == 0 || multiLines?[0].Count == 0 || multiLines[0][1].Count < 2)
                            break;
                        foreach (var line in multiLines)
                        {
                            Line mlinestr = new Line();
                            foreach (var coord in line)
                            {
                                if (!coord[0].HasValue || !coord[1].HasValue)
                                    continue;

                                if (coord.Count == 2)
                                {
                                    mlinestr.Points.Add(new Teltano.FieldData.Point((double)coord[0], (double)coord[1]));
                                }
                                else if (coord[2].HasValue)
                                {
                                    if (coord.Count == 4 && (coord[2].Value == -7000000))
                                    {
                                        mlinestr.Points.Add(new Teltano.FieldData.Point((double)coord[0], (double)coord[1]));
                                        continue;
                                    }

                                    lineLayer.CoordinateType = Featureset.Coordinate_Type.XYZ;
                                    mlinestr.Points.Add(new Teltano.FieldData.Point((double)coord[0], (double)coord[1], coord[2]));
                                }
                            }
                            // Every part receives the same attributes list instance, so all lines
                            // from one feature share a single list.
                            if (attributes.Count > 0)
                            {
                                mlinestr.Attributes = attributes;
                            }
                            lineLayer.AddFeature(mlinestr);
                        }
                        break;

                    case "POLYGON":
                        // A Polygon is an array of rings, and each ring is an array of positions.
                        List<List<List<double?>>> ordering = JsonConvert.DeserializeObject<List<List<List<double?>>>>(feature.Geometry.Coordinates.ToString());
                        if (ordering?.Count == 0 || ordering?[0].Count == 0 || ordering[0][1].Count < 2)
                            break;
                        // The first ring is the outer ring and the others are its holes.
                        Polygon polygon = new Polygon();
                        foreach (var polyline in ordering)
                        {
                            // Points go into OuterRing by default. For any ring other than the
                            // first, a fresh list is wrapped in a Ring, added to InnerRings and
                            // used as the target instead. The comparison is by reference, so only
                            // ordering[0] itself fills the outer ring.
                            List<Teltano.FieldData.Point> ring = polygon.OuterRing;
                            if (polyline != ordering[0])
                                polygon.InnerRings.Add(new Ring { Points = ring = new List<Teltano.FieldData.Point>() });
                            foreach (var coord in polyline)
                            {
                                if (!coord[0].HasValue || !coord[1].HasValue)
                                    continue;
                                if (coord.Count == 2)
                                {
                                    ring.Add(new Teltano.FieldData.Point((double)coord[0], (double)coord[1]));
                                }
                                else if (coord[2].HasValue)
                                {
                                    if (coord.Count == 4 && (coord[2].Value == -7000000))
                                    {
                                        ring.Add(new Teltano.FieldData.Point((double)coord[0], (double)coord[1]));
                                        continue;
                                    }

                                    // As with points and lines, one usable z value marks the
                                    // polygon layer XYZ.
                                    polygonLayer.CoordinateType = Featureset.Coordinate_Type.XYZ;
                                    ring.Add(new Teltano.FieldData.Point((double)coord[0], (double)coord[1], coord[2]));
                                }
                            }
                        }

                        if (attributes.Count > 0)
                        {
                            polygon.Attributes = attributes;
                        }

                        polygonLayer.AddFeature(polygon);

                        break;

                    default:
                        break;
                }

            }

            // So that the featureset properties are the same between the features before it is added to gc
            AttributeExtensions.AddMissingFields(pointLayer.Features);
            AttributeExtensions.AddMissingFields(lineLayer.Features);
            AttributeExtensions.AddMissingFields(polygonLayer.Features);

            // The tuple order matches the method's return type: points, lines, polygons.
            return new(pointLayer, lineLayer, polygonLayer);
        }
    }
}
