namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// List based implementation of a table row.
    /// </summary>
    public class ListTableDataRow : IDataRow
    {
        private readonly List<object> _items;

        /// <summary>
        /// Constructor that uses a column collection to init a new instance.
        /// </summary>
        public ListTableDataRow(ListTableDataColumnCollection columnCollection)
        {
            // One DBNull per existing column, so a new row's indexes line up with column ordinals.
            _items = new List<object>();
            for (var i = 0; i < columnCollection.Count; i++)
            {
                _items.Add(DBNull.Value);
            }
        }

        /// <summary>
        /// Gets/sets the item for the column index.
        /// </summary>
        public object this[int index]
        {
            get { return _items[index]; }
            // Items are not checked against the column type.
            set { _items[index] = value; }
        }

        /// <summary>
        /// Array of the data that makes up the row.
        /// </summary>
        public object[] ItemArray
        {
            // A copy; changing the returned array does not change the row.
            get { return _items.ToArray(); }
        }

        /// <summary>
        /// Tells the row to adjust to accommodate a new column.
        /// </summary>
        public void HandleColumnAdded()
        {
            // Appends at the end, matching the new column's ordinal being the last one.
            _items.Add(DBNull.Value);
        }
    }
}
