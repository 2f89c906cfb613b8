// Stand-in for AutoCAD Map 3D's importer (Autodesk.Gis.Map.ImportExport): reads ESRI shapefiles ("SHP") through
// NetTopologySuite.IO.Esri.Shapefile into the drawing's model space - points, polylines, polygons as closed polylines -
// with each shape's attributes as an Object Data record in a table named after the file. Other formats are refused.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Gis.Map.Constants;
using Autodesk.Gis.Map.ObjectData;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf.Fields;

namespace Autodesk.Gis.Map.ImportExport
{
    public class MapImportExportException : Exception
    {
        public MapImportExportException(int errorCode, string message) : base(message) { ErrorCode = errorCode; }
        public int ErrorCode { get; }
    }

    /// <summary>A layer of the file being imported; only layers switched on are imported.</summary>
    public class InputLayer
    {
        internal InputLayer(string name) { Name = name; }
        public string Name { get; }
        public bool ImportFromInputLayerOn { get; set; }
    }

    public class Importer
    {
        string file;
        readonly List<InputLayer> layers = new List<InputLayer>();
        public bool ImportPolygonsAsClosedPolylines { get; set; }
        public bool AuditClassifiedAfterImport { get; set; }
        public InputLayer this[int index] => layers[index];
        public int Count => layers.Count;

        /// <summary>Opens the file: a shapefile is one layer, named after it.</summary>
        public void Init(string formatName, string fileName)
        {
            layers.Clear(); file = null;
            // Only shapefiles can be read here, while Map 3D's importer has drivers for many other
            // formats.
            if (!formatName.Equals("SHP", StringComparison.OrdinalIgnoreCase)) throw new MapImportExportException(1, "No driver for " + formatName);
            string path = AutoCAD.Host.CommandLine.MapPath(fileName);
            if (!File.Exists(path)) throw new MapImportExportException(2, "File not found: " + fileName);
            file = path;
            layers.Add(new InputLayer(Path.GetFileNameWithoutExtension(path)));
        }

        public void Import(bool useTransaction)
        {
            if (file == null) throw new MapImportExportException(3, "The importer was not initialised.");
            var layer = layers[0];
            if (!layer.ImportFromInputLayerOn) return;
            var db = HostApplicationServices.WorkingDatabase;
            var space = (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).obj;
            var tables = HostMapApplicationServices.Application.GetProjectForDB(db).ODTables;
            using (var reader = Shapefile.OpenRead(file))
            {
                if (!tables.IsTableDefined(layer.Name))
                {
                    var defs = new FieldDefinitions();
                    foreach (var f in reader.Fields)
                        defs.Add(f.Name, f.Name, f is DbfNumericInt32Field || f is DbfNumericInt64Field ? DataType.Integer : f is DbfNumericDoubleField || f is DbfFloatField ? DataType.Real : DataType.Character, defs.Count);
                    tables.Add(layer.Name, defs, layer.Name, true);
                }
                var table = tables[layer.Name];
                while (reader.Read(out var deleted))
                {
                    if (deleted) continue;
                    foreach (var e in Entities(reader.Geometry))
                    {
                        var id = space.AppendEntity(e);
                        e.SetDatabaseDefaults(db);
                        var record = Record.Create();
                        table.InitRecord(record);
                        for (int i = 0; i < reader.Fields.Count && i < record.Count; i++)
                            {
                                var v = reader.Fields[i].Value;
                                if (v is string s) record[i].Assign(s); else if (v != null) record[i].Assign(Convert.ToDouble(v));
                            }
                        table.AddRecord(record, id);
                    }
                }
            }
        }

        IEnumerable<Entity> Entities(Geometry g)
        {
            for (int i = 0; i < g.NumGeometries; i++)
            {
                var part = g.GetGeometryN(i);
                if (part is NetTopologySuite.Geometries.Point p) yield return new DBPoint(new Point3d(p.X, p.Y, double.IsNaN(p.Coordinate.Z) ? 0 : p.Coordinate.Z));
                else if (part is LineString l) yield return Pline(l.Coordinates, false);
                else if (part is Polygon pg)
                    foreach (var ring in new[] { pg.ExteriorRing }.Concat(pg.InteriorRings))
                        yield return Pline(ring.Coordinates.Take(ring.NumPoints - 1).ToArray(), ImportPolygonsAsClosedPolylines);
            }
        }

        static Polyline Pline(Coordinate[] c, bool closed)
        {
            var pl = new Polyline();
            for (int i = 0; i < c.Length; i++) pl.AddVertexAt(i, new Point2d(c[i].X, c[i].Y), 0, 0, 0);
            pl.Closed = closed;
            return pl;
        }
    }
}
