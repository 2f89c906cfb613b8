/*
 * Stores a table column by column: each DbfColumn keeps its own list of values, one entry per row.
 * DbfRow holds no data and only reads and writes the value at its index across a shared column
 * collection. DbfColumnCollection keys columns by name and places each new column's byte position
 * after all earlier ones. DbfTable adds a row by appending one typed default to every column, so
 * all column lists grow in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    public class DbfColumn : IColumn
    {
        public string Name { get; private set; }
        public int Length { get; set; }
        public int DecimalCount { get; set; }
        public char ColumnType { get; private set; }
        public int BytePosition { get; private set; }
        public List<object> Values { get; private set; } // holds values for each row entry for this column. Value can be of any data type.

        public DbfColumn(string name, char columnType, int bytePosition, int widthInBytes)
        {
            // Name is trimmed here, but DbfColumnCollection keys its dictionary with the untrimmed
            // name passed to Add.
            Name = name.Trim();
            ColumnType = columnType;
            BytePosition = bytePosition;
            Length = widthInBytes;
            Values = new List<object>();
        }

        public void AddDefaultValue()
        {
            // The first matching type set wins, so a character listed in several sets gets the
            // earlier default; unlisted types get null.
            if (Constants.DbfFile.DoubleTypes.Contains(ColumnType))
            {
                Values.Add(0.0);
            }
            else if (Constants.DbfFile.FloatTypes.Contains(ColumnType))
            {
                Values.Add(0f);
            }
            else if (Constants.DbfFile.LongTypes.Contains(ColumnType))
            {
                Values.Add(0L);
            }
            else if (ColumnType == 'D' || ColumnType == '@')
            {
                Values.Add(DateTime.MinValue);
            }
            else if (ColumnType == 'L')
            {
                Values.Add(false);
            }
            else
            {
                Values.Add(null);
            }
        }
    }

    public class DbfColumnCollection : IColumnCollection
    {
        private readonly Dictionary<string, IColumn> _columns;

        public DbfColumnCollection()
        {
            _columns = new Dictionary<string, IColumn>();
        }

        public IColumn this[string name]
        {
            get { return _columns[name]; }
        }

        public IColumn this[int index]
        {
            // Builds a list of all columns on each call, in the same order the enumerator yields.
            get { return _columns.Values.ToList()[index]; }
        }

        public IColumn Add(string name, char columnType, int widthInBytes)
        {
            // Byte position is the sum of existing column lengths, e.g. widths 10 and 4 put the
            // third column at 14.
            var column = new DbfColumn(name, columnType, _columns.Values.Select(c => c.Length).Sum(), widthInBytes);
            // A duplicate name makes Dictionary.Add throw, leaving the collection unchanged.
            _columns.Add(name, column);
            return column;
        }

        public void AddDefaultValues()
        {
            foreach (IColumn column in this)
            {
                column.AddDefaultValue();
            }
        }

        public IEnumerator<IColumn> GetEnumerator()
        {
            return _columns.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class DbfRow : IRow
    {
        private readonly IColumnCollection _columnCollection;
        private readonly int _rowIndex;

        public DbfRow(IColumnCollection columnCollection, int rowIndex)
        {
            _columnCollection = columnCollection;
            _rowIndex = rowIndex;
        }

        public object this[string columnName]
        {
            // Lookup ignores case and takes the first match; a missing column makes First throw,
            // and an index past the column's values throws from the list.
            get { return GetColumn(columnName).Values[_rowIndex]; }
            set { GetColumn(columnName).Values[_rowIndex] = value; }
        }

        public object[] Values
        {
            get
            {
                return _columnCollection.Select(c =>
                {
                    // Columns shorter than this row yield null instead of throwing, so the array
                    // still has one entry per column.
                    if (c.Values.Count <= _rowIndex)
                    {
                        return null;
                    }
                    return c.Values[_rowIndex];
                }).ToArray();
            }
        }

        private IColumn GetColumn(string column)
        {
            return _columnCollection.First(c => string.Compare(c.Name, column, StringComparison.OrdinalIgnoreCase) == 0);
        }
    }

    public class DbfTable : ITable
    {
        private readonly IColumnCollection _columns;
        private IList<IRow> _rows;

        public DateTime LastModified { get; set; }

        public DbfTable()
        {
            _columns = new DbfColumnCollection();
        }

        public IColumnCollection Columns
        {
            get { return _columns; }
        }

        public IList<IRow> Rows
        {
            // Rows are built once from NumberOfRows on first access; afterwards only AddRow
            // extends the list.
            get { return _rows ?? (_rows = CreateRows()); }
        }

        public IRow AddRow()
        {
            // Rows is read before defaults are appended, so existing rows are materialized first
            // and the new row gets index Rows.Count, e.g. 3 rows give index 3 and every column
            // then holds 4 values.
            var row = new DbfRow(Columns, Rows.Count);
            Rows.Add(row);
            Columns.AddDefaultValues();
            return row;
        }

        public int NumberOfRows
        {
            get
            {
                // The longest column decides the count; with no columns it is 0.
                var counts = _columns.Select(c => c.Values.Count).ToList();
                if (!counts.Any())
                {
                    return 0;
                }
                return counts.Max();
            }
        }

        private IList<IRow> CreateRows()
        {
            var rows = new List<IRow>();
            for (int rowIndex = 0; rowIndex < NumberOfRows; rowIndex++)
            {
                rows.Add(new DbfRow(Columns, rowIndex));
            }
            return rows;
        }
    }
}
