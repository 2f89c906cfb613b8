// Stand-in for DotSpatial.Data (not served): feature sets held in memory, with one DataTable row a
// feature. Shapefiles (.shp/.shx/.dbf) are read and written by NetTopologySuite.IO.Esri.Shapefile, the
// .prj is the projection's Esri text, and reprojection goes through ProjNET.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using DotSpatial.Projections;
using DotSpatial.Topology;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Readers;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using N = NetTopologySuite.Geometries;

namespace DotSpatial.Data
{
    public interface IAttributeSource
    {
        /// <summary>Copies of the table's columns: changing one leaves the table as it is.</summary>
        DataColumn[] GetColumns();
    }

    public partial interface IFeature
    {
        IBasicGeometry BasicGeometry { get; }
        DataRow DataRow { get; }
        FeatureType FeatureType { get; }
        /// <summary>The geometry's type name: "Point", "MultiPoint", "LineString", "MultiLineString", "Polygon", "MultiPolygon".</summary>
        string GeometryType { get; }
        IFeatureSet ParentFeatureSet { get; }
        IList<Coordinate> Coordinates { get; }
        /// <summary>The feature's index in its set.</summary>
        int Fid { get; }
        int NumGeometries { get; }
        IBasicGeometry GetBasicGeometryN(int index);
        bool Intersects(IFeature other);
        bool Overlaps(IFeature other);
        bool Covers(IFeature other);
        bool CoveredBy(IFeature other);
        IFeature Intersection(IFeature other);
        IFeature Difference(IFeature other);
        /// <summary>Copies the values of the other feature's row into this feature's row, column by column name.</summary>
        void CopyAttributes(IFeature source);
    }

    public interface IFeatureList : IEnumerable<IFeature>
    {
        int Count { get; }
        IFeature Add(IBasicGeometry geometry);
        IFeature this[int index] { get; }
        /// <summary>Removes the feature and its row; the features after it move up one place.</summary>
        void RemoveAt(int index);
        bool Remove(IFeature feature);
    }

    public interface IFeatureSet : IAttributeSource, IDisposable
    {
        FeatureType FeatureType { get; }
        CoordinateType CoordinateType { get; set; }
        DataTable DataTable { get; set; }
        IFeatureList Features { get; }
        /// <summary>One range a shape, with its parts (rings, lines, points) and their vertices.</summary>
        List<ShapeRange> ShapeIndices { get; }
        /// <summary>The heights of all vertices, in the order of ShapeIndices.</summary>
        double[] Z { get; }
        string Filename { get; }
        ProjectionInfo Projection { get; set; }
        /// <summary>The Esri (.prj) text of the projection, empty when the set has none.</summary>
        string ProjectionString { get; }
        IFeature GetFeature(int index);
        IFeature AddFeature(IBasicGeometry geometry);
        IFeature AddFeature(IFeature feature);
        void CopyTableSchema(IFeatureSet source);
        void InitializeVertices();
        void Reproject(ProjectionInfo targetProjection);
        void SaveAs(string fileName, bool overwrite);
        /// <summary>Releases the set's features and table.</summary>
        void Close();
    }

    public class Field : DataColumn
    {
        public Field(string columnName, Type dataType) : base(columnName, dataType) { }
    }

    public partial class Feature : IFeature
    {
        internal FeatureSet Parent;
        internal int Index;
        internal DataRow Row;

        public Feature(Coordinate coordinate) : this(new Topology.Point(coordinate)) { }
        public Feature(IBasicGeometry geometry) { BasicGeometry = geometry; }

        public IBasicGeometry BasicGeometry { get; internal set; }
        private Geometry Shape => (Geometry)BasicGeometry;
        public FeatureType FeatureType => Shape.FeatureType;
        public string GeometryType => Shape.Nts.GeometryType;
        public IList<Coordinate> Coordinates => Shape.Coordinates;
        public IFeatureSet ParentFeatureSet => Parent;

