namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using System.Collections.Generic;

    /// <summary>
    /// List based implementation of a row collection.
    /// </summary>
    public class ListTableDataRowCollection : IDataRowCollection
    {
        private readonly List<IDataRow> _rows;

        /// <summary>
        /// Constructs a new instance of a list based table row collection.
        /// </summary>
        public ListTableDataRowCollection()
        {
            _rows = new List<IDataRow>();
        }

        /// <summary>
        /// Indexed property for a given row.
        /// </summary>
        public IDataRow this[int index]
        {
            get { return _rows[index]; }
        }

        /// <summary>
        /// Adds a row to the collection.
        /// </summary>
        public void Add(IDataRow row)
        {
            // Neither duplicates nor null are checked; a row's item count is not compared with the
            // columns.
            _rows.Add(row);
        }

        /// <summary>
        /// Gets a count of rows in the table.
        /// </summary>
        public int Count
        {
            get { return _rows.Count; }
        }
    }
}
