using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Teltano.FieldData;
using Teltano.GeoAPI;
using Trimble.Ag.FarmModel;
using Trimble.Ag.FarmModel.Guidance;
using Feature = Teltano.GeoAPI.Feature;
using Line = Teltano.GeoAPI.Line;
using SLine = Trimble.Ag.FarmModel.Spatial.Line;
using SPoint = Trimble.Ag.FarmModel.Spatial.Point;
using SPolygon = Trimble.Ag.FarmModel.Spatial.Polygon;
using SMultiPolygon = Trimble.Ag.FarmModel.Spatial.MultiPolygon;

namespace AGInterfaces.Models
{
    /// <summary>
    /// Import of a Trimble AgData folder (through the Trimble.Ag.FarmModel SDK) and the client/farm/field attributes
    /// of Trimble shapefile folders.
    /// </summary>
    public class TRIMBLE
    {
        /// <summary>
        /// Static, so the setting is shared by every instance. When false, Atts returns an empty
        /// list and the TASK case adds no OPERATION, PRODUCT or DATE.
        /// </summary>
        public static bool ckbAtts = true;
        /// <summary>
        /// Thin keeps every point while this is 100 or more; below that, which points stay depends
        /// on _fator.
        /// </summary>
        public static int _percent = 100;
        /// <summary>
        /// Static and shared. Thin keeps point i when Math.Floor(i % _fator) == 0. With 2.5 the
        /// kept indexes are 0, 3, 5, 8, 10, and so on.
        /// </summary>
        public static double _fator = 1;
        /// <summary>
        /// ExtraiDados overwrites this with the EPSG that CS_CHECK returns, so the next item starts
        /// from that value.
        /// </summary>
        public int EPSG_OUT;
        public Summary summaryR;
        readonly string _folder;

        public TRIMBLE(string folder, int epsg)
        {
            _folder = folder;
            EPSG_OUT = epsg;
        }

        /// <summary>A node's boundary with its update time.</summary>
        public class BOUNDARY
        {
            public SMultiPolygon Boundary;
            public DateTime? UpdatedUTC;
            public BOUNDARY(SMultiPolygon boundary, DateTime? updatedUTC) { Boundary = boundary; UpdatedUTC = updatedUTC; }
        }

        /// <summary>A node's task with the operation name, type and products shown for it.</summary>
        public class TASK
        {
            public Trimble.Ag.FarmModel.Task Task;
            public string OPERACAO_NOME, OPERACAO_TIPO, PRODUTO;
            public TASK(Trimble.Ag.FarmModel.Task task) { Task = task; }
        }

        /// <summary>A name as shown to the user: "ExclusionPolygon" → "Exclusion Polygon".</summary>
        public static string NomeAmigavel(string name) =>
            string.IsNullOrEmpty(name) ? "" : Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " ");

        /// <summary>Reads the folder's AgData catalogue; false when the folder holds none.</summary>
        public bool InstanciaCartao()
        {
            // Every other member reads summaryR, so this must run first.
            summaryR = Summary.Read(_folder);
            return summaryR != null;
        }

        /// <summary>Tasks logged on a field, farm or client missing from the catalogue add it there.</summary>
        public void CreateMissingCFFInLoggedData()
        {
            // Distinct only removes repeated Field objects. The Key checks below stop a field,
            // farm or client from being added twice, so running this again adds nothing.
            foreach (var field in summaryR.Tasks.Where(t => t.Field != null).Select(t => t.Field).Distinct().ToList())
            {
                if (!summaryR.Fields.Any(x => x.Key == field.Key)) summaryR.Fields.Add(field);
                if (field.Farm != null && !summaryR.Farms.Any(x => x.Key == field.Farm.Key)) summaryR.Farms.Add(field.Farm);
                // A client is only reached through a non-null farm, so a field with no farm adds
                // neither.
                if (field.Farm?.Client != null && !summaryR.Clients.Any(x => x.Key == field.Farm.Client.Key)) summaryR.Clients.Add(field.Farm.Client);
            }
        }

