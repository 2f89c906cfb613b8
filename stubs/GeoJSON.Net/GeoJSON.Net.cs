// Stand-in for the GeoJSON.Net library: only the types and members that 009_GEOJSONCORE calls.
// Own code, written from those callers. Newtonsoft.Json writes and reads these objects as
// GeoJSON (RFC 7946): {"type":"Feature","geometry":{"type":...,"coordinates":...},"properties":{...}},
// {"type":"FeatureCollection","features":[...]}, a position as [longitude, latitude(, altitude)].
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GeoJSON.Net.Geometry;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GeoJSON.Net
{
    /// <summary>The geometry types that the callers write and read; the name is the GeoJSON "type".</summary>
    public enum GeoJSONObjectType
    {
        /// <summary>
        /// Only five geometry types exist here. GeoJSON.Net also has MultiPoint,
        /// GeometryCollection, Feature and FeatureCollection, which this stub can neither write nor
        /// read.
        /// </summary>
        Point,
        LineString,
        MultiLineString,
        Polygon,
        MultiPolygon,
    }
}

namespace GeoJSON.Net.Geometry
{
    public interface IPosition
    {
        double Latitude { get; }
        double Longitude { get; }
        double? Altitude { get; }
    }

    public class Position : IPosition
    {
        public Position(double latitude, double longitude, double? altitude)
        {
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
        public double? Altitude { get; }
    }

    /// <summary>Every geometry is written and read by <see cref="GeometryConverter"/>.</summary>
    [JsonConverter(typeof(GeometryConverter))]
    public interface IGeometryObject
    {
        GeoJSONObjectType Type { get; }
    }

    public class Point : IGeometryObject
    {
        public Point(IPosition coordinates)
        {
            Coordinates = coordinates ?? throw new ArgumentNullException(nameof(coordinates));
        }

        public GeoJSONObjectType Type => GeoJSONObjectType.Point;
        public IPosition Coordinates { get; }
    }

    public class LineString : IGeometryObject
    {
        public LineString(IEnumerable<IPosition> coordinates)
        {
            // The number of positions is not checked here, whereas GeoJSON.Net's LineString
            // refuses fewer than two.
            Coordinates = new ReadOnlyCollection<IPosition>((coordinates ?? throw new ArgumentNullException(nameof(coordinates))).ToList());
        }

        public GeoJSONObjectType Type => GeoJSONObjectType.LineString;
        public ReadOnlyCollection<IPosition> Coordinates { get; }
    }

    /// <summary>The first ring is the exterior ring, the others are holes.</summary>
    public class Polygon : IGeometryObject
    {
        public Polygon(IEnumerable<LineString> coordinates)
        {
            // Rings are not checked here, whereas GeoJSON.Net's Polygon refuses a ring that is not
            // closed or has fewer than four positions.
            Coordinates = new ReadOnlyCollection<LineString>((coordinates ?? throw new ArgumentNullException(nameof(coordinates))).ToList());
        }

        public GeoJSONObjectType Type => GeoJSONObjectType.Polygon;
        public ReadOnlyCollection<LineString> Coordinates { get; }
    }

    public class MultiLineString : IGeometryObject
    {
        public MultiLineString(IEnumerable<LineString> coordinates)
        {
            Coordinates = new ReadOnlyCollection<LineString>((coordinates ?? throw new ArgumentNullException(nameof(coordinates))).ToList());
        }

        public GeoJSONObjectType Type => GeoJSONObjectType.MultiLineString;
        public ReadOnlyCollection<LineString> Coordinates { get; }
    }

    public class MultiPolygon : IGeometryObject
    {
        public MultiPolygon(IEnumerable<Polygon> coordinates)
        {
            Coordinates = new ReadOnlyCollection<Polygon>((coordinates ?? throw new ArgumentNullException(nameof(coordinates))).ToList());
        }

        public GeoJSONObjectType Type => GeoJSONObjectType.MultiPolygon;
        public ReadOnlyCollection<Polygon> Coordinates { get; }
    }

