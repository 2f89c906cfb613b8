// Stand-in for the AutoCAD Map 3D API (Autodesk.Gis.Map.*, OSGeo.MapGuide): Object Data tables held in memory for each
// drawing, the project's coordinate-system code; the coordinate-system catalog is read from CoordinateSystems.txt, beside it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Gis.Map.Constants;
using Autodesk.Gis.Map.ObjectData;
using Autodesk.Gis.Map.Project;
using Autodesk.Gis.Map.Utilities;

namespace Autodesk.Gis.Map
{
    public static class HostMapApplicationServices
    {
        public static MapApplication Application { get; } = new MapApplication();
    }

    public class MapApplication
    {
        readonly Dictionary<Database, ProjectModel> projects = new Dictionary<Database, ProjectModel>();
        public ProjectModel ActiveProject => GetProjectForDB(HostApplicationServices.WorkingDatabase);
        public ProjectModel GetProjectForDB(Database db)
        {
            if (!projects.TryGetValue(db, out var p)) projects[db] = p = new ProjectModel();
            return p;
        }
        public ImportExport.Importer Importer { get; } = new ImportExport.Importer();
    }

    public enum ErrorCode { OK = 0, ErrorInvalidArgument = 2, ErrorObjectNotFound = 5, ErrorTableNotFound = 1002, ErrorTableAlreadyExists = 1003 }

    public class MapException : Exception
    {
        public MapException(ErrorCode code) : base("Map error " + code) { ErrorCode = (int)code; }
        public int ErrorCode { get; }
    }
}

namespace Autodesk.Gis.Map.Project
{
    public class ProjectModel
    {
        public Tables ODTables { get; } = new Tables();
        public MapUtility MapUtility { get; } = new MapUtility();
        /// <summary>The drawing's coordinate-system code ("" when none is assigned).</summary>
        public string Projection { get; set; } = "";
    }
}

namespace Autodesk.Gis.Map.Constants
{
    public enum DataType { UnknownType = 0, Integer = 1, Real = 2, Character = 3, Point = 4 }
    public enum OpenMode { OpenForRead = 0, OpenForWrite = 1, OpenMaxForRead = 2 }
}

namespace Autodesk.Gis.Map.Utilities
{
    public class MapUtility
    {
        public FieldDefinitions NewODFieldDefinitions() => new FieldDefinitions();
    }

    public class MapValue
    {
        public MapValue() { }
        public MapValue(DataType type) { Type = type; }
        public DataType Type { get; private set; }
        public int Int32Value { get; private set; }
        public double DoubleValue { get; private set; }
        public string StrValue { get; private set; } = "";
        public Point3d Point { get; private set; }
        /// <summary>Sets the value, converted to the field's type when the field has one.</summary>
        public MapValue Assign(int value) => Set(value);
        public MapValue Assign(double value) => Set(value);
        public MapValue Assign(string value) => Set(value);
        public MapValue Assign(Point3d value) { Type = DataType.Point; Point = value; return this; }
        public MapValue Assign(MapValue value) { Type = value.Type; Int32Value = value.Int32Value; DoubleValue = value.DoubleValue; StrValue = value.StrValue; Point = value.Point; return this; }
        MapValue Set(object v)
        {
            if (Type == DataType.UnknownType) Type = v is int ? DataType.Integer : v is double ? DataType.Real : DataType.Character;
            var c = System.Globalization.CultureInfo.InvariantCulture;
            switch (Type)
            {
                case DataType.Integer: Int32Value = Convert.ToInt32(v, c); break;
                case DataType.Real: DoubleValue = Convert.ToDouble(v, c); break;
                case DataType.Character: StrValue = Convert.ToString(v, c); break;
                default: throw new MapException(ErrorCode.ErrorInvalidArgument);
            }
            return this;
        }
        internal MapValue Copy() => new MapValue().Assign(this);
    }
}

namespace Autodesk.Gis.Map.ObjectData
{
    public class FieldDefinition
    {
        public string Name { get; set; } = "";
        public string Description { get; set; } = "";
        public MapValue DefaultValue { get; set; } = new MapValue();
        public DataType Type => DefaultValue.Type;
    }