        /// <summary>The tree item's object (boundary, guidance pattern, landmarks, a task's logged coverage) as a Featureset in EPSG_OUT.</summary>
        public (bool, Featureset) ExtraiDados(object tag, string item, string client, string farm, string field)
        {
            // The featureset is returned on failure too, still empty.
            var fs = new Featureset { EPSG = EPSG_OUT };
            List<Teltano.GeoAPI.Attribute> Atts(string name, string type) =>
                ckbAtts ? new List<Teltano.GeoAPI.Attribute>
                {
                    new Teltano.GeoAPI.Attribute("AGKID", Teltano.Utils.Database.CreateAGKID(client, farm, field, "00", type, name)),
                    new Teltano.GeoAPI.Attribute("NAME", name ?? ""),
                } : new List<Teltano.GeoAPI.Attribute>();
            // IMPORT's coordinate-system check of the item's first position, as the other readers make it.
            SPoint first = tag switch
            {
                BOUNDARY b => b.Boundary?.FirstOrDefault()?.FirstOrDefault()?.FirstOrDefault(),
                TASK t => t.Task.Sessions.Select(x => x.Coverage?.FirstOrDefault()?.FirstOrDefault()?.FirstOrDefault()).FirstOrDefault(x => x != null),
                Pattern p => p.Line?.FirstOrDefault(),
                List<Landmark> l => l.Select(x => x.Geometry).Select(g => g switch
                {
                    SLine line => line.FirstOrDefault(),
                    SPolygon pg => pg.FirstOrDefault()?.FirstOrDefault(),
                    SMultiPolygon mp => mp.FirstOrDefault()?.FirstOrDefault()?.FirstOrDefault(),
                    SPoint pt => pt,
                    _ => null,
                }).FirstOrDefault(x => x != null),
                _ => null,
            };
            // An item with no position at all fails before any coordinate-system check.
            if (first == null) return (false, fs);
            var (csOk, epsg) = IMPORT.CS_CHECK(first.Latitude, first.Longitude, EPSG_OUT);
            if (!csOk) return (false, fs);
            // The instance and the featureset both take the checked EPSG, and every feature below
            // is converted into it.
            EPSG_OUT = fs.EPSG = epsg;
            bool ok = false;
            switch (tag)
            {
                case BOUNDARY b when b.Boundary != null:
                    fs.GeometryType = GeometryType.Polygon;
                    // ok becomes true if at least one polygon was added. Polygons whose rings fail
                    // conversion are skipped without stopping the loop.
                    foreach (var p in b.Boundary) ok |= AddPolygon(fs, p, Atts(item, "BEX"));
                    break;
                case Pattern p when p.Line != null:
                    fs.GeometryType = GeometryType.Line;
                    // An ABLine gets type LAB and any other pattern gets CAB.
                    ok = AddLine(fs, p.Line, Atts(p.Name, p is Trimble.Ag.FarmModel.Guidance.ABLine ? "LAB" : "CAB"));
                    break;
                case TASK t:
                    // The task's logged coverage, each polygon with the operation and products the tree shows for it.
                    fs.GeometryType = GeometryType.Polygon;
                    // The product is passed as the type argument of the AGKID.
                    var atts = Atts(t.OPERACAO_NOME ?? item, t.PRODUTO ?? "");
                    if (ckbAtts)
                    {
                        atts.Add(new Teltano.GeoAPI.Attribute("OPERATION", t.OPERACAO_TIPO ?? ""));
                        atts.Add(new Teltano.GeoAPI.Attribute("PRODUCT", t.PRODUTO ?? ""));
                        // The date is only written when the task has a start time, converted from
                        // UTC to local time.
                        if (t.Task.StartedUTC.HasValue) atts.Add(new Teltano.GeoAPI.Attribute("DATE", t.Task.StartedUTC.Value.ToLocalTime()));
                    }
                    // Sessions without coverage are skipped. Each polygon gets its own copies of
                    // the attributes, so no two features share a list or Attribute object.
                    foreach (var p in t.Task.Sessions.Where(x => x.Coverage != null).SelectMany(x => x.Coverage))
                        ok |= AddPolygon(fs, p, atts.Select(a => new Teltano.GeoAPI.Attribute(a.Name, a.Value)).ToList());
                    break;
                case List<Landmark> l:
                    foreach (var lm in l)
                    {
                        switch (lm.Geometry)
                        {
                            case SLine line: fs.GeometryType = GeometryType.Line; ok |= AddLine(fs, line, Atts(lm.Name, "ADA")); break;
                            case SPolygon pg: fs.GeometryType = GeometryType.Polygon; ok |= AddPolygon(fs, pg, Atts(lm.Name, "BIN")); break;
                            case SMultiPolygon mp: fs.GeometryType = GeometryType.Polygon; foreach (var pg in mp) ok |= AddPolygon(fs, pg, Atts(lm.Name, "BIN")); break;
                            case SPoint pt:
                                fs.GeometryType = GeometryType.Point;
                                // WebGeometry.Points takes each position as [longitude, latitude].
                                var pts = WebGeometry.Points(new[] { new[] { pt.Longitude, pt.Latitude } }, EPSG_OUT);
                                if (pts != null) { fs.AddFeature(new Teltano.GeoAPI.Point { point = pts[0], Attributes = Atts(lm.Name, "FLG") }); ok = true; }
                                break;
                        }
                    }
                    break;
            }
            return (ok, fs);
        }

