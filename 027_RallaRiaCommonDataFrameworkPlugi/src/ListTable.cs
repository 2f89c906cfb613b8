namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using System;

    /// <summary>
    /// Simple list based Table implementation.
    /// </summary>
    public class ListTable : ITable
    {
        private readonly ListTableDataColumnCollection _columns;

        /// <summary>
        /// Name of the table.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Column(s) for the table.
        /// </summary>
        public IDataColumnCollection Columns
        {
            get { return _columns; }
        }

        /// <summary>
        /// Row(s) for the table.
        /// </summary>
        public IDataRowCollection Rows { get; private set; }

        /// <summary>
        /// Constructor based on the name of the list table.
        /// </summary>
        public ListTable(string name)
        {
            Name = name;
            Rows = new ListTableDataRowCollection();
            _columns = new ListTableDataColumnCollection();
        }

        /// <summary>
        /// Adds a column to the table by name and type.
        /// </summary>
        public IDataColumn AddColumn(string name, Type type)
        {
            // Ordinal is the current count, so columns are numbered 0, 1, 2 in the order added.
            var column = new ListTableDataColumn(name, type, _columns.Count);
            Columns.Add(column);

            // We have to tell the existing rows so they can catch up.
            for (var i = 0; i < Rows.Count; i++)
            {
                // Rows get a DBNull filler at the end, keeping each row's item count equal to the
                // column count.
                Rows[i].HandleColumnAdded();
            }

            return column;
        }

        /// <summary>
        /// Provides a new table row.
        /// </summary>
        public IDataRow NewRow()
        {
            // The row is not added to Rows; the caller must add it, or later AddColumn calls will
            // not extend it.
            return new ListTableDataRow(_columns);
        }
    }
}