    public class FieldDefinitions : IEnumerable<FieldDefinition>
    {
        readonly List<FieldDefinition> list = new List<FieldDefinition>();
        public int Count => list.Count;
        public FieldDefinition this[int index] => list[index];
        public FieldDefinition Add(string name, string description, DataType type, int index)
        {
            var f = new FieldDefinition { Name = name, Description = description, DefaultValue = new MapValue(type) };
            list.Insert(Math.Min(index, list.Count), f);
            return f;
        }
        public FieldDefinition AddColumn(FieldDefinition definition, int index) { list.Insert(Math.Min(index, list.Count), definition); return definition; }
        public int GetColumnIndex(string name) => list.FindIndex(f => f.Name == name);
        public IEnumerator<FieldDefinition> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Record : IEnumerable<MapValue>, IDisposable
    {
        internal List<MapValue> values = new List<MapValue>();
        internal Record stored;
        internal ObjectId owner;
        public static Record Create() => new Record();
        public string TableName { get; internal set; } = "";
        public int Count => values.Count;
        public MapValue this[int index] => values[index];
        internal Record Copy(bool link) => new Record { values = values.Select(v => v.Copy()).ToList(), TableName = TableName, owner = owner, stored = link ? this : null };
        public IEnumerator<MapValue> GetEnumerator() => values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() { }
    }

    /// <summary>Copies of an object's records; UpdateRecord writes one back, RemoveRecord drops the enumerated one.</summary>
    public class Records : IEnumerable<Record>, IDisposable
    {
        readonly List<Record> list;
        readonly Tables tables;
        internal Records(IEnumerable<Record> stored, Tables t) { list = stored.Select(r => r.Copy(true)).ToList(); tables = t; }
        public int Count => list.Count;
        public Record this[int index] => list[index];
        public void UpdateRecord(Record record)
        {
            var s = record.stored ?? throw new MapException(ErrorCode.ErrorObjectNotFound);
            s.values = record.values.Select(v => v.Copy()).ToList();
        }
        int current = -1;
        /// <summary>Removes from its table the record that the enumeration is at (the next one follows).</summary>
        public void RemoveRecord()
        {
            if (current < 0 || current >= list.Count) throw new MapException(ErrorCode.ErrorObjectNotFound);
            tables[list[current].TableName].Remove(list[current].stored);
            list.RemoveAt(current--);
        }
        public IEnumerator<Record> GetEnumerator() { for (current = 0; current < list.Count; current++) yield return list[current]; }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() { }
    }

    public class Table
    {
        readonly List<Record> records = new List<Record>();
        readonly Tables tables;
        internal Table(string name, FieldDefinitions fields, string description, Tables t) { Name = name; FieldDefinitions = fields; Description = description; tables = t; }
        public string Name { get; }
        public string Description { get; set; }
        public FieldDefinitions FieldDefinitions { get; }
        /// <summary>Gives the record this table's fields with their default values.</summary>
        public void InitRecord(Record record)
        {
            record.values = FieldDefinitions.Select(f => f.DefaultValue.Copy()).ToList();
            record.TableName = Name;
        }
        public void AddRecord(Record record, ObjectId id)
        {
            if (id.IsNull) throw new MapException(ErrorCode.ErrorObjectNotFound);
            var r = record.Copy(false); r.owner = id; r.TableName = Name;
            records.Add(r);
        }
        public void AddRecord(Record record, DBObject obj) => AddRecord(record, obj.ObjectId);
        internal void Remove(Record r) => records.Remove(r);
        internal IEnumerable<Record> Of(ObjectId id) => records.Where(r => r.owner == id);
        /// <summary>
        /// The options, open mode and closing flag are ignored: records got with OpenForRead can
        /// still be updated or removed here, where Map 3D needs OpenForWrite for that.
        /// </summary>
        public Records GetObjectTableRecords(uint options, ObjectId id, Constants.OpenMode mode, bool closeOwnerOpenedObject) => new Records(Of(id), tables);
    }

