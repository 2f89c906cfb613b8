namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using System.Collections.Generic;

    /// <summary>
    /// List based implementation of a column collection.
    /// </summary>
    public class ListTableDataColumnCollection : IDataColumnCollection
    {
        private readonly List<IDataColumn> _columns;

        /// <summary>
        /// Parameterless list based collection constructor.
        /// </summary>
        public ListTableDataColumnCollection()
        {
            _columns = new List<IDataColumn>();
        }

        /// <summary>
        /// Adds the specified column to the collection.
        /// </summary>
        public void Add(IDataColumn column)
        {
            // Ordinal is assigned by the caller; adding here does not renumber columns.
            _columns.Add(column);
        }

        /// <summary>
        /// Returns a count of columns in the table.
        /// </summary>
        public int Count
        {
            // ListTable uses this count as the next column's ordinal.
            get { return _columns.Count; }
        }
    }
}