        /// <summary>The feature's row of its set's table; after the table is replaced, the row at the feature's index.</summary>
        public DataRow DataRow
        {
            get
            {
                if (Parent != null && (Row == null || Row.Table != Parent.DataTable))
                    Row = Index < Parent.DataTable.Rows.Count ? Parent.DataTable.Rows[Index] : null;
                return Row;
            }
        }

        public int Fid => Index;
        public int NumGeometries => Shape.NumGeometries;
        public IBasicGeometry GetBasicGeometryN(int index) => Shape.GetBasicGeometryN(index);
        private static N.Geometry Of(IFeature f) => ((Geometry)f.BasicGeometry).Nts;
        public bool Intersects(IFeature other) => Shape.Nts.Intersects(Of(other));
        public bool Overlaps(IFeature other) => Shape.Nts.Overlaps(Of(other));
        public bool Covers(IFeature other) => Shape.Nts.Covers(Of(other));
        public bool CoveredBy(IFeature other) => Shape.Nts.CoveredBy(Of(other));
        public IFeature Intersection(IFeature other) => new Feature(Geometry.Wrap(Shape.Nts.Intersection(Of(other))));
        public IFeature Difference(IFeature other) => new Feature(Geometry.Wrap(Shape.Nts.Difference(Of(other))));
        public void CopyAttributes(IFeature source)
        {
            if (DataRow == null || source.DataRow == null) return;
            foreach (DataColumn c in source.DataRow.Table.Columns)
                if (DataRow.Table.Columns.Contains(c.ColumnName)) DataRow[c.ColumnName] = source.DataRow[c];
        }
    }

    internal class FeatureList : IFeatureList
    {
        internal readonly List<Feature> Items = new List<Feature>();
        private readonly FeatureSet _set;
        internal FeatureList(FeatureSet set) { _set = set; }

        public int Count => Items.Count;
        public IFeature Add(IBasicGeometry geometry) => _set.AddFeature(geometry);
        public IFeature this[int index] => Items[index];
        public bool Remove(IFeature feature)
        {
            int index = Items.IndexOf(feature as Feature);
            if (index >= 0) RemoveAt(index);
            return index >= 0;
        }
        public void RemoveAt(int index)
        {
            var feature = Items[index];
            if (feature.DataRow != null) _set.DataTable.Rows.Remove(feature.DataRow);
            Items.RemoveAt(index);
            for (int i = index; i < Items.Count; i++) Items[i].Index = i;
            _set.InitializeVertices();
        }
        public IEnumerator<IFeature> GetEnumerator() => Items.Cast<IFeature>().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ShapeRange
    {
        public List<PartRange> Parts { get; } = new List<PartRange>();
    }

    public class PartRange
    {
        private readonly Coordinate[] _vertices;
        internal PartRange(int startIndex, Coordinate[] vertices) { StartIndex = startIndex; _vertices = vertices; }

        /// <summary>The index of the part's first vertex among all vertices of the set.</summary>
        public int StartIndex { get; }

        /// <summary>This part's vertices as x0,y0,x1,y1,…</summary>
        public double[] Vertices => _vertices.SelectMany(c => new[] { c.X, c.Y }).ToArray();

        /// <summary>From each vertex to the next: n vertices give n - 1 segments.</summary>
        public IEnumerable<Segment> Segments => _vertices.Skip(1).Select((c, i) => new Segment(_vertices[i], c));
    }

    public class Segment
    {
        internal Segment(Coordinate p1, Coordinate p2) { P1 = p1; P2 = p2; }
        public Coordinate P1 { get; }
        public Coordinate P2 { get; }
    }

    /// <summary>The columns of a .dbf file, named with the .cpg's encoding when there is one.</summary>
    public class AttributeTable
    {
        public AttributeTable(string fileName)
        {
            using (var reader = new DbfReader(fileName, FeatureSet.CodePage(fileName)))
                Columns = reader.Fields.Select(f => new Field(f.Name, FeatureSet.ColumnType(f))).ToList();
        }

