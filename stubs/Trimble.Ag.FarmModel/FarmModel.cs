// Stand-in for the Trimble.Ag.FarmModel SDK, which can't be had: only the types and members that 004 calls.
// It really reads an AgData folder in the layout below (written from 004's callers, not from the SDK):
//   <folder>/AgData/Clients.json  [{"Key","Name"}]
//   <folder>/AgData/Farms.json    [{"Key","Name","Client"}]                       (Client = client key)
//   <folder>/AgData/Fields.json   [{"Key","Name","Farm","BoundaryUpdatedUTC","Boundary","GuidanceGroups","Landmarks"}]
//   <folder>/AgData/Tasks.json    [{"Key","Name","Type","Field","Crop","StartedUTC","UpdatedUTC","Sessions"}]
// Geometries are GeoJSON geometry objects in longitude/latitude; a guidance group is {"Patterns":[{"Kind":"ABLine"|"Curve",
// "Name","UpdatedUTC","Geometry"}]}; a landmark is {"Name","Type","UpdatedUTC","IsRetired","Geometry"}; a session is
// {"Products":[{"Product":{"Name"}}],"Coverage":<Polygon|MultiPolygon>} (Coverage: the area the session logged) and a
// crop {"Name"}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Trimble.Ag.FarmModel.Guidance;
using Trimble.Ag.FarmModel.Spatial;

namespace Trimble.Ag.FarmModel
{
    public class Client { public string Key { get; set; } public string Name { get; set; } }
    public class Farm { public string Key { get; set; } public string Name { get; set; } public Client Client { get; set; } }
    public class Crop { public string Name { get; set; } }
    public class Product { public string Name { get; set; } }
    public class ProductUse { public Product Product { get; set; } }
    public class Session
    {
        public List<ProductUse> Products { get; set; } = new List<ProductUse>();
        /// <summary>The logged coverage: the area the session worked.</summary>
        public MultiPolygon Coverage { get; set; }
    }
    public enum TaskType { Unknown, Tillage, Planting, Application, Harvest, Guidance }
    public enum LandmarkType { Adaptive, ExclusionPolygon, Obstacle, Obstacle2Point, PartialObstacle, Flag }

    public class Landmark
    {
        public Geometry Geometry { get; set; }
        public string Name { get; set; }
        public LandmarkType Type { get; set; }
        public DateTime? UpdatedUTC { get; set; }
        internal bool IsRetired { get; set; }
    }

    public class Field
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public Farm Farm { get; set; }
        public MultiPolygon Boundary { get; set; }
        public DateTime? BoundaryUpdatedUTC { get; set; }
        public List<PatternGroup> GuidanceGroups { get; set; } = new List<PatternGroup>();
        internal List<Landmark> Landmarks { get; } = new List<Landmark>();

        /// <summary>The field's landmarks; retired ones only when asked for.</summary>
        public IEnumerable<Landmark> GetLandmarks(bool includeActive, bool includeRetired) =>
            Landmarks.Where(x => x.IsRetired ? includeRetired : includeActive);
    }

    public class Task
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public TaskType Type { get; set; }
        public Field Field { get; set; }
        public Crop Crop { get; set; }
        public DateTime? StartedUTC { get; set; }
        public DateTime? UpdatedUTC { get; set; }
        public List<Session> Sessions { get; set; } = new List<Session>();
    }

    /// <summary>The catalogue of one AgData folder.</summary>
    public class Summary
    {
        public List<Client> Clients { get; } = new List<Client>();
        public List<Farm> Farms { get; } = new List<Farm>();
        public List<Field> Fields { get; } = new List<Field>();
        public List<Task> Tasks { get; } = new List<Task>();

        /// <summary>Reads the AgData folder found in (or being) the given folder; null when there is none.</summary>
        public static Summary Read(string folder)
        {
            var dir = Path.GetFileName(folder.TrimEnd('/', '\\')).Equals("AgData", StringComparison.OrdinalIgnoreCase) ? folder : Path.Combine(folder, "AgData");
            if (!File.Exists(Path.Combine(dir, "Clients.json")) && !File.Exists(Path.Combine(dir, "Fields.json"))) return null;
            JArray Load(string name) => File.Exists(Path.Combine(dir, name)) ? JArray.Parse(File.ReadAllText(Path.Combine(dir, name))) : new JArray();
            var s = new Summary();
            foreach (var c in Load("Clients.json")) s.Clients.Add(new Client { Key = (string)c["Key"], Name = (string)c["Name"] });
            foreach (var f in Load("Farms.json"))
                s.Farms.Add(new Farm { Key = (string)f["Key"], Name = (string)f["Name"], Client = s.Clients.FirstOrDefault(c => c.Key == (string)f["Client"]) });
            foreach (var f in Load("Fields.json"))
            {
                var field = new Field
                {
                    Key = (string)f["Key"], Name = (string)f["Name"],
                    Farm = s.Farms.FirstOrDefault(x => x.Key == (string)f["Farm"]),
                    BoundaryUpdatedUTC = (DateTime?)f["BoundaryUpdatedUTC"],
                };
                if (f["Boundary"] is JObject b) field.Boundary = MultiPolygon.Of(b);
                foreach (var grp in f["GuidanceGroups"] ?? new JArray())
                {
                    var group = new PatternGroup();
                    foreach (var p in grp["Patterns"] ?? new JArray())
                    {
                        Pattern pattern = (string)p["Kind"] == "Curve" ? new Curve() : (string)p["Kind"] == "ABLine" ? new ABLine() : new Pattern();
                        pattern.Name = (string)p["Name"];
                        pattern.UpdatedUTC = (DateTime?)p["UpdatedUTC"];
                        pattern.Line = p["Geometry"] is JObject pg ? Geometry.Parse(pg) as Line : null;
                        group.Patterns.Add(pattern);
                    }
                    field.GuidanceGroups.Add(group);
                }
                foreach (var l in f["Landmarks"] ?? new JArray())
                    field.Landmarks.Add(new Landmark
                    {
                        Name = (string)l["Name"], UpdatedUTC = (DateTime?)l["UpdatedUTC"], IsRetired = (bool?)l["IsRetired"] ?? false,
                        Type = (LandmarkType)Enum.Parse(typeof(LandmarkType), (string)l["Type"] ?? "Adaptive"),
                        Geometry = l["Geometry"] is JObject lg ? Geometry.Parse(lg) : null,
                    });
                s.Fields.Add(field);
            }
            foreach (var t in Load("Tasks.json"))
            {
                var task = new Task
                {
                    Key = (string)t["Key"], Name = (string)t["Name"],
                    Type = Enum.TryParse((string)t["Type"], out TaskType tt) ? tt : TaskType.Unknown,
                    Field = s.Fields.FirstOrDefault(x => x.Key == (string)t["Field"]),
                    Crop = t["Crop"] is JObject crop ? new Crop { Name = (string)crop["Name"] } : null,
                    StartedUTC = (DateTime?)t["StartedUTC"], UpdatedUTC = (DateTime?)t["UpdatedUTC"],
                };
                foreach (var se in t["Sessions"] ?? new JArray())
                {
                    var session = new Session { Coverage = se["Coverage"] is JObject cov ? MultiPolygon.Of(cov) : null };
                    foreach (var pu in se["Products"] ?? new JArray())
                        session.Products.Add(new ProductUse { Product = pu["Product"] is JObject pr ? new Product { Name = (string)pr["Name"] } : null });
                    task.Sessions.Add(session);
                }
                s.Tasks.Add(task);
            }
            return s;
        }
    }
}

