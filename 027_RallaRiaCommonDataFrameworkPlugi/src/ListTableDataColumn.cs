namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// List based implementation of a table column.
    /// </summary>
    public class ListTableDataColumn : IDataColumn
    {
        /// <summary>
        /// Name of the column.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Type of the column.
        /// </summary>
        public Type Type { get; private set; }

        /// <summary>
        /// Ordinal of the column.
        /// </summary>
        public int Ordinal { get; private set; }

        /// <summary>
        /// Constructor based on the name, type and ordinal of the column.
        /// </summary>
        public ListTableDataColumn(string name, Type type, int ordinal)
        {
            Name = name;
            Type = type;
            // Fixed at creation; ListTable sets it to the column's position in its collection.
            Ordinal = ordinal;
        }
    }
}
