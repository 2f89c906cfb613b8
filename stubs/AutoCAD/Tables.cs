// Stand-in for the AutoCAD API (Autodesk.AutoCAD.DatabaseServices): table entities with cells, the drawing's summary
// information, and raster image definitions in the image dictionary.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using AcException = Autodesk.AutoCAD.Runtime.Exception;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum CellAlignment { TopLeft = 1, TopCenter = 2, TopRight = 3, MiddleLeft = 4, MiddleCenter = 5, MiddleRight = 6, BottomLeft = 7, BottomCenter = 8, BottomRight = 9 }
    [Flags] public enum CellMargins { Top = 1, Left = 2, Bottom = 4, Right = 8, HorizontalSpacing = 16, VerticalSpacing = 32 }
    [Flags] public enum TableBreakOptions { None = 0, EnableBreaking = 1, RepeatTopLabels = 2, RepeatBottomLabels = 4, AllowManualPositions = 8, AllowManualHeights = 16 }

    public class Cell
    {
        internal Cell(Table t, int r, int c) { table = t; Row = r; Column = c; }
        readonly Table table;
        internal string text = "";
        internal double height = 0.18;
        internal CellAlignment alignment = CellAlignment.TopLeft;
        internal Color background;
        public int Row { get; }
        public int Column { get; }
        public string TextString { get => text; set => text = value; }
        public double? TextHeight { get => height; set => height = value ?? height; }
        public CellAlignment? Alignment { get => alignment; set => alignment = value ?? alignment; }
        public Color BackgroundColor { get => background; set => background = value; }
        public ObjectId TextStyleId { get; set; }
        public ObjectId BlockTableRecordId { get; set; }
        public object Value { get => text; set => text = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture); }
        public CellContentsCollection Contents => new CellContentsCollection(this);
        /// <summary>Whether the content scales to the cell: a setting only, the stand-in draws nothing.</summary>
        public bool? IsAutoScale { get; set; }
    }

    public class CellContentsCollection
    {
        readonly Cell cell;
        internal CellContentsCollection(Cell c) { cell = c; }
        public int Count => 1;
        public Cell this[int index] => cell;
        /// <summary>
        /// Adds nothing in this stub, so Count stays 1, unlike AutoCAD, which adds a content to the
        /// cell.
        /// </summary>
        public void Add() { }
    }

    /// <summary>A block of cells; a single cell when both corners are the same.</summary>
    public class CellRange
    {
        readonly Table table;
        internal CellRange(Table t, int r1, int c1, int r2, int c2) { table = t; TopRow = r1; LeftColumn = c1; BottomRow = r2; RightColumn = c2; }
        public static CellRange Create(Table table, int topRow, int leftColumn, int bottomRow, int rightColumn) => new CellRange(table, topRow, leftColumn, bottomRow, rightColumn);
        public int TopRow { get; }
        public int LeftColumn { get; }
        public int BottomRow { get; }
        public int RightColumn { get; }
        IEnumerable<Cell> All => Enumerable.Range(TopRow, BottomRow - TopRow + 1).SelectMany(r => Enumerable.Range(LeftColumn, RightColumn - LeftColumn + 1).Select(c => table.cells[r, c]));
        public string TextString { get => table.cells[TopRow, LeftColumn].text; set { foreach (var c in All) c.text = value; } }
        public double? TextHeight { get => table.cells[TopRow, LeftColumn].height; set { foreach (var c in All) c.height = value ?? c.height; } }
        public CellAlignment? Alignment { get => table.cells[TopRow, LeftColumn].alignment; set { foreach (var c in All) c.alignment = value ?? c.alignment; } }
        public Color BackgroundColor { get => table.cells[TopRow, LeftColumn].background; set { foreach (var c in All) c.background = value; } }
        public Cell this[int row, int column] => table.cells[row, column];
    }

    public class Row { internal double height = 0.25; public double Height { get => height; set => height = value; } internal Table t; internal int i; public double? TextHeight { get => t.cells[i, 0].height; set { for (int c = 0; c < t.NumColumns; c++) t.cells[i, c].height = value ?? 0.18; } } public CellAlignment? Alignment { get => t.cells[i, 0].alignment; set { for (int c = 0; c < t.NumColumns; c++) t.cells[i, c].alignment = value ?? t.cells[i, c].alignment; } } }
    public class Column { internal double width = 2.5; public double Width { get => width; set => width = value; } }

    public class Table : BlockReference
    {
        internal Cell[,] cells = new Cell[0, 0];
        internal List<Row> rows = new List<Row>();
        internal List<Column> columns = new List<Column>();
        internal List<CellRange> merged = new List<CellRange>();
        public Table() : base(Point3d.Origin, ObjectId.Null) { SetSize(1, 1); }
        internal override DBObject Snapshot()
        {
            var s = (Table)base.Snapshot();
            s.cells = (Cell[,])cells.Clone(); s.rows = new List<Row>(rows); s.columns = new List<Column>(columns); s.merged = new List<CellRange>(merged);
            return s;
        }
        public int NumRows { get => rows.Count; set => SetSize(value, NumColumns); }
        public int NumColumns { get => columns.Count; set => SetSize(NumRows, value); }
        public ObjectId TableStyle { get; set; }
        public TableBreakOptions BreakOptions { get; set; }
        public CellRange Cells => new CellRange(this, 0, 0, NumRows - 1, NumColumns - 1);
        public IList<Row> Rows => rows;
        public IList<Column> Columns => columns;
        /// <summary>Resizes the grid, keeping the cells that stay inside it.</summary>
        public void SetSize(int numRows, int numColumns)
        {
            var n = new Cell[numRows, numColumns];
            for (int r = 0; r < numRows; r++)
                for (int c = 0; c < numColumns; c++) n[r, c] = r < cells.GetLength(0) && c < cells.GetLength(1) ? cells[r, c] : new Cell(this, r, c);
            cells = n;
            while (rows.Count < numRows) rows.Add(new Row { t = this, i = rows.Count });
            while (columns.Count < numColumns) columns.Add(new Column());
            rows.RemoveRange(numRows, rows.Count - numRows);
            columns.RemoveRange(numColumns, columns.Count - numColumns);
        }
        Cell At(int r, int c) => r >= 0 && c >= 0 && r < NumRows && c < NumColumns ? cells[r, c] : throw new AcException(ErrorStatus.InvalidIndex);
        public void SetRowHeight(double height) { foreach (var r in rows) r.height = height; }
        public void SetRowHeight(int row, double height) => rows[row].height = height;
        public void SetColumnWidth(double width) { foreach (var c in columns) c.width = width; }
        public void SetColumnWidth(int column, double width) => columns[column].width = width;
        public void SetTextHeight(int row, int column, double height) => At(row, column).height = height;
        /// <summary>
        /// This stub ignores the row types and gives every cell the height, unlike AutoCAD, which
        /// sets only rows of the given types.
        /// </summary>
        public void SetTextHeight(double height, int rowTypes) { foreach (var c in cells) c.height = height; }
        public void SetTextString(int row, int column, string text) => At(row, column).text = text;
        public string TextString(int row, int column) => At(row, column).text;
        public void SetAlignment(int row, int column, CellAlignment alignment) => At(row, column).alignment = alignment;
        /// <summary>
        /// This stub ignores the row types and aligns every cell, unlike AutoCAD, which aligns only
        /// rows of the given types.
        /// </summary>
        public void SetAlignment(CellAlignment alignment, int rowTypes) { foreach (var c in cells) c.alignment = alignment; }
        /// <summary>
        /// This stub ignores the value and only checks the indices, unlike AutoCAD, which sets the
        /// cell's margins.
        /// </summary>
        public void SetMargin(int row, int column, CellMargins margins, double value) => At(row, column);
        public void MergeCells(CellRange range) => merged.Add(range);
        /// <summary>
        /// Does nothing in this stub, unlike AutoCAD, which recomputes the table's layout here.
        /// </summary>
        public void GenerateLayout() { }
        public double Width => columns.Sum(c => c.width);
        public double Height => rows.Sum(r => r.height);
        /// <summary>The grid's outline: the table hangs down and right from its position.</summary>
        internal override IEnumerable<Point3d> Points()
        {
            yield return Position;
            yield return new Point3d(Position.X + Width, Position.Y - Height, Position.Z);
        }
        internal override IEnumerable<string> ListLines()
        {
            foreach (var l in base.ListLines()) yield return l;
            for (int r = 0; r < NumRows; r++) yield return "    | " + string.Join(" | ", Enumerable.Range(0, NumColumns).Select(c => cells[r, c].text)) + " |";
        }
    }

    public sealed class DatabaseSummaryInfo
    {
        internal DatabaseSummaryInfo(DatabaseSummaryInfoBuilder b)
        {
            Title = b.Title; Subject = b.Subject; Author = b.Author; Keywords = b.Keywords; Comments = b.Comments;
            foreach (DictionaryEntry e in b.CustomPropertyTable) custom[(string)e.Key] = (string)e.Value;
        }
        internal readonly Dictionary<string, string> custom = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string Title { get; } public string Subject { get; } public string Author { get; } public string Keywords { get; } public string Comments { get; }
    }

    public class DatabaseSummaryInfoBuilder
    {
        public DatabaseSummaryInfoBuilder() { }
        public DatabaseSummaryInfoBuilder(DatabaseSummaryInfo info)
        {
            Title = info.Title; Subject = info.Subject; Author = info.Author; Keywords = info.Keywords; Comments = info.Comments;
            foreach (var p in info.custom) CustomPropertyTable.Add(p.Key, p.Value);
        }
        public string Title { get; set; } = ""; public string Subject { get; set; } = ""; public string Author { get; set; } = "";
        public string Keywords { get; set; } = ""; public string Comments { get; set; } = "";
        public IDictionary CustomPropertyTable { get; } = new Hashtable(StringComparer.OrdinalIgnoreCase);
        public DatabaseSummaryInfo ToDatabaseSummaryInfo() => new DatabaseSummaryInfo(this);
    }

    public class RasterImageDef : DBObject
    {
        public string SourceFileName { get; set; } = "";
        public bool IsLoaded { get; private set; }
        public void Load() { IsLoaded = System.IO.File.Exists(Host.CommandLine.MapPath(SourceFileName)); }
        public void Unload(bool modifyDatabase) { IsLoaded = false; }
        public string LocateActivePath() => SourceFileName;
        public static ObjectId GetImageDictionary(Database db) =>
            ((DBDictionary)db.NamedObjectsDictionaryId.obj).Contains("ACAD_IMAGE_DICT") ? ((DBDictionary)db.NamedObjectsDictionaryId.obj).GetAt("ACAD_IMAGE_DICT") : ObjectId.Null;
        public static ObjectId CreateImageDictionary(Database db) =>
            GetImageDictionary(db).IsNull ? ((DBDictionary)db.NamedObjectsDictionaryId.obj).SetAt("ACAD_IMAGE_DICT", new DBDictionary()) : GetImageDictionary(db);
    }
}

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>The registry as AutoCAD's API wraps it: the machine's (Mono's) registry.</summary>
    public static class Registry
    {
        public static RegistryKey LocalMachine => new RegistryKey(Microsoft.Win32.Registry.LocalMachine);
        public static RegistryKey CurrentUser => new RegistryKey(Microsoft.Win32.Registry.CurrentUser);
    }

    public class RegistryKey : IDisposable
    {
        readonly Microsoft.Win32.RegistryKey key;
        internal RegistryKey(Microsoft.Win32.RegistryKey k) { key = k; }
        public RegistryKey OpenSubKey(string name) => OpenSubKey(name, false);
        public RegistryKey OpenSubKey(string name, bool writable) { var k = key.OpenSubKey(name, writable); return k == null ? null : new RegistryKey(k); }
        public object GetValue(string name) => key.GetValue(name);
        public object GetValue(string name, object defaultValue) => key.GetValue(name, defaultValue);
        public void Close() => key.Close();
        public void Dispose() => key.Dispose();
    }
}