        public List<Field> Columns { get; }
    }

    public class FeatureSet : IFeatureSet
    {
        private readonly FeatureList _features;
        private List<ShapeRange> _shapeIndices;
        private double[] _z;
        private Exception _loadError;

        public FeatureSet(FeatureType featureType)
        {
            FeatureType = featureType;
            _features = new FeatureList(this);
        }

        public FeatureType FeatureType { get; private set; }
        public CoordinateType CoordinateType { get; set; }
        public DataTable DataTable { get; set; } = new DataTable();
        public string Filename { get; private set; } = "";
        public ProjectionInfo Projection { get; set; } = new ProjectionInfo();
        public string ProjectionString => Projection?.Cs == null ? "" : Projection.ToEsriString();

        /// <summary>Throws, as the set was opened, when a shape of the file could not be read as a geometry.</summary>
        public IFeatureList Features => _loadError == null ? _features : throw _loadError;

        public List<ShapeRange> ShapeIndices
        {
            get
            {
                if (_shapeIndices == null) InitializeVertices();
                return _shapeIndices;
            }
        }

        public double[] Z
        {
            get
            {
                if (_z == null) InitializeVertices();
                return _z;
            }
        }

        /// <summary>Opens a shapefile. Its shapes stay readable through ShapeIndices when some cannot be made into geometries.</summary>
        public static IFeatureSet Open(string fileName)
        {
            var set = new FeatureSet(FeatureType.Unspecified) { Filename = fileName };
            List<N.Geometry> shapes;
            try
            {
                shapes = set.Load(fileName, GeometryBuilderMode.Strict);
            }
            catch (Exception ex)
            {
                set._loadError = ex;
                shapes = set.Load(fileName, GeometryBuilderMode.FixInvalidShapes);
            }
            if (set._loadError == null)
                foreach (var shape in shapes)
                    set.Add(new Feature(Geometry.Wrap(shape)));
            set.IndexShapes(shapes);
            var prj = Path.ChangeExtension(fileName, ".prj");
            try
            {
                if (File.Exists(prj))
                    set.Projection = ProjectionInfo.FromEsriString(File.ReadAllText(prj));
            }
            catch (Exception)
            {
                // A .prj that ProjNET cannot read leaves the set without a projection.
            }
            return set;
        }

        private List<N.Geometry> Load(string fileName, GeometryBuilderMode mode)
        {
            var shapes = new List<N.Geometry>();
            var table = new DataTable();
            using (var reader = Shapefile.OpenRead(fileName, new ShapefileReaderOptions { GeometryBuilderMode = mode, Encoding = CodePage(fileName) }))
            {
                FeatureType = reader.ShapeType.IsPoint() ? FeatureType.Point
                    : reader.ShapeType.IsMultiPoint() ? FeatureType.MultiPoint
                    : reader.ShapeType.IsPolyLine() ? FeatureType.Line
                    : reader.ShapeType.IsPolygon() ? FeatureType.Polygon : FeatureType.Unspecified;
                CoordinateType = reader.ShapeType.HasZ() ? CoordinateType.Z : CoordinateType.Regular;
                foreach (var field in reader.Fields)
                    table.Columns.Add(field.Name, ColumnType(field));
                while (reader.Read(out var deleted))
                {
                    if (deleted) continue;
                    // A shape of one part is that part (the reader makes every line and polygon a multi-geometry).
                    var shape = reader.Geometry;
                    shapes.Add(shape is N.GeometryCollection && shape.NumGeometries == 1 ? shape.GetGeometryN(0) : shape);
                    table.Rows.Add(reader.Fields.Select(f => f.Value is decimal d ? (double)d : f.Value ?? DBNull.Value).ToArray());
                }
            }
            DataTable = table;
            return shapes;
        }

