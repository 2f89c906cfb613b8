namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using System;

    /// <summary>
    /// A forward-only table behind a shape layer: columns are added by name and type, rows are
    /// made with NewRow and added to Rows. ListTable implements it.
    /// </summary>
    public interface ITable
    {
        IDataRowCollection Rows { get; }
        IDataColumn AddColumn(string name, Type type);
        IDataRow NewRow();
    }

    public interface IDataColumn
    {
        /// <summary>The column's index in every row.</summary>
        int Ordinal { get; }
    }

    public interface IDataRow
    {
        object this[int index] { get; set; }
        object[] ItemArray { get; }

        /// <summary>Extends the row by one empty item for a column added after it was made.</summary>
        void HandleColumnAdded();
    }

    public interface IDataColumnCollection
    {
        void Add(IDataColumn column);
    }

    public interface IDataRowCollection
    {
        IDataRow this[int index] { get; }
        void Add(IDataRow row);
        int Count { get; }
    }
}