    public class Tables : IEnumerable<string>
    {
        readonly List<Table> list = new List<Table>();
        public Table this[string name] => list.FirstOrDefault(t => t.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) ?? throw new MapException(ErrorCode.ErrorTableNotFound);
        public bool IsTableDefined(string name) => list.Any(t => t.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        public void Add(string name, FieldDefinitions fields, string description, bool xdFlag)
        {
            if (IsTableDefined(name)) throw new MapException(ErrorCode.ErrorTableAlreadyExists);
            list.Add(new Table(name, fields, description, this));
        }
        public void RemoveTable(string name) => list.Remove(this[name]);
        public System.Collections.Specialized.StringCollection GetTableNames() { var c = new System.Collections.Specialized.StringCollection(); c.AddRange(list.Select(t => t.Name).ToArray()); return c; }
        /// <summary>The object's records in every table.</summary>
        public Records GetObjectRecords(uint options, ObjectId id, Constants.OpenMode mode, bool closeOwnerOpenedObject) => new Records(list.SelectMany(t => t.Of(id)), this);
        public IEnumerator<string> GetEnumerator() => list.Select(t => t.Name).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Autodesk.Gis.Map.Platform
{
    /// <summary>The current map: its spatial reference comes from the project's coordinate-system code.</summary>
    public class AcMapMap
    {
        public static AcMapMap GetCurrentMap() => new AcMapMap();
        public string GetMapSRS()
        {
            string code = HostMapApplicationServices.Application.ActiveProject.Projection;
            // Here the WKT holds only the project's code inside LOCAL_CS, where Map 3D gives the
            // coordinate system's full WKT definition.
            return code == "" ? "" : "LOCAL_CS[\"" + code + "\"]";
        }
    }
}

namespace OSGeo.MapGuide
{
    public class MgException : Exception { public MgException(string message) : base(message) { } }

    public class MgCoordinateSystemFactory
    {
        public MgCoordinateSystemCatalog GetCatalog() => new MgCoordinateSystemCatalog();
        /// <summary>A coordinate system from the map's WKT; its code is the name the WKT gives.</summary>
        public MgCoordinateSystem Create(string wkt)
        {
            var m = System.Text.RegularExpressions.Regex.Match(wkt ?? "", "^[A-Z_]+\\[\"([^\"]+)\"");
            if (!m.Success) throw new MgException("Invalid coordinate system WKT: \"" + wkt + "\"");
            var epsg = System.Text.RegularExpressions.Regex.Match(wkt, "AUTHORITY\\[\"EPSG\",\"?(\\d+)\"?\\]\\]$");
            return new MgCoordinateSystem(m.Groups[1].Value, epsg.Success ? int.Parse(epsg.Groups[1].Value) : 0);
        }
    }
    public class MgCoordinateSystem
    {
        internal MgCoordinateSystem(string code, int epsg) { CsCode = code; this.epsg = epsg; }
        readonly int epsg;
        public string CsCode { get; }
        public int GetEpsgCode() => epsg;
    }
    public class MgCoordinateSystemCatalog
    {
        public MgCoordinateSystemDictionary GetCoordinateSystemDictionary() => new MgCoordinateSystemDictionary();
    }
    /// <summary>The catalog's coordinate systems: those of CoordinateSystems.txt, shipped beside the stand-in (name;code;EPSG).</summary>
    public class MgCoordinateSystemDictionary
    {
        static readonly string[][] systems = System.IO.File.ReadAllLines(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(MgCoordinateSystemDictionary).Assembly.Location), "CoordinateSystems.txt"))
            .Where(l => l.Trim() != "" && !l.StartsWith("#")).Select(l => l.Split(';')).ToArray();
        public int GetSize() => systems.Length;
        public MgCoordinateSystemEnum GetEnum() => new MgCoordinateSystemEnum(systems.Select(s => s[0]));
        public MgCoordinateSystem GetCoordinateSystem(string name)
        {
            var s = systems.FirstOrDefault(x => x[0] == name || x[1] == name) ?? throw new MgException("Coordinate system not in the catalog: " + name);
            return new MgCoordinateSystem(s[1], int.Parse(s[2]));
        }
    }
    /// <summary>The catalog's names in its order; each NextName goes on from where the last stopped.</summary>
    public class MgCoordinateSystemEnum
    {
        readonly Queue<string> names;
        internal MgCoordinateSystemEnum(IEnumerable<string> names) { this.names = new Queue<string>(names); }
        public MgStringCollection NextName(int count)
        {
            var c = new MgStringCollection();
            while (count-- > 0 && names.Count > 0) c.items.Add(names.Dequeue());
            return c;
        }
    }
    public class MgStringCollection
    {
        internal readonly List<string> items = new List<string>();
        public int GetCount() => items.Count;
        public string GetItem(int index) => items[index];
    }
}