        /// <summary>The encoding that the .cpg beside the file names (a code page number or a name); null without one.</summary>
        internal static Encoding CodePage(string fileName)
        {
            var cpg = Path.ChangeExtension(fileName, ".cpg");
            if (!File.Exists(cpg)) return null;
            var name = File.ReadAllText(cpg).Trim();
            return int.TryParse(name, out var codePage) ? Encoding.GetEncoding(codePage) : Encoding.GetEncoding(name);
        }

        internal static Type ColumnType(DbfField field)
        {
            switch (field)
            {
                case DbfCharacterField _: return typeof(string);
                case DbfDateField _: return typeof(DateTime);
                case DbfLogicalField _: return typeof(bool);
                case DbfNumericInt32Field _: return typeof(int);
                case DbfNumericInt64Field _: return typeof(long);
                default: return typeof(double);
            }
        }

        public IFeature GetFeature(int index) => _features.Items[index];

        public IFeature AddFeature(IBasicGeometry geometry) => AddFeature(new Feature(geometry));

        /// <summary>Adds the feature with a new empty row of the table.</summary>
        public IFeature AddFeature(IFeature feature)
        {
            var row = DataTable.NewRow();
            DataTable.Rows.Add(row);
            return Add((Feature)feature, row);
        }

        private Feature Add(Feature feature, DataRow row = null)
        {
            feature.Row = row;
            feature.Parent = this;
            feature.Index = _features.Items.Count;
            if (FeatureType == FeatureType.Unspecified) FeatureType = feature.FeatureType;
            _features.Items.Add(feature);
            return feature;
        }

        public DataColumn[] GetColumns() => DataTable.Columns.Cast<DataColumn>().Select(c => (DataColumn)new Field(c.ColumnName, c.DataType)).ToArray();

        public void CopyTableSchema(IFeatureSet source) => DataTable = source.DataTable.Clone();

        /// <summary>Rebuilds ShapeIndices and Z from the features.</summary>
        public void InitializeVertices() => IndexShapes(_features.Items.Select(f => Geometry.Of(f.BasicGeometry)));

        private void IndexShapes(IEnumerable<N.Geometry> shapes)
        {
            var start = 0;
            var z = new List<double>();
            _shapeIndices = new List<ShapeRange>();
            foreach (var shape in shapes)
            {
                var range = new ShapeRange();
                foreach (var part in Parts(shape))
                {
                    var vertices = part.Coordinates.Select(Coordinate.FromNts).ToArray();
                    range.Parts.Add(new PartRange(start, vertices));
                    start += vertices.Length;
                    z.AddRange(vertices.Select(v => double.IsNaN(v.Z) ? 0 : v.Z));
                }
                _shapeIndices.Add(range);
            }
            _z = z.ToArray();
        }

        private static IEnumerable<N.Geometry> Parts(N.Geometry shape)
        {
            if (shape == null || shape.IsEmpty) return Enumerable.Empty<N.Geometry>();
            if (shape is N.Polygon polygon) return new N.Geometry[] { polygon.Shell }.Concat(polygon.Holes);
            if (shape is N.GeometryCollection collection) return collection.Geometries.SelectMany(Parts);
            return new[] { shape };
        }

        /// <summary>Moves every feature from Projection to the target, which then becomes the set's projection.</summary>
        public void Reproject(ProjectionInfo targetProjection)
        {
            var transform = Projections.Reproject.Transform(Projection, targetProjection);
            foreach (var feature in _features.Items)
            {
                var moved = Geometry.Of(feature.BasicGeometry).Copy();
                moved.Apply(new TransformFilter(transform));
                moved.GeometryChanged();
                feature.BasicGeometry = Geometry.Wrap(moved);
            }
            _shapeIndices = null;
            _z = null;
            Projection = targetProjection;
        }

        private class TransformFilter : N.IEntireCoordinateSequenceFilter
        {
            private readonly ProjNet.CoordinateSystems.Transformations.MathTransform _transform;
            internal TransformFilter(ProjNet.CoordinateSystems.Transformations.MathTransform transform) { _transform = transform; }
            public bool Done => false;
            public bool GeometryChanged => true;