    /// <summary>
    /// Writes a geometry as {"type":..., "coordinates":...} and reads it back by its "type".
    /// A JSON null gives a null geometry; a type other than the five above is refused.
    /// </summary>
    internal class GeometryConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => typeof(IGeometryObject).IsAssignableFrom(objectType);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }
            var geometry = (IGeometryObject)value;
            new JObject
            {
                ["type"] = geometry.Type.ToString(),
                ["coordinates"] = ToJson(geometry),
            }.WriteTo(writer);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);
            if (token.Type == JTokenType.Null)
                return null;

            string type = (string)token["type"];
            JArray coordinates = token["coordinates"] as JArray ?? throw new JsonSerializationException($"GeoJSON geometry '{type}' has no coordinates.");
            switch (type)
            {
                case nameof(GeoJSONObjectType.Point): return new Point(ToPosition(coordinates));
                case nameof(GeoJSONObjectType.LineString): return ToLineString(coordinates);
                case nameof(GeoJSONObjectType.Polygon): return ToPolygon(coordinates);
                case nameof(GeoJSONObjectType.MultiLineString): return new MultiLineString(coordinates.Select(x => ToLineString((JArray)x)));
                case nameof(GeoJSONObjectType.MultiPolygon): return new MultiPolygon(coordinates.Select(x => ToPolygon((JArray)x)));
                default: throw new JsonSerializationException($"GeoJSON geometry type '{type}' is not supported.");
            }
        }

        private static JToken ToJson(IGeometryObject geometry)
        {
            switch (geometry)
            {
                case Point point: return ToJson(point.Coordinates);
                case LineString line: return ToJson(line);
                case Polygon polygon: return ToJson(polygon);
                case MultiLineString lines: return new JArray(lines.Coordinates.Select(ToJson));
                case MultiPolygon polygons: return new JArray(polygons.Coordinates.Select(ToJson));
                default: throw new JsonSerializationException($"GeoJSON geometry {geometry.GetType().Name} is not supported.");
            }
        }

        private static JArray ToJson(IPosition position)
        {
            var array = new JArray(position.Longitude, position.Latitude);
            if (position.Altitude.HasValue)
                array.Add(position.Altitude.Value);
            return array;
        }

        private static JArray ToJson(LineString line) => new JArray(line.Coordinates.Select(ToJson));

        private static JArray ToJson(Polygon polygon) => new JArray(polygon.Coordinates.Select(ToJson));

        private static Position ToPosition(JArray array)
        {
            if (array.Count < 2)
                throw new JsonSerializationException("A GeoJSON position needs a longitude and a latitude.");
            return new Position((double)array[1], (double)array[0], array.Count > 2 ? (double?)array[2] : null);
        }

        private static LineString ToLineString(JArray array) => new LineString(array.Select(x => ToPosition((JArray)x)));

        private static Polygon ToPolygon(JArray array) => new Polygon(array.Select(x => ToLineString((JArray)x)));
    }
}

namespace GeoJSON.Net.Feature
{
    public class Feature
    {
        /// <summary>Newtonsoft reads a feature through this constructor: "geometry", "properties", "id".</summary>
        public Feature(IGeometryObject geometry, IDictionary<string, object> properties, string id)
        {
            Geometry = geometry;
            Properties = properties ?? new Dictionary<string, object>();
            Id = id;
        }

        [JsonProperty("type", Order = 0)]
        private string Type => "Feature";

        [JsonProperty("id", Order = 1, NullValueHandling = NullValueHandling.Ignore)]
        private string Id { get; }

        [JsonProperty("geometry", Order = 2)]
        public IGeometryObject Geometry { get; }

        [JsonProperty("properties", Order = 3)]
        public IDictionary<string, object> Properties { get; }
    }

    public class FeatureCollection
    {
        public FeatureCollection()
        {
            Features = new List<Feature>();
        }

        [JsonProperty("type", Order = 0)]
        private string Type => "FeatureCollection";

        [JsonProperty("features", Order = 1)]
        public List<Feature> Features { get; private set; }
    }
}