namespace Trimble.Ag.FarmModel.Spatial
{
    public abstract class Geometry
    {
        /// <summary>A GeoJSON geometry object (longitude, latitude) as the SDK's geometry.</summary>
        public static Geometry Parse(JObject o)
        {
            var c = o["coordinates"];
            switch ((string)o["type"])
            {
                case "Point": return ToPoint(c);
                case "LineString": return ToLine(c);
                case "Polygon": return ToPolygon(c);
                case "MultiPolygon": var m = new MultiPolygon(); m.AddRange(c.Select(ToPolygon)); return m;
                default: return null;
            }
        }
        static Point ToPoint(JToken c) => new Point { Longitude = (double)c[0], Latitude = (double)c[1] };
        static Line ToLine(JToken c) { var l = new Line(); l.AddRange(c.Select(ToPoint)); return l; }
        static Polygon ToPolygon(JToken c) { var p = new Polygon(); p.AddRange(c.Select(ToLine)); return p; }
    }
    public class Point : Geometry { public double Latitude { get; set; } public double Longitude { get; set; } }
    public class Line : Geometry, IList<Point>
    {
        readonly List<Point> _points = new List<Point>();
        public Point this[int i] { get => _points[i]; set => _points[i] = value; }
        public int Count => _points.Count;
        public bool IsReadOnly => false;
        public void Add(Point item) => _points.Add(item);
        public void AddRange(IEnumerable<Point> items) => _points.AddRange(items);
        public void Clear() => _points.Clear();
        public bool Contains(Point item) => _points.Contains(item);
        public void CopyTo(Point[] array, int index) => _points.CopyTo(array, index);
        public IEnumerator<Point> GetEnumerator() => _points.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _points.GetEnumerator();
        public int IndexOf(Point item) => _points.IndexOf(item);
        public void Insert(int index, Point item) => _points.Insert(index, item);
        public bool Remove(Point item) => _points.Remove(item);
        public void RemoveAt(int index) => _points.RemoveAt(index);
    }
    /// <summary>Rings: the first is the outer one.</summary>
    public class Polygon : Geometry, IEnumerable<Line>
    {
        readonly List<Line> _rings = new List<Line>();
        public Line this[int i] => _rings[i];
        public int Count => _rings.Count;
        public void Add(Line ring) => _rings.Add(ring);
        public void AddRange(IEnumerable<Line> rings) => _rings.AddRange(rings);
        public IEnumerator<Line> GetEnumerator() => _rings.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _rings.GetEnumerator();
    }
    public class MultiPolygon : Geometry, IEnumerable<Polygon>
    {
        readonly List<Polygon> _polygons = new List<Polygon>();
        public Polygon this[int i] => _polygons[i];
        public int Count => _polygons.Count;
        public void Add(Polygon p) => _polygons.Add(p);
        public void AddRange(IEnumerable<Polygon> ps) => _polygons.AddRange(ps);
        public IEnumerator<Polygon> GetEnumerator() => _polygons.GetEnumerator();
        /// <summary>A GeoJSON Polygon or MultiPolygon as a MultiPolygon; null for other geometries.</summary>
        internal static MultiPolygon Of(JObject o) { var g = Parse(o); return g as MultiPolygon ?? (g is Polygon p ? new MultiPolygon { p } : null); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _polygons.GetEnumerator();
    }
}

namespace Trimble.Ag.FarmModel.Guidance
{
    public class Pattern { public string Name { get; set; } public DateTime? UpdatedUTC { get; set; } public Spatial.Line Line { get; set; } }
    public class ABLine : Pattern { }
    public class Curve : Pattern { }
    public class PatternGroup { public List<Pattern> Patterns { get; } = new List<Pattern>(); }
}

namespace Trimble.Ag.FarmModel.Extensions
{
    internal static class FarmModelExtensions { }
}