        /// <summary>The line's points, thinned to _percent of them (every _fator-th point, the last kept).</summary>
        static IEnumerable<double[]> Thin(SLine line)
        {
            // Longitude goes first, the order WebGeometry.Points takes.
            var all = line.Select(p => new[] { p.Longitude, p.Latitude }).ToList();
            // A line of two points or fewer is never thinned.
            if (_percent >= 100 || all.Count <= 2) return all;
            var kept = all.Where((p, i) => Math.Floor(i % _fator) == 0).ToList();
            // kept.Last() is the very array from all when the last point survived, so the
            // reference test keeps it from being added twice. Ten points with _fator 4 keep 0, 4,
            // 8, then 9 is appended.
            if (kept.Last() != all.Last()) kept.Add(all.Last());
            return kept;
        }

        static bool AddLine(Featureset fs, SLine line, List<Teltano.GeoAPI.Attribute> atts)
        {
            var pts = WebGeometry.Points(Thin(line), fs.EPSG);
            // A line with fewer than two converted points adds no feature.
            if (pts == null || pts.Count < 2) return false;
            fs.AddFeature(new Line { Points = pts, Attributes = atts });
            return true;
        }

        static bool AddPolygon(Featureset fs, SPolygon polygon, List<Teltano.GeoAPI.Attribute> atts)
        {
            var rings = polygon.Select(r => WebGeometry.Points(r.Select(p => new[] { p.Longitude, p.Latitude }), fs.EPSG)).ToList();
            // One ring that fails conversion drops the whole polygon. The first ring becomes the
            // outer ring and the rest become holes.
            if (rings.Count == 0 || rings.Any(r => r == null)) return false;
            var result = new Teltano.GeoAPI.Polygon { OuterRing = rings[0], Attributes = atts };
            result.InnerRings.AddRange(rings.Skip(1).Select(r => new Ring { Points = r }));
            fs.AddFeature(result);
            return true;
        }

        /// <summary>
        /// The AGKID of each feature of a Trimble shapefile (...\client\farm\field\NAME.shp): client, farm and field
        /// from the folders, the type from the file name (Boundary, AB lines, curves, obstacles) or else the geometry.
        /// </summary>
        internal static Featureset AddCFTAtts(Featureset fs, string shpPath)
        {
            (string client, string farm, string field) = Teltano.IO.IO.GetAgcoCFTAtts(shpPath);
            string name = Path.GetFileNameWithoutExtension(shpPath);
            // The name is compared in upper case, and the first matching test wins. A name holding
            // both CURVE and AB gets CAB.
            string upper = name.ToUpperInvariant();
            foreach (var FT in fs.Features)
            {
                // Every feature of the featureset must be a Feature, or this cast throws.
                Feature feature = (Feature)FT;
                string type, flag = null;
                if (upper.Contains("BOUNDARY")) type = "BEX";
                else if (upper.Contains("OBSTACLE") || upper.Contains("HAZARD")) { type = "BIN"; flag = "NP"; }
                else if (upper.Contains("CURVE")) type = "CAB";
                else if (upper.Contains("AB")) type = "LAB";
                else type = feature is Line line ? (line.Points.Count == 2 ? "LAB" : "CAB") : feature is Teltano.GeoAPI.Point ? "FLG" : "BEX";
                // The flag is NP only for obstacles and hazards; every other type passes null.
                feature.Attributes.Add(new Teltano.GeoAPI.Attribute("AGKID", Teltano.Utils.Database.CreateAGKID(client, farm, field, "00", type, name, flag)));
            }
            return fs;
        }
    }
}