            public void Filter(N.CoordinateSequence sequence)
            {
                for (var i = 0; i < sequence.Count; i++)
                {
                    double x = sequence.GetX(i), y = sequence.GetY(i), z = sequence.HasZ ? sequence.GetZ(i) : double.NaN;
                    var h = double.IsNaN(z) ? 0 : z;
                    _transform.Transform(ref x, ref y, ref h);
                    sequence.SetX(i, x);
                    sequence.SetY(i, y);
                    if (!double.IsNaN(z)) sequence.SetZ(i, h);
                }
            }
        }

        /// <summary>Writes the .shp, .shx and .dbf (in the system's default encoding) and, with a projection, the .prj.</summary>
        public void SaveAs(string fileName, bool overwrite)
        {
            if (!overwrite && File.Exists(fileName))
                throw new IOException("File exists: " + fileName);
            // The folder is made when it is missing (036 writes into a tree that nothing else makes).
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            var columns = DataTable.Columns.Cast<DataColumn>().ToList();
            var options = new ShapefileWriterOptions(ShapeTypeOfSet(), columns.Select(DbfFieldOf).ToArray())
            {
                Encoding = Encoding.Default,
                Projection = Projection?.Cs == null ? null : Projection.ToEsriString(),
            };
            using (var writer = Shapefile.OpenWrite(fileName, options))
            {
                foreach (var feature in _features.Items)
                {
                    writer.Geometry = Geometry.Of(feature.BasicGeometry);
                    var row = feature.DataRow;
                    for (var i = 0; i < columns.Count; i++)
                        writer.Fields[i].Value = DbfValue(writer.Fields[i], row?[i]);
                    writer.Write();
                }
            }
            Filename = fileName;
        }

        private ShapeType ShapeTypeOfSet()
        {
            var z = CoordinateType == CoordinateType.Z;
            switch (FeatureType)
            {
                case FeatureType.Point: return z ? ShapeType.PointZM : ShapeType.Point;
                case FeatureType.MultiPoint: return z ? ShapeType.MultiPointZM : ShapeType.MultiPoint;
                case FeatureType.Line: return z ? ShapeType.PolyLineZM : ShapeType.PolyLine;
                case FeatureType.Polygon: return z ? ShapeType.PolygonZM : ShapeType.Polygon;
                default: throw new InvalidOperationException("Feature type not set");
            }
        }

        /// <summary>A .dbf field for a column; a .dbf names a field with 10 characters at most.</summary>
        private static DbfField DbfFieldOf(DataColumn column)
        {
            var name = column.ColumnName.Length > 10 ? column.ColumnName.Substring(0, 10) : column.ColumnName;
            switch (Type.GetTypeCode(column.DataType))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Int32:
                    return new DbfNumericInt32Field(name);
                case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                    return new DbfNumericInt64Field(name);
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    return new DbfNumericDoubleField(name);
                case TypeCode.Boolean:
                    return new DbfLogicalField(name);
                case TypeCode.DateTime:
                    return new DbfDateField(name);
                default:
                    return new DbfCharacterField(name);
            }
        }

        private static object DbfValue(DbfField field, object value)
        {
            if (value == null || value is DBNull) return null;
            switch (field)
            {
                case DbfNumericInt32Field _: return Convert.ToInt32(value);
                case DbfNumericInt64Field _: return Convert.ToInt64(value);
                case DbfNumericDoubleField _: return Convert.ToDouble(value);
                case DbfLogicalField _: return Convert.ToBoolean(value);
                case DbfDateField _: return Convert.ToDateTime(value);
                default: return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public void Dispose()
        {
            _features.Items.Clear();
            DataTable.Dispose();
        }

        public void Close() => Dispose();

        /// <summary>A set whose type is that of the first feature added.</summary>
        public FeatureSet() : this(FeatureType.Unspecified) { }
    }
}
